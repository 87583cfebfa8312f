namespace Modules.Animation
{
	/// <summary>
	/// Names of the undo steps of the animation pad.
	/// </summary>
	static class AnimationLibInfo
	{
		public const string AddNodeHistory = "Add node";
	}
}
