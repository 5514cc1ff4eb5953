/*
 * A hold-to-play button under a SaportIsPlay parent and a UIGrid. The first press while no sibling
 * plays marks it playing, shows its sprite, starts audio and the linked MoveStruna, and disables
 * every grid collider. While it is held, the parent grows a shared height counter that sizes this
 * sprite. On release the sprite fades and a short delay clears every sibling's flag, which lets
 * colliders come back on.
 */
using UnityEngine;

public class Press_btn_Saport : MonoBehaviour {
	public bool isPressedS;
    public bool _isPleyStrunaS;
    public GameObject _strunaMoveFast;

	UISprite uiSprite;
    Collider[] btns_collid;
    SaportIsPlay saportIsPlay;
	AudioSource audioSource;
    MoveStruna moveStruna;
	
	/// <summary>
	/// A const may be read before its declaration, so this starts at 3.
	/// </summary>
	float delaySound = _timeSound;
	const float _timeSound = 3;

	void OnPress(bool pressed) {
        if (pressed)
        {
            isPressedS = true;
            
		}
        else {
            isPressedS = false;
            // Returns the parent's shared height to its minimum of 20, the same value _widthMin
            // sets, so the next press grows from the bottom.
            saportIsPlay._resazBtn = 20;
            Debug.Log("upup");
		}
	}
	void OnDragOver () {
		isPressedS = true;
    }
	void OnDragOut () {
		isPressedS = false;
    }
    #region Сделать кнопки не кликабельными 
    void BtnsOn() {
        foreach (Collider btn in btns_collid)
        {
            btn.enabled = true;
        }
    }
    void BtnsOff() {
        foreach (Collider btn in btns_collid)
        {
            btn.enabled = false;
        }
    }
    #endregion


    void Start () {
        saportIsPlay = GetComponentInParent<SaportIsPlay>();
        btns_collid = GetComponentInParent<UIGrid>().GetComponentsInChildren<Collider>();
		uiSprite = GetComponent<UISprite>();
        audioSource = GetComponentInParent<AudioSource>();
        moveStruna = _strunaMoveFast.GetComponent<MoveStruna>();
	}
	
	void Update () {

        // Runs on every button each frame; once isAllPlay(false) has cleared all flags, this
        // undoes BtnsOff.
        if (!saportIsPlay.isOnePlay())
        {
            BtnsOn();
        }

		if (isPressedS){

            // After this sets the flag, isOnePlay returns true, so audio starts only on the first
            // held frame and not every frame.
            if (!saportIsPlay.isOnePlay())
            {
                _isPleyStrunaS = true;
                uiSprite.alpha = 1;
                audioSource.Play();
                moveStruna._isMove = true;
                BtnsOff();
            }
            if (_isPleyStrunaS) {
                // Each held frame adds 5 to the shared height until it is capped at 100, e.g. 20
                // reaches 100 after 16 frames.
                saportIsPlay._widthUp();
                uiSprite.height = saportIsPlay._resazBtn;
            }
		}
		else {
            
            // Fades by 0.05 a frame with a floor of 0.01; once alpha drops below 0.03 the fade
            // stops, so it rests near the floor.
            if (uiSprite.alpha > 0.03f){
				uiSprite.alpha -= 0.05f;
                if(uiSprite.alpha < 0.01f) { uiSprite.alpha = 0.01f; }
            }

            // Counts three frames after release before clearing the play flags; e.g. delaySound 3
            // gives three decrements, then the reset on the fourth frame.
            if (delaySound > 0) { delaySound--; }
            else {
                delaySound = _timeSound;
                // Only the button that played holds the flag, since no code here sets other
                // siblings true, so only it clears all flags and stops the movement.
                if (_isPleyStrunaS) {
                    saportIsPlay.isAllPlay(false);
                    moveStruna._isMove = false;
                }
            }   
		}
	}
}
