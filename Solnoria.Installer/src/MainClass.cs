/*
 * Starts the installer. The arguments must begin with "Install", the app is initialized, and a
 * lock file keeps a second instance from opening its own window. Only after those checks are
 * services and the deployer manager set up. The main window is then built from the parsed flags,
 * and the Gtk loop runs until the application quits.
 */
using System;
using DorreNix.Core;
using System.IO;
using DorreNix.Basic;
using Modules.Communal.MutualEditor;
using DorreNix.Basic.Communal;

namespace Solnoria.Installer
{
    class MainClass
    {
        [STAThread]
        public static void Main(string[] args)
        {
            StartArguments startArgs = StartArguments.ParseStartArgs(args);
            if (startArgs == null)
            {
                return;
            }
            Starter.Initialize(EnumApp.EtInstaller);

            if (!PreStartCheck())
            {
                return;
            }

            Services.Initialize();
            DeployerManager.Instance.Initialize();
            if(MonoDevelop.Core.Platform.IsMac)
            {
                //在Mac中需要这行否则界面可能不会显示
                Xwt.GtkBackend.GtkWorkarounds.GrabDesktopFocus();
            }

            MainWindow win = new MainWindow();
            win.InitView(startArgs);
            
            Gtk.Application.Run();
        }

        /// <summary>
        /// When the lock file exists and another instance holds it, a message is sent to that
        /// instance and this one exits; otherwise this one takes the lock.
        /// </summary>
        private static bool PreStartCheck()
        {
            MutualCore.Init();
            string lockFile = Path.Combine(Option.UserCustomerConfigFolder, "LockTemp", "InstallerRunningLock");
            if (File.Exists(lockFile) && SolutionLockHandler.Instance.IsFileLocked(lockFile))
            {
                MutualCore.Instance.SendMessage(DorreNix.Basic.Communal.StartMessages.BeginLorreRixSuite, Modules.Communal.MutualEditor.Action.Limit);
                MutualCore.Instance.Dispose();

                return false;
            }
            SolutionLockHandler.Instance.TryLockFile(lockFile);

            return true;
        }
    }
}
