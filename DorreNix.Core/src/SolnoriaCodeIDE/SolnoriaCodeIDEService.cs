// Stand-in for the Code IDE, an outside program that edits a project's code: it counts as installed
// when $SOLNORIA_CODE_IDE names a program, which is then started on the project's folder.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using DorreNix.Basic;
using Modules.Communal.MultiLanguage;

namespace Modules.Communal.SolnoriaCodeIDE
{
	public class SolnoriaCodeIDEService
	{
		public static readonly SolnoriaCodeIDEService Instance = new SolnoriaCodeIDEService ();

		static string IdePath {
			get { return Environment.GetEnvironmentVariable ("SOLNORIA_CODE_IDE"); }
		}

		public bool IsSolnoriaCodeIDEInstalled ()
		{
			return !string.IsNullOrEmpty (IdePath) && File.Exists (IdePath);
		}

		/// <summary>
		/// Starts the Code IDE on the folder; returns why it could not, or an empty text.
		/// </summary>
		public string OpenProjectWithSolnoriaCodeIDE (string projectDir)
		{
			if (!IsSolnoriaCodeIDEInstalled ())
				return LanguageInfo.MessageBox179_CantFindCodeIDE;
			try {
				Process.Start (new ProcessStartInfo (IdePath, "\"" + projectDir + "\"") { UseShellExecute = false }).Dispose ();
				return string.Empty;
			} catch (Win32Exception ex) {
				LogConfig.Logger.Error (LanguageInfo.MessageBox180_FailedToOpenCodeIDE, ex);
				return LanguageInfo.MessageBox180_FailedToOpenCodeIDE;
			}
		}

		/// <summary>
		/// There is no download here: the log says how to name an installed Code IDE.
		/// </summary>
		public void DownloadSolnoriaCodeIDE ()
		{
			LogConfig.Logger.Info ("The Code IDE cannot be downloaded here; set SOLNORIA_CODE_IDE to an installed one.");
		}
	}
}
