/*
 * Pairs a local and a remote timestamp for one tab under an XML element name. IsUpdate signals a
 * red dot when they differ, Update marks the remote time as seen, and Save writes the local time
 * into the XML at LauncherConsts.UpdateIdentifyXmlPath, where UpdateIdentify reads it back as the
 * local time.
 */
using System;
using System.Xml.Linq;
using System.IO;
using Solnoria.Launcher.Model;
using LorreRix.Launcher.Model;

namespace Solnoria.Launcher
{
    public class UpdateInfo
    {
        String localTime;
        string remoteTime;
        string Name;
        public UpdateInfo(String localTime = "",String remoteTime = "",string name = "")
        {
            this.localTime = localTime;
            this.remoteTime = remoteTime;
            this.Name = name;
        }
               
        public bool IsUpdate()
        {
            // Plain string comparison, so null and "" differ; a missing local element against any
            // remote value gives a dot.
            return !string.Equals(localTime, remoteTime);
        }
        public void Update()
        {
            this.localTime = this.remoteTime;
        }
        public void Save()
        {
            // An empty name, as in the base view model's default, means nothing is saved.
            if (string.IsNullOrWhiteSpace(Name))
                return;

            string dir = Path.GetDirectoryName(LauncherConsts.UpdateIdentifyXmlPath);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            if (File.Exists(LauncherConsts.UpdateIdentifyXmlPath))
            {
                // If loading the existing file throws, this new root holding only this tab's time
                // is what gets saved over the file.
                XElement doc = new XElement("UpdateIdentify", new XElement(Name, localTime));
                using (FileStream fs = new FileStream(LauncherConsts.UpdateIdentifyXmlPath, FileMode.Open))
                {
                    try
                    {
                        doc = XElement.Load(fs);
                        XElement element = doc.Element(Name);
                        if (element != null)
                        {
                            element.SetValue(localTime);
                        }
                        else
                        {
                            element = new XElement(Name);
                            element.SetValue(localTime);
                            doc.Add(element);
                        }
                    }
                    catch (Exception )
                    {
                    }
                }
                // Saving happens after the using block has closed the read stream, so the same
                // path can be opened again for writing.
                doc.Save(LauncherConsts.UpdateIdentifyXmlPath);
            }
            else
            {
                XDocument doc = new XDocument(new XElement("UpdateIdentify", new XElement(Name, localTime)));//根                
                doc.Save(LauncherConsts.UpdateIdentifyXmlPath);
            }
        }
    }
}
