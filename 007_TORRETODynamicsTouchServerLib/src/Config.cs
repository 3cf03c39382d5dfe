/*
 * Holds XML-serializable server settings: disk-space thresholds, an analytics switch and export
 * options, grouped under ServerConfiguration. Each setting is an XmlAttribute on its group's
 * element. ServerConfiguration holds the three groups as child elements, and its static serializer
 * and writer settings are shared by every caller.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORRETO.DynamicsTouch.ServerLib
{
    public static class Config
    {
        [Serializable]
        public class DiskSpace
        {
            [XmlAttribute]
            public double AlmostFull { get; set; } = 0.0;
            [XmlAttribute]
            public double Full { get; set; } = 0.0;
        }

        [Serializable]
        public class AnalyticsStore
        {
            [XmlAttribute]
            public bool AnalyticsEnabled { get; set; } = false;
        }

        [Serializable]
        public class ExportStore
        {
            [XmlAttribute]
            public bool NetworkExportEnabled { get; set; } = false;
            [XmlAttribute]
            public bool NetworkExportAutoDeleteEnabled { get; set; } = false;
            [XmlAttribute]
            public string NetworkExportLocation { get; set; } = "";
            [XmlAttribute]
            public bool USBSaveEnabled { get; set; } = false;
            [XmlAttribute]
            public bool USBAutoDeleteEnabled { get; set; } = false;
            [XmlAttribute]
            public bool QRDownloadEnabled { get; set; } = false;
            [XmlAttribute]
            public bool QRAutoDeleteEnabled { get; set; } = false;
        }

        [Serializable]
        public class ServerConfiguration
        {
            /// <summary>
            /// Built once and reused, because constructing an XmlSerializer generates serialization
            /// code each time.
            /// </summary>
            internal static XmlSerializer serializer = new XmlSerializer(typeof(ServerConfiguration));
            /// <summary>
            /// Produces indented UTF-8 output with no XML declaration line.
            /// </summary>
            internal static XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, Encoding = Encoding.UTF8 };
            /// <summary>
            /// Defaults to null, so after deserialization a document without this element leaves
            /// the group null, and callers must check before reading it.
            /// </summary>
            public Config.DiskSpace DiskSpace { get; set; } = null;
            public Config.AnalyticsStore AnalyticsStore { get; set; } = null;
            public Config.ExportStore ExportStore { get; set; } = null;
        }
    }
}
