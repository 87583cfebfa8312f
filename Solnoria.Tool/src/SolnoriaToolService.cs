/*
 * Sets up the runtime the commands need and routes a command line. Initialize runs the environment
 * setup, whose failure is only printed. Command_Execute handles the built-in flags in args[0]
 * before looking the word up as an add-in command through CommandManager. No arguments prints the
 * welcome and help and returns 0; an unknown word prints an error and returns 1.
 */
using System;
using DorreNix.Core;
using DorreNix.Basic;
using System.Linq;
using Modules.Communal.MultiLanguage;
using DorreNix.UserStatistics;

namespace Solnoria.Tool
{
	public class SolnoriaToolService
	{
		public void Initialize()
		{
			InitTestEnviroment ();
		}

		bool InitTestEnviroment()
		{
			try {

				//更改log级别为弃用级别
				Environment.SetEnvironmentVariable ("MONODEVELOP_CONSOLE_LOG_LEVEL", "None");

				//doc依赖，当前IDE类型为编辑器
				Option.SetCurrentIDE (EnumApp.SCENEPLUS);

				//多语言初始化
				LanguageOption.Init (LanguageType.Chinese);
				// Gtk and the language setup come before the add-in runtime is initialized from
				// the configured folders, and logging is switched off only after all of setup
				// succeeds.
				Gtk.Application.Init ();

				//加载extensions
				Service.Runtime.Initialize(Option.AddinConfigFolder, Option.AddinLocationFolder);
				Services.TestIntinalize ();
				//不记录log
				DorreNix.Basic.LogConfig.IsLogActivated = false;
				return true;
			} catch(Exception e) {
				Console.WriteLine ("Failed to initialize environment. {0}",e.Message);
				return false;
			}
		}

		public int Command_Execute(string[] args)
		{
			if (args == null || args.Length < 1) {
				PrintWelcome ();
				PrintHelp ();
				return 0;
			}
			string param = args[0];
			// These flags match case-sensitively, unlike command keys, which CommandManager
			// lower-cases.
			switch (param) {
			case "-v":
			case "--version":
				ConsoleAdapter.WriteLine (string.Format ("solnoria tool version({0})", Option.EditorVersion));
				return 0;
			case "-h":
			case "--help":
				PrintHelp ();
				return 0;
			case "-uninstallReasonsBySolnoria":
				var tracker = UserStatisticsFactory.ListTracker.Single(n=> n is UserStatisitcsCS) as UserStatisitcsCS;
				var uninstallReasons = string.Empty;
				// The reason is taken only when exactly one value follows; otherwise an empty
				// string is sent.
				if (args.Length == 2)
				{
					uninstallReasons = args [1];
				}
				if (tracker != null)
				{
					tracker.SendUninstallReasons(uninstallReasons);
				}
				return 0;
			}

			ICommand command = CommandManager.Instance.CreateObject (param);
			if (command != null) {
				return command.Command_Execute (args);
			} 
			ConsoleAdapter.WriteLine ("command unrecognized, Run 'solnoria.tool --help' to display the help index",0,0,ConsoleColor.Red);
			return 1;
		}


		void PrintWelcome()
		{
			string versionInfo = string.Format ("\nsolnoria tool({0}) - solnoria console:A command line tool for solnoria", Option.EditorVersion);
			ConsoleAdapter.WriteLine (versionInfo, 0, 0, ConsoleColor.DarkYellow);
		}

		void PrintHelp()
		{
			ConsoleAdapter.WriteLine ("\nAvailable commands:");
			// The list is empty when loading the add-in commands failed.
			if (CommandManager.Instance.CommandList == null || CommandManager.Instance.CommandList.Count () == 0) {
				ConsoleAdapter.WriteLine("No available command",8);
			} 
			else 
			{
				// Keys start at column 8 and descriptions at column 20, on the same line.
				foreach (var item in CommandManager.Instance.CommandList) {
					ConsoleAdapter.Write (item.Data.CommandKey, 8);
					ConsoleAdapter.WriteLine (item.Data.Description, 20);
				}
			}
			ConsoleAdapter.WriteLine ("\nAvailable arguments:");
			ConsoleAdapter.Write ("-h",8);
			ConsoleAdapter.Write ("--help",12);
			ConsoleAdapter.WriteLine ("Show help information",24);
			ConsoleAdapter.Write ("-v",8);
			ConsoleAdapter.Write ("--version",12);
			ConsoleAdapter.WriteLine ("Show the version of this command tool",24);
		}
	}
}
