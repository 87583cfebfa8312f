using DorreNix.Projects;

namespace Modules.Communal.SolnoriaAdapter
{
	/// <summary>
	/// A solution's packaging parameters, kept in its user data.
	/// </summary>
	public partial class PackageParams : IUserData
	{
		public string Android_PackageName { get; set; }
		public string AndroidVersion { get; set; }
		public string FrameworkVersion { get; set; }
		public string iOS_Target { get; set; }
		public string iOS_BundleID { get; set; }
	}
}
