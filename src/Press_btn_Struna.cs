/*
 * A touch button under a StrunaIsPlay parent and a UIGrid. The first press while no sibling plays
 * marks it playing, shows the sprite, starts audio and MoveStruna, and disables all grid
 * colliders. After release the sprite fades, and once it is fully transparent the playing button
 * clears every sibling's flag, which re-enables colliders on the next frame.
 */
using UnityEngine;


public class Press_btn_Struna : MonoBehaviour {
	public bool isPressed;
    public bool _isPleyStruna;
    public GameObject _strunaMove;

    StrunaIsPlay strunaIsPlay;
    Collider[] _btns_collid;
    UISprite uiSprite;
    AudioSource audioSource;
    MoveStruna moveStruna;
    
	void OnPress(bool pressed) {
        // Drag-over and drag-out set the same flag, so sliding a finger across buttons presses and
        // releases them.
        if (pressed) isPressed = true;
        else isPressed = false;
    }
	void OnDragOver () {
		isPressed = true;
    }
	void OnDragOut () {
		isPressed = false;
    }

    void Start () {
        strunaIsPlay = GetComponentInParent<StrunaIsPlay>();
        uiSprite = GetComponent<UISprite>();
        audioSource = GetComponentInParent<AudioSource>();
        moveStruna = _strunaMove.GetComponent<MoveStruna>();
        _btns_collid = GetComponentInParent<UIGrid>().GetComponentsInChildren<Collider>();
	}
    #region Сделать кнопки не кликабельными 
    void BtnsOn() {
        foreach (Collider btn in _btns_collid)
        {
            btn.enabled = true;
        }
    }
    void BtnsOff() {
        foreach (Collider btn in _btns_collid)
        {
            btn.enabled = false;
        }
    }
    #endregion
	
	void Update () {

        // Re-enables the grid whenever no sibling is playing, reversing BtnsOff after the flags
        // are cleared.
        if (!strunaIsPlay.isOnePlay())
        {
            BtnsOn();
        }

        if (isPressed){
            // Fires only while nothing plays; once the flag is set, further held frames do
            // nothing.
            if (!strunaIsPlay.isOnePlay())
            {                
                _isPleyStruna = true;
                uiSprite.alpha = 1;
                audioSource.Play();
                moveStruna._isMove = true;
                BtnsOff();
            }
		}
        else
        {
            if (uiSprite.alpha > 0) { 
                // Fades by 0.09 a frame, clamped at 0; from 1 it reaches 0 after 12 frames, and
                // the flags clear on the frame after.
                uiSprite.alpha -= 0.09f;
                if (uiSprite.alpha < 0) { uiSprite.alpha = 0; }
            }
            else {
                // A sprite zeroed from outside, as SbrosStruns does, also ends playback here on
                // the next unpressed frame.
                if (_isPleyStruna) {
                    strunaIsPlay.isAllPlay(false);
                    moveStruna._isMove = false;
                }
            }
        }
	}
}
