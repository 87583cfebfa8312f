/*
 * Drives the launcher window through its widgets as a user would, then checks the files on disk,
 * the recent list and the editor processes that result. The constructor points the config home at
 * one temporary folder shared by the whole class and writes a language file there. It also
 * initializes Gtk and builds the single MainWindow that every test reuses, while each test gets a
 * fresh browse folder for new projects. Page, All and Row find widgets by walking the widget tree.
 * Pump runs the Gtk main loop until a condition holds or a minute passes. AssertEditorOpened
 * counts lines in SolnoriaUI.log under the config folder and then kills the matching editor
 * processes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DorreNix.Basic;
using DorreNix.Core;
using Gtk;
using LorreRix.Launcher;
using LorreRix.Launcher.Model;
using Modules.Communal.SolnoriaAdapter;
using Xunit;
using static Solnoria.Tests.TestPaths;

namespace Solnoria.Tests
{
    /// <summary>
    /// The launcher's Projects tab, used as a user does: New Project, the recent list, Open.
    /// </summary>
    public partial class ProjectsTests
    {
        /// <summary>
        /// Static, so it is created once for the class; files written there, such as
        /// RecentFiles.xml, remain from one test to the next.
        /// </summary>
        static readonly string Config = TestPaths.NewTempDir();
        /// <summary>
        /// Static and shared: only the first test instance builds it, and later constructors find
        /// it already set.
        /// </summary>
        static MainWindow window;

        public ProjectsTests()
        {
            // Set on every construction and before the window is built, so the launcher keeps its
            // settings and log under Config.
            Environment.SetEnvironmentVariable("SOLNORIA_CONFIG_HOME", Config);
            File.WriteAllText(Path.Combine(Config, "LanguageDefaultConfig.xml"), "<Config><Item Default=\"en-CHS\" /></Config>");
            Application.Init();
            Option.SetCurrentIDE(EnumApp.Launcher);
            // xUnit constructs the class once per test, so this guard keeps a single window. Index
            // 0 is selected on the one TabGroup in Vbox_tab, which is where Page later looks for
            // the ProjectWidget.
            if (window == null)
            {
                window = new MainWindow(0);
                window.Vbox_tab.Children.OfType<Solnoria.Launcher.TabGroup>().Single().SetDefaultSelectedIndex(0);
            }
            // Each test gets its own empty folder. NewProject creates projects inside it, and
            // NameWithABadCharacterIsRefused checks that it stays empty.
            Services.RecentFileService.LastBrowserLocation = TestPaths.NewTempDir();
        }

        static ProjectWidget Page
        {
            // Single throws when the tree holds no ProjectWidget or more than one, so a missing or
            // doubled page fails the test at once.
            get { return All(window).OfType<ProjectWidget>().Single(); }
        }

        /// <summary>
        /// Pre-order, depth-first walk that yields the widget and then recurses into a Container's
        /// children. Because it is lazy, it reads the tree as it stands at enumeration time.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Widget> All(Widget widget)
        {
            yield return widget;
            if (widget is Container container)
                foreach (Widget child in container.Children.SelectMany(All))
                    yield return child;
        }

        static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            // Each round handles every pending Gtk event and then sleeps 20 ms so child processes
            // and file writes can move on. After 60 seconds it returns without failing, so callers
            // assert the condition themselves.
            while (!done() && watch.Elapsed.TotalSeconds < 60)
            {
                while (Application.EventsPending())
                    Application.RunIteration(false);
                System.Threading.Thread.Sleep(20);
            }
        }

        static T Shown<T>() where T : Gtk.Window
        {
            T found = null;
            // The lambda stores its match in found as a side effect and takes the last visible
            // window of type T in the toplevel list; found is null if none shows up within the
            // timeout.
            Pump(() => (found = Gtk.Window.ListToplevels().OfType<T>().LastOrDefault(w => w.Visible)) != null);
            return found;
        }

        /// <summary>New Project with this name; returns the window, still open when the name is refused.</summary>
        static NewProjectWindow NewProject(string name)
        {
            Click(All(Page).Single(w => w.Name == "launcherbutton_new"));
            NewProjectWindow dialog = Shown<NewProjectWindow>();
            All(dialog).OfType<Entry>().Single(e => e.Name == "entry_projectName").Text = name;
            // ActivateDefault presses the default button as Enter would. The dialog is returned so
            // a test can destroy it when the name is refused.
            dialog.ActivateDefault();
            return dialog;
        }

        static RecentlyProjectWidget Row(string ccs)
        {
            // Matches on the ProjectItemModel kept in each row's Tag. It returns null when no row
            // lists that path, which lets tests poll for a row to appear or vanish, and it throws
            // on duplicates.
            return All(Page).OfType<RecentlyProjectWidget>().SingleOrDefault(r => ((ProjectItemModel)r.Tag).LocalPath == ccs);
        }

        /// <summary>Waits until the editor, started by the launcher, logs that it opened the file, and ends it.</summary>
        static void AssertEditorOpened(string file, int times = 1)
        {
            string log = Path.Combine(Config, "SolnoriaUI.log");
            // Counts lines ending in "Opened " plus the full path, and yields 0 until the log
            // exists; it re-reads the file on every call.
            Func<int> opened = () => File.Exists(log) ? File.ReadAllLines(log).Count(l => l.EndsWith("Opened " + file)) : 0;
            try
            {
                // The wait stops on an exact count; the Assert then reports the real count if the
                // wait timed out.
                Pump(() => opened() == times);
                Assert.Equal(times, opened());
            }
            finally
            {
                // Runs even when the assertion fails. folder is the file's grandparent: for
                // <browse>/Plain/Plain.ccs it is the browse folder, and for
                // <browse>/Game/resources/MainScene.csd it is <browse>/Game.
                string folder = Path.GetDirectoryName(Path.GetDirectoryName(file));
                foreach (Process editor in Process.GetProcesses().Where(p => CommandLine(p).Contains("LorreRix.exe") && CommandLine(p).Contains(folder)))
                {
                    editor.Kill();
                    editor.WaitForExit(10000);
                }
            }
        }

        static string CommandLine(Process process)
        {
            // /proc/<pid>/cmdline holds NUL-separated arguments, and Contains still matches inside
            // it. A process that ends before its file is read gives "", which never matches.
            try { return File.ReadAllText("/proc/" + process.Id + "/cmdline"); }
            catch (IOException) { return ""; }
        }

        [Fact]
        public void NewEngineProjectIsCreatedListedAndOpenedInTheEditor()
        {
            // Engine home points at a folder under the test root. The checks below expect an
            // Android manifest with the package name, solnoria/solnoria.h, and no file still
            // containing "HelloSolnoria".
            Environment.SetEnvironmentVariable("SOLNORIA_ENGINE_HOME", Path.Combine(TestPaths.Root, "stubs", "Engine"));
            NewProject("Game");
            string dir = Path.Combine(Services.RecentFileService.LastBrowserLocation, "Game"), ccs = Path.Combine(dir, "Game.ccs");
            // Creation counts as finished once the recent list shows the new .ccs.
            Pump(() => Row(ccs) != null);

            Assert.Equal("resources/MainScene.csd", DorreNix.Projects.Solution.Load(ccs).Projects.Single().FileName.ToRelative(dir).ToString());
            Assert.Contains("package=\"org.solnoria.Game\"", File.ReadAllText(Path.Combine(dir, "proj.android", "AndroidManifest.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "solnoria", "solnoria.h")));
            Assert.DoesNotContain(Directory.GetFiles(dir, "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains("HelloSolnoria"));
            Assert.Equal(ccs, Services.RecentFileService.RecentProjects.First().LocalPath);
            AssertEditorOpened(Path.Combine(dir, "resources", "MainScene.csd"));
        }

        [Fact]
        public void PlainProjectOpensInTheEditorAndAgainFromTheRecentList()
        {
            // Points at a path under Config that this test never creates. The project is then
            // expected to hold only the .ccs and a one-element scene, and the editor is expected
            // to log the .ccs itself.
            Environment.SetEnvironmentVariable("SOLNORIA_ENGINE_HOME", Path.Combine(Config, "no engine"));
            NewProject("Plain");
            string ccs = Path.Combine(Services.RecentFileService.LastBrowserLocation, "Plain", "Plain.ccs");
            AssertEditorOpened(ccs);
            Assert.Equal("<Scene Name=\"MainScene\" />", File.ReadAllText(Path.Combine(Path.GetDirectoryName(ccs), "resources", "MainScene.csd")));

            // The first editor was killed in AssertEditorOpened's finally; opening again from the
            // recent row makes the log show the path twice.
            Click(All(Row(ccs)).Single(w => w.Name == "launcherlink_OpenDorreNix"));
            AssertEditorOpened(ccs, 2);
        }

        [Fact]
        public void ProjectWhoseFolderWasDeletedOffersToRemoveIt()
        {
            // The folder is never created, yet AddFile still puts the path on the recent list.
            string ccs = Path.Combine(TestPaths.NewTempDir(), "Gone", "Gone.ccs");
            Services.RecentFileService.AddFile(ccs);
            Click(All(Row(ccs)).Single(w => w.Name == "launcherlink_OpenDorreNix"));
            MessageWindow question = Shown<MessageWindow>();
            Assert.Contains(All(question).OfType<Label>(), l => l.Text == MainWindow.language.ProjectIsInvalid);
            // Answering the question with its default removes the row and also the entry in
            // RecentFiles.xml.
            question.ActivateDefault();
            Pump(() => Row(ccs) == null);
            Assert.Null(Row(ccs));
            Assert.DoesNotContain(ccs, File.ReadAllText(Path.Combine(Config, "RecentFiles.xml")));
        }

        [Fact]
        public void NameWithABadCharacterIsRefused()
        {
            // Null removes the variable for this process. The space in "my game" must bring up the
            // file-name message and leave the browse folder empty.
            Environment.SetEnvironmentVariable("SOLNORIA_ENGINE_HOME", null);
            NewProjectWindow dialog = NewProject("my game");
            MessageWindow message = Shown<MessageWindow>();
            Assert.Contains(All(message).OfType<Label>(), l => l.Text == MainWindow.language.FileNameFollowing1);
            // Both windows are destroyed so they do not remain visible toplevels for Shown in
            // later tests that share the session.
            message.Destroy();
            dialog.Destroy();
            Assert.Empty(Directory.GetFileSystemEntries(Services.RecentFileService.LastBrowserLocation));
        }

    }
}
