// The engine's part, which Unity plays in the game: builds in code the scene that the game's scene
// holds, sends Start, delivers presses as NGUI does and runs frames. The tests use it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Stands in for Unity in the game: it holds the whole object tree, delivers presses the way NGUI
/// does, and runs frames on demand.
/// </summary>
public class Scene
{
    /// <summary>
    /// Start, Update and the source and string lists in State all walk down from root, so an object
    /// not parented under it gets no messages.
    /// </summary>
    public readonly GameObject root = new GameObject("Root");
    public readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    public readonly StrunaIsPlay strunaIsPlay;
    public readonly SaportIsPlay saportIsPlay;
    public readonly AudioSource strunySource;
    public readonly AudioSource saportSource;
    public readonly AudioMixer audioMixer = new AudioMixer();
    public readonly UISlider slider;

    /// <summary>
    /// Every component is added here, before Start is sent, so each script's Start finds its
    /// neighbours already in place.
    /// </summary>
    public Scene()
    {
        root.AddComponent<StartMain>();

        GameObject struny = Child(root, "Struny");
        strunaIsPlay = struny.AddComponent<StrunaIsPlay>();
        strunySource = struny.AddComponent<AudioSource>();
        GameObject strunyGrid = Child(struny, "StrunyGrid");
        strunyGrid.AddComponent<UIGrid>();
        foreach (string name in new[] { "S1", "S2", "S3" })
        {
            // Each string button is linked to its own string object under Struny, named StrunaS1,
            // StrunaS2 and StrunaS3.
            Button(strunyGrid, name).AddComponent<Press_btn_Struna>()._strunaMove = Struna(struny, "Struna" + name);
        }

        GameObject saport = Child(root, "Saport");
        saportIsPlay = saport.AddComponent<SaportIsPlay>();
        saportSource = saport.AddComponent<AudioSource>();
        // Only the support source is routed to the mixer. The slider's script gets this same
        // group, so the values it sets end up in audioMixer, which State prints.
        saportSource.outputAudioMixerGroup = new AudioMixerGroup { audioMixer = audioMixer };
        GameObject saportGrid = Child(saport, "SaportGrid");
        saportGrid.AddComponent<UIGrid>();
        GameObject strunaFast = Struna(saport, "StrunaFast");
        foreach (string name in new[] { "B1", "B2" })
        {
            GameObject button = Button(saportGrid, name);
            // Support buttons start at a height of 20, and the bar grows from that value.
            button.GetComponent<UISprite>().height = 20;
            button.AddComponent<Press_btn_Saport>()._strunaMoveFast = strunaFast;
        }

        GameObject sliderObject = Child(root, "Slider");
        slider = sliderObject.AddComponent<UISlider>();
        Slaider_Strun slaider = sliderObject.AddComponent<Slaider_Strun>();
        slaider.mixer = saportSource.outputAudioMixerGroup;
        slaider.asource = strunySource;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    GameObject Button(GameObject grid, string name)
    {
        GameObject button = Child(grid, name);
        // Buttons start invisible but with their collider on, so Command can reach them.
        button.AddComponent<UISprite>().alpha = 0;
        button.AddComponent<Collider>();
        // A repeated name would replace the earlier entry.
        buttons[name] = button;
        return button;
    }

    static GameObject Struna(GameObject parent, string name)
    {
        GameObject struna = Child(parent, name);
        struna.AddComponent<MoveStruna>();
        return struna;
    }

    public void Start()
    {
        // The broadcast reaches root first, then its children depth-first in the order they were
        // created.
        root.BroadcastMessage("Start");
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each pass is one frame: one Update broadcast over the whole tree.
            root.BroadcastMessage("Update");
        }
    }

    // Carries out one command line; throws ArgumentException for one that it doesn't know.
    public void Command(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless. arg is set only when there are
        // exactly two words, so "press S1 x" finds no button and throws.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string arg = words.Length == 2 ? words[1] : null;
        GameObject button = null;
        // An unknown name leaves button null, so press, over, release and out break out of the
        // switch and throw, as with "press S9".
        if (arg != null) { buttons.TryGetValue(arg, out button); }
        int count = 1;
        float value;
        switch (verb)
        {
            case "press":
            case "over":
                if (button == null) { break; }
                // NGUI reaches a button only while its collider is on.
                if (!button.GetComponent<Collider>().enabled) { Console.WriteLine(arg + " is locked"); }
                else { button.SendMessage(verb == "press" ? "OnPress" : "OnDragOver", true); }
                return;
            case "release":
            case "out":
                if (button == null) { break; }
                button.SendMessage(verb == "release" ? "OnPress" : "OnDragOut", false);
                return;
            case "frames":
                // "frames" alone runs one frame and "frames 4" runs four. A word that is not a
                // number, or a third word, throws. "frames -2" parses and runs none.
                if (words.Length > 2 || arg != null && !int.TryParse(arg, out count)) { break; }
                Frames(count);
                return;
            case "slide":
                // A missing argument fails to parse and throws. The invariant culture means the
                // decimal point must be a dot, as in "slide 0.4".
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) { break; }
                // As NGUI's onChange: the value is set, then the handler is called with it.
                slider.value = value;
                slider.GetComponent<Slaider_Strun>().changeEffect(value);
                return;
            case "reset":
                if (words.Length > 1) { break; }
                strunaIsPlay.SbrosStruns();
                saportIsPlay.SbrosSaport();
                return;
        }
        // Reached from every break and from any unknown verb, including an empty line, whose verb
        // is "".
        throw new ArgumentException("unknown command: " + line);
    }

    /// <summary>
    /// Builds four lines: the buttons, the audio sources, the mixer values and the string
    /// positions.
    /// </summary>
    public string State()
    {
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<string, GameObject> pair in buttons)
        {
            UISprite sprite = pair.Value.GetComponent<UISprite>();
            text.Append(pair.Key + " alpha " + Number(sprite.alpha));
            // Only support buttons report a height.
            if (pair.Value.GetComponent<Press_btn_Saport>() != null) { text.Append(" height " + sprite.height); }
            text.Append(pair.Value.GetComponent<Collider>().enabled ? " on; " : " off; ");
        }
        text.AppendLine();
        // Sources are listed in tree order, so the Struny source comes before the Saport source.
        foreach (AudioSource source in root.transform.GetComponentsInChildren<AudioSource>())
        {
            text.Append(source.gameObject.name + (source.isPlaying ? " playing" : " silent")
                + " volume " + Number(source.volume) + " pitch " + Number(source.pitch) + "; ");
        }
        text.AppendLine();
        text.Append("mixer");
        foreach (string name in new[] { "gain", "range", "vol" })
        {
            float value;
            // Only names that have been set appear, so before any slide the line is just "mixer".
            if (audioMixer.GetFloat(name, out value)) { text.Append(" " + name + " " + Number(value)); }
        }
        text.AppendLine();
        foreach (MoveStruna struna in root.transform.GetComponentsInChildren<MoveStruna>())
        {
            text.Append(struna.gameObject.name + " x " + Number(struna.transform.localPosition.x) + "; ");
        }
        return text.AppendLine().ToString();
    }

    static string Number(float value)
    {
        // Prints up to three decimals with trailing zeros dropped: 1 prints as "1", 0.25 as "0.25"
        // and 0.12345 as "0.123".
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
