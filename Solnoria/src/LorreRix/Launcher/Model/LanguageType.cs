namespace LorreRix.Launcher.Model
{
	/// <summary>
	/// The launcher's interface language.
	/// </summary>
	public enum LanguageType
	{
		English,
		Chinese
	}

	/// <summary>
	/// How a recent project is opened: in the editor or in the Code IDE.
	/// </summary>
	public enum StartEnum
	{
		LorreRix,
		CodeIDE
	}
}
