/*
 * Each test gets a new Scene with Start already sent, drives it through the same command strings
 * that Program reads from standard input, and then checks button sprites, colliders, audio
 * sources, mixer values and string positions. The helper methods look up a button by name in
 * scene.buttons and read one of its components.
 */
using System;
using UnityEngine;
using Xunit;

public class InstrumentTests
{
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so every Fact starts from an
    /// untouched scene.
    /// </summary>
    readonly Scene scene = new Scene();

    public InstrumentTests()
    {
        scene.Start();
    }

    /// <summary>
    /// Command throws ArgumentException for a command it does not know, so a mistyped command fails
    /// the test instead of being skipped.
    /// </summary>
    void Run(params string[] commands)
    {
        foreach (string command in commands) { scene.Command(command); }
    }

    float Alpha(string button)
    {
        return scene.buttons[button].GetComponent<UISprite>().alpha;
    }

    bool ColliderOn(string button)
    {
        return scene.buttons[button].GetComponent<Collider>().enabled;
    }

    T Script<T>(string button)
    {
        return scene.buttons[button].GetComponent<T>();
    }

    [Fact]
    public void StringSoundsAloneMovesAndFadesAfterRelease()
    {
        Transform struna = Script<Press_btn_Struna>("S1")._strunaMove.transform;
        Run("press S1", "frames");
        Assert.Equal(1, Alpha("S1"));
        Assert.True(scene.strunySource.isPlaying);
        Assert.False(ColliderOn("S1") || ColliderOn("S2") || ColliderOn("S3"));
        // The rest x is 0 because the string objects never get a position, and MoveStruna flips
        // its amplitude of 2 on each moving frame, so this is -2 after the first frame.
        float swing = struna.localPosition.x;
        Assert.NotEqual(0, swing);

        Run("press S2", "frames");
        // A second string press must not start anything, so S1's string simply swings to the other
        // side.
        Assert.Equal(-swing, struna.localPosition.x);
        Assert.False(Script<Press_btn_Struna>("S2").isPressed);
        Assert.Equal(0, Alpha("S2"));

        Run("release S1");
        float alpha = 1;
        for (int frame = 0; frame < 12; frame++)
        {
            Run("frames");
            // The expected alpha falls by 0.09 a frame from 1 and is clamped at 0: it is 0.01
            // after 11 frames and 0 after the 12th. Comparing to 4 decimals absorbs float
            // rounding.
            alpha = Math.Max(0, alpha - 0.09f);
            Assert.Equal(alpha, Alpha("S1"), 4);
            Assert.True(Script<Press_btn_Struna>("S1")._isPleyStruna);
        }
        Assert.Equal(0, Alpha("S1"));
        // One more frame is needed after alpha reaches 0 before the play state clears and the
        // colliders unlock.
        Run("frames");
        Assert.False(scene.strunaIsPlay.isOnePlay());
        Assert.True(ColliderOn("S1") && ColliderOn("S2") && ColliderOn("S3"));
        Assert.Equal(0, struna.localPosition.x);
        Assert.Throws<ArgumentException>(() => scene.Command("press S9"));
    }

    [Fact]
    public void SupportBarGrowsWhileHeldAndClearsAfterRelease()
    {
        Transform struna = Script<Press_btn_Saport>("B1")._strunaMoveFast.transform;
        Run("press B1");
        for (int frame = 1; frame <= 20; frame++)
        {
            Run("frames");
            // The expected height is 20 plus 5 a frame, capped at 100, which is reached at frame
            // 16 (20 + 5 × 16).
            int height = Math.Min(20 + 5 * frame, 100);
            Assert.Equal(height, scene.saportIsPlay._resazBtn);
            Assert.Equal(height, Script<UISprite>("B1").height);
            // The expected volume is 0.01 × height / 0.98, so at height 100 it is about 1.0204.
            Assert.Equal(0.01f * height / 0.98f, scene.saportSource.volume, 4);
        }
        Assert.True(scene.saportSource.isPlaying);
        Assert.NotEqual(0, struna.localPosition.x);
        Assert.False(ColliderOn("B2"));
        // Even past the collider lock, a second support button changes nothing.
        scene.buttons["B2"].SendMessage("OnDragOver", null);
        Run("frames");
        Assert.False(Script<Press_btn_Saport>("B2")._isPleyStrunaS);
        Assert.Equal(20, Script<UISprite>("B2").height);

        Run("out B2", "release B1");
        Assert.Equal(20, scene.saportIsPlay._resazBtn);
        Run("frames 4");
        Assert.False(scene.saportIsPlay.isOnePlay());
        Assert.Equal(0, struna.localPosition.x);
        Assert.True(ColliderOn("B1") && ColliderOn("B2"));
    }

    [Fact]
    public void ResetHidesSpritesAndRestartsTheBar()
    {
        Run("press S1", "press B1", "frames 3", "reset");
        Assert.All(scene.buttons.Keys, button => Assert.Equal(0, Alpha(button)));
        // Reset puts the bar back to its starting height of 20 while B1 is still held, so the next
        // frame grows it to 25.
        Assert.Equal(20, scene.saportIsPlay._resazBtn);
        Assert.True(scene.strunaIsPlay.isOnePlay());
        Run("frames");
        Assert.Equal(25, scene.saportIsPlay._resazBtn);
    }

    [Fact]
    public void SliderSetsPitchAndMixerEffects()
    {
        Run("slide 0");
        Assert.Equal(1.25f, scene.strunySource.pitch);
        Run("slide 1");
        Assert.Equal(1.0f, scene.strunySource.pitch);
        Run("slide 0.4");
        float gain, range;
        scene.audioMixer.GetFloat("gain", out gain);
        scene.audioMixer.GetFloat("range", out range);
        // Both effect values take the slider value as it is.
        Assert.Equal(0.4f, gain);
        Assert.Equal(0.4f, range);
    }
}
