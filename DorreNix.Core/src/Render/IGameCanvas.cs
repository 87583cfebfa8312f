namespace Modules.Communal.Render
{
	/// <summary>
	/// The scene canvas of the editor's main window, which renders the active scene.
	/// </summary>
	public interface IGameCanvas
	{
		/// <summary>
		/// True while the animation pad records changes as key frames.
		/// </summary>
		bool IsRecordAnimation { get; set; }
	}
}
