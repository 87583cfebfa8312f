namespace DorreNix.Core
{
	/// <summary>
	/// The program that is starting; it chooses the add-in and config folders.
	/// </summary>
	public enum EnumApp
	{
		SCENEPLUS,
		SolnoriaUI,
		Launcher,
		EtInstaller
	}
}
