namespace Solnoria.Installer
{
	/// <summary>
	/// EnumSoftwareGroup.
	/// </summary>
	public enum EnumSoftwareGroup
	{
		/// <summary>
		/// 未知
		/// </summary>
		Unknown,
		/// <summary>
		/// Solnoria2d-x Framework
		/// </summary>
		SolnoriaFramework,
		/// <summary>
		/// Android SDK环境
		/// </summary>
		Android
	}

	/// <summary>
	/// Running states for a download and install pass; Stopped is the default value.
	/// </summary>
	internal enum EnumRunningState
	{
		Stopped,
		Finished,
		Downloading,
		Installing
	}
}
