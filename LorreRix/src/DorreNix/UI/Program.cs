/*
 * Boots the UI app: hooks recovery setup to the initialization-complete event, initializes the
 * starter, exits early if argument checks fail, then runs startup, wires the main window and
 * enters the Gtk main loop.
 */
using System;
using DorreNix.Core;
using Gtk;
using DorreNix.Basic;
using Modules.Communal.MutualEditor;
using Modules.Communal.StartAutoRecover;
using GLib;
using DorreNix.UndoManager;

namespace DorreNix.UI
{
    class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Services.IntinalizeCompleted += (e) => StartRecoverService.Instance.InitializeEvent();
            Starter.Initialize(EnumApp.SolnoriaUI, null);

            // Returning here skips Starter.Run and the main loop, so no window opens.
            if (!StartInfoService.Instance.PreCheckArgs(args))
                return;

            Starter.Run();
            Gtk.ApplicationCurrent.MainWindow = Services.MainWindow;
            Modules.Communal.ProjectSetting.ProjectSettingService.Init();
            Services.TaskService.Clear(null);
            // Ties MutualCore disposal to the main window closing.
            Services.MainWindow.Closing += (s, e) => MutualCore.Instance.Dispose();

            // Runs once, a second after startup; returning false removes the timeout.
            GLib.Timeout.Add(1000, () =>
            {
                StartInfoService.Instance.OpenArgsProjSln();
                return false;
            });

            Gtk.Application.Run();
        }
    }
}
