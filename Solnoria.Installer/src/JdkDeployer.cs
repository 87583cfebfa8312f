/*
 * Installs the JDK as a Mono.Addins extension of BaseDeployer, claiming any software entry whose
 * Type contains "jdk" in any letter case. DeployPreCheck returns a prompt when JAVA_HOME is
 * already set outside the Mac. OnInstall then runs the downloaded file from the install directory:
 * silently on Windows, or as a pkg through the InstallerHelper sudo tool on Mac. It fails on any
 * other platform. GetInstalledDir backs both InstalledDirectory and the Windows post-install step,
 * reading the JDK's bin directory from the registry or from `which javac`, and after a Windows
 * install the JDK home is written to machine-level JAVA_HOME.
 */
using System;
using Solnoria.Launcher.Library;
using Mono.Addins;

namespace Solnoria.Installer
{
    using System;
    using System.Diagnostics;
    using System.IO;

    using DorreNix.Basic;
    using DorreNix.Core;
    using DorreNix.UserStatistics;

    using Gtk;

    using Microsoft.Win32;

    using Modules.Communal.MultiLanguage;
    using Modules.Communal.SolnoriaAdapter;

    using MonoDevelop.Core;

    [Extension(typeof(BaseDeployer))]
    class JdkDeployer : BaseDeployer
    {
        /// <summary>
        /// Key under HKLM whose CurrentVersion value names a version subkey that holds JavaHome.
        /// </summary>
        private const string registryKey = @"SOFTWARE\JavaSoft\Java Development Kit";

        /// <summary>
        /// Read by DeployPreCheck and written after a successful Windows install.
        /// </summary>
        private const string environmentKey = "JAVA_HOME";

        public override EnumSoftwareGroup Group
        {
            get
            {
                return EnumSoftwareGroup.Android;
            }
        }

        public override string ConfigNodeName
        {
            get { return "JDK";}
        }

        public override string InstalledDirectory
        {
            // Computed on every read, so it reflects what is installed now; it is empty when
            // nothing is found or the lookup throws.
            get { return this.GetInstalledDir(); }
        }

        public override bool CanHandle(PostSoftwareData postData)
        {
            string type = postData.Type;
            // A null or empty Type never matches; otherwise matching is done after lowercasing, so
            // "JDK" and a name such as "OpenJDK" both match.
            if(string.IsNullOrEmpty(type))
            {
                return false;
            }
            if(type.ToLower().Contains("jdk"))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Mac never prompts; elsewhere an empty result means nothing to report, and a set
        /// JAVA_HOME yields the localized prompt formatted with the variable name.
        /// </summary>
        public override string DeployPreCheck()
        {
            if (Platform.IsMac)
            {
                return string.Empty;
            }
            string value = Environment.GetEnvironmentVariable(environmentKey);
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return string.Format(LanguageInfo.Installer_PromptJDK, environmentKey);
        }
        
        protected override bool OnInstall(SolnoriaMonitor monitor, string installDir)
        {
            // FileName comes from the base deployer, so installDir "D:\Tools" with FileName
            // "jdk.exe" gives "D:\Tools\jdk.exe".
            string filePath = Path.Combine(installDir, this.FileName);

            if (Platform.IsWindows)
            {
                return this.InstallOnWindows(filePath, monitor);
            }
            else if (Platform.IsMac)
            {
                return this.InstallOnMac(filePath, monitor);
            }
            // Platforms other than Windows and Mac report failure without running anything.
            return false;
        }
        
        private bool InstallOnWindows(string filePath, SolnoriaMonitor monitor)
        {
            try
            {
                // The "/s" argument is passed to the installer, and CreateNoWindow keeps any
                // console window from appearing.
                string arguments = "/s";
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = filePath;
                startInfo.Arguments = arguments;
                // UseShellExecute must be false for the stream redirection set below to be
                // allowed.
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                process.StartInfo = startInfo;
                process.Start();
                // Both streams are drained while the child runs, so it never blocks on a full pipe.
                var errRead = process.StandardError.ReadToEndAsync();
                string stdOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                int exitCode = process.ExitCode;

                // Both accepted codes lead to the registry check, so the result depends on whether
                // a JDK is registered afterwards, not on the exit code alone.
                if (exitCode == 0 || exitCode == 1603) // 取消安装时返回代码是1603
                {
                    string installedDir = this.GetInstalledDir();
                    if(string.IsNullOrEmpty(installedDir))
                    {
                        LogConfig.Logger.Info("Cannot find JDK installed path in the Registry.", true);
                        return false;
                    }

                    // GetInstalledDir returns JavaHome plus "bin", so its parent is the JDK home:
                    // "C:\Java\jdk\bin" gives "C:\Java\jdk".
                    string parentDir = System.IO.Path.GetDirectoryName(installedDir);
                    // The Machine target writes the system-wide setting, which needs administrator
                    // rights; any exception here reaches the catch and returns false. This
                    // process's own environment is not updated, so a later DeployPreCheck in the
                    // same run still reads the old value.
                    Environment.SetEnvironmentVariable(environmentKey, parentDir, EnvironmentVariableTarget.Machine);
                    return true;
                }
                else
                {
                    // Exit code, stdout and stderr are logged only on failure; the stderr task is
                    // read after WaitForExit, so it has finished by then.
                    LogConfig.Logger.Info(string.Format("ExitCode: {0}", process.ExitCode), true);
                    if (!string.IsNullOrEmpty(stdOutput))
                    {
                        LogConfig.Logger.Info(string.Format("Output: {0}", stdOutput), true);
                    }
                    string errOutput = errRead.Result;
                    if (!string.IsNullOrEmpty(errOutput))
                    {
                        LogConfig.Logger.Info(string.Format("Error: {0}", errOutput), true);
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                LogConfig.Logger.Error("[EXCEPTION] while installing JDK: " + e.Message, e);
                return false;
            }
        }

        private bool InstallOnMac(string filePath, SolnoriaMonitor monitor)
        {
            try
            {
                // pkg 里安装 路径写死为 /Library/Java/JavaVirtualMachines/JDK_VERSION/Contents/Home/
                // 需要管理员权限
                string arguments = string.Format("installer -pkg \"{0}\" -target /", filePath);
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = InstallerHelper.GetSudoToolPath();
                startInfo.Arguments = arguments;
                startInfo.UseShellExecute = false;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                process.StartInfo = startInfo;
                process.Start();
                var errRead = process.StandardError.ReadToEndAsync();
                string stdOutput = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Only exit code 0 counts as success, and no JAVA_HOME is written on Mac.
                if (process.ExitCode == 0)
                {
                    return true;
                }
                else
                {
                    LogConfig.Logger.Info(string.Format("ExitCode: {0}", process.ExitCode), true);
                    if (!string.IsNullOrEmpty(stdOutput))
                    {
                        LogConfig.Logger.Info(string.Format("Output: {0}", stdOutput), true);
                    }
                    string errOutput = errRead.Result;
                    if (!string.IsNullOrEmpty(errOutput))
                    {
                        LogConfig.Logger.Info(string.Format("Error: {0}", errOutput), true);
                    }
                    return false;
                }
            }
            catch(Exception e)
            {
                LogConfig.Logger.Error("[EXCEPTION] while installing JDK: " + e.Message, e);
                return false;
            }
        }
        
        private string GetInstalledDir()
        {
            try
            {
                if (Platform.IsWindows)
                {
                    RegistryKey registryKeyMachine = null;
                    // The registry view follows the OS bitness, so a 32-bit process on 64-bit
                    // Windows still reads the 64-bit HKLM keys rather than the redirected ones.
                    if (Environment.Is64BitOperatingSystem)
                    {
                        registryKeyMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                                                                     RegistryView.Registry64);
                    }
                    else
                    {
                        registryKeyMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    }

                    // The base key and the subkeys opened from it are released when this block ends.
                    using RegistryKey baseKey = registryKeyMachine;
                    using RegistryKey jdkSubKey = registryKeyMachine.OpenSubKey(registryKey);
                    // A missing JDK key means no registered JDK, which is reported as an empty
                    // string.
                    if (jdkSubKey == null)
                    {
                        return string.Empty;
                    }
                    // The version subkey is the key path plus this text, e.g. CurrentVersion "X"
                    // opens "...\Java Development Kit\X". If the value is missing, ToString throws
                    // and the catch returns an empty string.
                    string version = jdkSubKey.GetValue("CurrentVersion").ToString();
                    using RegistryKey versionSubKey =
                        registryKeyMachine.OpenSubKey(string.Format("{0}\\{1}", registryKey, version));
                    if (versionSubKey == null)
                    {
                        return string.Empty;
                    }

                    string jdkDir = versionSubKey.GetValue("JavaHome").ToString();
                    // "bin" is appended so callers get the directory holding javac; the Windows
                    // install step strips it off again with GetDirectoryName.
                    return Path.Combine(jdkDir, "bin");
                }
                else
                {
                    // Outside Windows, the first line of the `which javac` output is used, e.g.
                    // "/usr/bin/javac\n" gives "/usr/bin".
                    string cmd = "which javac";
                    string stdOut;
                    string stdErr;
                    int exitCode;
                    GLib.Process.SpawnCommandLineSync(cmd, out stdOut, out stdErr, out exitCode);
                    string[] paths = stdOut.Split(new char[]{'\n'});
                    return System.IO.Path.GetDirectoryName(paths[0]);
                }
            }
            catch (Exception e)
            {
                LogConfig.Logger.Error("[EXCEPTION] while getting the install path of JDK: " + e.Message, e);
                return string.Empty;
            }
        }
    }
}
