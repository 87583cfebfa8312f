/*
 * Data contracts for the tools request that InstallerHelper.GetPostJson serializes. Each
 * PostSoftwareData names one wanted tool, and PostSystemData wraps the list with the app key,
 * platform, signature, editor version and current language.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Solnoria.Launcher.Library;
using Modules.Communal.MultiLanguage;
using MonoDevelop.Core;

namespace Solnoria.Installer
{
    [DataContract]
    public class PostSoftwareData
    {
        [DataMember]
        public string PluginFullName { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string DownloadUrl { get; set; }

        [DataMember]
        public string Md5 { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string Size { get; set; }

        /// <summary>
        /// Delegates with an empty name and no version, so every member starts as an empty string.
        /// </summary>
        public  PostSoftwareData():this(string.Empty,null)
        {
        }

        public PostSoftwareData(string name,string requiredVersion=null)
        {
            // PluginFullName and Type both hold the name; JdkDeployer.CanHandle matches on Type.
            this.PluginFullName = this.Type = name;
            this.DownloadUrl = this.Md5 = this.Version = this.Size = string.Empty;
            // A null or empty requiredVersion leaves Version empty, as for the NDK, SDK and JDK
            // entries.
            if(!string.IsNullOrEmpty(requiredVersion))
            {
                this.Version = requiredVersion;
            }
        }
    }

    [DataContract]
    class PostSystemData
    {
        [DataMember]
        public string Appkey { get; set; }

        [DataMember]
        public string System { get; set; }

        [DataMember]
        public string Sign { get; set; }

        /// <summary>
        /// 需要的软件列表
        /// </summary>
        [DataMember]
        public List<PostSoftwareData> Tools { get; set; }

        [DataMember]
        public string Res { get; set; }

        [DataMember]
        public string Info { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [DataMember]
        public string Version {get;set;}

        [DataMember]
        public string Language { get; set; }

        public PostSystemData(List<PostSoftwareData> tools)
        {
            Appkey = "YOUR_APP_KEY";
            // Any platform other than Mac is reported as Windows, split by OS bitness.
            if (Platform.IsMac)
            {
                System = "mac";
            }
            else
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    System = "win64";
                }
                else
                {
                    System = "win32";
                }
            }

            // Sign must be computed after Appkey and System are set. The signed text has no
            // separator before the trailing constant: on 64-bit Windows it is
            // "Appkey=<Appkey>&System=win64" followed directly by that constant.
            string signSource = string.Format("Appkey={0}&System={1}{2}", Appkey, System, "YOUR_SIGN_SECRET");
            Sign = JsonHelper.EncryptMD5(signSource);
            Res = Info =  string.Empty;
            this.Tools = tools;
            Version = DorreNix.Basic.Option.EditorVersion;
            Language = LanguageOption.CurrentLanguage.ToString();
        }
    }
}
