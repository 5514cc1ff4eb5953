using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Events that can start a tween or animation; the notes name the NGUI widget that raises each
	/// one.
	/// </summary>
	public enum Trigger
	{
		OnClick,			// UIButton
		OnHover,			// UIButton (OnHover(true and False) = Works the same as UIButtonHover)
		OnPress,			// UIButton (Pressed or not)
		OnHoverTrue,		// UIButton (OnHover(true) only = Works the same as UIButtonHover)
		OnHoverFalse,		// UIButton (OnHover(false) only)
		OnPressTrue,		// UIButton (OnPress(true) only)
		OnPressFalse,		// UIButton (OnPress(false) only)
        OnActivate,			// UIToggle
        OnActivateTrue,		// UIToggle
        OnActivateFalse,	// UIToggle
        OnDoubleClick,		// UIButton
        OnSelect,			// UIButton (Selected or not)
		OnSelectTrue,		// UIButton (Selected only)
		OnSelectFalse		// UIButton (Deselected only)
	}

	/// <summary>
	/// Play direction; the sign matches the direction, and Toggle is zero.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do when the target is disabled at play time.
	/// </summary>
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
        IgnoreDisabledState,
	}

	/// <summary>
	/// When to disable the target after playing; the sign matches the direction it follows.
	/// </summary>
	public enum DisableCondition
	{
        DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
