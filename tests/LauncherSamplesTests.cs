/*
 * Tests the Samples, Tools and Downloads tabs against a local content server. The server serves a
 * temporary copy of the bundled data with its addresses rewritten to a random port. StartContent
 * lets a test edit that copy before serving, for example to add samples or blank a picture
 * address. It also deletes the saved red-dot time file both before and after the test, so no test
 * inherits another's dots. OnlineWindow clears the WebNavigatedEvent subscribers before building a
 * window, so windows left over from earlier tests do not react to the tool page. The last class
 * drives ProjectsTests' window to save a bundled sample under a new name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DorreNix.Basic;
using DorreNix.Core;
using DorreNix.Lib.Prism;
using DorreNix.Model.Event;
using Gtk;
using LorreRix.Launcher;
using LorreRix.Launcher.Model;
using Solnoria.Launcher;
using Solnoria.Launcher.Model;
using Xunit;
using Action = System.Action;
using static Solnoria.Tests.TestPaths;

namespace Solnoria.Tests
{
    // The launcher's Samples, Tools and Downloads tabs against the content server stand-in.
    public partial class LauncherTests
    {
        /// <summary>
        /// Serves a copy of the stand-in's data, its addresses moved to the server's port, after
        /// change has had its say. The saved red-dot times name their server: they go before and after.
        /// </summary>
        static IDisposable StartContent(int bytesPerSecond = 0, Action<string> change = null)
        {
            // A new temporary folder on each call keeps one test's edits out of the shared data.
            string data = TestPaths.NewTempDir();
            MonoDevelop.Core.FileService.CopyDirectory(Path.Combine(TestPaths.Root, "stubs", "ContentServer", "data"), data);
            string url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
            // Only text files have their address rewritten. The .png and .zip files are left as
            // copied, because a text read and write would alter their bytes.
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".png") && !f.EndsWith(".zip")))
                File.WriteAllText(file, File.ReadAllText(file).Replace("http://127.0.0.1:8790/", url));
            // Runs after the rewrite, so the edits see the final addresses and the rewrite cannot
            // undo them.
            change?.Invoke(data);
            // A nonzero bytesPerSecond is handed to the server. The tool test passes 1000 so that
            // its download is still running when it pauses it.
            var server = new ContentServer.ContentServer(url, data, bytesPerSecond);
            server.Start();
            // DomainUrl is static, so the launcher keeps this server until the next test sets
            // another one.
            LauncherConsts.DomainUrl = url;
            // Deleted here and again in Dispose, so the red-dot times of one server never reach
            // another.
            Action forget = () => { if (File.Exists(LauncherConsts.UpdateIdentifyXmlPath)) File.Delete(LauncherConsts.UpdateIdentifyXmlPath); };
            forget();
            return new Served { Server = server, Forget = forget };
        }

        /// <summary>
        /// Disposing runs only Forget.
        /// </summary>
        class Served : IDisposable
        {
            public ContentServer.ContentServer Server;
            public Action Forget;

            public void Dispose()
            {
                // The server keeps serving: the windows of finished tests may still be fetching from it.
                Forget();
            }
        }

        /// <summary>A started launcher whose Downloads tab is the only one that hears the tool page.</summary>
        static MainWindow OnlineWindow()
        {
            // Empties the event's private subscribers list by reflection, so windows from earlier
            // tests stop reacting when a tool page is navigated.
            var navigated = Services.EventsService.GetEvent<WebNavigatedEvent>();
            ((IList)typeof(CompositePresentationEvent<WebNavigatedEventArgs>).GetField("subscribers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(navigated)).Clear();
            SetPingHost("127.0.0.1");
            var window = new MainWindow(0);
            // The window is ready once an ActivitiesWidget has been built.
            Pump(() => Descendants(window).OfType<ActivitiesWidget>().Any());
            window.Hide();
            return window;
        }

        static SampleItemWidget Tile(Widget page, string name)
        {
            // Finds a tile by the text of its label_title. Returns null when none matches and
            // throws when two tiles share the name.
            return Descendants(page).OfType<SampleItemWidget>().SingleOrDefault(t => Descendants(t).OfType<Label>().Any(l => l.Name == "label_title" && l.Text == name));
        }

        /// <summary>Runs ask, answering the question it shows; returns the question.</summary>
        static string Answer(ResponseType answer, Action ask)
        {
            // The answer is scheduled on a 200 ms GLib timeout before ask runs, because ask waits
            // on a dialog while the main loop still dispatches the timeout. Returning false makes
            // the timeout run only once.
            string asked = null;
            GLib.Timeout.Add(200, () => {
                foreach (Dialog dialog in Window.ListToplevels().OfType<Dialog>().Where(d => d.Visible)) {
                    // The question is read from the dialog's first Label.
                    asked = Descendants(dialog).OfType<Label>().First().Text;
                    dialog.Respond(answer);
                }
                return false;
            });
            ask();
            // Null when no dialog was visible at the moment the timeout fired.
            return asked;
        }

        [Fact]
        public void SamplesPageListsTheServersAndTheBundledSamplesTwelveAPage()
        {
            // Copies the first Demo of every sample list twelve times, named Extra01 to Extra12,
            // so the list runs past a page of twelve.
            Action<string> fourteenSamples = data => {
                foreach (string list in Directory.GetFiles(Path.Combine(data, "demoapi"))) {
                    XDocument samples = XDocument.Load(list);
                    XElement first = samples.Descendants("Demo").First();
                    for (int i = 1; i <= 12; i++) {
                        var extra = new XElement(first);
                        extra.Element("NAME").Value = "Extra" + i.ToString("00");
                        first.Parent.Add(extra);
                    }
                    samples.Save(list);
                }
            };
            using (StartContent(0, fourteenSamples)) {
                MainWindow window = OnlineWindow();
                Tabs(window).SetDefaultSelectedIndex((int)DataType.Sample);
                var page = Assert.IsType<SampleWidget>(window.Eventbox_Content.Child);

                // The first page shows exactly twelve tiles.
                Assert.Equal(12, Descendants(page).OfType<SampleItemWidget>().Count());
                Assert.NotNull(Tile(page, "HelloSolnoria"));
                // The bundled sample is there to open; a sample only on the server offers its download.
                Assert.Empty(Descendants(Tile(page, "SpriteDemo")).OfType<ImageButton>());
                Assert.Single(Descendants(Tile(page, "Extra01")).OfType<ImageButton>());
                // Selecting page 2 leaves only Extra11 and Extra12. The titles are sorted before
                // comparing, because tile order is not part of the check.
                Descendants(page).OfType<PageButtonView>().Single().SetSelectedItemIndex(2);
                Assert.Equal(new[] { "Extra11", "Extra12" }, Descendants(page).OfType<Label>().Where(l => l.Name == "label_title").Select(l => l.Text).OrderBy(t => t));
            }
        }

        [Fact]
        public void SampleDownloadNeedsLoginAndThenFetchesAndUnpacksTheSample()
        {
            // Removes any earlier unpack, so the existence checks below start from nothing.
            string unpacked = Path.Combine(LauncherConsts.DownloadDemoPath, "HelloSolnoria");
            if (Directory.Exists(unpacked))
                Directory.Delete(unpacked, true);
            var messages = new List<string>();
            Action<string> record = messages.Add;
            OutputServices.Output += record;
            using (StartContent())
            using (StartSignIn()) {
                MainWindow window = OnlineWindow();
                // Logs in and then out before opening Samples, so the first download attempt is
                // made while signed out.
                LogIn(window, "ann@example.com", "secret", false);
                Click(HeaderLink(window, "launcherlink_register"));
                Tabs(window).SetDefaultSelectedIndex((int)DataType.Sample);
                SampleItemWidget tile = Tile(window, "HelloSolnoria");
                // Drops the login messages, so only the download's own messages are compared.
                messages.Clear();

                // TestPaths.Click presses a widget, unlike this class's Click, which raises a
                // link's delegate.
                TestPaths.Click(Descendants(tile).OfType<ImageButton>().Single());
                Assert.Equal(new[] { MainWindow.language.NoLoginIn }, messages);
                Assert.False(Directory.Exists(unpacked));

                LogIn(window, "ann@example.com", "secret", false);
                TestPaths.Click(Descendants(tile).OfType<ImageButton>().Single());
                // The unpack counts as finished once SampleInfo.xml exists. The checks then cover
                // the project, the scene, IsLocal in the info, the deleted temporary zip and the
                // vanished download button.
                Pump(() => File.Exists(Path.Combine(unpacked, "SampleInfo.xml")));
                Assert.True(File.Exists(Path.Combine(unpacked, "HelloSolnoria", "HelloSolnoria.ccs")));
                Assert.True(File.Exists(Path.Combine(unpacked, "HelloSolnoria", "resources", "MainScene.csd")));
                Assert.True(XmlHelper.XMLAction<Demo>.ReadData(Path.Combine(unpacked, "SampleInfo.xml")).IsLocal);
                Assert.False(File.Exists(Path.Combine(LauncherConsts.TempDirPath, "HelloSolnoria.zip")));
                Assert.Empty(Descendants(tile).OfType<ImageButton>());
            }
            OutputServices.Output -= record;
        }

        [Fact]
        public void DownloadedSampleWhoseInfoNamesNoProjectFolderStillShowsItsTile()
        {
            // Builds a downloaded sample by hand, with a solution file and an info that has no
            // ProjectDir, and expects its tile to show. The finally block deletes the folder
            // whatever the outcome.
            string dir = Path.Combine(LauncherConsts.DownloadDemoPath, "HelloSolnoria");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(Path.Combine(dir, "HelloSolnoria"));
            File.WriteAllText(Path.Combine(dir, "HelloSolnoria", "HelloSolnoria.ccs"), "<Solution Name=\"HelloSolnoria\" />");
            // Written as the bundled samples' info is, with no ProjectDir.
            File.WriteAllText(Path.Combine(dir, "SampleInfo.xml"), "<Demo><NAME>HelloSolnoria</NAME><Version>2.0</Version></Demo>");
            try {
                using (StartContent()) {
                    MainWindow window = OnlineWindow();
                    Tabs(window).SetDefaultSelectedIndex((int)DataType.Sample);
                    Assert.NotNull(Tile(window, "HelloSolnoria"));
                }
            } finally {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ToolLinkDownloadsWithProgressPausesAsksBeforeDeletingAndResumesAfterARestart()
        {
            // Deletes the tool file and the plugin list, so no earlier download is resumed.
            string tool = Path.Combine(LauncherConsts.SolnoriaStorePath, "ParticleTool-1.0.sh"), served = null;
            foreach (string file in new[] { tool, LauncherConsts.PluginListInfoFile }.Where(File.Exists))
                File.Delete(file);
            // Appends 3000 '#' characters and a newline to the served script. At 1000 bytes per
            // second the download then takes more than three seconds, which leaves time to pause
            // it midway.
            Action<string> longer = data => File.AppendAllText(served = Path.Combine(data, "tools", "files", "ParticleTool-1.0.sh"), new string('#', 3000) + "\n");
            using (StartContent(1000, longer)) {
                MainWindow window = OnlineWindow();
                Tabs(window).SetDefaultSelectedIndex((int)DataType.Plugin);
                Label link = null;
                // The tool link is the label whose tooltip ends with the tool's XML address.
                Pump(() => (link = Descendants(window).OfType<Label>().FirstOrDefault(l => (l.TooltipText ?? "").EndsWith("/tools/plugins/ParticleTool.xml"))) != null);
                Assert.Contains(Descendants(window).OfType<Label>(), l => l.Text == LauncherConsts.PluginUrl);
                // The click goes to the label's parent container.
                TestPaths.Click(link.Parent);

                Tabs(window).SetDefaultSelectedIndex((int)DataType.Download);
                DownloadingItemWidget row = Descendants(window).OfType<DownloadingItemWidget>().Single();
                ProgressBar bar = Descendants(row).OfType<ProgressBar>().Single();
                // Waits until progress has started and the fifth tab's counter shows one download.
                Pump(() => bar.Fraction > 0 && Tabs(window).tabTitleBoxList[4].pluginNumberButton?.GetLableText() == "1");
                Assert.Equal("1", Tabs(window).tabTitleBoxList[4].pluginNumberButton.GetLableText());

                // The checkbox pauses the download, and IsLoading turning false confirms it.
                TestPaths.Click(Descendants(row).OfType<LauncherCheckbox>().Single());
                Assert.False(row.GetModel().IsLoading);
                // Lets 300 ms of events pass, then checks that the file length stays the same for
                // half a second, which shows that writing has stopped.
                DateTime settled = DateTime.Now.AddMilliseconds(300);
                Pump(() => DateTime.Now > settled);
                long length = new FileInfo(tool).Length;
                System.Threading.Thread.Sleep(500);
                Assert.Equal(length, new FileInfo(tool).Length);
                // A fraction between 0.001 and 0.99 shows the download is partial.
                Assert.InRange(bar.Fraction, 0.001, 0.99);

                // Answering No to the Delete question keeps the same row and the partial file.
                Assert.Equal(MainWindow.language.Delete, Answer(ResponseType.No, () => TestPaths.Click(Descendants(row).OfType<LauncherLink>().Single())));
                Assert.Same(row, Descendants(window).OfType<DownloadingItemWidget>().Single());
                Assert.True(File.Exists(tool));

                Modules.Communal.MutualEditor.MutualCore.Init();
                window.MainWindowQuit();
                // A new window plays the restart. The row comes back paused, and its fraction is
                // the saved length as a percentage of the served file. For example, 1500 of 3050
                // bytes gives 1500 × 100 / 3050 ≈ 49.18, compared to one decimal place.
                window = OnlineWindow();
                Tabs(window).SetDefaultSelectedIndex((int)DataType.Download);
                row = Descendants(window).OfType<DownloadingItemWidget>().Single();
                Assert.False(row.GetModel().IsLoading);
                Assert.Equal(length * 100f / new FileInfo(served).Length, row.GetModel().PluginFraction, 1);

                // Resuming completes the download: the row disappears, the file matches the served
                // bytes and the plugin list records 100.
                TestPaths.Click(Descendants(row).OfType<LauncherCheckbox>().Single());
                Pump(() => !Descendants(window).OfType<DownloadingItemWidget>().Any());
                Assert.Equal(File.ReadAllBytes(served), File.ReadAllBytes(tool));
                Assert.Equal(100f, XmlHelper.XMLAction<List<Plugin>>.ReadData(LauncherConsts.PluginListInfoFile).Single().PluginFraction);
            }
        }

        [Fact]
        public void ALinkAndInstallHandTheAddressAndTheFileToXdgOpen()
        {
            // An xdg-open script in a temporary folder appends its first argument to the opened
            // file. With that folder put first on PATH, every launch can be read back in order.
            string bin = TestPaths.NewTempDir(), opened = Path.Combine(bin, "opened"), tool = Path.Combine(bin, "ParticleTool-1.0.sh");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$1\" >> " + opened + "\n");
            // The user execute bit lets the script run when xdg-open is looked up on PATH.
            new Mono.Unix.UnixFileInfo(Path.Combine(bin, "xdg-open")).FileAccessPermissions |= Mono.Unix.FileAccessPermissions.UserExecute;
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            File.WriteAllText(tool, "echo installed\n");
            // One finished tool at fraction 100 in the plugin list gives the Downloads tab a
            // downloaded item whose path is the tool file.
            XmlHelper.SaveXml(LauncherConsts.PluginListInfoFile, new List<Plugin> { new Plugin { PluginFullName = "ParticleTool-1.0", PluginName = "ParticleTool", PluginPath = tool, PluginFraction = 100 } });
            MainWindow window = OfflineWindow();
            TestPaths.Click(HeaderLink(window, "link_solnoria"));
            Pump(() => File.Exists(opened));
            Tabs(window).SetDefaultSelectedIndex((int)DataType.Download);
            // Picks the link whose text starts with the Downloaded label.
            TestPaths.Click(Descendants(window).OfType<LauncherLink>().Single(l => l.GetLableText().StartsWith(MainWindow.language.Downloaded)));

            TestPaths.Click(Descendants(Descendants(window).OfType<DownloadedItemWidget>().Single()).OfType<LauncherButton>().Single());
            // Waits for the second line: first the website address, then the tool's path.
            Pump(() => File.ReadAllLines(opened).Length == 2);
            Assert.Equal(new[] { LauncherConsts.WebsiteUri, tool }, File.ReadAllLines(opened));
        }

        [Fact]
        public void SampleWithAnEmptyPictureAddressShowsItsPageAndTheLauncherKeepsRunning()
        {
            // Collects logger output so the empty-URI message can be found. The handler is removed
            // after the server is disposed.
            var logged = new List<string>();
            Action<string> record = logged.Add;
            LogConfig.Logger.Output += record;
            // In every sample list, renames the first Demo and empties its ImageUrl.
            Action<string> noPicture = data => {
                foreach (string list in Directory.GetFiles(Path.Combine(data, "demoapi"))) {
                    XDocument samples = XDocument.Load(list);
                    XElement demo = samples.Descendants("Demo").First();
                    demo.Element("NAME").Value = "NoPicture";
                    demo.Element("ImageUrl").Value = "";
                    samples.Save(list);
                }
            };
            using (StartContent(0, noPicture)) {
                MainWindow window = OnlineWindow();
                Tabs(window).SetDefaultSelectedIndex((int)DataType.Sample);
                Pump(() => logged.Any(l => l.Contains("The URI is empty")));
                Assert.Contains(logged, l => l.Contains("The URI is empty"));
                Assert.NotNull(Tile(window, "NoPicture"));
            }
            LogConfig.Logger.Output -= record;
        }
    }

    public partial class ProjectsTests
    {
        [Fact]
        public void BundledSampleIsSavedUnderANewNameAndOpensInTheEditor()
        {
            // The new project goes into the last browsed folder.
            string folder = Services.RecentFileService.LastBrowserLocation;
            TabGroup tabs = window.Vbox_tab.Children.OfType<TabGroup>().Single();
            tabs.SetDefaultSelectedIndex((int)DataType.Sample);
            // After the SpriteDemo tile's child is clicked and the GameProject tab is selected, a
            // NewProjectWindow is expected.
            Click(All(window).OfType<SampleItemWidget>().Single(t => All(t).OfType<Label>().Any(l => l.Text == "SpriteDemo")).Child);
            tabs.SetDefaultSelectedIndex((int)DataType.GameProject);
            NewProjectWindow dialog = Shown<NewProjectWindow>();
            All(dialog).OfType<Entry>().Single(e => e.Name == "entry_projectName").Text = "MyGame";
            // ActivateDefault confirms the dialog as pressing Enter would. The solution must then
            // carry the new name, keep the sample's scene and drop the old solution file name.
            dialog.ActivateDefault();

            string ccs = Path.Combine(folder, "MyGame", "MyGame.ccs");
            AssertEditorOpened(ccs);
            Assert.Equal("MyGame", (string)XElement.Load(ccs).Attribute("Name"));
            Assert.True(File.Exists(Path.Combine(folder, "MyGame", "resources", "MainScene.csd")));
            Assert.False(File.Exists(Path.Combine(folder, "MyGame", "SpriteDemo.ccs")));
        }
    }
}
