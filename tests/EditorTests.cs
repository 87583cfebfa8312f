/*
 * Tests the editor in two ways: in this process, through one main window that every test shares,
 * and as separate mono processes that each get their own config folder. The in-process tests work
 * through the widget tree. All walks every descendant, MenuItems picks the command items out of
 * the menus, and Menu clicks an item only when it is sensitive. The assembly-level orderer runs
 * the EditorClosingTests collection last, because that collection closes the shared window. The
 * process tests poll for files and the lock through WaitFor, and kill any editor still running
 * when the test ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DorreNix.Basic;
using DorreNix.Core;
using DorreNix.Core.Gui;
using DorreNix.Model.Visiter;
using DorreNix.Projects;
using DorreNix.UI;
using DorreNix.UndoManager;
using Modules.Communal.MultiLanguage;
using Modules.Communal.ProjectSetting;
using Modules.Communal.StartAutoRecover;
using MonoDevelop.Components.Commands;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Solnoria.Tests.ClosingLastOrderer", "Solnoria.Tests")]

namespace Solnoria.Tests
{
    using MainWindow = DorreNix.Core.Gui.MainWindow;

    /// <summary>
    /// The editor (bin/LorreRix.exe): its start as Program.Main does it, in this process, and as
    /// processes the way the launcher starts it.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// The one editor window of the test run, started with Program.Main's steps but two that are
        /// one per process: the add-in runtime of Starter.Initialize, which the installer's tests start
        /// with the installer's add-ins, and the single-instance check (MutualCore), which the
        /// launcher's tests use; the editor's own runs in StartEditor's processes below.
        /// </summary>
        internal static readonly Lazy<MainWindow> Editor = new Lazy<MainWindow>(() =>
        {
            // Points the editor's config home at a new temporary folder, so the shared window
            // starts without settings left by earlier runs.
            Environment.SetEnvironmentVariable("SOLNORIA_CONFIG_HOME", TestPaths.NewTempDir());
            // This is subscribed before Starter.Run, so the handler is already in place if the
            // start raises IntinalizeCompleted.
            Services.IntinalizeCompleted += e => StartRecoverService.Instance.InitializeEvent();
            Option.SetCurrentIDE(EnumApp.SolnoriaUI);
            // Gtk has to be initialised before Starter.Run creates any widget.
            Gtk.Application.Init();
            Starter.Run();
            Gtk.ApplicationCurrent.MainWindow = Services.MainWindow;
            ProjectSettingService.Init();
            // Drops any undo tasks queued during the start, so tests see Undo and Redo greyed
            // until they add tasks.
            Services.TaskService.Clear(null);
            return Services.MainWindow;
        });

        [Fact]
        public void StartShowsTheWindowWithPadsAndMenu()
        {
            // The first Value runs the whole start; Lazy makes every later use, in any test, get
            // the same window.
            MainWindow window = Editor.Value;
            Assert.True(window.Visible);
            var widgets = All(window).ToList();
            // All walks the tree in pre-order, so the Animation frame has to come before the
            // property grid frame.
            Assert.Equal(new[] { LanguageInfo.Animation, LanguageInfo.PropertyGridPad }, widgets.OfType<Gtk.Frame>().Select(f => f.Label));
            Assert.Contains(widgets, w => w is Modules.Communal.PropertyGrid.View.PropertyUC);
            var items = MenuItems().ToList();
            Assert.Equal(new[] { LanguageInfo.Menu_File_NewProject, LanguageInfo.Menu_File_SaveProject, LanguageInfo.Menu_Edit_Undo + "  Ctrl+Z",
                LanguageInfo.Menu_Edit_Redo + "  Ctrl+Y", LanguageInfo.Menu_Project_Publish, LanguageInfo.Menu_Project_Package },
                items.Select(i => ((Gtk.Label)i.Child).Text));
            // New Project is always there; save needs an open scene, the publish and package settings an open solution.
            Services.ProjectOperations.CloseSolution();
            Services.TaskService.Clear(null);
            // The flags follow the order of the items above: with no solution open and no tasks,
            // only New Project is enabled.
            Assert.Equal(new[] { true, false, false, false, false, false }, items.Select(i => Services.CommandService.GetCommandInfo(i.CommandId, null).Enabled));
            StartInfoService.Instance.Open(TestPaths.MakeDemoSolution());
            // Opening the demo enables Save, Publish and Package, while Undo and Redo stay greyed
            // because the task list is still empty.
            Assert.Equal(new[] { true, true, false, false, true, true }, items.Select(i => Services.CommandService.GetCommandInfo(i.CommandId, null).Enabled));
        }

        /// <summary>
        /// A submenu is not a container child of its menu item, so All cannot reach it. Each item's
        /// Submenu is therefore read directly, one level deep, and items without a submenu add
        /// nothing.
        /// </summary>
        static System.Collections.Generic.IEnumerable<CommandMenuItem> MenuItems() => All(Services.MainWindow).OfType<Gtk.MenuItem>()
            .SelectMany(m => m.Submenu == null ? new Gtk.Widget[0] : ((Gtk.Menu)m.Submenu).Children).OfType<CommandMenuItem>();

        /// <summary>
        /// Opens the main window's menu that holds the command and, when its item is enabled, clicks
        /// it; false when the item was greyed.
        /// </summary>
        internal static bool Menu(DorreNix.Core.Commands.CmdEnum id)
        {
            // Single throws if the command has no item or has more than one.
            CommandMenuItem item = MenuItems().Single(i => Equals(i.CommandId, id));
            var menu = (Gtk.Menu)item.Parent;
            // Sensitive is read while the menu is shown, and the menu is hidden again, so every
            // call leaves it closed.
            menu.Show();
            bool enabled = item.Sensitive;
            if (enabled)
                item.Activate();
            menu.Hide();
            return enabled;
        }

        /// <summary>
        /// Depth-first pre-order: the widget itself comes first, then each child's whole subtree in
        /// turn. The walk is lazy, so a caller that stops early only walks part of the tree.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Gtk.Widget> All(Gtk.Widget widget)
        {
            yield return widget;
            if (widget is Gtk.Container container)
                foreach (Gtk.Widget child in container.Children.SelectMany(All))
                    yield return child;
        }

        /// <summary>
        /// {0} becomes the solution file itself and {1} its folder, so the cases open by file, by a
        /// scene file inside the folder, and by the "Demo*" plus folder form.
        /// </summary>
        [Theory]
        [InlineData("{0}", "MainScene", "Sprite_1")]
        [InlineData("{1}/resources/scenes/Second.csd", "Second", "Layer_1")]
        [InlineData("Demo*{1}", "MainScene", "Sprite_1")]
        public void ArgumentOpensItsScene(string argument, string scene, string node)
        {
            _ = Editor.Value;
            string ccs = TestPaths.MakeDemoSolution();
            StartInfoService.Instance.Open(string.Format(argument, ccs, Path.GetDirectoryName(ccs)));
            // The cast lets the solution's FileName be compared as a plain string.
            Assert.Equal(ccs, (string)Services.ProjectOperations.CurrentSelectedSolution.FileName);
            Assert.Equal(scene, Services.Workbench.ActiveDocument.Project.Name);
            Assert.Equal(node, GameProjectVisiter.GetRootNode(Services.ProjectOperations.CurrentSelectedProject).Children.Single().Name);
            // The title is built from the solution name, then the active scene, then the editor's
            // name.
            Assert.Equal("Demo - " + scene + " - LorreRix", Services.MainWindow.Title);
        }

        [Fact]
        public void PackageParamsAreKeptPerSolution()
        {
            _ = Editor.Value;
            // demo is kept so that the same file can be loaded again at the end.
            Solution demo = Solution.Load(TestPaths.MakeDemoSolution());
            Services.ProjectOperations.OpenSolution(demo);
            Assert.Equal("org.solnoria.Demo", ProjectSettingService.Instance.PackageParams.Android_PackageName);
            ProjectSettingService.Instance.PackageParams.Android_PackageName = "com.example.demo";
            // Stores the edited package name. A second demo solution then shows the default again,
            // while reopening demo's own file brings the edited name back.
            StartRecoverService.Instance.SaveUserData();

            Services.ProjectOperations.OpenSolution(Solution.Load(TestPaths.MakeDemoSolution()));
            Assert.Equal("org.solnoria.Demo", ProjectSettingService.Instance.PackageParams.Android_PackageName);
            Services.ProjectOperations.OpenSolution(Solution.Load(demo.FileName));
            Assert.Equal("com.example.demo", ProjectSettingService.Instance.PackageParams.Android_PackageName);
        }

        /// <summary>
        /// Undo appends "-name" and Redo appends "+name" to the shared static Log, so the order of
        /// calls can be checked as one string.
        /// </summary>
        class Change : ITask
        {
            public static string Log = "";
            readonly string name;
            public Change(string name) { this.name = name; }
            public void Undo() { Log += "-" + name; }
            public void Redo() { Log += "+" + name; }
        }

        [Fact]
        public void EditUndoTakesBackACompositeTaskAsOneStepAndRedoMakesItAgain()
        {
            _ = Editor.Value;
            TaskService tasks = Services.TaskService;
            tasks.Clear(null);
            Assert.False(Menu(DorreNix.Core.Commands.CmdEnum.Undo));
            // Tasks added while this using block is open join the composite named "two"; disposing
            // it closes the composite.
            using (CompositeTask.Run("two"))
            {
                Assert.True(tasks.IsRunningCompositeTask);
                tasks.Add(new Change("a"));
                tasks.Add(new Change("b"));
            }
            // While Enable is false the added task is not kept, so "ignored" never appears in the
            // log.
            tasks.Enable = false;
            tasks.Add(new Change("ignored"));
            tasks.Enable = true;
            // Trace: Redo is greyed because nothing has been undone. Undo reverts the composite as
            // b then a ("-b-a"). Undo is then greyed, because the composite was the only step.
            // Redo replays a then b ("+a+b").
            Assert.False(Menu(DorreNix.Core.Commands.CmdEnum.Redo));
            Assert.True(Menu(DorreNix.Core.Commands.CmdEnum.Undo));
            Assert.False(Menu(DorreNix.Core.Commands.CmdEnum.Undo));
            Assert.True(Menu(DorreNix.Core.Commands.CmdEnum.Redo));
            Assert.Equal("-b-a+a+b", Change.Log);
        }

        static Process StartEditor(string config, string argument = "")
        {
            // The argument is appended unquoted, so callers quote it themselves when it contains a
            // path.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(TestPaths.Root, "bin", "LorreRix.exe") + "\" " + argument) { UseShellExecute = false };
            info.EnvironmentVariables["SOLNORIA_CONFIG_HOME"] = config;
            return Process.Start(info);
        }

        static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 300 times at 100 ms, about 30 s, and then checks once more, so the
            // result is the condition's final state.
            for (int i = 0; i < 300 && !condition(); i++)
                System.Threading.Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void SecondStartHandsItsArgumentOverAndExits()
        {
            string config = TestPaths.NewTempDir(), ccs = TestPaths.MakeDemoSolution();
            string lockFile = Path.Combine(config, "LockTemp", "LorreRixRunningLock"), log = Path.Combine(config, "SolnoriaUI.log");
            using (Process first = StartEditor(config))
            {
                try
                {
                    // Waits until the first editor holds the lock file, so the second start finds
                    // an instance already running.
                    Assert.True(WaitFor(() => File.Exists(lockFile) && SolutionLockHandler.Instance.IsFileLocked(lockFile)));
                    using (Process second = StartEditor(config, "\"Demo*" + Path.GetDirectoryName(ccs) + "\""))
                    {
                        Assert.True(second.WaitForExit(30000));
                        // The second editor must exit by itself, with code 0, within 30 s.
                        Assert.Equal(0, second.ExitCode);
                    }
                    // The handover shows up in the first editor's log as "Opened" followed by the
                    // solution path.
                    Assert.True(WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("Opened " + ccs)));
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // This runs in finally, so a failed assert does not leave the editor running.
                    if (!first.HasExited)
                        first.Kill();
                }
            }
        }
    }
    /// <summary>
    /// Closing the editor's window, which every other test shares: it runs last.
    /// </summary>
    public class EditorClosingTests
    {
        [Fact]
        public void ClosingTheWindowEndsTheMainLoop()
        {
            MainWindow window = EditorTests.Editor.Value;
            bool closing = false;
            window.Closing += (s, e) => closing = true;
            // Sends the window a Delete event 100 ms after the loop starts; returning false makes
            // the timeout fire only once.
            GLib.Timeout.Add(100, () => { window.ProcessEvent(Gdk.EventHelper.New(Gdk.EventType.Delete)); return false; });
            // The guard quits the loop after 10 s, so the test cannot hang if the window never
            // closes it.
            uint guard = GLib.Timeout.Add(10000, () => { Gtk.Application.Quit(); return false; });
            Gtk.Application.Run();
            // Removes the guard once Run returns, so it cannot quit a later loop.
            GLib.Source.Remove(guard);
            Assert.True(closing);
        }
    }

    public class ClosingLastOrderer : ITestCollectionOrderer
    {
        /// <summary>
        /// The sort key is false for every other collection and true for EditorClosingTests, and
        /// OrderBy is stable. For A, EditorClosingTests, B the order becomes A, B,
        /// EditorClosingTests.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<ITestCollection> collections) =>
            collections.OrderBy(c => c.DisplayName.Contains(nameof(EditorClosingTests)));
    }
}
