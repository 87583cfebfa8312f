namespace Solnoria.Launcher
{
	/// <summary>
	/// The launcher's tabs; each value is the tab's index in the tab list.
	/// </summary>
	public enum DataType
	{
		GameProject = 0,
		Sample = 1,
		Tutorial = 2,
		Plugin = 3,
		Download = 4,
		Feedback = 5
	}
}
