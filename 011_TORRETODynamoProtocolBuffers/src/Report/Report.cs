/*
 * Protocol Buffers message code for a report schema. ReportReflection's static constructor builds
 * the schema's file descriptor once. It decodes the embedded serialized descriptor, links it to
 * the Common, Cuvette and Sample descriptors, and maps each message to its CLR type, parser and
 * property names. ReguDataPoint is one such message, holding two doubles. It copies, compares,
 * hashes, sizes, writes and parses itself using proto3 rules: zero values are left off the wire,
 * and fields the code does not recognise are kept in an unknown-field set so they survive a
 * read-and-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace TORRETO.Dynamo.ProtocolBuffers.Report {
  /// <summary>Holder for reflection information generated from report.proto</summary>
  public static class ReportReflection {

    /// <summary>
    /// Stays null until the static constructor runs. It is assigned exactly once there and never
    /// changed afterwards, so every message's Descriptor property reads the same instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Any access here first triggers the static constructor. Callers therefore always see a fully
    /// built descriptor, never the null initial value.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once, before the first use of the class. Reading the three dependency Descriptor
    /// properties here also forces those classes to build their descriptors first, because
    /// FromGeneratedCode resolves cross-file type references against them.
    /// </summary>
    static ReportReflection() {
      // The Base64 text is the serialized file descriptor for the schema. It must be kept exactly
      // as emitted, since any change breaks the names, numbers and types that parsing and
      // reflection rely on.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgxyZXBvcnQucHJvdG8SDkNvcmUuRHluYW1vLnBiGgxjb21tb24ucHJvdG8a",
            "DWN1dmV0dGUucHJvdG8aDHNhbXBsZS5wcm90byI5Cg1SZWd1RGF0YVBvaW50",
            "Eg4KBnJhZGl1cxgBIAEoARIYChBwZXJjZW50SW50ZW5zaXR5GAIgASgBIuEB",
            "CgVSYW5nZRINCgVpbmRleBgBIAEoBRIOCgZyYWRpdXMYAiABKAESHQoVcGVy",
            "Y2VudFBvbHlkaXNwZXJzaXR5GAMgASgBEhgKEHBlcmNlbnRJbnRlbnNpdHkY",
            "BCABKAESEwoLcGVyY2VudE1hc3MYBSABKAESEQoJbG93UmFkaXVzGAYgASgB",
            "EhIKCmhpZ2hSYWRpdXMYByABKAESRAoVcGFydGljbGVDb25jZW50cmF0aW9u",
            "GAggASgLMiUuQ29yZS5EeW5hbW8ucGIuUGFydGljbGVDb25jZW50cmF0aW9u",
            "InUKCUN1bXVsYW50cxIOCgZyYWRpdXMYASABKAESHQoVcGVyY2VudFBvbHlk",
            "aXNwZXJzaXR5GAIgASgBEjkKCnJlc3VsdFR5cGUYBCABKA4yJS5Db3JlLkR5",
            "bmFtby5wYi5DYWxjdWxhdGlvblJlc3VsdFR5cGUijAIKDVpldGFQb3RlbnRp",
            "YWwSFgoJcG90ZW50aWFsGAEgASgBSACIAQESFQoIbW9iaWxpdHkYAiABKAFI",
            "AYgBARIcCg9lZmZlY3RpdmVDaGFyZ2UYAyABKAFIAogBARI5CgpyZXN1bHRU",
            "eXBlGAQgASgOMiUuQ29yZS5EeW5hbW8ucGIuQ2FsY3VsYXRpb25SZXN1bHRU",
            "eXBlEhQKDGNvbmR1Y3Rpdml0eRgFIAEoARIbCg5lRmllbGRTdHJlbmd0aBgG",
            "IAEoAUgDiAEBQgwKCl9wb3RlbnRpYWxCCwoJX21vYmlsaXR5QhIKEF9lZmZl",
            "Y3RpdmVDaGFyZ2VCEQoPX2VGaWVsZFN0cmVuZ3RoIqUBCg5SZWd1bGFyaXph",
            "dGlvbhIlCgZyYW5nZXMYASADKAsyFS5Db3JlLkR5bmFtby5wYi5SYW5nZRIx",
            "CgpyYXdSZXN1bHRzGAIgAygLMh0uQ29yZS5EeW5hbW8ucGIuUmVndURhdGFQ",
            "b2ludBI5CgpyZXN1bHRUeXBlGAQgASgOMiUuQ29yZS5EeW5hbW8ucGIuQ2Fs",
            "Y3VsYXRpb25SZXN1bHRUeXBlIjgKEU1vYmlsaXR5RGF0YVBvaW50EhEKCWZy",
            "ZXF1ZW5jeRgBIAEoARIQCghzcGVjdHJ1bRgCIAEoASL/AQoNTW9iaWxpdHlH",
            "cmFwaBIYChBoYXNNb2JpbGl0eUdyYXBoGAQgASgIEjcKDHBvc2l0aXZlRGF0",
            "YRgFIAMoCzIhLkNvcmUuRHluYW1vLnBiLk1vYmlsaXR5RGF0YVBvaW50EjcK",
            "DG5lZ2F0aXZlRGF0YRgGIAMoCzIhLkNvcmUuRHluYW1vLnBiLk1vYmlsaXR5",
            "RGF0YVBvaW50EhQKDGRvcHBsZXJTaGlmdBgHIAMoARIXCg9maXR0ZWRHcmFw",
            "aERhdGEYCCADKAESDQoFc2hpZnQYCSABKAESEgoKeEF4aXNSYW5nZRgKIAEo",
            "AUoECAEQAkoECAIQA0oECAMQBCJSCglNb2xhck1hc3MSCgoCbXcYASABKAES",
            "OQoKcmVzdWx0VHlwZRgDIAEoDjIlLkNvcmUuRHluYW1vLnBiLkNhbGN1bGF0",
            "aW9uUmVzdWx0VHlwZSJeChVQYXJ0aWNsZUNvbmNlbnRyYXRpb24SCgoCcGMY",
            "ASABKAESOQoKcmVzdWx0VHlwZRgCIAEoDjIlLkNvcmUuRHluYW1vLnBiLkNh",
            "bGN1bGF0aW9uUmVzdWx0VHlwZSJSCglUdXJiaWRpdHkSCgoCdGMYASABKAES",
            "OQoKcmVzdWx0VHlwZRgCIAEoDjIlLkNvcmUuRHluYW1vLnBiLkNhbGN1bGF0",
            "aW9uUmVzdWx0VHlwZSKkAQoWTWVhc3VyZW1lbnREYXRhUXVhbGl0eRJBCghz",
            "ZXZlcml0eRgBIAEoDjIvLkNvcmUuRHluYW1vLnBiLk1lYXN1cmVtZW50RGF0",
            "YVF1YWxpdHkuU2V2ZXJpdHkSDAoEbmFtZRgCIAEoCSI5CghTZXZlcml0eRII",
            "CgRHb29kEAASCwoHQ2F1dGlvbhABEgkKBUVycm9yEAISCwoHVW5rbm93bhAD",
            "IjEKDEFjZkRhdGFQb2ludBIMCgR0aW1lGAEgASgBEhMKC2NvcnJlbGF0aW9u",
            "GAIgASgBIkkKCEFjZkdyYXBoEhEKCW1pbkN1dG9mZhgBIAEoARIqCgRkYXRh",
            "GAIgAygLMhwuQ29yZS5EeW5hbW8ucGIuQWNmRGF0YVBvaW50Io8MChFNZWFz",
            "dXJlbWVudFJlc3VsdBIsCgljdW11bGFudHMYASABKAsyGS5Db3JlLkR5bmFt",
            "by5wYi5DdW11bGFudHMSNgoOcmVndWxhcml6YXRpb24YAiABKAsyHi5Db3Jl",
            "LkR5bmFtby5wYi5SZWd1bGFyaXphdGlvbhIRCgl0aW1lc3RhbXAYBSABKAkS",
            "KwoEemV0YRgGIAEoCzIdLkNvcmUuRHluYW1vLnBiLlpldGFQb3RlbnRpYWwS",
            "JQoCbXcYByABKAsyGS5Db3JlLkR5bmFtby5wYi5Nb2xhck1hc3MSJgoGc2Ft",
            "cGxlGAggASgLMhYuQ29yZS5EeW5hbW8ucGIuU2FtcGxlEhMKC2N1dmV0dGVO",
            "YW1lGAkgASgJEhEKCXdlbGxDb3VudBgKIAEoBRIWCg5zYW1wbGVDZWxsVHlw",
            "ZRgLIAEoCRITCgt0ZW1wZXJhdHVyZRgMIAEoARIYChBub3JtRExTSW50ZW5z",
            "aXR5GA0gASgBEh4KFnNhbXBsZUNlbGxTZXJpYWxOdW1iZXIYDiABKAkSIgoa",
            "Y3V2ZXR0ZUNhbGlicmF0aW9uQ29uc3RhbnQYDyABKAESIgoabm9ybWFsaXpl",
            "ZFN0YXRpY1NjYXR0ZXJpbmcYECABKAESFQoNc29sdmVudE9mZnNldBgRIAEo",
            "ARIiChpzb2x2ZW50U2NhdHRlcmluZ0ludGVuc2l0eRgSIAEoARIeChZ6ZXRh",
            "UG90ZW50aWFsQW1wbGl0dWRlGBMgASgBEhoKEnpldGFQb3RlbnRpYWxNb2Rl",
            "bBgUIAEoCRIcChB2b2x0YWdlQW1wbGl0dWRlGBUgASgBQgIYARIbChN6ZXRh",
            "TWVhc3VyZW1lbnRUaW1lGBYgASgBEgwKBG5hbWUYFyABKAkSNAoNbW9iaWxp",
            "dHlHcmFwaBgYIAEoCzIdLkNvcmUuRHluYW1vLnBiLk1vYmlsaXR5R3JhcGgS",
            "GgoSY29sbGVjdGVkQnlWZXJzaW9uGBkgASgJEhoKEmxhc3RTYXZlZEJ5VmVy",
            "c2lvbhgaIAEoCRJBChFkYXRhUXVhbGl0eUlzc3VlcxgcIAMoCzImLkNvcmUu",
            "RHluYW1vLnBiLk1lYXN1cmVtZW50RGF0YVF1YWxpdHkSKgoIYWNmR3JhcGgY",
            "HSABKAsyGC5Db3JlLkR5bmFtby5wYi5BY2ZHcmFwaBIgChhwbGF0ZUNhbGli",
            "cmF0aW9uQ29uc3RhbnQYHiADKAESGQoRcGVyY2VudExhc2VyUG93ZXIYHyAB",
            "KAESFwoPZmlybXdhcmVWZXJzaW9uGCAgASgJEkQKFXBhcnRpY2xlQ29uY2Vu",
            "dHJhdGlvbhghIAEoCzIlLkNvcmUuRHluYW1vLnBiLlBhcnRpY2xlQ29uY2Vu",
            "dHJhdGlvbhJJChtjdXZldHRlVHVyYmlkaXR5Q2FsaWJyYXRpb24YIiABKAsy",
            "JC5Db3JlLkR5bmFtby5wYi5UdXJiaWRpdHlDYWxpYnJhdGlvbhIsCgl0dXJi",
            "aWRpdHkYIyABKAsyGS5Db3JlLkR5bmFtby5wYi5UdXJiaWRpdHkSFQoNY3V2",
            "ZXR0ZVZvbHVtZRgkIAEoCRIYChBjZW50cmFsRnJlcXVlbmN5GCUgASgBEh4K",
            "FmVsZWN0cmljRmllbGRGcmVxdWVuY3kYJiABKAESTgoRZWxlY3RyaWNGaWVs",
            "ZE1vZGUYJyABKA4yMy5Db3JlLkR5bmFtby5wYi5NZWFzdXJlbWVudFJlc3Vs",
            "dC5FbGVjdHJpY0ZpZWxkTW9kZRIcChBjdXJyZW50QW1wbGl0dWRlGCggASgB",
            "QgIYARIbChNlbHNDb2xsZWN0aW9uUGVyaW9kGCkgASgBEjAKC2N1dmV0dGVU",
            "eXBlGCogASgOMhsuQ29yZS5EeW5hbW8ucGIuQ3V2ZXR0ZVR5cGUSHQoVZWxl",
            "Y3RyaWNGaWVsZFN0cmVuZ3RoGCsgASgBIj0KEUVsZWN0cmljRmllbGRNb2Rl",
            "EhMKD0NvbnN0YW50Q3VycmVudBAAEhMKD0NvbnN0YW50Vm9sdGFnZRABSgQI",
            "AxAESgQIBBAFSgQIGxAcIvkGCgxSZXBvcnRGaWVsZHMSFgoOaW5zdHJ1bWVu",
            "dFR5cGUYBCABKAkSFAoMc2VyaWFsTnVtYmVyGAUgASgJEhcKD3NjYXR0ZXJp",
            "bmdBbmdsZRgGIAEoARIXCg9sYXNlcldhdmVsZW5ndGgYByABKAESGQoRZXF1",
            "aWxpYnJhdGlvblRpbWUYDSABKAESFgoOY29sbGVjdGlvbk5hbWUYDiABKAkS",
            "MgoHcmVzdWx0cxgQIAMoCzIhLkNvcmUuRHluYW1vLnBiLk1lYXN1cmVtZW50",
            "UmVzdWx0EhYKDnBlcmNlbnRETFNEYXRhGBEgASgBEhAKCG9wZXJhdG9yGBIg",
            "ASgJEhAKCGNvbW1lbnRzGBMgASgJEjsKCnJlcG9ydFR5cGUYHyABKA4yJy5D",
            "b3JlLkR5bmFtby5wYi5SZXBvcnRGaWVsZHMuUmVwb3J0VHlwZRIbChN6ZXRh",
            "U2NhdHRlcmluZ0FuZ2xlGCMgASgBEhYKDnBlcmNlbnRFTFNEYXRhGCQgASgB",
            "EhIKCmdlbmVyYXRpb24YJSABKAUSFQoNYXV0b3NjYWxlQUNGcxgnIAEoCBIf",
            "ChdoYXNUdXJiaWRpdHlDYWxpYnJhdGlvbhgoIAEoBRIqCh1wcmVzc3VyaXph",
            "dGlvbkF2ZXJhZ2VQcmVzc3VyZRgpIAEoAUgAiAEBEhMKC3ByZXNzdXJpemVk",
            "GCogASgIEiEKGWlzVXNpbmdBZGFwdGl2ZUNvbGxlY3Rpb24YKyABKAgSFgoO",
            "c2l6ZUFzRGlhbWV0ZXIYLCABKAgiUgoKUmVwb3J0VHlwZRIICgRTaXplEAAS",
            "CgoGU2l6ZU13EAESCAoEWmV0YRACEgwKCFNpemVaZXRhEAMSCgoGU2l6ZVBj",
            "EAQSCgoGWmV0YVBjEAVCIAoeX3ByZXNzdXJpemF0aW9uQXZlcmFnZVByZXNz",
            "dXJlSgQIARACSgQIAhADSgQIAxAESgQICBAJSgQICRAKSgQIChALSgQICxAM",
            "SgQIDxAQSgQIFBAVSgQIFRAfSgQIIBAhSgQIIRAiSgQIIhAjSgQIJhAnUgdz",
            "b2x2ZW50UgJyaVIJdmlzY29zaXR5UhZub3JtYWxpemVkRExTSW50ZW5zaXR5",
            "UhBtZWFzdXJlbWVudENvdW50UgdjdXZldHRlUglzbHNGaWVsZHNSDHNvbHZl",
            "bnRzSW5mb0IkqgIhV1RDLkR5bmFtby5Qcm90b2NvbEJ1ZmZlcnMuUmVwb3J0",
            "YgZwcm90bzM="));
      // Each GeneratedClrTypeInfo entry gives, in order, the CLR type, its static parser, its
      // property names in field order, its oneof names, and its nested enum types. The entries
      // must stay in the same order as the messages in the descriptor, because each message's
      // Descriptor property looks itself up by index in MessageTypes.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TORRETO.Dynamo.ProtocolBuffers.Common.CommonReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Sample.SampleReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.ReguDataPoint), global::TORRETO.Dynamo.ProtocolBuffers.Report.ReguDataPoint.Parser, new[]{ "Radius", "PercentIntensity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.Range), global::TORRETO.Dynamo.ProtocolBuffers.Report.Range.Parser, new[]{ "Index", "Radius", "PercentPolydispersity", "PercentIntensity", "PercentMass", "LowRadius", "HighRadius", "ParticleConcentration" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.Cumulants), global::TORRETO.Dynamo.ProtocolBuffers.Report.Cumulants.Parser, new[]{ "Radius", "PercentPolydispersity", "ResultType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.ZetaPotential), global::TORRETO.Dynamo.ProtocolBuffers.Report.ZetaPotential.Parser, new[]{ "Potential", "Mobility", "EffectiveCharge", "ResultType", "Conductivity", "EFieldStrength" }, new[]{ "Potential", "Mobility", "EffectiveCharge", "EFieldStrength" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.Regularization), global::TORRETO.Dynamo.ProtocolBuffers.Report.Regularization.Parser, new[]{ "Ranges", "RawResults", "ResultType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityDataPoint), global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityDataPoint.Parser, new[]{ "Frequency", "Spectrum" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityGraph), global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityGraph.Parser, new[]{ "HasMobilityGraph", "PositiveData", "NegativeData", "DopplerShift", "FittedGraphData", "Shift", "XAxisRange" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.MolarMass), global::TORRETO.Dynamo.ProtocolBuffers.Report.MolarMass.Parser, new[]{ "Mw", "ResultType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.ParticleConcentration), global::TORRETO.Dynamo.ProtocolBuffers.Report.ParticleConcentration.Parser, new[]{ "Pc", "ResultType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.Turbidity), global::TORRETO.Dynamo.ProtocolBuffers.Report.Turbidity.Parser, new[]{ "Tc", "ResultType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality), global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality.Parser, new[]{ "Severity", "Name" }, null, new[]{ typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality.Types.Severity) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfDataPoint), global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfDataPoint.Parser, new[]{ "Time", "Correlation" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfGraph), global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfGraph.Parser, new[]{ "MinCutoff", "Data" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult), global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Parser, new[]{ "Cumulants", "Regularization", "Timestamp", "Zeta", "Mw", "Sample", "CuvetteName", "WellCount", "SampleCellType", "Temperature", "NormDLSIntensity", "SampleCellSerialNumber", "CuvetteCalibrationConstant", "NormalizedStaticScattering", "SolventOffset", "SolventScatteringIntensity", "ZetaPotentialAmplitude", "ZetaPotentialModel", "VoltageAmplitude", "ZetaMeasurementTime", "Name", "MobilityGraph", "CollectedByVersion", "LastSavedByVersion", "DataQualityIssues", "AcfGraph", "PlateCalibrationConstant", "PercentLaserPower", "FirmwareVersion", "ParticleConcentration", "CuvetteTurbidityCalibration", "Turbidity", "CuvetteVolume", "CentralFrequency", "ElectricFieldFrequency", "ElectricFieldMode", "CurrentAmplitude", "ElsCollectionPeriod", "CuvetteType", "ElectricFieldStrength" }, null, new[]{ typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields), global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields.Parser, new[]{ "InstrumentType", "SerialNumber", "ScatteringAngle", "LaserWavelength", "EquilibrationTime", "CollectionName", "Results", "PercentDLSData", "Operator", "Comments", "ReportType", "ZetaScatteringAngle", "PercentELSData", "Generation", "AutoscaleACFs", "HasTurbidityCalibration", "PressurizationAveragePressure", "Pressurized", "IsUsingAdaptiveCollection", "SizeAsDiameter" }, new[]{ "PressurizationAveragePressure" }, new[]{ typeof(global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields.Types.ReportType) }, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Holds one point of two doubles, Radius and PercentIntensity, as field numbers 1 and 2. Both
  /// are plain proto3 scalars with no presence tracking, so a value of 0 cannot be told apart from
  /// "not set".
  /// </summary>
  public sealed class ReguDataPoint : pb::IMessage<ReguDataPoint>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser for the type. Its factory creates a fresh empty instance for each parse,
    /// and the stream is then merged into that instance.
    /// </summary>
    private static readonly pb::MessageParser<ReguDataPoint> _parser = new pb::MessageParser<ReguDataPoint>(() => new ReguDataPoint());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged in. Every method that touches it
    /// checks for null first, so a message with no unknown fields carries no extra allocation.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReguDataPoint> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is valid because ReguDataPoint is the first message in the descriptor, matching
      // the first GeneratedClrTypeInfo entry in ReportReflection.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReguDataPoint() {
    }

    /// <summary>
    /// Copies the two doubles by value and clones the unknown-field set. Later edits to either
    /// message's unknown fields therefore do not show up in the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReguDataPoint(ReguDataPoint other) : this() {
      radius_ = other.radius_;
      percentIntensity_ = other.percentIntensity_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReguDataPoint Clone() {
      // Returns a deep copy through the copy constructor. Because both fields are value types, the
      // only nested data that needs cloning is the unknown-field set.
      return new ReguDataPoint(this);
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 1;
    /// <summary>
    /// Backing field for Radius. It defaults to 0, which is also the value treated as absent when
    /// writing, sizing, hashing and merging.
    /// </summary>
    private double radius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Radius {
      get { return radius_; }
      // Any double is accepted with no range check. A NaN is also kept and written, because NaN !=
      // 0D is true.
      set {
        radius_ = value;
      }
    }

    /// <summary>Field number for the "percentIntensity" field.</summary>
    public const int PercentIntensityFieldNumber = 2;
    /// <summary>
    /// Backing field for PercentIntensity. Like radius_, a value of 0 is what gets left off the
    /// wire.
    /// </summary>
    private double percentIntensity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PercentIntensity {
      get { return percentIntensity_; }
      // Accepts any double with no validation. Setting 0 makes the field disappear from the next
      // serialization.
      set {
        percentIntensity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, so comparing with a non-ReguDataPoint object
      // returns false through the null check below.
      return Equals(other as ReguDataPoint);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReguDataPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Doubles are compared by bit pattern rather than with ==. This keeps Equals reflexive for
      // NaN, which == would report as unequal to itself.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Radius, other.Radius)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PercentIntensity, other.PercentIntensity)) return false;
      // Unknown fields take part in equality. Two points with the same Radius and PercentIntensity
      // still differ if only one of them carries an unrecognised field; two null sets compare
      // equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the bitwise hash of each non-zero field plus the unknown-field
      // set. A default instance therefore hashes to 1.
      int hash = 1;
      if (Radius != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Radius);
      if (PercentIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PercentIntensity);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON for debugging output. This text is for reading, not for the
      // wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to WriteRawMessage, which ends up calling InternalWriteTo below with a write
      // context built over the stream.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 9 is field 1 shifted left by three bits with wire type 1, which is a 64-bit value.
      // Zero is skipped, so a default point serializes to zero bytes.
      if (Radius != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(Radius);
      }
      if (PercentIntensity != 0D) {
        // Tag 17 is field 2 with wire type 1 (2 << 3 | 1). It must match the case in
        // InternalMergeFrom, or the value would be read back as an unknown field.
        output.WriteRawTag(17);
        output.WriteDouble(PercentIntensity);
      }
      // Unknown fields are written after the known ones, so a message parsed from newer data
      // writes back what it could not interpret.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly the bytes InternalWriteTo writes, since the library sizes buffers and
      // length prefixes from it. For example, with Radius 2.5 and PercentIntensity 40, the result
      // is 9 + 9 = 18 bytes.
      int size = 0;
      if (Radius != 0D) {
        // One byte for tag 9, because field numbers below 16 fit in a one-byte varint tag, plus
        // eight bytes for the fixed-width double.
        size += 1 + 8;
      }
      if (PercentIntensity != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReguDataPoint other) {
      // Merging from null is a no-op and leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only non-zero values overwrite, so a merge can never reset a field to zero. For example,
      // this Radius 5 merged with other Radius 0 and PercentIntensity 3 gives Radius 5 and
      // PercentIntensity 3.
      if (other.Radius != 0D) {
        Radius = other.Radius;
      }
      if (other.PercentIntensity != 0D) {
        PercentIntensity = other.PercentIntensity;
      }
      // Combines both unknown-field sets instead of replacing this one, keeping unrecognised data
      // from both messages.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges into the existing values rather than clearing them first. Parsing into a reused
      // instance therefore keeps any field that the stream does not set.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
      // than once is simply assigned again, so its last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 9 or 17 is read and stored in the unknown-field set. This
            // includes known field numbers sent with a different wire type. Nothing is discarded,
            // so a round trip keeps the data.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            // The double is read as eight raw bytes and assigned through the property. A wire
            // value of 0 sets Radius to 0, unlike MergeFrom(ReguDataPoint), which ignores zeros.
            Radius = input.ReadDouble();
            break;
          }
          case 17: {
            // Reads field 2's eight bytes into PercentIntensity. The assignment replaces whatever
            // value was there before.
            PercentIntensity = input.ReadDouble();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
