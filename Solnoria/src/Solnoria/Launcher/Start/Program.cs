/*
 * Starts the launcher. It sets up the app, language and the messaging core, then quits early if
 * another launcher already holds the lock file. Otherwise it takes that lock, reads the command
 * line, starts the services, builds the main window, starts the tray service and runs the GTK main
 * loop until the app exits.
 */
#region Using Libraries

using System;
using Solnoria.Launcher.Core;
using Solnoria.Launcher.Control;
using Modules.Communal.MultiLanguage;
using Modules.Communal.MutualEditor;
using DorreNix.Core;
using DorreNix.Basic;

#endregion

namespace Solnoria.Launcher.Start
{
    /// <summary>
    /// Parse the args of command line
    /// </summary>
    public class ParseArguments
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ParseArguments (string [] args)
        {            
            // With no arguments the defaults stay: page index 0 and auto start off.
            if (args == null || args.Length == 0)
            {
                return;
            }

            foreach (string arg in args)
            {
                // This is a prefix match, so any argument starting with "-page" picks the Tutorial
                // page; any text after the prefix is never read.
                if (arg.StartsWith ("-page"))
                {
                    DefaultPageIndex = (int)DataType.Tutorial;
                }
                else if(arg.StartsWith("-AutoStart"))
                {
                    IsAutoStart = true;
                }
            }
        }
        #endregion

        #region Member Variables
        int defaultPageIndex;
        bool isAutoStart;

        public int DefaultPageIndex 
        {
            get { return defaultPageIndex; }
            private set { defaultPageIndex = value; }
        }

        public bool IsAutoStart
        {
            get { return isAutoStart; }
            private set { isAutoStart = value; }
        }        
        #endregion
    }

    class Program
    {
        [STAThread]
        static void Main (string [] args)
        {
            Starter.Initialize (EnumApp.Launcher, "theme_launcher");
            LanguageOption.Init ();

            // This check must come before the lock is taken and before any window or service
            // starts, so a second launch does no setup.
            if (!PreStartCheck ())
            {
                return;
            }

            ParseArguments pArgs = new ParseArguments (args);

            // Services start only after the lock check passes.
            DorreNix.Core.Services.Initialize (); 

            StartWindow (pArgs);
            SystemTrayService.Instace.Start();
            Gtk.Application.Run ();
        }

        static MainWindow StartWindow (ParseArguments pArgs)
        {
            MainWindow window = new MainWindow (pArgs.DefaultPageIndex);

            if (pArgs.IsAutoStart)
            {
                // With -AutoStart the window is still built but not shown.
                window.Hide ();
            }
            else
            {
                window.Show ();
            }

            // Runs after the window exists whether shown or hidden, so the Projects page is ready
            // when the window is opened later. A page chosen with -page follows once the network
            // check is done (MainWindow.RefreshWindow): selected now, it would keep its offline look.
            Launcher.Core.Services.TabGroupService.SwitchTab (new SwitchTabInfo((int)DataType.GameProject));
            return window;
        }

        static bool PreStartCheck ()
        {
            MutualCore.Init ();

            // A file left behind by a launcher that has exited does not block a start; the file
            // must also be reported as locked.
            if (System.IO.File.Exists (LorreRix.Launcher.Model.LauncherConsts.LauncherLockPath) && 
                SolutionLockHandler.Instance.IsFileLocked (LorreRix.Launcher.Model.LauncherConsts.LauncherLockPath))
            {
                // An Active message is sent through MutualCore with an empty payload, and the core
                // is disposed because this process is about to return.
                MutualCore.Instance.SendMessage ("", Modules.Communal.MutualEditor.Action.Active);        
                MutualCore.Instance.Dispose ();
                return false;
            }

            // The lock is held from here on, so later launches take the branch above.
            SolutionLockHandler.Instance.TryLockFile(LorreRix.Launcher.Model.LauncherConsts.LauncherLockPath);

            return true;
        }
    }
}
