/*
 * Coordinates the Press_btn_Struna children so only one plays at a time. It sets or tests their
 * playing flags and can hide all their sprites.
 */
using UnityEngine;

public class StrunaIsPlay : MonoBehaviour {

    private Press_btn_Struna[] struns;
	
	void Start () {
        struns = GetComponentsInChildren<Press_btn_Struna>();   
	}
    #region Только одно из деления
    public void isAllPlay(bool isPlaying) {
        foreach (Press_btn_Struna subj in struns)
        {
            subj._isPleyStruna = isPlaying;
        }
    }
    public bool isOnePlay()
    {
        foreach (Press_btn_Struna subj in struns)
        {
            if (subj._isPleyStruna)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Setting alpha to 0 also makes a playing child clear all flags on its next unpressed frame.
    /// </summary>
    public void SbrosStruns() {
        //сброс струны
        foreach (Press_btn_Struna subj in struns)
        {
            subj.GetComponent<UISprite>().alpha = 0;
        }
    }

	void Update () {
	}
}
