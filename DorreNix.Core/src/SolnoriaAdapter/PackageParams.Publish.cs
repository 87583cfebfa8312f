namespace Modules.Communal.SolnoriaAdapter
{
	/// <summary>
	/// What a project is published as.
	/// </summary>
	public enum EnumPublishSetting
	{
		ExportProject,
		CodeIDE,
		VS,
		Xcode
	}

	/// <summary>
	/// The platforms a project is packaged for.
	/// </summary>
	public enum EnumPlatform
	{
		None,
		Android,
		IOS,
		All
	}

	public partial class PackageParams
	{
		public EnumPublishSetting PublishSetting { get; set; }
		public EnumPlatform Platform { get; set; }
	}
}
