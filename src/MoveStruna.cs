using UnityEngine;

/// <summary>
/// String that swings across its rest position while _isMove is set, and rests again once it is cleared.
/// </summary>
public class MoveStruna : MonoBehaviour {
    public bool _isMove;

    Vector3 restPos;
    float amplitude = 2f;

    void Start () {
        restPos = transform.localPosition;
    }

    void Update () {
        if (_isMove) {
            amplitude = -amplitude;
            transform.localPosition = new Vector3(restPos.x + amplitude, restPos.y, restPos.z);
        }
        else {
            transform.localPosition = restPos;
        }
    }
}
