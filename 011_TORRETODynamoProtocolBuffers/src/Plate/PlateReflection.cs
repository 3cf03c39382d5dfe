/*
 * Builds the file descriptor for plate.proto once, in the static constructor, and exposes it so
 * the plate message types and the WellCount and WellSealant enums can resolve their schema at run
 * time. The embedded base64 text is decoded into descriptor bytes. Those bytes go to the Protobuf
 * library together with the CLR types, parsers and property names of five messages, and the
 * library links each descriptor entry to its CLR type.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Plate {

  /// <summary>Holder for reflection information generated from plate.proto</summary>
  public static class PlateReflection {

    #region Descriptor
    /// <summary>File descriptor for plate.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Accessing this property first runs the static constructor, so callers never see it unset.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and not changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static PlateReflection() {
      // A malformed string makes Convert.FromBase64String throw a FormatException, which surfaces
      // as a TypeInitializationException on first use of the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgtwbGF0ZS5wcm90bxIOQ29yZS5EeW5hbW8ucGIiJAoIUG9zaXRpb24SCwoD",
            "cm93GAEgASgFEgsKA2NvbBgCIAEoBSJvChNQbGF0ZUNvbGxlY3Rpb25JbmZv",
            "Eg8KB21lYXNOdW0YASABKAUSDwoHc2Nhbk51bRgCIAEoBRImCgR3ZWxsGAMg",
            "ASgLMhguQ29yZS5EeW5hbW8ucGIuUG9zaXRpb24SDgoGbWVhc0lkGAQgASgF",
            "IjkKElBsYXRlU29sdmVudE9mZnNldBITCgtzb2x2ZW50TmFtZRgBIAEoCRIO",
            "CgZvZmZzZXQYAiABKAEiUwoaUGxhdGVJbnN0cnVtZW50Q2FsaWJyYXRpb24S",
            "GAoQYXR0ZW51YXRpb25MZXZlbBgBIAEoARIbChNjYWxpYnJhdGlvbkNvbnN0",
            "YW50GAIgASgBIpgBCgVQbGF0ZRIMCgRuYW1lGAEgASgJEjoKDnNvbHZlbnRP",
            "ZmZzZXRzGAIgAygLMiIuQ29yZS5EeW5hbW8ucGIuUGxhdGVTb2x2ZW50T2Zm",
            "c2V0EkUKEXBsYXRlQ2FsaWJyYXRpb25zGAMgAygLMiouQ29yZS5EeW5hbW8u",
            "cGIuUGxhdGVJbnN0cnVtZW50Q2FsaWJyYXRpb24qTgoJV2VsbENvdW50EgsK",
            "B1Vua25vd24QABIPCgtXZWxsQ291bnQ5NhABEhAKDFdlbGxDb3VudDM4NBAC",
            "EhEKDVdlbGxDb3VudDE1MzYQAyo2CgtXZWxsU2VhbGFudBINCglOb1NlYWxh",
            "bnQQABIPCgtTZWFsaW5nVGFwZRABEgcKA09pbBACQiOqAiBXVEMuRHluYW1v",
            "LlByb3RvY29sQnVmZmVycy5QbGF0ZWIGcHJvdG8z"));
      // The empty array means no imported descriptors. The nested type infos pair each message
      // with its parser and property names by position, so reordering them breaks the pairing.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount), typeof(global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Plate.Position), global::TORRETO.Dynamo.ProtocolBuffers.Plate.Position.Parser, new[]{ "Row", "Col" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateCollectionInfo), global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateCollectionInfo.Parser, new[]{ "MeasNum", "ScanNum", "Well", "MeasId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateSolventOffset), global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateSolventOffset.Parser, new[]{ "SolventName", "Offset" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateInstrumentCalibration), global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateInstrumentCalibration.Parser, new[]{ "AttenuationLevel", "CalibrationConstant" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate), global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate.Parser, new[]{ "Name", "SolventOffsets", "PlateCalibrations" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
