namespace AnimationOrTween
{
	using UnityEngine;	
	
	/// <summary>
	/// Each event listener receives the notification. Additionally you can specify that the event listener should play an animation. To do this, use one of the settings below.
	/// </summary>
	public enum Trigger
	{
		/// <summary>
		/// Unity serializes enum fields by their integer value, so changing these numbers changes
		/// which trigger existing scenes and prefabs select.
		/// </summary>
		OnClick			= 0,
		OnHover			= 1,
		OnPress			= 2,
		OnHoverTrue		= 3,
		OnHoverFalse	= 4,
		OnPressTrue		= 5,
		OnPressFalse	= 6,
		OnActivate		= 7, // The same as OnChecked on a toggle
		OnActivateTrue	= 8,
		OnActivateFalse	= 9,
		OnDoubleClick	= 10,
		OnSelect		= 11,
		OnSelectTrue	= 12,
		OnSelectFalse	= 13,
	}

	/// <summary>
	/// When an animation is enabled, it can play in forward or backwards order.
	/// </summary>

	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Whether the game object gets disabled once the animation finishes.
	/// </summary>
	public enum DisableCondition
	{
		/// <summary>
		/// The values -1 and 1 match Direction.Reverse and Direction.Forward, so the two enums line
		/// up by their integer value.
		/// </summary>
		DisableAfterReverse	= -1, // Disable if the animation is playing in reverse and finishes
		DoNotDisable		= 0, // Do not disable at the end of the tween
		DisableAfterForward	= 1, // Disable if the animation is playing forward and finishes forward
	};

	/// <summary>
	/// List of conditions that can be used to re-enable the animation after it has already finished prior.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing				= 0, // Do not check anything
		EnableThenPlay			= 1, // Enable the game object and start playing this tween
		IgnoreDisabledState		= 2, // Enable the game object, ignore this tween's disabled state, and then play it
	};
}
