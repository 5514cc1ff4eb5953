/*
 * Coordinates the Press_btn_Saport children. It lets only one play at a time, holds the height
 * counter they share, and sets this source's volume from that height. A reset flag zeroes the
 * width and hides every child sprite.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SaportIsPlay : MonoBehaviour {
    
    public bool _isPressingSaport;

    private Press_btn_Saport[] saports;

    //максимальная влыка
    float volplus = 0.01f;
    /// <summary>
    /// Also stores an output mixer group for the audio source.
    /// </summary>
    float aGain = 0.015f;

    public int _resazBtn = 20;
    //Низкий сброс
    private float volMixer;
    private bool sbros = false;
    //громкость сброса
    public float volDown = 0.1f;

    private AudioSource sndSource;
    public AudioMixerGroup mixer;
    public float setVol;
    private float dv;

    void Start()
    {
        saports = GetComponentsInChildren<Press_btn_Saport>();
        sndSource = GetComponent<AudioSource>();
        mixer = sndSource.outputAudioMixerGroup;
        // The source starts silent; _widthUp is what raises the volume.
        sndSource.volume = 0;
    }
    #region Только одно из деления
    /// <summary>
    /// Sets every child's flag at once; the children only ever call it with false.
    /// </summary>
    public void isAllPlay(bool isPlaying)
    {
        foreach (Press_btn_Saport subj in saports)
        {
            subj._isPleyStrunaS = isPlaying;
        }
    }
    /// <summary>
    /// True if any child is flagged, and false for an empty child list.
    /// </summary>
    public bool isOnePlay()
    {
        foreach (Press_btn_Saport subj in saports)
        {
            if (subj._isPleyStrunaS)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    public void _widthMin() {
        _resazBtn = 20;
        volMixer = 0;
    }

    /// <summary>
    /// Grows the height like _widthUp, and raises the mixer "vol" parameter by 0.01 per call while
    /// it stays below 4.5.
    /// </summary>
    public void _widthUp0() {
        if (_resazBtn >= 100) { 
            _resazBtn = 100;
        }
        else {
            _resazBtn += 5;
        }
        if (volMixer < 4.5f) {
            volMixer += volplus;            
            mixer.audioMixer.SetFloat("vol", volMixer);
        }
    }
    public void _widthUp()
    {
        if (_resazBtn >= 100) {
            _resazBtn = 100;
            volMixer = 1;
        }
        else {
            _resazBtn += 5;
        }
        // The volume follows the height: 25 gives 0.01*25/0.98 ≈ 0.255, and the cap of 100 gives
        // about 1.02, which replaces the 1 assigned above.
        volMixer = volplus * (_resazBtn / 0.98f);
        sndSource.volume = volMixer;
    }
    //сброс полоски сапорта
    public void SbrosSaport()
    {
        sbros = true;
        // Hides every child sprite between the two resets of the width and volume.
        _widthMin();
        //сброс сапорта
                foreach (Press_btn_Saport subj in saports) 
                {
                    subj.GetComponent<UISprite>().alpha = 0;
                }
        volMixer = 0;
        _widthMin();
    }


    /// <summary>
    /// While the reset flag is set, it lowers the mixer "vol" by volDown each call. At -25.2 or
    /// below it pins "vol" at -25 and clears the flag; from 0 with a step of 0.1 that takes about
    /// 252 calls.
    /// </summary>
    void Update0()
    {
        if (sbros)
        {
            mixer.audioMixer.GetFloat("vol", out volMixer);
            if (volMixer >= -25.2f && volMixer <= 6f)
            {
                setVol = volMixer - volDown;
                mixer.audioMixer.SetFloat("vol", setVol);
                if (setVol <= -25.2f)
                {
                    mixer.audioMixer.SetFloat("vol", -25f);
                    sbros = false;
                    volMixer = -25f;
                }
            }

        }
    }

    void Update()
    {
        // While the reset flag is set, volMixer is zeroed each frame, and nothing here clears the
        // flag.
        if (sbros)
        {
            volMixer = 0;
        }
    }
}
