using System;
using System.IO;
using System.Xml.Linq;
using DorreNix.Basic;

namespace DorreNix.ControlLib.Model
{
	/// <summary>
	/// The saved login of the launcher's login window, kept in LoginInfo.xml in the user's config
	/// folder. A new instance holds what was last saved (nothing, if nothing was), so the launcher
	/// signs in at start when IsAutoLogin was saved.
	/// </summary>
	public class LoginInfo
	{
		public bool IsAutoLogin { get; set; }
		public string UserName { get; set; }
		public string UserPassword { get; set; }

		static string FilePath {
			get { return Option.GetUserConfigFileByName ("LoginInfo.xml"); }
		}

		public LoginInfo ()
		{
			if (!File.Exists (FilePath))
				return;
			try {
				XElement root = XElement.Load (FilePath);
				IsAutoLogin = (bool?)root.Element ("IsAutoLogin") ?? false;
				UserName = (string)root.Element ("UserName");
				UserPassword = (string)root.Element ("UserPassword");
			} catch (Exception ex) {
				LogConfig.Logger.Error ("Unreadable " + FilePath, ex);
			}
		}

		public void Save ()
		{
			new XElement ("LoginInfo",
				new XElement ("IsAutoLogin", IsAutoLogin),
				new XElement ("UserName", UserName ?? string.Empty),
				new XElement ("UserPassword", UserPassword ?? string.Empty)).Save (FilePath);
		}
	}
}
