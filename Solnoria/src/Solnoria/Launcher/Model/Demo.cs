/*
 * Plain data model for one downloadable sample and its two-language description, shaped for
 * XmlSerializer with public settable properties and parameterless constructors.
 */
using System;
using System.Xml.Serialization;

namespace Solnoria.Launcher.Model
{
    public class Demo
    {
        public string imageFileSuffix = ".png";

        public Demo()
        {
            IsLocal = false;
            CanUpdateDemo = false;
            CanUpdateInfo = false;
        }

        public string MDID { get; set; }

        public string ID { get; set; }

        /// <summary>
        /// XmlSerializer reads and writes this property as the element NAME, while the other
        /// properties keep their own names as element names.
        /// </summary>
        [XmlElement("NAME")]
        public string Name { get; set; }

        public string DownloadUrl { get; set; }

        public Infos Info { get; set; }

        public string UpdateTime { get; set; }

        public string ImageUrl { get; set; }

        public bool IsNew { get; set; }

        public string ImageLocal { get; set; }

        public string Version { get; set; }

        public string ProjectDir { get; set; }

        public bool IsLocal { get; set; }

        public bool CanUpdateDemo { get; set; }

        public bool CanUpdateInfo { get; set; }
    }

    public class Infos
    {
        public Infos()
        {
        }

        public string English { get; set; }

        public string Chinese { get; set; }
    }
}
