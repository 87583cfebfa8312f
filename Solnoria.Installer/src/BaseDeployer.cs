using System;
using System.Globalization;
using System.IO;
using Mono.Addins;
using Modules.Communal.SolnoriaAdapter;

namespace Solnoria.Installer
{
    /// <summary>
    /// One tool the installer can download and install. Deployers are Mono.Addins extensions of
    /// this type; each is filled from the tools server's entry by Initialize.
    /// </summary>
    [TypeExtensionPoint]
    public abstract class BaseDeployer
    {
        public abstract EnumSoftwareGroup Group { get; }

        /// <summary>
        /// The name the install path is saved under.
        /// </summary>
        public abstract string ConfigNodeName { get; }

        public abstract string InstalledDirectory { get; }

        public string DisplayName { get; private set; }

        public string Version { get; private set; }

        /// <summary>
        /// Size of the download in MB.
        /// </summary>
        public float Size { get; private set; }

        public string DownloadUrl { get; private set; }

        public string Md5 { get; private set; }

        /// <summary>
        /// The name of the downloaded file: the last segment of the download URL.
        /// </summary>
        public string FileName
        {
            get { return Path.GetFileName(new Uri(DownloadUrl).AbsolutePath); }
        }

        public abstract bool CanHandle(PostSoftwareData postData);

        /// <summary>
        /// A question to confirm before installing, or empty when there is none.
        /// </summary>
        public virtual string DeployPreCheck()
        {
            return string.Empty;
        }

        public void Initialize(PostSoftwareData postData)
        {
            DisplayName = postData.PluginFullName;
            Version = postData.Version;
            DownloadUrl = postData.DownloadUrl;
            Md5 = postData.Md5;
            float size;
            float.TryParse(postData.Size, NumberStyles.Float, CultureInfo.InvariantCulture, out size);
            Size = size;
        }

        /// <summary>
        /// Installs the downloaded file, which lies in installDir, and reports it on the monitor.
        /// </summary>
        public bool Install(SolnoriaMonitor monitor, string installDir)
        {
            monitor.Start();
            bool success = OnInstall(monitor, installDir);
            monitor.End(success);
            return success;
        }

        protected abstract bool OnInstall(SolnoriaMonitor monitor, string installDir);
    }
}
