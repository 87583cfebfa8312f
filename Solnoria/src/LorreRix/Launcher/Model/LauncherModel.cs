/*
 * Static helpers the launcher uses to start the editor, adjust native window styles on the Mac,
 * open web links and pick the UI language. StartProcedure finds the editor through
 * LauncherConsts.LorreRixExePath and builds its command line with GetArguments.
 * ReadLanguageConfiguration chooses between a saved configuration file and the system culture. The
 * instance constructor holds no state.
 */
using System;
using System.IO;
using System.Diagnostics;
using LorreRix.Launcher.Model;
using MonoMac.AppKit;
using System.Xml.Linq;
using System.Collections.Generic;
using Solnoria;

namespace LorreRix.Launcher.Model
{
    public class LauncherModel
    {
        private const string languageConfigFileName = "LanguageDefaultConfig.xml";

        public LauncherModel()
        {
        }

		/// <summary>
		/// Starts the editor with its own folder as the working directory, so relative paths it
		/// uses resolve there. If the file is missing, no process starts and a MessageWindow is
		/// built with the NotProgram text instead.
		/// </summary>
		public static void StartProcedure(string projectPath,string projectName = "")
		{
			string filePath = LauncherConsts.LorreRixExePath;
			if (File.Exists(filePath))
			{
				Process.Start(new ProcessStartInfo(filePath) {
					WorkingDirectory = Path.GetDirectoryName(filePath),
					Arguments = GetArguments(projectName,projectPath)
				});
			}
			else
			{
				new MessageWindow(MainWindow.LauncherMainWindow,MainWindow.language.NotProgram, false);
			}
		}

		/// <summary>
		/// Wraps the argument in quotes so that spaces survive. A null, empty or whitespace-only
		/// name gives the path alone, such as "C:\p\a.proj"; the name Demo gives
		/// "Demo*C:\p\a.proj", with name and path joined by '*'.
		/// </summary>
		private static string GetArguments(string projectName,string projectPath)
		{
            string arguments = string.Empty;
			if (string.IsNullOrWhiteSpace(projectName))
            {
				arguments = string.Format("\"{0}\"", projectPath);
            }
            else
            {
                arguments = string.Format("\"{0}*{1}\"", projectName, projectPath);
            }
			return arguments;
		}

		/// <summary>
		/// Mac only: takes the native handle behind a Gdk window and wraps it as an NSWindow.
		/// HandleShown uses this to replace the window's style mask.
		/// </summary>
		public static NSWindow GetNSWindow(Gdk.Window window)
		{
            var handle = Gtk.NativeGdkMac.GetWindowHandle(window.Handle);
            return new NSWindow(handle);
		}
		public static void HandleShown(NSWindowStyle windowStyle,Gtk.Window window)
		{
            NSWindow nsWindow = GetNSWindow(window.GdkWindow);
            nsWindow.StyleMask = windowStyle;
		}

        /// <summary>
        /// The link's Tag must be non-null, because its ToString() value is the address that gets
        /// opened.
        /// </summary>
        public static void OnOpenWeb(object sender, LinkClickedEventArgs e)
        {
            OpenWeb(e.Tag.ToString());
        }

        public static void OpenWeb(string url)
        {
            try
            {
                // The object returned by Open is disposed at once. Any exception is logged and
                // swallowed, so callers get no signal that opening failed.
                using(DorreNix.Basic.SystemOpener.Open(url)){
                }
            }
            catch (Exception e)
            {
                DorreNix.Basic.LogConfig.Output.Error("Open web address failed.", e);
            }
        }

        /// <summary>
        /// Defaults to English. When the config file exists, the Default attribute of every Item is
        /// read and the last one decides: "en-CHS" means Chinese and anything else means English. A
        /// missing attribute or unreadable XML throws an exception, which is caught and gives
        /// English.
        /// </summary>
        public static LanguageType ReadLanguageConfiguration()
        {
            LanguageType languageType = LanguageType.English;
            string filePath = DorreNix.Basic.Option.GetUserConfigFileByName(languageConfigFileName);
            if (File.Exists(filePath))
            {
                try
                {
                    using (FileStream inputStream = File.Open(filePath, FileMode.Open, FileAccess.Read))
                    {
                        XElement xRoot = XElement.Load(inputStream);
                        IEnumerable<XElement> itemList = xRoot.Descendants("Item");
                        foreach (var item in itemList)
                        {
                            switch (item.Attribute("Default").Value)
                            {
                                    
                                    case "en-CHS":
                                    languageType = LanguageType.Chinese;
                                    break;

                                default:
                                    languageType = LanguageType.English;
                                    break;
                            }   
                        }
                    }
                }
                catch (System.Exception)
				{
					languageType = LanguageType.English;
				}
            }
            else
            {
                // Without the file, only the exact culture name "zh-CN" selects Chinese; "zh-TW"
                // or "zh-Hans" give English.
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                if (culture.ToString().Equals("zh-CN"))
                {
                    languageType = LanguageType.Chinese;
                }
                else
                {
                    languageType = LanguageType.English;
                }
            }
            return languageType;
        }
    }
}
