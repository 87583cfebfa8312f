/*
 * Loads the red-dot timestamps at construction: local ones from the saved XML file when it exists
 * (empty otherwise), and remote ones from an HTTP GET of LauncherConsts.UpdateIdentifyXmlUrl. Any
 * exception is logged, and whichever field was not yet assigned stays null, which TabViewModel
 * checks before using either.
 */
using System;
using Solnoria.Launcher.Model;
using LorreRix.Launcher.Model;
using DorreNix.Basic;
using System.IO;

namespace Solnoria.Launcher
{
	public class UpdateManager
	{
		#region Properties

		public UpdateIdentify redDotLocalInfo;

		public UpdateIdentify redDotHttpsInfo;


		#endregion

		#region Constructors

		public UpdateManager ()
		{
			ReadRedDotInfo ();
		}

		#endregion
        void ReadRedDotInfo()
        {
            try
            {
                if (File.Exists(LauncherConsts.UpdateIdentifyXmlPath))
                    redDotLocalInfo = new UpdateIdentify(LauncherConsts.UpdateIdentifyXmlPath);
                else
                    redDotLocalInfo = new UpdateIdentify();
                using (Stream stream = LauncherHttp.GetResponseOfStream(LauncherConsts.UpdateIdentifyXmlUrl, "get", string.Empty))
                    redDotHttpsInfo = XmlHelper.XMLAction<UpdateIdentify>.ReadData(stream);
            }
            catch (Exception e) {
                LogConfig.Logger.Error("小红点更新失败：" + e.ToString());
            }
        }
	}
}
