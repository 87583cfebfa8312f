using System;

// The smallest form that lets the launcher's New Project and "save as" windows compile. The engine
// adapter and the Code IDE service are issue "Launcher Projects tab"'s to write; until then each
// call says so.
namespace Modules.Communal.SolnoriaAdapter
{
	public class SolnoriaInfo
	{
		public string RootPath { get; set; }
		public int MainVersion { get; set; }
		public bool EnableLua { get; set; }
	}

	public class SolnoriaService
	{
		public static readonly SolnoriaService Instance = new SolnoriaService ();

		public SolnoriaInfo GetSolnoriaInfo (string path, bool isUserPath)
		{
			throw new NotImplementedException ("The engine adapter comes with issue \"Launcher Projects tab\".");
		}
	}

	public class CreateParams
	{
		public CreateParams (string projName, string directory, bool createFolder, string packageName, SolnoriaInfo engineInfo, EnumProjectLanguage language)
		{
			throw new NotImplementedException ("The engine adapter comes with issue \"Launcher Projects tab\".");
		}

		public SolnoriaInfo EngineInfo { get; set; }
		public bool UseSource { get; set; }
		public bool UseCodeIDE { get; set; }
		public bool UseCCF { get; set; }
		public bool UseX86 { get; set; }
		public ECompilerType X86Type { get; set; }
		public bool OpenWithCodeIDE { get; set; }
	}
}

namespace Modules.Communal.SolnoriaCodeIDE
{
	public class SolnoriaCodeIDEService
	{
		public static readonly SolnoriaCodeIDEService Instance = new SolnoriaCodeIDEService ();

		public bool IsSolnoriaCodeIDEInstalled ()
		{
			throw new NotImplementedException ("The Code IDE stand-in comes with issue \"Launcher Projects tab\".");
		}

		public void DownloadSolnoriaCodeIDE ()
		{
			throw new NotImplementedException ("The Code IDE stand-in comes with issue \"Launcher Projects tab\".");
		}
	}
}
