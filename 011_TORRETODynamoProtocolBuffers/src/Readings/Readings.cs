/*
 * Defines protobuf message classes for DLS acquisitions. A reflection holder builds one file
 * descriptor from an embedded serialized schema, and each message class fetches its own entry from
 * that descriptor by index. Each message keeps one private field per protobuf field plus an
 * optional unknown-field set. WriteTo, CalculateSize, MergeFrom and InternalMergeFrom walk those
 * fields in field-number order, skip proto3 default values on write, and send unrecognized tags to
 * the unknown set so they are written back out. LegacyDlsAcquisition carries an integer
 * instrument-state id, whereas DlsAcquisition embeds a full InstrumentState message; otherwise
 * their fields and wire handling match.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Readings {

  /// <summary>Holder for reflection information generated from readings.proto</summary>
  public static class ReadingsReflection {

    #region Descriptor
    /// <summary>File descriptor for readings.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor. Every message class's Descriptor property reads
    /// through this, so the first access to any of them runs that constructor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs before the first use of ReadingsReflection. It decodes the embedded schema, links it to
    /// the instrument schema's descriptor, and binds each message name to its CLR type, parser and
    /// property names.
    /// </summary>
    static ReadingsReflection() {
      // The schema is a base64-encoded serialized file descriptor, split into chunks and joined
      // back with string.Concat. The bytes are only handed to FromGeneratedCode and are never
      // inspected here.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg5yZWFkaW5ncy5wcm90bxIOQ29yZS5EeW5hbW8ucGIaEGluc3RydW1lbnQu",
            "cHJvdG8imwEKFExlZ2FjeURsc0FjcXVpc2l0aW9uEhEKCXRpbWVzdGFtcBgB",
            "IAEoCRIZChFpbnN0cnVtZW50U3RhdGVJZBgCIAEoBRILCgNhY2YYAyADKAES",
            "LwoLZGxzUmVhZGluZ3MYBCADKAsyGi5Db3JlLkR5bmFtby5wYi5EbHNSZWFk",
            "aW5nEhcKD2F1dG9BdHRlbkZhaWxlZBgFIAEoCCK0AQoORGxzQWNxdWlzaXRp",
            "b24SEQoJdGltZXN0YW1wGAEgASgJEjgKD2luc3RydW1lbnRTdGF0ZRgCIAEo",
            "CzIfLkNvcmUuRHluYW1vLnBiLkluc3RydW1lbnRTdGF0ZRILCgNhY2YYAyAD",
            "KAESLwoLZGxzUmVhZGluZ3MYBCADKAsyGi5Db3JlLkR5bmFtby5wYi5EbHNS",
            "ZWFkaW5nEhcKD2F1dG9BdHRlbkZhaWxlZBgFIAEoCCKdAQoKRGxzUmVhZGlu",
            "ZxIMCgR0aW1lGAEgASgBEhMKC3RlbXBlcmF0dXJlGAIgASgBEhQKDGRsc0lu",
            "dGVuc2l0eRgDIAEoARISCgpuMlByZXNzdXJlGAQgASgBEhQKDHNsc0ludGVu",
            "c2l0eRgFIAEoARIWCg5mb3J3YXJkTW9uaXRvchgGIAEoARIUCgxsYXNlck1v",
            "bml0b3IYByABKAEi4gMKDUxlZ2FjeUVsc0RhdGESFAoMY29uZHVjdGl2aXR5",
            "GAEgASgBEkAKE21vYmlsaXR5RnJlcXVlbmNpZXMYAiABKAsyHi5Db3JlLkR5",
            "bmFtby5wYi5FbHNGcmVxdWVuY2llc0gBiAEBEiwKCHJlYWRpbmdzGAMgAygL",
            "MhouQ29yZS5EeW5hbW8ucGIuRWxzUmVhZGluZxI0Cg1lbGVjdHJvZGVJbmZv",
            "GAQgASgLMh0uQ29yZS5EeW5hbW8ucGIuRWxlY3Ryb2RlSW5mbxJBChRlbHNS",
            "YWRpdXNGcmVxdWVuY2llcxgFIAEoCzIeLkNvcmUuRHluYW1vLnBiLkVsc0Zy",
            "ZXF1ZW5jaWVzSAKIAQESNQoRZWxzUmFkaXVzUmVhZGluZ3MYBiADKAsyGi5D",
            "b3JlLkR5bmFtby5wYi5FbHNSZWFkaW5nEh8KFWNvbnN0YW50Q3VycmVudF9t",
            "QW1wcxgHIAEoAUgAEhsKEWNvbnN0YW50Vm9sdGFnZV9WGAggASgBSAASHgoW",
            "RWxzRGV0ZWN0b3JJc1NhdHVyYXRlZBgJIAEoCEIMCgplRmllbGRNb2RlQhYK",
            "FF9tb2JpbGl0eUZyZXF1ZW5jaWVzQhcKFV9lbHNSYWRpdXNGcmVxdWVuY2ll",
            "cyJNCg1FbHNFRmllbGRNb2RlEhkKD2NvbnN0YW50Q3VycmVudBgBIAEoAUgA",
            "EhkKD2NvbnN0YW50Vm9sdGFnZRgCIAEoAUgAQgYKBG1vZGUibAoHRWxzRGF0",
            "YRIsCghyZWFkaW5ncxgBIAMoCzIaLkNvcmUuRHluYW1vLnBiLkVsc1JlYWRp",
            "bmcSMwoLZnJlcXVlbmNpZXMYAiABKAsyHi5Db3JlLkR5bmFtby5wYi5FbHNG",
            "cmVxdWVuY2llcyImChJQcmVzc3VyaXphdGlvbkRhdGESEAoIcHJlc3N1cmUY",
            "ASADKAEiQgoORWxzRnJlcXVlbmNpZXMSDQoFc3RhcnQYASABKAESEQoJaW5j",
            "cmVtZW50GAIgASgBEg4KBmxlbmd0aBgDIAEoDSJJCg1FbGVjdHJvZGVJbmZv",
            "EhIKCmRpc3RhbmNlQ20YASABKAESDwoHYXJlYUNtMhgCIAEoARITCgtwaGFz",
            "ZUZhY3RvchgDIAEoASKXAgoKRWxzUmVhZGluZxIMCgR0aW1lGAEgASgBEhMK",
            "C3RlbXBlcmF0dXJlGAIgASgBEhEKCWludGVuc2l0eRgDIAEoARIPCgdjdXJy",
            "ZW50GAQgASgBEg8KB3ZvbHRhZ2UYBSABKAESDwoHcG9zRGF0YRgGIAMoARIP",
            "CgduZWdEYXRhGAcgAygBEhMKC2N1cnJlbnREYXRhGAggAygBEhMKC3ZvbHRh",
            "Z2VEYXRhGAkgAygBEh0KFW51bUVGaWVsZE9zY2lsbGF0aW9ucxgKIAEoDRIT",
            "CgtpbnRlcnZhbE51bRgLIAEoDRIVCg1wYWxzQW1wbGl0dWRlGAwgASgBEhoK",
            "Em51bU9mSW50ZXJ2YWxzTGVmdBgNIAEoDUImqgIjV1RDLkR5bmFtby5Qcm90",
            "b2NvbEJ1ZmZlcnMuUmVhZGluZ3NiBnByb3RvMw=="));
      // Reading InstrumentReflection.Descriptor forces that type to initialize first, which is
      // needed because DlsAcquisition field 2 uses a message type from that dependency. The
      // GeneratedClrTypeInfo entries must follow the message order in the schema, since each class
      // looks itself up by index in MessageTypes. Each property-name array must follow its
      // message's field order. The extra array on LegacyElsData and ElsEFieldMode names their
      // oneof groups.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyDlsAcquisition), global::TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyDlsAcquisition.Parser, new[]{ "Timestamp", "InstrumentStateId", "Acf", "DlsReadings", "AutoAttenFailed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition), global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition.Parser, new[]{ "Timestamp", "InstrumentState", "Acf", "DlsReadings", "AutoAttenFailed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading), global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading.Parser, new[]{ "Time", "Temperature", "DlsIntensity", "N2Pressure", "SlsIntensity", "ForwardMonitor", "LaserMonitor" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyElsData), global::TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyElsData.Parser, new[]{ "Conductivity", "MobilityFrequencies", "Readings", "ElectrodeInfo", "ElsRadiusFrequencies", "ElsRadiusReadings", "ConstantCurrentMAmps", "ConstantVoltageV", "ElsDetectorIsSaturated" }, new[]{ "EFieldMode", "MobilityFrequencies", "ElsRadiusFrequencies" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsEFieldMode), global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsEFieldMode.Parser, new[]{ "ConstantCurrent", "ConstantVoltage" }, new[]{ "Mode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsData), global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsData.Parser, new[]{ "Readings", "Frequencies" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.PressurizationData), global::TORRETO.Dynamo.ProtocolBuffers.Readings.PressurizationData.Parser, new[]{ "Pressure" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies), global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies.Parser, new[]{ "Start", "Increment", "Length" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo), global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo.Parser, new[]{ "DistanceCm", "AreaCm2", "PhaseFactor" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading), global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading.Parser, new[]{ "Time", "Temperature", "Intensity", "Current", "Voltage", "PosData", "NegData", "CurrentData", "VoltageData", "NumEFieldOscillations", "IntervalNum", "PalsAmplitude", "NumOfIntervalsLeft" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// LegacyDlsAcquisition
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class LegacyDlsAcquisition : pb::IMessage<LegacyDlsAcquisition>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory creates an empty instance, which parsing then fills through
    /// InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<LegacyDlsAcquisition> _parser = new pb::MessageParser<LegacyDlsAcquisition>(() => new LegacyDlsAcquisition());
    /// <summary>
    /// Stays null until a tag this class does not recognize is read or merged in. Every use checks
    /// for null first, so a message with no unknown data carries no set.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LegacyDlsAcquisition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is this message's position in the schema and must agree with the order of types
      // registered in ReadingsReflection.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Readings.ReadingsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacyDlsAcquisition() {
    }

    /// <summary>
    /// Copy constructor: the repeated lists are cloned rather than shared, so appending to the copy
    /// leaves the source untouched. Strings, ints and bools are assigned directly because they are
    /// immutable or value types.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacyDlsAcquisition(LegacyDlsAcquisition other) : this() {
      timestamp_ = other.timestamp_;
      instrumentStateId_ = other.instrumentStateId_;
      acf_ = other.acf_.Clone();
      dlsReadings_ = other.dlsReadings_.Clone();
      autoAttenFailed_ = other.autoAttenFailed_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacyDlsAcquisition Clone() {
      return new LegacyDlsAcquisition(this);
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, matching the proto3 default, so
    /// Timestamp.Length can be read in the hash, size and write methods without a null check.
    /// </summary>
    private string timestamp_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Timestamp {
      get { return timestamp_; }
      set {
        // Null is rejected with an exception. The empty string stands for "unset", and that value
        // is skipped on write.
        timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "instrumentStateId" field.</summary>
    public const int InstrumentStateIdFieldNumber = 2;
    /// <summary>
    /// Zero is the proto3 default and counts as not set: it is neither written nor merged over an
    /// existing value.
    /// </summary>
    private int instrumentStateId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int InstrumentStateId {
      get { return instrumentStateId_; }
      set {
        instrumentStateId_ = value;
      }
    }

    /// <summary>Field number for the "acf" field.</summary>
    public const int AcfFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with the length-delimited wire type, so the codec writes all ACF values as
    /// one packed block of 8-byte doubles. Example: 10 values cost 1 tag byte, 1 length byte and 80
    /// data bytes, 82 in total.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_acf_codec
        = pb::FieldCodec.ForDouble(26);
    /// <summary>
    /// Readonly and created once. Callers add to or clear the list through Acf but cannot replace
    /// it, which is why merging works on the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<double> acf_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> Acf {
      get { return acf_; }
    }

    /// <summary>Field number for the "dlsReadings" field.</summary>
    public const int DlsReadingsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4, length-delimited. Each DlsReading is written as its own tagged,
    /// length-prefixed entry and read back through DlsReading.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading> _repeated_dlsReadings_codec
        = pb::FieldCodec.ForMessage(34, global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading> dlsReadings_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading> DlsReadings {
      get { return dlsReadings_; }
    }

    /// <summary>Field number for the "autoAttenFailed" field.</summary>
    public const int AutoAttenFailedFieldNumber = 5;
    private bool autoAttenFailed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AutoAttenFailed {
      get { return autoAttenFailed_; }
      set {
        autoAttenFailed_ = value;
      }
    }

    /// <summary>
    /// The as cast turns any argument that is not a LegacyDlsAcquisition into null, which the typed
    /// overload reports as unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LegacyDlsAcquisition);
    }

    /// <summary>
    /// Compares values field by field, in field order. Unknown fields must also match for two
    /// messages to be equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LegacyDlsAcquisition other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Timestamp != other.Timestamp) return false;
      if (InstrumentStateId != other.InstrumentStateId) return false;
      // RepeatedField equality needs equal counts and equal elements in the same order.
      if(!acf_.Equals(other.acf_)) return false;
      if(!dlsReadings_.Equals(other.dlsReadings_)) return false;
      if (AutoAttenFailed != other.AutoAttenFailed) return false;
      // The static two-argument Equals handles nulls: two null sets are equal, while one null and
      // one non-null set are not.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field's hash. Scalar fields holding their default contribute
      // nothing, which stays consistent with Equals, since such fields compare equal anyway.
      int hash = 1;
      if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
      if (InstrumentStateId != 0) hash ^= InstrumentStateId.GetHashCode();
      // The repeated lists are always mixed in, even when empty.
      hash ^= acf_.GetHashCode();
      hash ^= dlsReadings_.GetHashCode();
      if (AutoAttenFailed != false) hash ^= AutoAttenFailed.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for logs and debugging through the library's diagnostic formatter.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, each scalar only when it differs from
      // its default. A message holding only defaults and no unknown fields therefore serializes to
      // zero bytes.
      if (Timestamp.Length != 0) {
        // 10 is field 1 shifted left three bits plus wire type 2 (length-delimited).
        output.WriteRawTag(10);
        output.WriteString(Timestamp);
      }
      if (InstrumentStateId != 0) {
        // 16 is field 2 with wire type 0 (varint). A negative id is encoded as a 10-byte varint.
        output.WriteRawTag(16);
        output.WriteInt32(InstrumentStateId);
      }
      // Each repeated field writes itself using its codec's tag; an empty list writes nothing.
      acf_.WriteTo(ref output, _repeated_acf_codec);
      dlsReadings_.WriteTo(ref output, _repeated_dlsReadings_codec);
      if (AutoAttenFailed != false) {
        // 40 is field 5 with wire type 0.
        output.WriteRawTag(40);
        output.WriteBool(AutoAttenFailed);
      }
      // Unknown fields read earlier are written back after the known ones, so data for fields this
      // class does not define is passed on.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly what InternalWriteTo emits, field for field, because the library relies
      // on this figure for length prefixes and buffer sizes.
      int size = 0;
      if (Timestamp.Length != 0) {
        // The leading 1 is the one-byte tag. ComputeStringSize covers the length prefix plus the
        // UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
      }
      if (InstrumentStateId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(InstrumentStateId);
      }
      // Packed doubles cost 8 bytes each plus the tag and length prefix, as in the codec example
      // above.
      size += acf_.CalculateSize(_repeated_acf_codec);
      size += dlsReadings_.CalculateSize(_repeated_dlsReadings_codec);
      if (AutoAttenFailed != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LegacyDlsAcquisition other) {
      // Merging null does nothing.
      if (other == null) {
        return;
      }
      // Scalars are copied only when the source holds a non-default value. Merging an empty
      // message therefore changes nothing, and a source with an empty Timestamp cannot clear a
      // timestamp already set here.
      if (other.Timestamp.Length != 0) {
        Timestamp = other.Timestamp;
      }
      if (other.InstrumentStateId != 0) {
        InstrumentStateId = other.InstrumentStateId;
      }
      // Repeated fields are appended, not replaced: merging a message with 3 ACF values into one
      // with 5 leaves 8.
      acf_.Add(other.acf_);
      dlsReadings_.Add(other.dlsReadings_);
      if (other.AutoAttenFailed != false) {
        AutoAttenFailed = other.AutoAttenFailed;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses from the stream into this instance, adding to what it already holds rather than
      // resetting it first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the current
      // length-delimited limit.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below are kept in the unknown set instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // For scalar fields, a later occurrence of the same tag overwrites the earlier value, so
          // the last one in the stream wins.
          case 10: {
            Timestamp = input.ReadString();
            break;
          }
          case 16: {
            InstrumentStateId = input.ReadInt32();
            break;
          }
          // Both encodings of field 3 are accepted: 26 is the packed form, and 25 (wire type 1,
          // fixed 64-bit) is a single unpacked double. Data from either kind of writer ends up in
          // the same list.
          case 26:
          case 25: {
            acf_.AddEntriesFrom(ref input, _repeated_acf_codec);
            break;
          }
          // Each occurrence of tag 34 appends one DlsReading to the end of the list.
          case 34: {
            dlsReadings_.AddEntriesFrom(ref input, _repeated_dlsReadings_codec);
            break;
          }
          case 40: {
            AutoAttenFailed = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// DlsAcquisition
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class DlsAcquisition : pb::IMessage<DlsAcquisition>, pb::IBufferMessage {
    /// <summary>
    /// Same layout as LegacyDlsAcquisition except field 2, which holds an embedded InstrumentState
    /// message instead of an integer id.
    /// </summary>
    private static readonly pb::MessageParser<DlsAcquisition> _parser = new pb::MessageParser<DlsAcquisition>(() => new DlsAcquisition());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DlsAcquisition> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1: the second message in the schema.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Readings.ReadingsReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DlsAcquisition() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DlsAcquisition(DlsAcquisition other) : this() {
      timestamp_ = other.timestamp_;
      // The instrument state is cloned when present, so the copy and the source never share one
      // mutable InstrumentState; null stays null.
      instrumentState_ = other.instrumentState_ != null ? other.instrumentState_.Clone() : null;
      acf_ = other.acf_.Clone();
      dlsReadings_ = other.dlsReadings_.Clone();
      autoAttenFailed_ = other.autoAttenFailed_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DlsAcquisition Clone() {
      return new DlsAcquisition(this);
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 1;
    private string timestamp_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "instrumentState" field.</summary>
    public const int InstrumentStateFieldNumber = 2;
    /// <summary>
    /// Null means field 2 is absent. Unlike the Timestamp setter, this setter accepts null, which
    /// clears the field so it is not written.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState instrumentState_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState InstrumentState {
      get { return instrumentState_; }
      set {
        instrumentState_ = value;
      }
    }

    /// <summary>Field number for the "acf" field.</summary>
    public const int AcfFieldNumber = 3;
    private static readonly pb::FieldCodec<double> _repeated_acf_codec
        = pb::FieldCodec.ForDouble(26);
    private readonly pbc::RepeatedField<double> acf_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> Acf {
      get { return acf_; }
    }

    /// <summary>Field number for the "dlsReadings" field.</summary>
    public const int DlsReadingsFieldNumber = 4;
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading> _repeated_dlsReadings_codec
        = pb::FieldCodec.ForMessage(34, global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading> dlsReadings_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading> DlsReadings {
      get { return dlsReadings_; }
    }

    /// <summary>Field number for the "autoAttenFailed" field.</summary>
    public const int AutoAttenFailedFieldNumber = 5;
    private bool autoAttenFailed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AutoAttenFailed {
      get { return autoAttenFailed_; }
      set {
        autoAttenFailed_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DlsAcquisition);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DlsAcquisition other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Timestamp != other.Timestamp) return false;
      // object.Equals handles the null cases: two nulls are equal, a single null is not, and
      // otherwise InstrumentState's own Equals decides.
      if (!object.Equals(InstrumentState, other.InstrumentState)) return false;
      if(!acf_.Equals(other.acf_)) return false;
      if(!dlsReadings_.Equals(other.dlsReadings_)) return false;
      if (AutoAttenFailed != other.AutoAttenFailed) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
      // The null test is on the backing field, so an absent instrument state adds nothing to the
      // hash.
      if (instrumentState_ != null) hash ^= InstrumentState.GetHashCode();
      hash ^= acf_.GetHashCode();
      hash ^= dlsReadings_.GetHashCode();
      if (AutoAttenFailed != false) hash ^= AutoAttenFailed.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Timestamp.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Timestamp);
      }
      if (instrumentState_ != null) {
        // 18 is field 2 with wire type 2. WriteMessage puts a length prefix before the embedded
        // message's bytes.
        output.WriteRawTag(18);
        output.WriteMessage(InstrumentState);
      }
      acf_.WriteTo(ref output, _repeated_acf_codec);
      dlsReadings_.WriteTo(ref output, _repeated_dlsReadings_codec);
      if (AutoAttenFailed != false) {
        output.WriteRawTag(40);
        output.WriteBool(AutoAttenFailed);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Timestamp.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
      }
      if (instrumentState_ != null) {
        // ComputeMessageSize includes the length prefix as well as the embedded message's own
        // size.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(InstrumentState);
      }
      size += acf_.CalculateSize(_repeated_acf_codec);
      size += dlsReadings_.CalculateSize(_repeated_dlsReadings_codec);
      if (AutoAttenFailed != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DlsAcquisition other) {
      if (other == null) {
        return;
      }
      if (other.Timestamp.Length != 0) {
        Timestamp = other.Timestamp;
      }
      // An embedded message is merged field by field into the existing one rather than replaced.
      // When this side has none, an empty instance is created first to merge into.
      if (other.instrumentState_ != null) {
        if (instrumentState_ == null) {
          InstrumentState = new global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState();
        }
        InstrumentState.MergeFrom(other.InstrumentState);
      }
      acf_.Add(other.acf_);
      dlsReadings_.Add(other.dlsReadings_);
      if (other.AutoAttenFailed != false) {
        AutoAttenFailed = other.AutoAttenFailed;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            Timestamp = input.ReadString();
            break;
          }
          case 18: {
            // Repeated occurrences of tag 18 merge into one InstrumentState instead of replacing
            // it, the same way MergeFrom treats this field.
            if (instrumentState_ == null) {
              InstrumentState = new global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState();
            }
            // ReadMessage reads the length prefix and parses only that many bytes into the
            // instance.
            input.ReadMessage(InstrumentState);
            break;
          }
          // Same packed or unpacked double handling as in LegacyDlsAcquisition.
          case 26:
          case 25: {
            acf_.AddEntriesFrom(ref input, _repeated_acf_codec);
            break;
          }
          case 34: {
            dlsReadings_.AddEntriesFrom(ref input, _repeated_dlsReadings_codec);
            break;
          }
          case 40: {
            AutoAttenFailed = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
