using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction to play the animation in.
	/// </summary>
	
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are negatives of each other, with Toggle at zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	/// <summary>
	/// When to begin playing the tween.
	/// </summary>
	
	public enum Trigger
	{
		/// <summary>
		/// Values are implicit from 0 upward, so inserting a member shifts every later value.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
