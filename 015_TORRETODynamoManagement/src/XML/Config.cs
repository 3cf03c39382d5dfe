/*
 * Defines the XML configuration model as a set of section classes, each exposing flags, numbers or
 * strings as XML attributes through properties over internal fields. DynamoConfig is the root that
 * holds one reference to each of the five sections, and XmlSerializer writes each section as a
 * child element. Its static constructor runs once, before DynamoConfig is first used. It builds a
 * shared serializer for the whole object graph and shared writer settings for indented UTF-8
 * output without an XML declaration. No property validates its value, so range checks fall to the
 * callers.
 */
using System;
using System.Security;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TORRETO.Dynamo.Management.XML {
[CompilationMappingAttribute(SourceConstructFlags.Module)]
public static partial class Config {
  /// <summary>
  /// Configuration settings to monitor percentage full of the storage space to control oldest test deletion
  /// </summary>
  [Serializable]
  [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
  public class StorageSpaceSettings {
    /// <summary>
    /// Setters store any double, including negative values, or AlmostFull above Full. If an
    /// attribute is absent when deserializing, its field keeps the default 0.
    /// </summary>
    internal double almostFull;
    internal double full;
    [XmlAttribute]
    public double AlmostFull {
      get { return almostFull; }
      set { almostFull = value; }
    }

    [XmlAttribute]
    public double Full {
      get { return full; }
      set { full = value; }
    }
  }

  /// <summary>
  /// The configuration settings to control the export of test results to a network, USB or Mobile Storage locations
  /// </summary>
  [Serializable]
  [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
  public class ExportSettings {
    /// <summary>
    /// Each field is read and written only through the property of the same name. When
    /// deserializing, an absent attribute leaves a bool at false and a string at null, so a missing
    /// NetworkExportLocation reaches callers as null rather than empty.
    /// </summary>
    internal bool networkExportEnabled;
    internal bool autoDeleteAfterNetworkExport;
    internal string networkExportLocation;
    internal string networkExportUsername;
    internal string networkExportPasswordEnc;
    internal bool usbExportEnabled;
    internal bool autoDeleteAfterUSBExport;
    internal bool mobileExportEnabled;
    internal bool autoDeleteAfterMobileExport;
    internal bool mobileEnabled;
    internal bool sizeAsDiameter;
    [XmlAttribute]
    public bool NetworkExportEnabled {
      get { return networkExportEnabled; }
      set { networkExportEnabled = value; }
    }
    [XmlAttribute]
    public bool AutoDeleteAfterNetworkExport {
      get { return autoDeleteAfterNetworkExport; }
      set { autoDeleteAfterNetworkExport = value; }
    }
    [XmlAttribute]
    public string NetworkExportLocation {
      get { return networkExportLocation; }
      set { networkExportLocation = value; }
    }
    [XmlAttribute]
    public string NetworkExportUsername {
      get { return networkExportUsername; }
      set { networkExportUsername = value; }
    }
    [XmlAttribute]
    public string NetworkExportPasswordEnc {
      get { return networkExportPasswordEnc; }
      set { networkExportPasswordEnc = value; }
    }
    [XmlAttribute]
    public bool USBExportEnabled {
      get { return usbExportEnabled; }
      set { usbExportEnabled = value; }
    }
    [XmlAttribute]
    public bool AutoDeleteAfterUSBExport {
      get { return autoDeleteAfterUSBExport; }
      set { autoDeleteAfterUSBExport = value; }
    }
    [XmlAttribute]
    public bool MobileExportEnabled {
      get { return mobileExportEnabled; }
      set { mobileExportEnabled = value; }
    }
    [XmlAttribute]
    public bool AutoDeleteAfterMobileExport {
      get { return autoDeleteAfterMobileExport; }
      set { autoDeleteAfterMobileExport = value; }
    }
    [XmlAttribute]
    public bool MobileEnabled {
      get { return mobileEnabled; }
      set { mobileEnabled = value; }
    }
    /// <summary>
    /// SizeAsDiameter sits in the export section, but like the others it is written as an attribute
    /// of the ExportSettings element.
    /// </summary>
    [XmlAttribute]
    public bool SizeAsDiameter
    {
      get { return sizeAsDiameter; }
      set { sizeAsDiameter = value; }
    }
  }

  /// <summary>
  /// Configuration settings to control the maximum number of results and graphs
  /// </summary>
  [Serializable]
  [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
  public class ResultsSettings {
    /// <summary>
    /// These have no bounds checks. Loading &lt;ResultsSettings MaxNumberOfGraphTraces="5"/&gt;
    /// yields MaxNumberOfMeasurements of 0, because the missing attribute leaves the default.
    /// </summary>
    internal int maxNumberOfMeasurements;
    internal int maxNumberOfGraphTraces;
    [XmlAttribute]
    public int MaxNumberOfMeasurements {
      get { return maxNumberOfMeasurements; }
      set { maxNumberOfMeasurements = value; }
    }
    [XmlAttribute]
    public int MaxNumberOfGraphTraces {
      get { return maxNumberOfGraphTraces; }
      set { maxNumberOfGraphTraces = value; }
    }
  }

  /// <summary>
  /// Configuration settings to control the temperatures
  /// </summary>
  [Serializable]
  [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
  public class TemperatureSettings {
    internal bool n2PurgeAlwaysOn;
    [XmlAttribute]
    public bool N2PurgeAlwaysOn {
      get { return n2PurgeAlwaysOn; }
      set { n2PurgeAlwaysOn = value; }
    }
  }

  /// <summary>
  /// Holds a single flag; an absent Enabled attribute deserializes to false.
  /// </summary>
  [Serializable]
  [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
  public class AnalyticsSettings {
    internal bool enabled;
    [XmlAttribute]
    public bool Enabled {
      get { return enabled; }
      set { enabled = value; }
    }
  }

  /// <summary>
  /// Dynamo Configuration
  /// </summary>
  [Serializable]
  [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
  public partial class DynamoConfig {
    /// <summary>
    /// Both statics are shared by every DynamoConfig instance and are assigned only in the static
    /// constructor.
    /// </summary>
    internal static XmlSerializer serializer;
    internal static XmlWriterSettings xmlWriterSettings;
    /// <summary>
    /// The section properties carry no XmlAttribute, so each is serialized as a child element named
    /// after the property. A section missing from the XML leaves its reference null, so readers
    /// must check before dereferencing.
    /// </summary>
    internal StorageSpaceSettings storageSpaceSettings;
    internal ExportSettings exportSettings;
    internal AnalyticsSettings analyticsSettings;
    internal ResultsSettings resultsSettings;
    internal TemperatureSettings temperatureSettings;
    public StorageSpaceSettings StorageSpaceSettings
    {
      get { return storageSpaceSettings; }
      set { storageSpaceSettings = value; }
    }
    public ExportSettings ExportSettings
    {
      get { return exportSettings; }
      set { exportSettings = value; }
    }
    public AnalyticsSettings AnalyticsSettings
    {
      get { return analyticsSettings; }
      set { analyticsSettings = value; }
    }
    public ResultsSettings ResultsSettings
    {
      get { return resultsSettings; }
      set { resultsSettings = value; }
    }
    public TemperatureSettings TemperatureSettings
    {
      get { return temperatureSettings; }
      set { temperatureSettings = value; }
    }
    static DynamoConfig()
    {
      // Creating the serializer for DynamoConfig also covers the section types reached through its
      // public properties. Building it once avoids repeating the costly type analysis on each load
      // or save.
      serializer = new XmlSerializer(typeof(DynamoConfig));
      XmlWriterSettings xmlWriterSettings1 = new XmlWriterSettings();
      xmlWriterSettings1.Indent = true;
      // OmitXmlDeclaration drops the leading <?xml ...?> line. The Encoding setting only takes
      // effect when a writer created with these settings targets a Stream.
      xmlWriterSettings1.OmitXmlDeclaration = true;
      xmlWriterSettings1.Encoding = Encoding.UTF8;
      // The field is assigned only after every option is set, so readers never see half-configured
      // settings.
      xmlWriterSettings = xmlWriterSettings1;
    }
  }
}
}
