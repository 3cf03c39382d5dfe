/*
 * Builds the protobuf file descriptor for the calculated-result messages once per process and
 * exposes it through Descriptor. The static constructor decodes an embedded Base64 serialized
 * descriptor. It links that descriptor against the Common, Readings and Parameters descriptors it
 * depends on. It then binds each of the eleven listed message types to its CLR class, parser and
 * property names. Anything that reads Descriptor gets the same shared instance.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.CalculatedResult {

  /// <summary>Holder for reflection information generated from CalculatedResult.proto</summary>
  public static class CalculatedResultReflection {

    #region Descriptor
    /// <summary>File descriptor for CalculatedResult.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property forces the static constructor to run first, so the value is already
      // built. If that constructor threw, each access raises a TypeInitializationException instead
      // of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, by the static constructor, and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the first use of any static member of the class.
    /// Descriptor construction is therefore lazy and happens a single time even with concurrent
    /// first callers.
    /// </summary>
    static CalculatedResultReflection() {
      // The fragments are joined into one Base64 string before decoding, so no single fragment has
      // to be valid on its own. A malformed string makes FromBase64String throw FormatException,
      // which surfaces as a type-initialization failure on first access.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZjYWxjdWxhdGVkUmVzdWx0LnByb3RvEh9Db3JlLkR5bmFtby5wYi5DYWxj",
            "dWxhdGVkUmVzdWx0Ggxjb21tb24ucHJvdG8aDnJlYWRpbmdzLnByb3RvGhBw",
            "YXJhbWV0ZXJzLnByb3RvItoBCg9DdW11bGFudHNSZXN1bHQSFAoMZXJyb3JN",
            "ZXNzYWdlGAEgASgJEi4KCnJlc3VsdFR5cGUYAiABKA4yGi5Db3JlLkR5bmFt",
            "by5wYi5SZXN1bHRUeXBlEhEKCWRlY2F5VGltZRgDIAEoARIUCgxwZXJjZW50",
            "UG9seUQYBCABKAESDgoGcmFkaXVzGAUgASgBEhEKCWRpZmZDb2VmZhgGIAEo",
            "ARIQCghiYXNlbGluZRgHIAEoARIRCglhbXBsaXR1ZGUYCCABKAESEAoIc29z",
            "RXJyb3IYCSABKAEicQoSUmF3UmVzdWx0RGF0YVBvaW50EhQKDHBjdEludGVu",
            "c2l0eRgBIAEoARIPCgdwY3RNYXNzGAIgASgBEhEKCXBjdE51bWJlchgDIAEo",
            "ARIRCglkZWNheVRpbWUYBCABKAESDgoGcmFkaXVzGAUgASgBIm8KG1BhcnRp",
            "Y2xlQ29uY2VudHJhdGlvblJlc3VsdBIUCgxlcnJvck1lc3NhZ2UYASABKAkS",
            "LgoKcmVzdWx0VHlwZRgCIAEoDjIaLkNvcmUuRHluYW1vLnBiLlJlc3VsdFR5",
            "cGUSCgoCcGMYAyABKAEirgIKCVBlYWtWYWx1ZRIUCgxwY3RJbnRlbnNpdHkY",
            "ASABKAESDwoHcGN0TWFzcxgCIAEoARIRCglwY3ROdW1iZXIYAyABKAESEQoJ",
            "ZGVjYXlUaW1lGAQgASgBEg4KBnJhZGl1cxgFIAEoARIZChFmaXJzdFJhd0Rh",
            "dGFJbmRleBgGIAEoBRIYChBudW1SYXdEYXRhUG9pbnRzGAcgASgFEhMKC3Bj",
            "dFBvbHlEaXNwGAggASgBEmAKFXBhcnRpY2xlQ29uY2VudHJhdGlvbhgJIAEo",
            "CzI8LkNvcmUuRHluYW1vLnBiLkNhbGN1bGF0ZWRSZXN1bHQuUGFydGljbGVD",
            "b25jZW50cmF0aW9uUmVzdWx0SACIAQFCGAoWX3BhcnRpY2xlQ29uY2VudHJh",
            "dGlvbiL9AgoVUmVndWxhcml6YXRpb25SZXN1bHRzEhQKDGVycm9yTWVzc2Fn",
            "ZRgBIAEoCRIuCgpyZXN1bHRUeXBlGAIgASgOMhouQ29yZS5EeW5hbW8ucGIu",
            "UmVzdWx0VHlwZRJHCgpyYXdSZXN1bHRzGAMgAygLMjMuQ29yZS5EeW5hbW8u",
            "cGIuQ2FsY3VsYXRlZFJlc3VsdC5SYXdSZXN1bHREYXRhUG9pbnQSQgoOaW50",
            "ZW5zaXR5UGVha3MYBCADKAsyKi5Db3JlLkR5bmFtby5wYi5DYWxjdWxhdGVk",
            "UmVzdWx0LlBlYWtWYWx1ZRI9CgltYXNzUGVha3MYBSADKAsyKi5Db3JlLkR5",
            "bmFtby5wYi5DYWxjdWxhdGVkUmVzdWx0LlBlYWtWYWx1ZRI/CgtudW1iZXJQ",
            "ZWFrcxgGIAMoCzIqLkNvcmUuRHluYW1vLnBiLkNhbGN1bGF0ZWRSZXN1bHQu",
            "UGVha1ZhbHVlEhEKCWZpdFZhbHVlcxgHIAMoASJ9ChRNb2xhck1hc3NDYWxj",
            "dWxhdGlvbhIUCgxlcnJvck1lc3NhZ2UYASABKAkSPAoNY2FsUmVzdWx0VHlw",
            "ZRgCIAEoDjIlLkNvcmUuRHluYW1vLnBiLkNhbGN1bGF0aW9uUmVzdWx0VHlw",
            "ZRIRCgltb2xhck1hc3MYAyABKAEilQEKIFBhcnRpY2xlQ29uY2VudHJhdGlv",
            "bkNhbGN1bGF0aW9uEhQKDGVycm9yTWVzc2FnZRgBIAEoCRI8Cg1jYWxSZXN1",
            "bHRUeXBlGAIgASgOMiUuQ29yZS5EeW5hbW8ucGIuQ2FsY3VsYXRpb25SZXN1",
            "bHRUeXBlEh0KFXBhcnRpY2xlQ29uY2VudHJhdGlvbhgDIAEoASJ9ChRUdXJi",
            "aWRpdHlDYWxjdWxhdGlvbhIUCgxlcnJvck1lc3NhZ2UYASABKAkSPAoNY2Fs",
            "UmVzdWx0VHlwZRgCIAEoDjIlLkNvcmUuRHluYW1vLnBiLkNhbGN1bGF0aW9u",
            "UmVzdWx0VHlwZRIRCgl0dXJiaWRpdHkYAyABKAEivAIKCkVsc1Jlc3VsdHMS",
            "FAoMZXJyb3JNZXNzYWdlGAEgASgJEi4KCnJlc3VsdFR5cGUYAiABKA4yGi5D",
            "b3JlLkR5bmFtby5wYi5SZXN1bHRUeXBlEhAKCG1vYmlsaXR5GAMgASgBEhUK",
            "DXpldGFQb3RlbnRpYWwYBCABKAESPgoSemV0YVBvdGVudGlhbE1vZGVsGAUg",
            "ASgOMiIuQ29yZS5EeW5hbW8ucGIuWmV0YVBvdGVudGlhbE1vZGVsEhQKDGRv",
            "cHBsZXJTaGlmdBgGIAMoARIZChFtb2JpbGl0eUdyYXBoRGF0YRgHIAMoARIN",
            "CgVzaGlmdBgIIAEoARINCgV3aWR0aBgJIAEoARIRCglhbXBsaXR1ZGUYCiAB",
            "KAESHQoVZWxlY3RyaWNGaWVsZFN0cmVuZ3RoGAsgASgBIqkBChJFbHNBdmVy",
            "YWdlZFJlc3VsdHMSFAoMY29uZHVjdGl2aXR5GAEgASgBEhgKEHBvc2l0aXZl",
            "U3BlY3RydW0YAiADKAESGAoQbmVnYXRpdmVTcGVjdHJ1bRgDIAMoARIWCg5l",
            "bHNGcmVxdWVuY2llcxgEIAMoARIYChBjZW50cmFsRnJlcXVlbmN5GAUgASgB",
            "EhcKD21lYXN1cmVkVm9sdGFnZRgGIAEoASKPAwoRRWxzRGF0YUFuZFJlc3Vs",
            "dHMSFAoMY29uZHVjdGl2aXR5GAEgASgBEjEKCmVGaWVsZE1vZGUYAiABKAsy",
            "HS5Db3JlLkR5bmFtby5wYi5FbHNFRmllbGRNb2RlEjAKCnJhZGl1c0RhdGEY",
            "AyABKAsyFy5Db3JlLkR5bmFtby5wYi5FbHNEYXRhSACIAQESMgoMbW9iaWxp",
            "dHlEYXRhGAQgASgLMhcuQ29yZS5EeW5hbW8ucGIuRWxzRGF0YUgBiAEBEjQK",
            "DWVsZWN0cm9kZUluZm8YBSABKAsyHS5Db3JlLkR5bmFtby5wYi5FbGVjdHJv",
            "ZGVJbmZvEhcKD2NlbnRlckZyZXF1ZW5jeRgGIAEoARIeChZlbHNEZXRlY3Rv",
            "cklzU2F0dXJhdGVkGAcgASgIEjwKB3Jlc3VsdHMYCCABKAsyKy5Db3JlLkR5",
            "bmFtby5wYi5DYWxjdWxhdGVkUmVzdWx0LkVsc1Jlc3VsdHNCDQoLX3JhZGl1",
            "c0RhdGFCDwoNX21vYmlsaXR5RGF0YUIuqgIrV1RDLkR5bmFtby5Qcm90b2Nv",
            "bEJ1ZmZlcnMuQ2FsY3VsYXRlZFJlc3VsdGIGcHJvdG8z"));
      // Reading the three dependency descriptors here triggers their own static initialization
      // first, so imported types can be resolved. The GeneratedClrTypeInfo entries are matched to
      // the descriptor's message types by position, and each property-name list follows field
      // order. That is why reordering entries or names would bind the wrong classes or properties.
      // The fourth argument holds oneof names. PeakValue and ElsDataAndResults pass one there for
      // each field that also appears in their own field list, giving those fields presence
      // tracking.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TORRETO.Dynamo.ProtocolBuffers.Common.CommonReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Readings.ReadingsReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParametersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CumulantsResult), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CumulantsResult.Parser, new[]{ "ErrorMessage", "ResultType", "DecayTime", "PercentPolyD", "Radius", "DiffCoeff", "Baseline", "Amplitude", "SosError" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RawResultDataPoint), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RawResultDataPoint.Parser, new[]{ "PctIntensity", "PctMass", "PctNumber", "DecayTime", "Radius" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationResult), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationResult.Parser, new[]{ "ErrorMessage", "ResultType", "Pc" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue.Parser, new[]{ "PctIntensity", "PctMass", "PctNumber", "DecayTime", "Radius", "FirstRawDataIndex", "NumRawDataPoints", "PctPolyDisp", "ParticleConcentration" }, new[]{ "ParticleConcentration" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RegularizationResults), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RegularizationResults.Parser, new[]{ "ErrorMessage", "ResultType", "RawResults", "IntensityPeaks", "MassPeaks", "NumberPeaks", "FitValues" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.MolarMassCalculation), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.MolarMassCalculation.Parser, new[]{ "ErrorMessage", "CalResultType", "MolarMass" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationCalculation), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationCalculation.Parser, new[]{ "ErrorMessage", "CalResultType", "ParticleConcentration" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.TurbidityCalculation), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.TurbidityCalculation.Parser, new[]{ "ErrorMessage", "CalResultType", "Turbidity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsResults), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsResults.Parser, new[]{ "ErrorMessage", "ResultType", "Mobility", "ZetaPotential", "ZetaPotentialModel", "DopplerShift", "MobilityGraphData", "Shift", "Width", "Amplitude", "ElectricFieldStrength" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsAveragedResults), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsAveragedResults.Parser, new[]{ "Conductivity", "PositiveSpectrum", "NegativeSpectrum", "ElsFrequencies", "CentralFrequency", "MeasuredVoltage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsDataAndResults), global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsDataAndResults.Parser, new[]{ "Conductivity", "EFieldMode", "RadiusData", "MobilityData", "ElectrodeInfo", "CenterFrequency", "ElsDetectorIsSaturated", "Results" }, new[]{ "RadiusData", "MobilityData" }, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
