/*
 * Maps a control value to playback pitch and mixer parameters. changeEffect sets pitch to 1.25 -
 * pval*0.25, so 0 gives 1.25 and 1 gives 1.0. It writes the cached slider's value to the mixer's
 * "gain" and "range".
 */
using UnityEngine;
using UnityEngine.Audio;

public class Slaider_Strun : MonoBehaviour {
    public AudioMixerGroup mixer;
    UISlider uiSlider;
    float pitchValue;
    public AudioSource asource;
    bool effects;
    float _mixValue;
    float pitchUpPrc = 1.25f;
    float pitchDiapas = 0.25f;

    public void changeEffect (float pval) {
        // uiSlider is cached in Start, so it must run before this.
        float value = uiSlider.value;
        pitchValue = pitchUpPrc - (pval * pitchDiapas);
        asource.pitch = pitchValue;
        mixer.audioMixer.SetFloat("gain", value);
        mixer.audioMixer.SetFloat("range", value);
    }
    void Start () {
        uiSlider = GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
