using System;
using System.IO;
using System.Xml.Linq;

// The engine adapter: finds an engine SDK folder (an outside program; stubs/Engine holds its stand-in)
// and creates engine projects from its templates (SolnoriaCreator).
namespace Modules.Communal.SolnoriaAdapter
{
	/// <summary>
	/// An engine folder: engine.xml names its version; templates/&lt;cpp|lua|js&gt;-template-default hold
	/// the projects that New Project copies, one per language.
	/// </summary>
	public class SolnoriaInfo
	{
		public string RootPath { get; set; }
		public string VersionText { get; set; }
		public int MainVersion { get; set; }
		public bool EnableCpp { get; set; }
		public bool EnableLua { get; set; }
		public bool EnableJs { get; set; }

		/// <summary>
		/// The engine that comes with the program.
		/// </summary>
		public bool IsDefault { get; set; }

		public string GetTemplatePath (EnumProjectLanguage language)
		{
			string name = language == EnumProjectLanguage.CPP ? "cpp" : language == EnumProjectLanguage.Lua ? "lua" : "js";
			return Path.Combine (RootPath, "templates", name + "-template-default");
		}
	}

	public class SolnoriaService
	{
		public static readonly SolnoriaService Instance = new SolnoriaService ();

		public readonly SolnoriaCreator SolnoriaCreator = new SolnoriaCreator ();

		/// <summary>
		/// The folder Engine beside the program; $SOLNORIA_ENGINE_HOME overrides it (a folder without
		/// an engine there means no default engine).
		/// </summary>
		public static string DefaultEnginePath {
			get {
				string dir = Environment.GetEnvironmentVariable ("SOLNORIA_ENGINE_HOME");
				return string.IsNullOrEmpty (dir) ? Path.Combine (DorreNix.Basic.Option.AssemblyPath, "Engine") : dir;
			}
		}

		/// <summary>
		/// The engine in the folder, or null when it holds none. A null or empty path asks for the
		/// default engine; with fallBackToDefault, a folder that no longer holds an engine (a
		/// remembered choice) gives the default one.
		/// </summary>
		public SolnoriaInfo GetSolnoriaInfo (string path, bool fallBackToDefault)
		{
			if (string.IsNullOrEmpty (path))
				return Read (DefaultEnginePath);
			return Read (path) ?? (fallBackToDefault ? Read (DefaultEnginePath) : null);
		}

		static SolnoriaInfo Read (string path)
		{
			string file = Path.Combine (path, "engine.xml");
			Version version;
			if (!File.Exists (file) || !Version.TryParse ((string)XDocument.Load (file).Root.Attribute ("Version"), out version))
				return null;
			var info = new SolnoriaInfo {
				RootPath = Path.GetFullPath (path).TrimEnd (Path.DirectorySeparatorChar),
				VersionText = version.ToString (),
				MainVersion = version.Major
			};
			info.EnableCpp = Directory.Exists (info.GetTemplatePath (EnumProjectLanguage.CPP));
			info.EnableLua = Directory.Exists (info.GetTemplatePath (EnumProjectLanguage.Lua));
			info.EnableJs = Directory.Exists (info.GetTemplatePath (EnumProjectLanguage.JavaScript));
			info.IsDefault = info.RootPath == Path.GetFullPath (DefaultEnginePath).TrimEnd (Path.DirectorySeparatorChar);
			return info;
		}
	}

	/// <summary>
	/// What New Project asks for: the project's name and folder and, for an engine project, the
	/// engine, language, package name and build choices.
	/// </summary>
	public class CreateParams
	{
		public CreateParams (string projName, string directory, bool createFolder)
		{
			ProjName = projName;
			Directory = directory;
			CreateFolder = createFolder;
			Language = EnumProjectLanguage.None;
		}

		public CreateParams (string projName, string directory, bool createFolder, string packageName, SolnoriaInfo engineInfo, EnumProjectLanguage language)
			: this (projName, directory, createFolder)
		{
			PackageName = packageName;
			EngineInfo = engineInfo;
			Language = language;
		}

		public string ProjName { get; private set; }
		public string Directory { get; private set; }

		/// <summary>
		/// The project gets its own folder, named after it, in Directory.
		/// </summary>
		public bool CreateFolder { get; private set; }
		public string PackageName { get; private set; }
		public EnumProjectLanguage Language { get; private set; }
		public SolnoriaInfo EngineInfo { get; set; }
		public bool UseSource { get; set; }
		public bool UseCodeIDE { get; set; }
		public bool UseCCF { get; set; }
		public bool UseX86 { get; set; }
		public ECompilerType X86Type { get; set; }
		public bool OpenWithCodeIDE { get; set; }

		public string ProjectPath {
			get { return CreateFolder ? Path.Combine (Directory, ProjName) : Directory; }
		}
	}
}
