namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A node of a scene.
	/// </summary>
	public partial class NodeObject : AbstractNodeObject
	{
	}
}
