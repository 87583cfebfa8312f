/*
 * Tests the New Project, publish and package windows inside the running editor shared through
 * EditorTests.Editor. Each test gets a fresh temporary folder, set as the last project-creation
 * directory. Windows are opened by activating a menu item found by its label text, then taken as
 * the last visible toplevel of their type. ClickForMessage answers a message box from a timer that
 * runs while the click is being handled. Pump drives the main loop for slower work such as engine
 * project creation. Tests check both what is written to disk and what the editor opens afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DorreNix.Core;
using DorreNix.Core.Projects.Cmd;
using DorreNix.Projects;
using Gtk;
using Modules.Communal.MultiLanguage;
using Modules.Communal.ProjectSetting;
using Modules.Communal.Publish;
using Modules.Communal.SolnoriaAdapter;
using MonoDevelop.Components.Commands;
using Xunit;

namespace Solnoria.Tests
{
    /// <summary>
    /// 009's windows in the running editor, opened from its menu: New Project, publish target, package.
    /// </summary>
    public class PublishTests
    {
        /// <summary>
        /// Per test instance, so each test writes into its own folder.
        /// </summary>
        readonly string dir = TestPaths.NewTempDir();

        public PublishTests()
        {
            // Reading Value starts the shared editor on first use; the result is discarded.
            _ = EditorTests.Editor.Value;
            // New Project starts from this folder, so created projects land under dir.
            Services.RecentFileService.LastCreatePrjDirectory = dir;
        }

        static T Menu<T>(string label) where T : Window
        {
            // Looks only at items inside submenus and takes the CommandMenuItem whose Label child
            // matches; Single requires that label to be unique among them.
            EditorTests.All(Services.MainWindow).OfType<MenuItem>().Where(m => m.Submenu != null)
                .SelectMany(m => ((Menu)m.Submenu).Children).OfType<CommandMenuItem>().Single(i => ((Label)i.Child).Text == label).Activate();
            return Shown<T>();
        }

        static T Shown<T>() where T : Window
        {
            // Unlike the launcher tests' Shown, this does not wait: Last throws when no visible
            // window of type T exists.
            return Window.ListToplevels().OfType<T>().Last(w => w.Visible);
        }

        static T Find<T>(Widget root, string name) where T : Widget
        {
            return EditorTests.All(root).OfType<T>().Single(w => w.Name == name);
        }

        /// <summary>Clicks the button and answers the message box it shows; returns the box's texts.</summary>
        static string ClickForMessage(Button button)
        {
            // Stays null if no message box appears during the click.
            string texts = null;
            bool clicked = false;
            // A one-shot timer, removed because it returns false, that fires 200 ms later. For
            // each visible dialog it joins the label texts with "|" and answers Yes; if several
            // boxes are visible, the last one's texts are kept.
            GLib.Timeout.Add(200, () => {
                foreach (Dialog box in Window.ListToplevels().OfType<Dialog>().Where(d => d.Visible && !clicked)) {
                    texts = string.Join("|", EditorTests.All(box).OfType<Label>().Select(l => l.Text));
                    box.Respond(ResponseType.Yes);
                }
                return false;
            });
            button.Click();
            // Set once Click returns, so if the timer fires later during some other loop, it
            // answers nothing.
            clicked = true;
            return texts;
        }

        static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            // RunIteration(false) does not block, so this loops without sleeping. It stops
            // silently after 30 seconds, and callers check the outcome themselves.
            while (!done() && watch.Elapsed.TotalSeconds < 30)
                Application.RunIteration(false);
        }

        [Fact]
        public void NewProjectCreatesAPlainProjectAndOpensItsScene()
        {
            // A folder named SolnoriaProject already exists, so the suggested name becomes
            // SolnoriaProject1.
            Directory.CreateDirectory(Path.Combine(dir, "SolnoriaProject"));
            var window = Menu<NewProjectWindow>(LanguageInfo.Menu_File_NewProject);
            Assert.Equal("SolnoriaProject1", Find<Entry>(window, "entry_name").Text);
            Find<Button>(window, "MainButton").Click();

            string ccs = Path.Combine(dir, "SolnoriaProject1", "SolnoriaProject1.ccs");
            Assert.Equal(ccs, (string)Services.ProjectOperations.CurrentSelectedSolution.FileName);
            // The scene file, not the .ccs, is expected to be the active document.
            Assert.Equal(Path.Combine(dir, "SolnoriaProject1", "resources", "MainScene.csd"), (string)Services.Workbench.ActiveDocument.Project.FileName);
            Assert.Equal("MainScene", Solution.Load(ccs).Projects.Single().Name);
            Assert.Equal(ccs, Services.RecentFileService.RecentProjects.First().LocalPath);
            Assert.False(window.Visible);
        }

        /// <summary>
        /// One case each for a space, a trailing period, and a name whose folder already exists.
        /// nameof passes the key, which GetValueBykey turns into the shown text.
        /// </summary>
        [Theory]
        [InlineData("my game", nameof(LanguageInfo.MessageBox209_PrjNameLimit))]
        [InlineData("Game.", nameof(LanguageInfo.MessageBox210_CantEndWithPeriod))]
        [InlineData("Taken", nameof(LanguageInfo.MessageBox_Content42))]
        public void NewProjectRefusesABadOrTakenName(string name, string message)
        {
            Directory.CreateDirectory(Path.Combine(dir, "Taken"));
            var window = Menu<NewProjectWindow>(LanguageInfo.Menu_File_NewProject);
            Find<Entry>(window, "entry_name").Text = name;
            Assert.Contains(LanguageOption.GetValueBykey(message), ClickForMessage(Find<Button>(window, "MainButton")));
            Assert.True(window.Visible);
            window.Destroy();
            // Only the Taken folder is left, so a refused name creates nothing.
            Assert.Equal(new[] { Path.Combine(dir, "Taken") }, Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void NewProjectWithTheEngineShowsProgressAndOpensTheCreatedProject()
        {
            string engine = Path.Combine(TestPaths.Root, "stubs", "Engine");
            Environment.SetEnvironmentVariable("SOLNORIA_ENGINE_HOME", engine);
            // Clears the saved engine path and presets the package name and language. The dialog
            // is expected to show the saved package, and afterwards RecentFiles.xml must hold the
            // directory, the engine path used and CPP.
            Services.RecentFileService.NewSolnoriaPath = null;
            Services.RecentFileService.NewPackageName = "com.example.saved";
            Services.RecentFileService.NewLanguage = EnumProjectLanguage.CPP;
            var window = Menu<NewProjectWindow>(LanguageInfo.Menu_File_NewProject);
            Find<Entry>(window, "entry_name").Text = "Game";
            Find<CheckButton>(window, "checkbutton_createSolnoria").Active = true;
            Assert.Equal("com.example.saved", Find<Entry>(window, "entry_package").Text);
            Find<Button>(window, "MainButton").Click();

            // The progress window names the project, and the test waits until it hides before
            // checking files.
            var output = Shown<PublishOutputWindow>();
            Assert.Contains(EditorTests.All(output).OfType<Label>(), l => l.Text == LanguageInfo.Dialgo_New_NowCreating + ":  Game");
            Pump(() => !output.Visible);
            // Cleared so the engine home does not reach later tests.
            Environment.SetEnvironmentVariable("SOLNORIA_ENGINE_HOME", null);
            string game = Path.Combine(dir, "Game");
            Assert.Equal(Path.Combine(game, "resources", "MainScene.csd"), (string)Services.Workbench.ActiveDocument.Project.FileName);
            Assert.Contains("package=\"com.example.saved\"", File.ReadAllText(Path.Combine(game, "proj.android", "AndroidManifest.xml")));
            Assert.Equal(Path.Combine(game, "Game.ccs"), Services.RecentFileService.RecentProjects.First().LocalPath);
            string record = File.ReadAllText(Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "RecentFiles.xml"));
            Assert.Contains("<LastCreatePrjDirectory>" + dir + "<", record);
            Assert.Contains("<NewSolnoriaPath>" + engine + "<", record);
            Assert.Contains("<NewLanguage>CPP<", record);
        }

        [Fact]
        public void FailedEngineProjectKeepsTheOutputOpenAndOpensNothing()
        {
            Solution current = Services.ProjectOperations.CurrentSelectedSolution;
            SolnoriaInfo engine = SolnoriaService.Instance.GetSolnoriaInfo(Path.Combine(TestPaths.Root, "stubs", "Engine"), false);
            // A JavaScript project against this engine folder is expected to fail with "no
            // JavaScript template" in the output text.
            var output = new PublishOutputWindow(new CreateParams("Web", dir, true, "org.solnoria.web", engine, EnumProjectLanguage.JavaScript));
            output.ShowAll();
            Pump(() => EditorTests.All(output).OfType<Label>().Any(l => l.Text.StartsWith(LanguageInfo.Dialog_New_CreateFailed)));

            Assert.Contains("no JavaScript template", EditorTests.All(output).OfType<TextView>().Single().Buffer.Text);
            // The output window's single check button is expected to be active after the failure.
            Assert.True(EditorTests.All(output).OfType<CheckButton>().Single().Active);
            // Closing after the failure must hide the window, keep the current solution, and leave
            // dir empty.
            EditorTests.All(output).OfType<Button>().Single(b => b.Label == LanguageInfo.Dialog_ButtonClose).Click();
            Assert.False(output.Visible);
            Assert.Same(current, Services.ProjectOperations.CurrentSelectedSolution);
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void ClosingTheProgressWindowCancelsThePackaging()
        {
            var monitor = new SolnoriaMonitor(false);
            monitor.Start();
            var window = new ProcessWindow(monitor);
            // A synthetic Delete event, as a window manager sends on close. It must cancel the
            // running monitor and hide the window.
            window.ProcessEvent(Gdk.EventHelper.New(Gdk.EventType.Delete));
            Assert.True(monitor.IsCancelled);
            Assert.False(window.Visible);
        }

        [Fact]
        public void SettingsDialogsKeepTheirChoicesAfterClosingAndReopeningTheProject()
        {
            string ccs = TestPaths.MakeDemoSolution();
            // An empty .project file beside the solution; with it present, the VS target is
            // expected to be insensitive.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(ccs), ".project"), "");
            Services.ProjectOperations.OpenSolution(Solution.Load(ccs));

            var publish = Menu<ExportProjectSettingDialog>(LanguageInfo.Menu_Project_Publish);
            Assert.False(Find<RadioButton>(publish, "radiobutton_VS").Sensitive);
            Find<RadioButton>(publish, "radiobutton_codeIDE").Active = true;
            Find<Button>(publish, "MainButton").Click();
            var package = Menu<PublishProjectSettingDialog>(LanguageInfo.Menu_Project_Package);
            int responses = 0;
            package.Response += (s, e) => responses++;
            Find<CheckButton>(package, "checkbutton_android").Active = true;
            Find<Button>(package, "MainButton").Click();
            Assert.Equal(1, responses);
            Assert.False(publish.Visible || package.Visible);

            // Pass one checks the choices within the same session. The reload at the end of the
            // pass makes pass two check them after the solution is read again from disk.
            for (int i = 0; i < 2; i++) {
                publish = Menu<ExportProjectSettingDialog>(LanguageInfo.Menu_Project_Publish);
                Assert.True(Find<RadioButton>(publish, "radiobutton_codeIDE").Active);
                publish.Destroy();
                package = Menu<PublishProjectSettingDialog>(LanguageInfo.Menu_Project_Package);
                Assert.True(Find<CheckButton>(package, "checkbutton_android").Active);
                Assert.False(Find<CheckButton>(package, "checkbutton_ios").Active);
                package.Destroy();
                // As after a restart: the project is read again from its files.
                Services.ProjectOperations.OpenSolution(Solution.Load(ccs));
            }
        }

        [Fact]
        public void SettingsButtonsOpenTheirPageWhichSavesItsFields()
        {
            string ccs = TestPaths.MakeDemoSolution();
            Services.ProjectOperations.OpenSolution(Solution.Load(ccs));
            var publish = Menu<ExportProjectSettingDialog>(LanguageInfo.Menu_Project_Publish);
            Find<Button>(publish, "button_setting").Click();
            var page = Shown<ProjectSettingDialog>();
            // button_setting is expected to open the code IDE page, whose single entry starts at
            // Option.EditorVersion.
            Assert.Equal(EnumProjectSetting.SolnoriaCodeIDE, page.Page);
            Entry version = EditorTests.All(page).OfType<Entry>().Single();
            Assert.Equal(DorreNix.Basic.Option.EditorVersion, version.Text);
            version.Text = "3.6";
            EditorTests.All(page).OfType<Button>().Single(b => b.Label == LanguageInfo.Dialog_ButtonOK).Click();
            Assert.False(page.Visible);
            publish.Destroy();
            Services.ProjectOperations.OpenSolution(Solution.Load(ccs));
            // The version typed and confirmed with OK must survive reloading the solution from its
            // files.
            Assert.Equal("3.6", ProjectSettingService.Instance.PackageParams.FrameworkVersion);

            var package = Menu<PublishProjectSettingDialog>(LanguageInfo.Menu_Project_Package);
            Find<Button>(package, "button_android").Click();
            page = Shown<ProjectSettingDialog>();
            // The Android page's two entries, sorted, must be the API level and the default
            // package.
            Assert.Equal(new[] { "android-19", "org.solnoria.Demo" }, EditorTests.All(page).OfType<Entry>().Select(e => e.Text).OrderBy(t => t));
            page.Destroy();
            Find<Button>(package, "button_ios").Click();
            Assert.Equal(EnumProjectSetting.iOS, Shown<ProjectSettingDialog>().Page);
            Shown<ProjectSettingDialog>().Destroy();
            package.Destroy();
        }
    }
}
