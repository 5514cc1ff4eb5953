// Stand-in for NGUI, the UI library that draws the game's widgets, which cannot run here: only the
// members that the game's scripts and the start (example/) call. Nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public float alpha = 1;
    public int height;
}

// Marks a group of buttons.
public class UIGrid : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
    public float value;
}
