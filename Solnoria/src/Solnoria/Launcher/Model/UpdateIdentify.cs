/*
 * Holds three timestamp strings, SampleTime, TutorialTime and ToolsTime, taken from child elements
 * of an XML root; UpdateManager keeps a local and a remote instance for comparison. The path
 * constructor also syncs LauncherConsts.DomainUrl with the file. An existing DomainUrl element
 * overrides the constant, a missing one is filled from it, and the document is then written to
 * LauncherConsts.UpdateIdentifyXmlPath. A missing file or any exception leaves all three times
 * empty.
 */
using System;
using System.Xml.Linq;
using System.IO;
using LorreRix.Launcher.Model;
namespace Solnoria.Launcher.Model
{
    public class UpdateIdentify
    {
        public UpdateIdentify()
        {
            Init();
        }
        public UpdateIdentify(String path)
        {
            this.ConfigInit(path);
        }
        private void ConfigInit(string path)
        {
            if (File.Exists(path))
            {
                try
                {
                    XElement element;
                    using (FileStream fs = File.Open(path, FileMode.Open))
                    {
                        element = XElement.Load(fs);
                        // Casting a missing element to string gives null, so a file without
                        // SampleTime leaves that property null rather than empty.
                        this.SampleTime = (string)element.Element("SampleTime");
                        this.TutorialTime = (string)element.Element("TutorialTime");
                        this.ToolsTime = (string)element.Element("ToolsTime");
                        XElement domainUrlElement = element.Element("DomainUrl");
                        if (domainUrlElement != null)
                        {
                            LauncherConsts.DomainUrl = (string)element.Element("DomainUrl");
                            LauncherConsts.DomainUrl = domainUrlElement.Value;
                        }
                        else
                        {
                            domainUrlElement = new XElement("DomainUrl");
                            domainUrlElement.SetValue(LauncherConsts.DomainUrl);
                            element.Add(domainUrlElement);
                        }
                    }
                    element.Save(LauncherConsts.UpdateIdentifyXmlPath);
                }
                catch (Exception )
                {
                    // A parse or save failure resets all three times to empty, but
                    // LauncherConsts.DomainUrl may already have been changed above.
                    Init();
                }
            }
            else
            {
                Init();
            }
        }
        void Init()
        {
            string time = string.Empty;
            this.SampleTime = time;
            this.ToolsTime = time;
            this.TutorialTime = time;
        }   
        public string SampleTime { get; set; }
        public string TutorialTime { get; set; }
        public string ToolsTime { get; set; }
    }
}
