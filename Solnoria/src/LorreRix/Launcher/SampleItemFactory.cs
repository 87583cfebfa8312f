/*
 * Builds the launcher's list of sample demos by merging three sources: a list fetched from the
 * sample server, demos under the download folder and demos under the self folder. Each source
 * keeps only demos whose version does not exceed the editor version. When there is no server list,
 * the local demos are combined. When there is one, each server entry is marked as local or not and
 * as updatable or not by comparing it with the local copies. SampleItemModel separately reads a
 * sample info file with XElement into a model whose setters are private.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using DorreNix.Basic;
using Solnoria.Launcher.Model;
using LorreRix.Launcher.Model;
using Solnoria;

namespace LorreRix.Launcher
{
	internal class SampleItemFactory
	{
		/// <summary>
		/// The info file name expected inside each demo folder.
		/// </summary>
		const string defaultSampleInfoFileName="SampleInfo.xml";

        public static List<Demo> GetSampleListFromServer()
		{
			Samples samples = null;
            // The stream is disposed right after parsing. A null or empty stream makes ReadData
            // return null.
            using (Stream stream = LauncherHttp.GetResponseOfStream(LauncherConsts.SamplesUrl, "get", string.Empty))
            {
                samples = XmlHelper.XMLAction<Samples>.ReadData(stream);
            }
            // A null return, not an empty list, means there is no server data. GetSampleList
            // treats that as offline.
            if (null == samples || null == samples.Demos)
                return null;

			List<Demo> onlineList = new List<Demo> ();

			foreach (var demo in samples.Demos) {
				if (FilterVersion (demo.Version, new Version (Option.EditorVersion))) {
					onlineList.Add (demo);
				}
			}

			return onlineList;
		}

		static bool FilterVersion(string demoVersion, Version editorVersion)
		{
			try
			{
				var version = new Version(demoVersion);
				// Returns true when the demo's version is at or below the editor's. For example,
				// demo 1.2 against editor 1.3 gives a CompareTo of -1, so the demo is kept. A
				// version string that will not parse throws and gives false, which drops the demo.
				return version.CompareTo (editorVersion)>0? false:true;
			}catch(Exception)
			{
				return false;
			}
		}

		public static List<Demo> GetSampleList ()
		{
			Dictionary<string, Demo> downloadDic=null;
            List<Demo> onLineList = GetSampleListFromServer();
            // LoadSamples always assigns the dictionary, even when it returns null, so downloadDic and
            // selfDic are never null below.
            List<Demo> downloadList = LoadSamples(LauncherConsts.DownloadDemoPath, out downloadDic);
            Dictionary<string, Demo> selfDic = null;
            List<Demo> selfList = LoadSamples(LauncherConsts.SelfDemoPath, out selfDic);

			//no online
            if (onLineList == null)
            {
                // Offline: returns whichever local list exists, or null when both folders are
                // missing.
                if (downloadList == null)
                {
                    if (selfList == null)
                        return null;
                    else
                        return selfList;
                }

                if (selfList != null)
                {
                    foreach (Demo downloadedDemo in downloadList)
                    {
                        var path = Path.Combine(LauncherConsts.SelfDemoPath, downloadedDemo.Name);
                        // A self demo is dropped only when a folder named after the downloaded
                        // demo also exists under the self path and selfDic holds that name. The
                        // downloaded entry then wins.
                        if (Directory.Exists(path) && selfDic.ContainsKey(downloadedDemo.Name))
                        {
                            selfList.Remove(selfDic[downloadedDemo.Name]);
                        }
                    }
                    // Downloaded demos come first, followed by the remaining self demos. When
                    // selfList is null, the downloaded list is returned alone.
                    downloadList.AddRange(selfList);
                }
                return downloadList;
            }
			else //has online
            {
                foreach (var sample in onLineList)
                {
					//self demo
					if (selfDic.ContainsKey(sample.Name)) {
						sample.IsLocal = true;
						sample.ImageLocal = selfDic [sample.Name].ImageLocal;
						sample.CanUpdateDemo = false;
						sample.CanUpdateInfo = false;
						sample.Info=selfDic[sample.Name].Info;
						sample.ProjectDir = selfDic [sample.Name].ProjectDir;
						continue;
					}

					string dirPath = Path.Combine (LauncherConsts.DownloadDemoPath, sample.Name);

					//downloaded demo
					if (Directory.Exists (dirPath) && downloadDic.ContainsKey(sample.Name)) {
						string infoPath = Path.Combine (dirPath, defaultSampleInfoFileName);
						string projectDir= Path.Combine(dirPath, sample.Name);
						string ccsPath= Path.Combine(projectDir, sample.Name+".ccs");
						//validation check
						if(File.Exists(infoPath) && Directory.Exists(projectDir) && File.Exists(ccsPath))
						{
							var localInfo = XmlHelper.XMLAction<Demo>.ReadData (infoPath);

							sample.IsLocal = true;
							sample.ProjectDir = localInfo.ProjectDir;
							string imagePath =Path.Combine(dirPath,sample.Name+ sample.imageFileSuffix);
							// The cached preview is used only when the server UpdateTime equals
							// the local one. Otherwise CanUpdateInfo asks for fresh info.
							if(File.Exists(imagePath)&& sample.UpdateTime.Equals(localInfo.UpdateTime)){
								sample.ImageLocal=imagePath;
								sample.CanUpdateInfo=false;
							}else{
								sample.CanUpdateInfo=true;
							}
					
							// A server MDID that differs from the local one marks the demo itself
							// as updatable.
							if(!sample.MDID.Equals(localInfo.MDID)){
								sample.CanUpdateDemo=true;
							}else{
								sample.CanUpdateDemo=false;
							}
							continue;
						}
					}

					//not download
					string tempImagePath =Path.Combine(LauncherConsts.TempDirPath,sample.Name+ sample.imageFileSuffix);
					if (File.Exists (tempImagePath)) {
						sample.ImageLocal=tempImagePath;
					}
                }
                return onLineList;
            }
		}

		/// <summary>
		/// Scans each subfolder. It skips folders with no SampleInfo.xml, an empty Name, a version
		/// above the editor, no &lt;Name&gt;/&lt;Name&gt;.ccs, or a Name an earlier folder already
		/// gave. Returns null only when the folder itself is missing.
		/// </summary>
		static List<Demo> LoadSamples (string samplesDirPath, out Dictionary<string, Demo> sampleDic)
		{
			sampleDic = new Dictionary<string, Demo>();
			if (!Directory.Exists (samplesDirPath)) {
                
				return null;
			}
			List<Demo> allSampleModels = new List<Demo>();
			string[] dirs = Directory.GetDirectories (samplesDirPath);
			foreach (string dir in dirs) {
				var infoPath=Path.Combine(dir,defaultSampleInfoFileName);
                //判断是否存在DemoInfo.xml文件
                if (!File.Exists(infoPath))
                {
                    LogConfig.Logger.Info("DemoInfo.xml file is not exists,file path is " + infoPath);
                    continue;
                }
                Demo model = XmlHelper.XMLAction<Demo>.ReadData(infoPath);
                if(string.IsNullOrEmpty(model.Name))
                {
                    LogConfig.Logger.Info("Bad XML file format! ");
                    continue;
                }
                
                if (FilterVersion (model.Version, new Version (Option.EditorVersion))) {
                    if (File.Exists (Path.Combine (dir, model.Name, model.Name + ".ccs"))) {
						model.IsLocal = true;
						model.ProjectDir = Path.Combine (dir, model.Name);

					}else{
						continue;
					}

					// An ImageLocal given in the info file is kept. Otherwise the folder path
					// joined with Name plus imageFileSuffix is used when that file exists.
					if(string.IsNullOrEmpty(model.ImageLocal))
                    {
						string imagePath = Path.Combine (dir, model.Name + model.imageFileSuffix);
						if (File.Exists (imagePath)) {
							model.ImageLocal=imagePath;
						}
					}

					// A second folder giving the same Name (a copied demo folder) is left out.
					if (sampleDic.ContainsKey (model.Name)) {
						continue;
					}
					allSampleModels.Add (model);
					sampleDic.Add (model.Name, model);
				}
                
			}
			return allSampleModels;
		}
	}

	/// <summary>
	/// Describes one sample read from an info file's attributes and elements. The private
	/// constructor is reached through Create.
	/// </summary>
	public class SampleItemModel
	{
        const string imageFileSuffix = ".png";
        private SampleItemModel(string name, string projectName,
            Xwt.Drawing.Image previewImage, string description, DateTime updateTime, 
            string sampleDir)
        {
            Name = name;
            ProjectName = projectName;
            PreviewImage = previewImage;
            Description = description;
            UpdateTime = updateTime;
            // ProjectDir joins the info file's folder with ProjectName, while ProjectFileName is
            // built from Name, so the two names can differ.
            ProjectDir = Path.Combine(sampleDir, ProjectName);
            ProjectFileName = name + ".ccs";
        }

		public string Name { get; private set; }
		public string ProjectName { get; private set; }
		public Xwt.Drawing.Image PreviewImage { get; private set; }
		public string Description { get; private set; }
		public DateTime UpdateTime { get; private set; }

		public string ProjectFileName { get; private set; }
		public string ProjectDir { get; private set; }

		public static SampleItemModel Create (string sampleInfoFilePath)
		{
			return ReadXml (sampleInfoFilePath);
		}

		static Xwt.Drawing.Image ReadImage (string dirPath, XElement imageXml, string projectName)
		{
			string imageFileName = projectName + imageFileSuffix;
			// A Name attribute on PreviewImage overrides the default projectName plus .png.
			// ReadXml passes the sample's Name as projectName.
			if (null != imageXml && null != imageXml.Attribute ("Name")) {
				imageFileName = imageXml.Attribute ("Name").Value;
			}
			string imageFilePath = Path.Combine (dirPath, imageFileName);
			// A missing or unreadable image gives null, so the sample is still created without a
			// preview.
			if(File.Exists(imageFilePath))
			{
				try
				{
					return Gtk.ImageIcon.GetIconFromFile (imageFilePath);
				}
				catch(Exception e){
					LogConfig.Output.Debug("Read sample preview image failed.",e);
				}
			}
			return null;
		}

		static SampleItemModel ReadXml (string sampleInfoFilePath)
		{
			// A missing attribute or element, an unparsable UpdateTime or a rejected version
			// throws, is logged here, and makes the method return null.
			try {
                
				string dirPath = Path.GetDirectoryName (sampleInfoFilePath);
                XElement model = XElement.Load(sampleInfoFilePath);

                string name = model.Attribute("Name").Value;
                string projectName = model.Attribute("ProjectName").Value;

                XElement minXml = model.Element("MinEditorVersion");
                // The parsed version is only checked and is not stored in the model.
                Version version = ReadMinVersion(minXml);

                XElement previewImageXml = model.Element("PreviewImage");
                var image = ReadImage(dirPath, previewImageXml, name);

				// The explicit cast parses the element's text as an XML date. A missing element
				// makes the cast throw.
				var updateTime = (DateTime)model.Element ("UpdateTime");
				string description = string.Empty;
				// The description comes from the Chinese child when the launcher language is
				// Chinese, and from the English child otherwise.
				if (MainWindow.languageType == LanguageType.Chinese)
					description = model.Element ("Description").Element ("Chinese").Value;
				else {
					description = model.Element ("Description").Element ("English").Value;
				}

				return new SampleItemModel (name, projectName, image, description,
					updateTime, dirPath);

			} catch (Exception e) {
				LogConfig.Logger.Info ("Read Sampleinfo.xml failed. Path is " + sampleInfoFilePath, e);

				return null;
			}
		}

		static Version ReadMinVersion(XElement versionXml)
		{
			Version result;
			// Throws when the text is not a valid version or compares above Option.EditorVersion.
			// A null versionXml throws before any parsing.
			bool success = Version.TryParse(versionXml.Value, out result);
			if (success) {
				if (result.CompareTo (Option.EditorVersion) <= 0) {
					return result;
				} else {
					throw new Exception ("Sample version is lower than editor version.");	
				}
			}
			else
				throw new Exception ("Miss minEditorVersion info.");
		
		}
	}
}
