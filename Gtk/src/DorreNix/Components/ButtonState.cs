namespace DorreNix.Components
{
	/// <summary>
	/// Pointer state of an image button.
	/// </summary>
	public enum ButtonState
	{
		Normal,
		Hover,
		Pressed
	}
}
