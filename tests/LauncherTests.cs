/*
 * Holds the shared setup and helpers of the launcher tests, along with the startup tests:
 * arguments, online and offline starts, the language fallback, and the single-instance and closing
 * behaviour. The static constructor runs once before any test in the partial class, fixing the
 * config folder and the language choice and initialising GTK. Pump drives the GTK loop from the
 * test thread until a condition holds or 30 seconds pass, and Descendants walks the widget tree.
 * Most assertions pair the two. Reflection reaches private members such as Networking's address
 * and Program's StartWindow and PreStartCheck.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DorreNix.Basic;
using DorreNix.Core;
using Gtk;
using LorreRix.Launcher.Model;
using Solnoria;
using Solnoria.Launcher;
using Solnoria.Launcher.Control;
using Solnoria.Launcher.Start;
using Xunit;

namespace Solnoria.Tests
{
    public partial class LauncherTests
    {
        static LauncherTests()
        {
            // All launcher config goes to a fresh temporary folder through SOLNORIA_CONFIG_HOME,
            // which is set before any launcher code runs here.
            string config = TestPaths.NewTempDir();
            Environment.SetEnvironmentVariable("SOLNORIA_CONFIG_HOME", config);
            // The runner's base folder has no LauncherResource/LauncherLanguage.xml: use the built-in texts.
            File.WriteAllText(Path.Combine(config, "LanguageDefaultConfig.xml"), "<Config><Item Default=\"en-CHS\" /></Config>");
            // GTK must be initialised before any widget is created.
            Application.Init();
            Option.SetCurrentIDE(EnumApp.Launcher);
        }

        static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            // Gives up silently after 30 seconds even if done is still false, so callers assert
            // afterwards. Each round drains the pending events and then sleeps 20 ms.
            while (!done() && watch.Elapsed.TotalSeconds < 30) {
                while (Application.EventsPending())
                    Application.RunIteration(false);
                System.Threading.Thread.Sleep(20);
            }
        }

        static System.Collections.Generic.IEnumerable<Widget> Descendants(Widget widget)
        {
            // Yields the widget itself, then each child's subtree depth first. Only Container
            // children are followed.
            yield return widget;
            var container = widget as Container;
            if (container != null)
                foreach (Widget child in container.Children)
                    foreach (Widget w in Descendants(child))
                        yield return w;
        }

        static TabGroup Tabs(MainWindow window)
        {
            return window.Vbox_tab.Children.OfType<TabGroup>().Single();
        }

        static void SetPingHost(string host)
        {
            // Overwrites Networking's private static address field, the host that the connectivity
            // check uses.
            typeof(Networking).GetField("address", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, host);
        }

        /// <summary>The launcher's window as Program.Main starts it with these arguments.</summary>
        static MainWindow StartWindow(params string[] args)
        {
            // Invokes the private Program.StartWindow with parsed arguments, so the test gets the
            // window that Main would build.
            var start = typeof(ParseArguments).Assembly.GetType("Solnoria.Launcher.Start.Program").GetMethod("StartWindow", BindingFlags.NonPublic | BindingFlags.Static);
            return (MainWindow)start.Invoke(null, new object[] { new ParseArguments(args) });
        }

        [Fact]
        public void StartWithoutPageShowsTheProjectsPage()
        {
            SetPingHost("0.0.0.0");
            var window = StartWindow();
            // With no arguments the first tab is selected and the new-project button is mapped.
            Assert.True(Tabs(window).tabTitleBoxList[0].IsSelected);
            Assert.True(Descendants(window.Eventbox_Content).Single(w => w.Name == "launcherbutton_new").IsMapped);
            window.Hide();
        }

        [Fact]
        public void PageArgumentOpensTheOnlineTutorialsAndAutoStartWindowComesBackThroughTheTray()
        {
            using (StartContent()) {
                SetPingHost("127.0.0.1");
                // With -AutoStart the window stays hidden, while -page selects the third tab.
                var window = StartWindow("-AutoStart", "-page");
                Assert.False(window.Visible);
                // The tutorial page's link, read from the server.
                Pump(() => Descendants(window.Eventbox_Content).OfType<Label>().Any(l => l.Text == "Getting started"));
                Assert.Contains(Descendants(window.Eventbox_Content).OfType<Label>(), l => l.Text == "Getting started");
                Assert.True(Tabs(window).tabTitleBoxList[2].IsSelected);
                // The tab opened at start has no red dot.
                Assert.False(Tabs(window).tabTitleBoxList[2].IsHaveRedDot);

                SystemTrayService.Instace.Start();
                // Emitting activate on the tray's private icon brings the window back.
                GLib.Signal.Emit((GLib.Object)typeof(SystemTrayService).GetField("trayIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SystemTrayService.Instace), "activate");
                Assert.True(window.Visible);
                window.Hide();
            }
        }

        [Fact]
        public void OnlineStartShowsTheServersNewsAndRedDots()
        {
            SetPingHost("127.0.0.1");
            string data = TestPaths.NewTempDir();
            MonoDevelop.Core.FileService.CopyDirectory(Path.Combine(TestPaths.Root, "stubs", "ContentServer", "data"), data);
            // Random port from 20000 to 39999.
            int port = new Random().Next(20000, 40000);
            // The server keeps serving after the test: its window may still be fetching from it.
            var server = new ContentServer.ContentServer("http://127.0.0.1:" + port + "/", data);
            {
                server.Start();
                LauncherConsts.DomainUrl = "http://127.0.0.1:" + port + "/";
                var window = new MainWindow(0);
                Pump(() => Descendants(window).OfType<ActivitiesWidget>().Any());
                window.Hide();

                Assert.Contains(Descendants(window).OfType<LauncherLink>(), l => l.GetLableText() == "Solnoria 2.3.3 is out");
                var tabs = Tabs(window).tabTitleBoxList;
                // Only the second, third and fourth tabs carry a red dot.
                Assert.Equal(new[] { false, true, true, true, false, false }, tabs.Select(t => t.IsHaveRedDot));
                // Opening a tab clears its dot and keeps the server's time, so the dot stays away.
                Tabs(window).SetDefaultSelectedIndex(1);
                Assert.False(tabs[1].IsHaveRedDot);
                // The saved SampleTime is the server's time, so the dot does not return.
                Assert.Equal("2026-12-01 10:00:00", (string)XElement.Load(LauncherConsts.UpdateIdentifyXmlPath).Element("SampleTime"));
            }
        }

        [Fact]
        public void OfflineStartShowsTheOfflinePagesAndNoNews()
        {
            SetPingHost("0.0.0.0");
            var window = new MainWindow(0);
            Pump(() => !Descendants(window).Any(w => w.Name == "eventbox_line1"));
            window.Hide();
            Assert.False(MainWindow.IsNetwork);
            Assert.Empty(Descendants(window).OfType<ActivitiesWidget>());
            // Offline, tabs 5 and 2 show an Image instead of their content.
            Tabs(window).SetDefaultSelectedIndex(5);
            Assert.IsType<Image>(window.Eventbox_Content.Child);
            Tabs(window).SetDefaultSelectedIndex(2);
            Assert.IsType<Image>(window.Eventbox_Content.Child);
        }

        [Fact]
        public void EnglishStartWithoutTheLanguageFileShowsTheBuiltInTexts()
        {
            string choice = Option.GetUserConfigFileByName("LanguageDefaultConfig.xml");
            // Chooses English, and the cleared texts below force the window to fall back on
            // LauncherLanguage's built-in defaults.
            File.WriteAllText(choice, "<Config><Item Default=\"en\" /></Config>");
            // No texts read yet, as at a first start.
            MainWindow.language = null;
            try {
                MainWindow window = OfflineWindow();
                Assert.Equal(LanguageType.English, MainWindow.languageType);
                Assert.Equal(new LauncherLanguage().Login, HeaderLink(window, "launcherlink_login").GetLableText());
            } finally {
                // Restores the Chinese choice for the other tests even when an assertion fails.
                File.WriteAllText(choice, "<Config><Item Default=\"en-CHS\" /></Config>");
                MainWindow.languageType = LanguageType.Chinese;
            }
        }

        [Fact]
        public void SecondLauncherBringsTheFirstToFrontAndCloseAsksWhileDownloading()
        {
            SetPingHost("0.0.0.0");
            var preStartCheck = typeof(ParseArguments).Assembly.GetType("Solnoria.Launcher.Start.Program").GetMethod("PreStartCheck", BindingFlags.NonPublic | BindingFlags.Static);
            // Returning true means this process counts as the first launcher.
            Assert.True((bool)preStartCheck.Invoke(null, null));

            // A paused download from an earlier run, from a server that never answers.
            var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            silent.Start();
            string part = Path.Combine(TestPaths.NewTempDir(), "tool.zip");
            File.WriteAllText(part, "part");
            // Saved at 40 percent with a partial file, to be resumed from the listener's port.
            XmlHelper.SaveXml(LauncherConsts.PluginListInfoFile, new System.Collections.Generic.List<Solnoria.Launcher.Model.Plugin> {
                new Solnoria.Launcher.Model.Plugin { PluginFullName = "tool", PluginName = "tool", PluginUrl = "http://127.0.0.1:" + ((System.Net.IPEndPoint)silent.LocalEndpoint).Port + "/tool.zip", PluginPath = part, PluginFraction = 40 } });
            var window = new MainWindow(0);
            window.Hide();

            // The second launcher must exit within 60 seconds and make the first window visible.
            var second = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(TestPaths.Root, "bin", "Solnoria.exe") + "\"") { UseShellExecute = false });
            Assert.True(second.WaitForExit(60000));
            Pump(() => window.Visible);
            Assert.True(window.Visible);

            Tabs(window).SetDefaultSelectedIndex((int)DataType.Download);
            // A running download makes MainWindowQuit ask before closing.
            Descendants(window).OfType<DownloadingItemWidget>().Single().StartDownload();
            string saved = File.ReadAllText(LauncherConsts.PluginListInfoFile);
            string asked = null;
            ResponseType answer = ResponseType.No;
            // The lambda reads answer when it fires, so the first close is answered No.
            GLib.Timeout.Add(200, () => {
                foreach (Dialog dialog in Window.ListToplevels().OfType<Dialog>().Where(d => d.Visible)) {
                    asked = Descendants(dialog).OfType<Label>().First().Text;
                    dialog.Respond(answer);
                }
                return false;
            });
            window.MainWindowQuit();
            Assert.Equal(MainWindow.language.MessageClose, asked);
            // "No" keeps the launcher running: nothing is saved or released.
            Assert.Equal(saved, File.ReadAllText(LauncherConsts.PluginListInfoFile));
            // The Launcher.port file in LockTemp stays while the launcher runs.
            string portFile = Path.Combine(Option.UserCustomerConfigFolder, "LockTemp", "Launcher.port");
            Assert.True(File.Exists(portFile));

            // Yes quits: the list is saved with the download marked as loading, and the port file
            // is removed.
            answer = ResponseType.Yes;
            GLib.Timeout.Add(200, () => {
                foreach (Dialog dialog in Window.ListToplevels().OfType<Dialog>().Where(d => d.Visible))
                    dialog.Respond(answer);
                return false;
            });
            window.MainWindowQuit();
            Assert.True(XmlHelper.XMLAction<System.Collections.Generic.List<Solnoria.Launcher.Model.Plugin>>.ReadData(LauncherConsts.PluginListInfoFile).Single().IsLoading);
            Assert.False(File.Exists(portFile));
            silent.Stop();
            window.Hide();
        }
    }
}
