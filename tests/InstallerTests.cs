/*
 * Tests the installer window in this process against a local Python tools server, and the
 * installer executable as a process. xUnit makes a new instance for each test, so every test gets
 * a fresh config folder and its own save folder. Each test also starts with the tools URL pointing
 * at a dead port until StartServer sets the server's URL; Dispose undoes all of this. Gtk, the
 * add-in runtime and the deployers start only once per process, guarded by a static flag. Private
 * widgets are reached by reflection through Field, and Pump runs the Gtk loop until a condition
 * holds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using DorreNix.Basic;
using DorreNix.Core;
using Modules.Communal.MultiLanguage;
using Solnoria.Installer;
using Xunit;

namespace Solnoria.Tests
{
    /// <summary>
    /// The installer (001) against the tools server stand-in (stubs/ToolsServer): its window in
    /// this process, its start as a process.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// The expected MD5 of the downloaded file, compared in lower case.
        /// </summary>
        const string JdkMd5 = "a99b3494a96a62bbe767c6ccb9b5398c";
        /// <summary>
        /// Nothing listens on port 1 of the loopback address, so requests fail; this is the
        /// no-network case.
        /// </summary>
        const string NoServer = "http://127.0.0.1:1/tools/download_api";
        static bool initialized;
        readonly string config = TestPaths.NewTempDir();
        /// <summary>
        /// Eight hex digits of a new Guid keep each test's folder separate and the path short, at
        /// 17 characters.
        /// </summary>
        readonly string saveDir = "/tmp/sol-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly StringBuilder serverLog = new StringBuilder();
        Process server;
        Installer.MainWindow window;

        public InstallerTests()
        {
            Environment.SetEnvironmentVariable("SOLNORIA_CONFIG_HOME", config);
            Environment.SetEnvironmentVariable("SOLNORIA_TOOLS_URL", NoServer);
            Environment.SetEnvironmentVariable("JAVA_HOME", null);  // else the JDK deployer asks first
            if (!initialized)
            {
                // As Starter.Initialize, with the add-ins beside the installer (the test runner lies elsewhere).
                Gtk.Application.Init();
                Option.SetCurrentIDE(EnumApp.EtInstaller);
                // The add-ins are loaded from the installer assembly's folder.
                Service.Runtime.Initialize(Option.AddinConfigFolder, Path.GetDirectoryName(typeof(Installer.MainWindow).Assembly.Location));
                DeployerManager.Instance.Initialize();
                initialized = true;
            }
        }

        public void Dispose()
        {
            window?.Destroy();
            Gtk.ApplicationCurrent.MainWindow = null;
            if (Directory.Exists(saveDir))
                Directory.Delete(saveDir, true);
            if (server != null)
            {
                server.Kill();
                // Waits for the server to end, so it is gone before the next test starts its own.
                server.WaitForExit();
            }
            Environment.SetEnvironmentVariable("SOLNORIA_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("SOLNORIA_TOOLS_URL", null);
        }

        /// <summary>Starts the stand-in, sending files at the rate (bytes/s), and points the installer at it.</summary>
        void StartServer(int rate)
        {
            // Port 0 lets the server pick a free port; --rate passes the requested sending rate
            // on.
            var info = new ProcessStartInfo("python3", string.Format("\"{0}\" --port 0 --rate {1}", Path.Combine(TestPaths.Root, "stubs", "ToolsServer", "tools_server.py"), rate))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            server = Process.Start(info);
            // The handler runs on another thread, so the log is written under a lock and read
            // under the same lock.
            server.ErrorDataReceived += (s, e) => { lock (serverLog) serverLog.AppendLine(e.Data); };
            server.BeginErrorReadLine();
            // Blocks until the server prints its first line, "listening on " followed by the URL,
            // and keeps only the URL.
            string url = server.StandardOutput.ReadLine().Replace("listening on ", "");
            Environment.SetEnvironmentVariable("SOLNORIA_TOOLS_URL", url + "/tools/download_api");
        }

        static T Field<T>(object owner, string name)
        {
            // Only non-public instance fields declared on the runtime type are found. An unknown
            // name gives null and then a NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Runs the Gtk loop until the condition holds; false after the timeout.</summary>
        static bool Pump(Func<bool> done, int seconds = 20)
        {
            // Each round drains the pending Gtk events and sleeps 20 ms. The condition is checked
            // before the deadline, so a condition that holds is never reported as timed out.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                while (Gtk.Application.EventsPending())
                    Gtk.Application.RunIteration(false);
                Thread.Sleep(20);
            }
            return true;
        }

        DownloadSettingWidget OpenWindow(bool defaultFolder = false)
        {
            // Null leaves the window to choose its default folder; otherwise it uses this test's
            // folder.
            DorreNix.Core.Services.RecentFileService.LastInstallDir = defaultFolder ? null : saveDir;
            window = new Installer.MainWindow();
            window.InitView(StartArguments.ParseStartArgs(new[] { "Install", "-Android" }));
            return Field<DownloadSettingWidget>(window, "settingWidget");
        }

        /// <summary>Lists the server's tools, presses Download and waits for the install result.</summary>
        DownloadingWidget DownloadAndInstall(Action<DownloadingWidget> whileDownloading)
        {
            DownloadSettingWidget setting = OpenWindow();
            Gtk.Button download = Field<Gtk.Button>(setting, "button_download");
            // The Download button only becomes sensitive once the tool list has arrived.
            Assert.True(Pump(() => download.Sensitive));
            download.Click();
            var downloading = Field<DownloadingWidget>(window, "downloadingWidget");
            whileDownloading(downloading);
            // The run ends when the label reports that installing the JDK failed.
            Assert.True(Pump(() => downloading.LabelInfo == string.Format(LanguageInfo.Installer_FailedToInstall, "JDK")));
            return downloading;
        }

        [Fact]
        public void ListsTheJdkEntryOfTheServer()
        {
            StartServer(0);
            DownloadSettingWidget setting = OpenWindow();
            // The rows are filled asynchronously, so the count is pumped until the one JDK row
            // appears.
            var rows = Field<System.Collections.Generic.List<InfoWidget>>(setting, "downloadInfoList");
            Assert.True(Pump(() => rows.Count == 1));
            // The label shows the tool name, two spaces, then the version in parentheses.
            Assert.Equal("JDK  ( 8u202 )", Field<Gtk.CheckButton>(rows[0], "checkbutton").Label);
            Assert.True(rows[0].IsChecked);
            Assert.True(Field<Gtk.Button>(setting, "button_download").Sensitive);
        }

        [Fact]
        public void DefaultSaveFolderPassesTheChecksForTheUsersHome()
        {
            string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "SolnoriaStore");
            // Remembers whether the folder already existed, so the test deletes only a folder it
            // created.
            bool existed = Directory.Exists(store);
            StartServer(0);
            DownloadSettingWidget setting = OpenWindow(true);
            Assert.True(Pump(() => Field<Gtk.Button>(setting, "button_download").Sensitive));
            Assert.Equal(store, setting.SaveDirectory);
            if (!existed)
                Directory.Delete(store);
        }

        [Fact]
        public void WithoutServerShowsNoNetwork()
        {
            DownloadSettingWidget setting = OpenWindow();
            Assert.True(Pump(() => Field<Gtk.Label>(setting, "label_warning").Text == LanguageInfo.Output_NoNetwork, 10));
        }

        [Fact]
        public void BadSaveFolderIsRefusedWithItsWarning()
        {
            // The widget is used alone, without a window, and each Text change updates the warning
            // at once.
            var setting = new DownloadSettingWidget();
            Gtk.Entry entry = Field<Gtk.Entry>(setting, "entry_saveDir");
            Gtk.Label warning = Field<Gtk.Label>(setting, "label_warning");
            entry.Text = "/proc/solnoria";
            Assert.Equal(LanguageInfo.Output_NoWriteAccess, warning.Text);
            entry.Text = "/tmp/a-folder-name-that-is-far-too-long-to-use";
            Assert.Equal(LanguageInfo.Output_DirTooLong, warning.Text);
            entry.Text = "/tmp/two words";
            Assert.Equal(LanguageInfo.Output_DirInvalidChar, warning.Text);
            Assert.False(Field<Gtk.Button>(setting, "button_download").Sensitive);
        }

        [Fact]
        public void DownloadShowsProgressPausesResumesAndShowsTheFailedLinuxInstall()
        {
            // A slow rate, so the download can be paused partway through.
            StartServer(16000);
            string file = Path.Combine(saveDir, "jdk-8u202-linux-x64.tar.gz");
            DownloadAndInstall(downloading => {
                Gtk.Button pause = Field<Gtk.Button>(downloading, "button_pause");
                Assert.True(Pump(() => downloading.Progress > 0));
                pause.Click();
                Assert.True(Pump(() => downloading.ButtonText == LanguageInfo.UIAnimation_ToolTip_Continue));
                // While paused, the file's length must stay the same for one second of pumping.
                long paused = new FileInfo(file).Length;
                Pump(() => false, 1);
                Assert.Equal(paused, new FileInfo(file).Length);
                Assert.True(paused < 65922);
                pause.Click();
            });
            // After resuming, the whole file arrives, as its MD5 shows.
            Assert.Equal(JdkMd5, InstallerHelper.ComputeMD5(file).ToLowerInvariant());
            lock (serverLog)
                Assert.Contains("\" 206 ", serverLog.ToString());
        }

        [Fact]
        public void SecondRunFindsTheSameFileByMd5()
        {
            StartServer(100);
            Directory.CreateDirectory(saveDir);
            string file = Path.Combine(saveDir, "jdk-8u202-linux-x64.tar.gz");
            // Puts the same file in place with an old write time; an unchanged write time
            // afterwards shows it was found by MD5 and not downloaded again.
            File.Copy(Path.Combine(TestPaths.Root, "stubs", "ToolsServer", "data", "jdk-8u202-linux-x64.tar.gz"), file);
            DateTime written = new DateTime(2000, 1, 1);
            File.SetLastWriteTime(file, written);
            DownloadAndInstall(downloading => { });
            Assert.Equal(written, File.GetLastWriteTime(file));
        }

        Process StartInstaller(params string[] args)
        {
            // The arguments are joined by spaces without quotes, and the child inherits this
            // process's SOLNORIA_CONFIG_HOME.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(TestPaths.Root, "bin", "Solnoria.Installer.exe") + "\" " + string.Join(" ", args)) { UseShellExecute = false };
            return Process.Start(info);
        }

        [Fact]
        public void WithoutInstallArgumentExitsAtOnce()
        {
            using (Process installer = StartInstaller("-Android"))
                Assert.True(installer.WaitForExit(20000));
            // Without Install, no lock folder is created in the config folder.
            Assert.False(Directory.Exists(Path.Combine(config, "LockTemp")));
        }

        [Fact]
        public void SecondCopyExitsWhileTheFirstRuns()
        {
            string lockFile = Path.Combine(config, "LockTemp", "InstallerRunningLock");
            using (Process first = StartInstaller("Install"))
            {
                try
                {
                    // Waits up to 30 s until the first installer holds the lock, so the second
                    // copy finds it running.
                    Assert.True(Pump(() => File.Exists(lockFile) && SolutionLockHandler.Instance.IsFileLocked(lockFile), 30));
                    using (Process second = StartInstaller("Install"))
                        Assert.True(second.WaitForExit(30000));
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // The first installer is killed in finally, and the test waits for it to end,
                    // whatever the outcome.
                    first.Kill();
                    first.WaitForExit();
                }
            }
        }
    }
}
