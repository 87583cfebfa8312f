/*
 * Collects the launcher's settings as static members: the server base address, fixed web links,
 * local folders and files, template ids and UI colours. Most URL properties append a path to the
 * mutable domainUrl on every read and choose a Chinese or English variant from
 * MainWindow.languageType, so a change to either value affects every later read. Path properties
 * branch on the platform in two ways: some test IsMac and others test IsWindows, so Linux takes
 * the non-Mac branch in the first group and the non-Windows branch in the second. Of the path
 * values, only DownloadDemoMac is computed once, when the class is initialised; the others are
 * rebuilt on each read.
 */
using System;
using System.IO;
using MonoDevelop.Core;
using LorreRix.Launcher;
using Solnoria;

namespace LorreRix.Launcher.Model
{
    public class LauncherConsts
    {
        /// <summary>
        /// Base for every server URL below. Each suffix is appended with no separator, so the value
        /// must end in '/'; a base "x" without the slash turns "tutorial" into "xtutorial".
        /// </summary>
        private static string domainUrl = "http://127.0.0.1:8790/";

        public static string DomainUrl
        {
            // A null or empty value is ignored and the previous base stays in effect. Any other
            // string, including whitespace, replaces it without validation.
            set{ 
                if (!string.IsNullOrEmpty(value)) {
                    domainUrl = value;
                }
            }
            get{
                return domainUrl;
            }
        }

        /// <summary>
        /// Fixed links that do not depend on DomainUrl. The properties below expose them, and some
        /// of them are used only when the language is Chinese.
        /// </summary>
        private const string websiteUri       = "https://www.studio.example/";
        private const string bbsUri           = "http://forum.example/bbs/thread.php?fid=48";
        private const string registerUri      = "https://passport.studio.example";
        private const string forgotPasswordUri = "https://passport.studio.example/auth/forget_pass";
        private const string loginUri         = "https://passport.studio.example/sso/signin";
        private const string LauncherResourceDirName = "LauncherResource";
        private const string samplesDirName = "Samples";
        /// <summary>
        /// Despite the name, DownloadDemoPath and TempDirPath use this value on every non-Windows
        /// platform, not only the Mac. It is read from UserCustomerConfigFolder once, when the
        /// class is initialised, so a later change to that folder is not reflected.
        /// </summary>
        public static string DownloadDemoMac = Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "Samples");
        public static string PluginLoadingSuffix = string.Empty; 
        public const string DefaultDemoInfoFileName = "SampleInfo.xml";
        private const string SelfDemoDirName = "Demo";
        private const string DownloadDemoDirName = "DownloadDemo";
        private const string TempDirName = "Temporary";
        public const string ZipSuffix = ".zip";
        public const int DefaultMaxLength = 30;

        public static string TutorialUrl {
            get {
                string tutorialUrl = null;
                // languageType is read on every access, so the URL follows the current language
                // with no caching. Any value other than Chinese gets the English path.
                if (MainWindow.languageType == LanguageType.Chinese)
                {
                    tutorialUrl = domainUrl + "tutorial";
                }
                else
                {
                    tutorialUrl = domainUrl + "tutorial/english";
                }
                return tutorialUrl;
            }
        }

        /// <summary>
        /// These are resource names, not file paths. The English suffixes differ between the two
        /// images ("-en" here, "_en" in Feedback404), so each must match its resource name exactly.
        /// </summary>
        public static string Tutorial404 {
            get {
                string  tutorial404 = null;
                if (MainWindow.languageType == LanguageType.Chinese)
                {
                    tutorial404 = "Solnoria.Launcher.Image.tutorial404.png";
                }
                else
                {
                    tutorial404 = "Solnoria.Launcher.Image.tutorial404-en.png";
                }
                return tutorial404;
            }
        }
        public static string Feedback404 {
            get {
                string  feedback404 = null;
                if (MainWindow.languageType == LanguageType.Chinese)
                {
                    feedback404 = "Solnoria.Launcher.Image.feedback404.png";
                }
                else
                {
                    feedback404 = "Solnoria.Launcher.Image.feedback404_en.png";
                }
                return feedback404;
            }
        }

        public static string PluginUrl {
            get {
                string  pluginUrl = null;
                if (MainWindow.languageType == LanguageType.Chinese)
                {
                    // The editor version is appended without encoding as the query value; for
                    // example, version 2.1 gives base + "tools/store/?version=2.1".
                    pluginUrl = domainUrl + "tools/store/?version=" + DorreNix.Basic.Option.EditorVersion;
                }
                else
                {
                    pluginUrl = domainUrl + "tools/store_english/?version=" + DorreNix.Basic.Option.EditorVersion;
                }
                return pluginUrl;
            }
        }
        /// <summary>
        /// Despite the name, this is a local file path under LauncherInfoPath, not a server
        /// address, so it does not change with DomainUrl.
        /// </summary>
        public static string LocalToolkitUrl {
            get {
                string localToolkitUrl = null;
                if (MainWindow.languageType == LanguageType.Chinese)
                {
                    localToolkitUrl = Path.Combine(LauncherConsts.LauncherInfoPath, "toolkit.htm");
                }
                else
                {
                    localToolkitUrl = Path.Combine(LauncherConsts.LauncherInfoPath, "toolkit_en.htm");
                }
                return localToolkitUrl;
            }
        }

        public static string WebsiteUri {
            get {
                return websiteUri;
            }
        }

        public static string BBSUri {
            get {
                return bbsUri;
            }
        }

        /// <summary>
        /// Only the Chinese variant uses the private constant; other languages get a literal link
        /// on a different host. LoginUri, by contrast, has no language variant.
        /// </summary>
        public static string RegisterUri {
            get {
                if (MainWindow.languageType == LanguageType.Chinese) {
                    return registerUri;
                } else {
                    return "http://engine.example/u/register";
                }
            }
        }

        public static string ForgotPasswordUri {
            get {
                if (MainWindow.languageType == LanguageType.Chinese) {
                    return forgotPasswordUri;
                } else {
                    return "http://engine.example/u/forget_password";
                }
            }
        }

        public static string LoginUri {
            get {
                return loginUri;
            }
        }

        public static string NewsUrl {
            get {
                string newsUrl = null;
                if (MainWindow.languageType == LanguageType.Chinese)
                {
                    newsUrl = domainUrl + "newsapi/news/chinese";
                }
                else
                {
                    newsUrl = domainUrl + "newsapi/news/english";
                }
                return newsUrl;
            }
        }

        /// <summary>
        /// The result ends with "?" so the caller can append the query string directly. It has no
        /// language variant.
        /// </summary>
        public static string FeedbackUrl {
            get {
                return domainUrl + "feedback/add?";
            }
        }

        /// <summary>
        /// The two person templates use negative ids (-2 and -1), which keeps them apart from the
        /// positive project template ids 1008 to 1010.
        /// </summary>
        public const int firstPersonTempltsId = -2;
        public const int solnoriaProjectTempltsId = 1008;
        public const int luaProjectTempltsId = 1009;
        public const int jsProjectTempltsId = 1010;
        public const int thirdPersonTempltsId = -1;

        /// <summary>
        /// Off the Mac the editor is looked up next to the launcher's assembly. On the Mac it
        /// is a fixed absolute path inside the application bundle, so an install moved from there
        /// is not found. StartProcedure checks that this file exists before starting it.
        /// </summary>
        public static string LorreRixExePath {
            get {
                if (!MonoDevelop.Core.Platform.IsMac) {
                    return Path.Combine(Path.GetDirectoryName(typeof(LauncherConsts).Assembly.Location), "LorreRix.exe");
                } else {
                    return "/Applications/Solnoria/LorreRix 2.app/Contents/MacOS/LorreRix";
                }
            }
        }

        /// <summary>
        /// Resolved through Option.GetSamplePathByName on each read. SelfDemoPath, and on Windows
        /// also DownloadDemoPath and TempDirPath, are subfolders of it.
        /// </summary>
        public static string SamplePath {
            get {
                return DorreNix.Basic.Option.GetSamplePathByName(samplesDirName);
            }
        }

        public static string SelfDemoPath {
            get {
                return Path.Combine(SamplePath, SelfDemoDirName);
            }
        }

        public static string DownloadDemoPath {
            get {
                // On Windows, downloads and temporary files sit beside the bundled samples.
                // Elsewhere they go under the user config folder through DownloadDemoMac, for
                // example <config>/Samples/DownloadDemo.
                if (MonoDevelop.Core.Platform.IsWindows) {
                    return Path.Combine(SamplePath, DownloadDemoDirName);
                } else {
                    return Path.Combine(DownloadDemoMac, DownloadDemoDirName);
                }
            }
        }

        public static string TempDirPath {
            get {
                if (MonoDevelop.Core.Platform.IsWindows) {
                    return Path.Combine(SamplePath, TempDirName);
                } else {
                    return Path.Combine(DownloadDemoMac, TempDirName);
                }
            }
        }

        /// <summary>
        /// Uses the same language split as NewsUrl: "demoapi/chinese" or "demoapi/english" is
        /// appended to the current base.
        /// </summary>
        public static string SamplesUrl {
            get {
                if (MainWindow.languageType == LanguageType.Chinese) {
                    return domainUrl + "demoapi/chinese";
                } else {
                    return domainUrl + "demoapi/english";
                }
            }
        }

        /// <summary>
        /// This uses the same fixed bundle location as LorreRixExePath on the Mac.
        /// </summary>
        public static string LauncherInfoPath {
            get {
                if (!MonoDevelop.Core.Platform.IsMac) {
                    // Off the Mac, the folder comes from the AppDomain base directory, while
                    // LorreRixExePath uses the assembly's file location, so the two are computed
                    // from different sources.
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LauncherResourceDirName);
                } else {
                    return "/Applications/Solnoria/LorreRix 2.app/Contents/MacOS/LauncherResource";
                }
            }
        }

        public static string UpdateIdentifyXmlPath {
            get {
                if(MainWindow.languageType == LanguageType.Chinese)
                {
                    // Chinese and English use separate file names, so each language keeps its own
                    // update data under <config>/Launcher.
                    return Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "Launcher", "UpdateIdentify.xml");
                }
                else
                {
                    return Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "Launcher", "UpdateIdentify-en.xml");
                }
            }
        }

        /// <summary>
        /// The language is chosen the same way as in UpdateIdentifyXmlPath.
        /// </summary>
        public static string UpdateIdentifyXmlUrl {
            get {
                if (MainWindow.languageType == LanguageType.Chinese) {
                    return domainUrl + "updateapi";
                } else {
                    return domainUrl + "updateapi/english";
                }
            }
        }

        /// <summary>
        /// Windows uses the roaming ApplicationData folder. Other platforms use the user's config
        /// folder (Option.UserCustomerConfigFolder). AssetStorePath follows the same rule.
        /// </summary>
        public static string SolnoriaStorePath {
            get {
                if (MonoDevelop.Core.Platform.IsWindows) {
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Solnoria", "SolnoriaStore");
                } else {
                    return Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "SolnoriaStore");
                }
            }
        }

        public static string AssetStorePath{
            get{
                if (MonoDevelop.Core.Platform.IsWindows) {
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Solnoria", "AssetStore");
                } else {
                    return Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "AssetStore");
                }
            }
        }

        /// <summary>
        /// Unlike AssetStorePath, this never branches on the platform. On Windows, images therefore
        /// live under the config folder while store data lives under ApplicationData.
        /// </summary>
        public static string AssetStoreImagePath{
            get{
                return Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "AssetStore");
            }
        }

        public static string PluginListInfoFile
        {
            get{
                return Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "pluginListInfo.xml");
            }
        }

        public static string LauncherLockPath
        {
            get{
                // The file sits in a LockTemp subfolder. This property only builds the path; it
                // does not create the folder.
                return Path.Combine(DorreNix.Basic.Option.UserCustomerConfigFolder, "LockTemp", "launcherRunningLock");
            }
        }

        /// <summary>
        /// Colours are RGB values with channels from 0 to 255. These are mutable static fields
        /// shared by the whole launcher, so reassigning one changes it for every later reader.
        /// </summary>
        public static Gdk.Color MainRectColor = new Gdk.Color(187, 187, 187);
        public static Gdk.Color MainTitleColor = new Gdk.Color(53, 52, 57);
        public static Gdk.Color MainLeftColor = new Gdk.Color(245, 245, 245);
        public static Gdk.Color MainContentColor = new Gdk.Color(255, 255, 255);
        public static Gdk.Color MainLineColor = new Gdk.Color(222, 222, 223);

        public static Gdk.Color TabFontNormalColor = new Gdk.Color(102, 102, 102);
        public static Gdk.Color TabFontPressColor = new Gdk.Color(29, 181, 242);

        public static Gdk.Color LoginColor = new Gdk.Color(241, 241, 241);
        public static Gdk.Color NewsInfoColor = new Gdk.Color(136, 136, 136);
        public static Gdk.Color LoginLineColor = new Gdk.Color(139, 139, 139);

        public static Gdk.Color MonodevelopRectColor = new Gdk.Color(210, 210, 210);

        public static Gdk.Color ContentLabelColor1 = new Gdk.Color(51, 51, 51);
        public static Gdk.Color ContentLabelColor2 = new Gdk.Color(153, 153, 153);
        public static Gdk.Color ErrorColor = new Gdk.Color(254, 56, 30);

        public static Gdk.Color TopColor = new Gdk.Color(59, 58, 63);
        public static Gdk.Color TopLineColor = new Gdk.Color(44, 43, 48);
        public static Gdk.Color TreatyBgColor = new Gdk.Color(246, 246, 246);
        public static Gdk.Color TreatyInfoLineColor = new Gdk.Color(185, 185, 185);
        public static Gdk.Color DescribeColor = new Gdk.Color(192, 192, 192);

        public static Gdk.Color outputColor1 = new Gdk.Color(236, 105, 65);
        public static Gdk.Color outputColor2 = new Gdk.Color(255, 241, 204);

        public static Gdk.Color downloadBgColor = new Gdk.Color(53, 52, 57);
        public static Gdk.Color TabEnterBgColor = new Gdk.Color(230, 230, 231);

        public static Gdk.Color RedColor = new Gdk.Color(255,0,0);
        public static Gdk.Color LineColor1 = new Gdk.Color(214, 214, 214);
    }
}
