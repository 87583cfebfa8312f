/*
 * Static helpers shared by the installer: GetPostJson builds the request body naming four tools,
 * ToolsServerUrl picks the tools server from an environment variable, and GetSudoToolPath locates
 * the helper executable that the Mac JDK install runs. The size, speed and time formatters turn
 * download progress numbers into display text. GetDriveSpace and ComputeMD5 report free disk space
 * and file hashes; on a failure they log any exception and return -1 or an empty string instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MonoDevelop.Core;
using DorreNix.Basic;
using DorreNix.Core;
using DorreNix.Projects;
using DorreNix.UserStatistics;
using Solnoria.Launcher.Library;
using Modules.Communal.MultiLanguage;
using Xwt;
using System.IO.Compression;

namespace Solnoria.Installer
{
    public class InstallerHelper
    {
        public const string sudoFileName = "LorreRixUpdate";

        /// <summary>
        /// The tools server's address: $SOLNORIA_TOOLS_URL, else the stand-in on this machine
        /// (stubs/ToolsServer).
        /// </summary>
        public static string ToolsServerUrl
        {
            get { return Environment.GetEnvironmentVariable("SOLNORIA_TOOLS_URL") ?? "http://127.0.0.1:8642/tools/download_api"; }
        }

        /// <summary>
        /// 构建提交的软件列表json数据
        /// </summary>
        /// <returns>The json.</returns>
        public static string GetPostJson()
        {
            // The list order is the order of Tools in the posted JSON; only the framework entry
            // carries a required version, and the others post an empty Version.
            List<PostSoftwareData> toolsData = new List<PostSoftwareData>();

            toolsData.Add(new PostSoftwareData("Solnoria Framework", FrameworkHelper.SupportNewestVersion));
            toolsData.Add(new PostSoftwareData("NDK"));
            toolsData.Add(new PostSoftwareData("SDK"));
            toolsData.Add(new PostSoftwareData("JDK"));

            PostSystemData formData = new PostSystemData(toolsData);

            // The result is one "json=" field whose value is the serialized PostSystemData, which
            // also supplies the app key, platform, signature, editor version and language.
            return string.Format("json={0}", JsonHelper.Stringify(formData));
        }

        //获取提权工具完整路径
        public static string GetSudoToolPath()
        {
            return System.IO.Path.Combine(Option.AssemblyDir, sudoFileName);
        }

        /// <summary>
        /// Both values are in MB and use the non-simplified form, e.g. (512, 1536) gives "512.0 MB
        /// / 1.50 GB".
        /// </summary>
        public static string GetDownloadSizeText(float curSize,float sumSize)
        {
            return string.Format("{0} / {1}", GetSizeText(curSize,false), GetSizeText(sumSize,false));
        }

        /// <summary>
        /// size is in MB; above 1000 it is divided by 1024 and shown as GB, e.g. 1536 gives "1.50
        /// GB", or "1.5 GB" simplified. Up to 1000 it stays MB: 512 gives "512.0 MB", or "512 MB"
        /// simplified with the float's default formatting.
        /// </summary>
        public static string GetSizeText(float size,bool isSimplifyFormat=false)
        {
            if(size>1000)
            {
                size = size / 1024;
                if (isSimplifyFormat)
                {
                    return string.Format("{0:0.0} GB", size);

                }
                else
                {
                    return string.Format("{0:0.00} GB", size);
                }
            }
            else
            {
                if(isSimplifyFormat)
                {
                    return string.Format("{0} MB", size);
                }
                return string.Format("{0:0.0} MB", size);
            }
        }

        /// <summary>
        /// speed is in KB/s, and a negative value returns the localized paused text. Under 1000 it
        /// stays KB/s (500 gives "500.00 KB/s"), under 1,024,000 it is divided once (2048 gives
        /// "2.00 MB/s"), otherwise twice (2,097,152 gives "2.00 GB/s").
        /// </summary>
        public static string GetSpeedText(float speed)
        {
            if(speed<0)
            {
                return LanguageInfo.Launcher_Paused;
            }
            if (speed < 1000)
            {
                return string.Format("{0:0.00} KB/s", speed);
            }
            else if (speed < 1024 * 1000)
            {
                speed = speed / 1024;
                return string.Format("{0:0.00} MB/s", speed);
            }
            else
            {
                speed = speed / 1024 / 1024;
                return string.Format("{0:0.00} GB/s", speed);
            }
        }

        /// <summary>
        /// time is whole seconds; TimeSpan prints hh:mm:ss and adds a day count from 24 hours up,
        /// e.g. 3725 gives "01:02:05" and 90000 gives "1.01:00:00".
        /// </summary>
        public static string GetTimeText(long time)
        {
            TimeSpan t = new TimeSpan(time*TimeSpan.TicksPerSecond);
            return t.ToString();
        }

        /// <summary>
        /// 获取某路径所在磁盘的剩余空间,返回值的单位:MB
        /// </summary>
        /// <returns>磁盘剩余空间</returns>
        /// <param name="directory">某路径</param>
        public static long GetDriveSpace(String directory)
        {
            // -1 is the result for every failure: empty input, no path root, no matching drive, or
            // an exception.
            if (String.IsNullOrEmpty(directory))
            {
                return -1;
            }
            try
            {
                String pathRoot = System.IO.Path.GetPathRoot(directory);
                if (String.IsNullOrEmpty(pathRoot))
                {
                    return -1;
                }
                DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    // A drive matches only when its full root path equals the path root exactly,
                    // e.g. "C:\Users\x" has root "C:\". On Unix every absolute path has root "/",
                    // so only the drive mounted at "/" matches.
                    if (System.IO.Path.GetFullPath(d.RootDirectory.ToString()).Equals(pathRoot))
                    {
                        //此属性反映的是调用线程可用的可用空闲空间量；其他用户可能具有其他限制。
                        Int64 driveFreeBytes = d.TotalFreeSpace;
                        // TotalFreeSpace counts all free space on the drive, not reduced by
                        // per-user quotas; integer division drops the partial megabyte, so
                        // 5,000,000,000 free bytes give 4768.
                        return driveFreeBytes / (1024 * 1024);
                    }
                }
                return -1;
            }
            catch(Exception e)
            {
                //记录错误日志，try/catch
                LogConfig.Logger.Error(String.Format("获取{0}所在磁盘剩余空间时出错",directory),e);
                return -1;
            }
        }

        public static string ComputeMD5(string filePath)
        {
            // A null, empty or missing path returns the same empty string as a read or hash
            // failure, so callers cannot tell these cases apart.
            if(String.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return String.Empty;
            }
            try
            {
                using FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                using System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.MD5.Create();
                // The using declarations dispose the stream and the hash object on every exit
                // path, including exceptions.
                byte[] hash = hashAlgorithm.ComputeHash(fileStream);
                fileStream.Close();
                // BitConverter yields uppercase byte pairs joined by dashes, so removing the
                // dashes leaves 32 uppercase hex characters.
                return BitConverter.ToString(hash).Replace("-", "");
            }
            catch(Exception e)
            {
                //记录错误日志，try/catch
                LogConfig.Logger.Error(String.Format("计算文件{0}的MD5码时出错", filePath), e);
                return String.Empty;
            }
        }
    }

}
