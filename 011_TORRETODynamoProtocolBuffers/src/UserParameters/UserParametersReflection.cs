#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.UserParameters {

  /// <summary>Holder for reflection information generated from userParameters.proto</summary>
  public static class UserParametersReflection {
    #region Descriptor
    /// <summary>File descriptor for userParameters.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before the first access to any static member, so
      // this returns the built descriptor on every read. If construction threw, every access
      // raises TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor. No lock is needed because the runtime lets just one
    /// thread run type initialization, and other threads wait for it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the class is first used. The order matters: the bytes must be decoded and
    /// the dependency descriptors obtained before FromGeneratedCode can resolve the type names this
    /// file refers to.
    /// </summary>
    static UserParametersReflection() {
      // The pieces are concatenated in order and decoded into serialized descriptor bytes.
      // Dropping or reordering a piece breaks decoding. Malformed Base64 makes FromBase64String
      // throw FormatException, and that failure would resurface on every later use of the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChR1c2VyUGFyYW1ldGVycy5wcm90bxIOQ29yZS5EeW5hbW8ucGIaEHBhcmFt",
            "ZXRlcnMucHJvdG8aC3BsYXRlLnByb3RvGg1zb2x2ZW50LnByb3RvGg1jdXZl",
            "dHRlLnByb3RvGgxzYW1wbGUucHJvdG8igwUKFUN1dmV0dGVVc2VyUGFyYW1l",
            "dGVycxIcChRudW1iZXJPZk1lYXN1cmVtZW50cxgBIAEoBRIcChRudW1iZXJP",
            "ZkFjcXVpc2l0aW9ucxgCIAEoBRIXCg9hY3F1aXNpdGlvblRpbWUYAyABKAES",
            "EwoLdGVtcGVyYXR1cmUYBCABKAESGQoRZXF1aWxpYnJhdGlvblRpbWUYBSAB",
            "KAESKAoHc29sdmVudBgGIAEoCzIXLkNvcmUuRHluYW1vLnBiLlNvbHZlbnQS",
            "KAoHY3V2ZXR0ZRgHIAEoCzIXLkNvcmUuRHluYW1vLnBiLkN1dmV0dGUSLwoD",
            "c2xzGAggASgLMh0uQ29yZS5EeW5hbW8ucGIuU2xzUGFyYW1ldGVyc0gAiAEB",
            "EjgKD3RlbXBlcmF0dXJlTG9jaxgJIAEoDjIfLkNvcmUuRHluYW1vLnBiLlRl",
            "bXBlcmF0dXJlTG9jaxIeChZwb3N0Q29sbGVjdGlvblNldHBvaW50GAogASgB",
            "EiEKGWhhc1Bvc3RDb2xsZWN0aW9uU2V0cG9pbnQYCyABKAgSNwoCcGMYDCAB",
            "KAsyJi5Db3JlLkR5bmFtby5wYi5QYXJ0aWNsZUNvbmNQYXJhbWV0ZXJzSAGI",
            "AQESLwoDZWxzGA0gASgLMh0uQ29yZS5EeW5hbW8ucGIuRWxzUGFyYW1ldGVy",
            "c0gCiAEBEjgKD3dhdmVsZW5ndGhDbGFzcxgOIAEoDjIfLkNvcmUuRHluYW1v",
            "LnBiLldhdmVsZW5ndGhDbGFzcxISCgpwcmVzc3VyaXplGA8gASgIEhQKDGRp",
            "c2FibGVMYXNlchgQIAEoCEIGCgRfc2xzQgUKA19wY0IGCgRfZWxzIoUKChNQ",
            "bGF0ZVVzZXJQYXJhbWV0ZXJzEhwKFG51bWJlck9mTWVhc3VyZW1lbnRzGAEg",
            "ASgFEhwKFG51bWJlck9mQWNxdWlzaXRpb25zGAIgASgFEhUKDW51bWJlck9m",
            "U2NhbnMYAyABKAUSFwoPYWNxdWlzaXRpb25UaW1lGAQgASgBEioKCHdvcmtm",
            "bG93GAUgASgOMhguQ29yZS5EeW5hbW8ucGIuV29ya2Zsb3cSOAoPdGVtcGVy",
            "YXR1cmVSYW1wGAYgASgOMh8uQ29yZS5EeW5hbW8ucGIuVGVtcGVyYXR1cmVS",
            "YW1wEhgKEHN0YXJ0VGVtcGVyYXR1cmUYByABKAESGwoOZW5kVGVtcGVyYXR1",
            "cmUYCCABKAFIAIgBARIaCg1kZWx0YVRQZXJTY2FuGAkgASgBSAGIAQESJQod",
            "d2FpdEZvckluaXRpYWxUZW1wZXJhdHVyZUxvY2sYCiABKAgSHwoXdGltZUJl",
            "dHdlZW5NZWFzdXJlbWVudHMYCyABKAESGAoQdGltZUJldHdlZW5TY2FucxgM",
            "IAEoARIjChZwb3N0Q29sbGVjdGlvblNldHBvaW50GA0gASgBSAKIAQESFAoM",
            "ZGlzYWJsZUxhc2VyGA4gASgIEh0KFWF1dG9BdHRlbnVhdGlvbkVuYWJsZRgP",
            "IAEoCBIvCg1zZWxlY3RlZFdlbGxzGBAgAygLMhguQ29yZS5EeW5hbW8ucGIu",
            "UG9zaXRpb24SHQoQcGxhdGVUZW1wbGF0ZUNzdhgRIAEoCUgDiAEBEjgKD3dh",
            "dmVsZW5ndGhDbGFzcxgSIAEoDjIfLkNvcmUuRHluYW1vLnBiLldhdmVsZW5n",
            "dGhDbGFzcxIwCg1udW1iZXJPZldlbGxzGBMgASgOMhkuQ29yZS5EeW5hbW8u",
            "cGIuV2VsbENvdW50EjEKDXNlbGVjdGVkUGxhdGUYFCABKAsyFS5Db3JlLkR5",
            "bmFtby5wYi5QbGF0ZUgEiAEBEhcKCmxhc2VyUG93ZXIYFSABKAFIBYgBARId",
            "ChBhdHRlbnVhdGlvbkxldmVsGBYgASgBSAaIAQESMAoLd2VsbFNlYWxpbmcY",
            "FyABKA4yGy5Db3JlLkR5bmFtby5wYi5XZWxsU2VhbGFudBIUCgxjYXB0dXJl",
            "SW1hZ2UYGSABKAgSJQoGcGxhdGVzGBogAygLMhUuQ29yZS5EeW5hbW8ucGIu",
            "UGxhdGUSJwoHc2FtcGxlcxgbIAMoCzIWLkNvcmUuRHluYW1vLnBiLlNhbXBs",
            "ZRItCgx1c2VyU29sdmVudHMYHCADKAsyFy5Db3JlLkR5bmFtby5wYi5Tb2x2",
            "ZW50Eh4KEW1lYXN1cmVtZW50c0xhYmVsGB0gASgJSAeIAQESFwoPbjJQdXJn",
            "ZUFsd2F5c09uGB4gASgIEj8KFXVzZXJEZWZpbmVkUGFyYW1ldGVycxgfIAMo",
            "CzIgLkNvcmUuRHluYW1vLnBiLlVzZXJEZWZpbmVkUGFyYW1CEQoPX2VuZFRl",
            "bXBlcmF0dXJlQhAKDl9kZWx0YVRQZXJTY2FuQhkKF19wb3N0Q29sbGVjdGlv",
            "blNldHBvaW50QhMKEV9wbGF0ZVRlbXBsYXRlQ3N2QhAKDl9zZWxlY3RlZFBs",
            "YXRlQg0KC19sYXNlclBvd2VyQhMKEV9hdHRlbnVhdGlvbkxldmVsQhQKEl9t",
            "ZWFzdXJlbWVudHNMYWJlbEoECBgQGUIsqgIpV1RDLkR5bmFtby5Qcm90b2Nv",
            "bEJ1ZmZlcnMuVXNlclBhcmFtZXRlcnNiBnByb3RvMw=="));
      // The three arguments of the outer GeneratedClrTypeInfo give no file-level enums (null), no
      // extensions (null) and two message types. Each message entry gives its CLR type, its
      // parser, its property names and its oneof names, with null for nested enums, extensions and
      // nested types. The lists hold 16 properties and 3 oneofs for the cuvette message, and 30
      // properties and 8 oneofs for the plate message. Reflection pairs these names with the
      // descriptor's fields by position, so the lists must follow the schema's field order
      // exactly.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParametersReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Solvent.SolventReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Sample.SampleReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.CuvetteUserParameters), global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.CuvetteUserParameters.Parser, new[]{ "NumberOfMeasurements", "NumberOfAcquisitions", "AcquisitionTime", "Temperature", "EquilibrationTime", "Solvent", "Cuvette", "Sls", "TemperatureLock", "PostCollectionSetpoint", "HasPostCollectionSetpoint", "Pc", "Els", "WavelengthClass", "Pressurize", "DisableLaser" }, new[]{ "Sls", "Pc", "Els" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.PlateUserParameters), global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.PlateUserParameters.Parser, new[]{ "NumberOfMeasurements", "NumberOfAcquisitions", "NumberOfScans", "AcquisitionTime", "Workflow", "TemperatureRamp", "StartTemperature", "EndTemperature", "DeltaTPerScan", "WaitForInitialTemperatureLock", "TimeBetweenMeasurements", "TimeBetweenScans", "PostCollectionSetpoint", "DisableLaser", "AutoAttenuationEnable", "SelectedWells", "PlateTemplateCsv", "WavelengthClass", "NumberOfWells", "SelectedPlate", "LaserPower", "AttenuationLevel", "WellSealing", "CaptureImage", "Plates", "Samples", "UserSolvents", "MeasurementsLabel", "N2PurgeAlwaysOn", "UserDefinedParameters" }, new[]{ "EndTemperature", "DeltaTPerScan", "PostCollectionSetpoint", "PlateTemplateCsv", "SelectedPlate", "LaserPower", "AttenuationLevel", "MeasurementsLabel" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
