/*
 * Holds one experiment record in protobuf wire format: a cuvette, an optional solvent, lists of
 * instrument states and measurements, SLS and ELS parameter messages, a version string, an
 * equilibration time and a pressurized flag. Parsing starts at Parser or
 * MergeFrom(CodedInputStream), both of which reach InternalMergeFrom, which fills fields by tag.
 * Writing goes from WriteTo into InternalWriteTo, and CalculateSize must report exactly the bytes
 * that method emits. Fields at their default values (null message, empty string, 0, false) are
 * neither written nor hashed. Unrecognized tags are kept in _unknownFields so they survive a read
 * and write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Experiment {

  /// <summary>Holder for legacy experiment inputs including cuvette, solvent, measurements, plus initial machine and SLS parameters</summary>
  public sealed partial class LegacyExperiment : pb::IMessage<LegacyExperiment>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared by every caller; the factory gives each parse a fresh empty instance, which
    /// InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<LegacyExperiment> _parser = new pb::MessageParser<LegacyExperiment>(() => new LegacyExperiment());
    /// <summary>
    /// Stays null until a tag not handled by InternalMergeFrom is read or a merged message brings
    /// unknown fields; each null check on it lets a message without unknown data skip that work.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LegacyExperiment> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 selects the third message type in the ExperimentReflection file descriptor, so it
      // depends on the order in which that file declares its messages.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacyExperiment() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacyExperiment(LegacyExperiment other) : this() {
      // Nested messages are cloned rather than shared, so editing the copy's Cuvette, Solvent,
      // SlsParamaters or Els leaves the source untouched; a null stays null.
      cuvette_ = other.cuvette_ != null ? other.cuvette_.Clone() : null;
      solvent_ = other.solvent_ != null ? other.solvent_.Clone() : null;
      // The repeated fields get their own lists through RepeatedField.Clone, which also clones the
      // message elements.
      instrumentStates_ = other.instrumentStates_.Clone();
      measurements_ = other.measurements_.Clone();
      slsParamaters_ = other.slsParamaters_ != null ? other.slsParamaters_.Clone() : null;
      // Strings are immutable and the remaining fields are value types, so plain assignment is
      // enough here.
      dynamoVersion_ = other.dynamoVersion_;
      equilibrationTime_ = other.equilibrationTime_;
      els_ = other.els_ != null ? other.els_.Clone() : null;
      pressurized_ = other.pressurized_;
      // Unknown fields are copied too, so a clone re-serializes data this type does not model.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacyExperiment Clone() {
      return new LegacyExperiment(this);
    }

    /// <summary>Field number for the "cuvette" field.</summary>
    public const int CuvetteFieldNumber = 1;
    private global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette cuvette_;
    /// <summary>
    /// Cuvette is required
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette Cuvette {
      get { return cuvette_; }
      set {
        // No null check: assigning null clears the field, which is then skipped when writing and
        // hashing.
        cuvette_ = value;
      }
    }

    /// <summary>Field number for the "solvent" field.</summary>
    public const int SolventFieldNumber = 2;
    private global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent solvent_;
    /// <summary>
    /// Solvent is not required
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent Solvent {
      get { return solvent_; }
      set {
        solvent_ = value;
      }
    }

    /// <summary>Field number for the "instrumentStates" field.</summary>
    public const int InstrumentStatesFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2 (length-delimited): (3 &lt;&lt; 3) | 2 = 26; the codec
    /// writes this tag before each element.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState> _repeated_instrumentStates_codec
        = pb::FieldCodec.ForMessage(26, global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState.Parser);
    /// <summary>
    /// Readonly with no setter: callers change the list's contents but cannot replace the list, so
    /// it is never null and the writer can call WriteTo on it without a check.
    /// </summary>
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState> instrumentStates_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState>();
    /// <summary>
    /// Instrument state is required
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState> InstrumentStates {
      get { return instrumentStates_; }
    }

    /// <summary>Field number for the "measurements" field.</summary>
    public const int MeasurementsFieldNumber = 4;
    /// <summary>
    /// Tag 34 = (4 &lt;&lt; 3) | 2, so field 4 is also written as one length-delimited record per
    /// entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement> _repeated_measurements_codec
        = pb::FieldCodec.ForMessage(34, global::TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement> measurements_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement>();
    /// <summary>
    /// Measurements are required unless has AUC params
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement> Measurements {
      get { return measurements_; }
    }

    /// <summary>Field number for the "slsParamaters" field.</summary>
    public const int SlsParamatersFieldNumber = 5;
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.LegacySLSParameters slsParamaters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.LegacySLSParameters SlsParamaters {
      get { return slsParamaters_; }
      set {
        slsParamaters_ = value;
      }
    }

    /// <summary>Field number for the "dynamoVersion" field.</summary>
    public const int DynamoVersionFieldNumber = 6;
    /// <summary>
    /// Starts empty rather than null; an empty string counts as unset and is not written.
    /// </summary>
    private string dynamoVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DynamoVersion {
      get { return dynamoVersion_; }
      set {
        // Null is rejected with an exception, which keeps the Length checks elsewhere from
        // failing.
        dynamoVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "equilibrationTime" field.</summary>
    public const int EquilibrationTimeFieldNumber = 7;
    /// <summary>
    /// Zero is the unset value; because -0.0 == 0D in C#, a negative zero is also left out when
    /// writing.
    /// </summary>
    private double equilibrationTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double EquilibrationTime {
      get { return equilibrationTime_; }
      set {
        equilibrationTime_ = value;
      }
    }

    /// <summary>Field number for the "els" field.</summary>
    public const int ElsFieldNumber = 8;
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters els_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters Els {
      get { return els_; }
      set {
        els_ = value;
      }
    }

    /// <summary>Field number for the "pressurized" field.</summary>
    public const int PressurizedFieldNumber = 9;
    private bool pressurized_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Pressurized {
      get { return pressurized_; }
      set {
        pressurized_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LegacyExperiment);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LegacyExperiment other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Nested messages are compared with their own Equals; object.Equals treats two nulls as
      // equal and null versus non-null as different.
      if (!object.Equals(Cuvette, other.Cuvette)) return false;
      if (!object.Equals(Solvent, other.Solvent)) return false;
      // Lists are compared element by element in order, so the same items in a different order are
      // unequal.
      if(!instrumentStates_.Equals(other.instrumentStates_)) return false;
      if(!measurements_.Equals(other.measurements_)) return false;
      if (!object.Equals(SlsParamaters, other.SlsParamaters)) return false;
      if (DynamoVersion != other.DynamoVersion) return false;
      // Compares bit patterns instead of using ==, so NaN equals a NaN with the same bits, while
      // 0.0 and -0.0 differ.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EquilibrationTime, other.EquilibrationTime)) return false;
      if (!object.Equals(Els, other.Els)) return false;
      if (Pressurized != other.Pressurized) return false;
      // Unknown fields count as well, so two messages with equal known values but different
      // unrecognized data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each set field XORs its hash into the seed; defaults are skipped, matching what the
      // serializer treats as unset.
      int hash = 1;
      if (cuvette_ != null) hash ^= Cuvette.GetHashCode();
      if (solvent_ != null) hash ^= Solvent.GetHashCode();
      hash ^= instrumentStates_.GetHashCode();
      hash ^= measurements_.GetHashCode();
      if (slsParamaters_ != null) hash ^= SlsParamaters.GetHashCode();
      if (DynamoVersion.Length != 0) hash ^= DynamoVersion.GetHashCode();
      if (EquilibrationTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EquilibrationTime);
      if (els_ != null) hash ^= Els.GetHashCode();
      if (Pressurized != false) hash ^= Pressurized.GetHashCode();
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
      // Delegates to the buffer-based path, which ends in InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order. Each tag is (field << 3) | wire type;
      // for example, 10 = (1 << 3) | 2 for the length-prefixed cuvette.
      if (cuvette_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Cuvette);
      }
      if (solvent_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Solvent);
      }
      instrumentStates_.WriteTo(ref output, _repeated_instrumentStates_codec);
      measurements_.WriteTo(ref output, _repeated_measurements_codec);
      if (slsParamaters_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(SlsParamaters);
      }
      if (DynamoVersion.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(DynamoVersion);
      }
      if (EquilibrationTime != 0D) {
        // 57 = (7 << 3) | 1, where wire type 1 is a fixed 8-byte value holding the double.
        output.WriteRawTag(57);
        output.WriteDouble(EquilibrationTime);
      }
      if (els_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Els);
      }
      if (Pressurized != false) {
        // 72 = (9 << 3) | 0, a varint, so true takes a single byte.
        output.WriteRawTag(72);
        output.WriteBool(Pressurized);
      }
      // Unknown data is written last, after all modeled fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors InternalWriteTo branch by branch. Each tag costs 1 byte because every field number
      // is below 16, and any mismatch with the writer would corrupt the length prefixes of
      // enclosing messages.
      int size = 0;
      if (cuvette_ != null) {
        // ComputeMessageSize counts the nested message's length prefix plus its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Cuvette);
      }
      if (solvent_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Solvent);
      }
      size += instrumentStates_.CalculateSize(_repeated_instrumentStates_codec);
      size += measurements_.CalculateSize(_repeated_measurements_codec);
      if (slsParamaters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SlsParamaters);
      }
      if (DynamoVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DynamoVersion);
      }
      if (EquilibrationTime != 0D) {
        // One tag byte plus a fixed 8-byte double, so a nonzero time always adds 9 bytes.
        size += 1 + 8;
      }
      if (els_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Els);
      }
      if (Pressurized != false) {
        // One tag byte plus one varint byte for true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LegacyExperiment other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // Nested messages merge recursively, first creating an empty target if this side has none,
      // so fields already set here stay unless other sets them.
      if (other.cuvette_ != null) {
        if (cuvette_ == null) {
          Cuvette = new global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette();
        }
        Cuvette.MergeFrom(other.Cuvette);
      }
      if (other.solvent_ != null) {
        if (solvent_ == null) {
          Solvent = new global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent();
        }
        Solvent.MergeFrom(other.Solvent);
      }
      // Repeated fields append: merging a message with 2 measurements into one with 3 gives 5.
      instrumentStates_.Add(other.instrumentStates_);
      measurements_.Add(other.measurements_);
      if (other.slsParamaters_ != null) {
        if (slsParamaters_ == null) {
          SlsParamaters = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.LegacySLSParameters();
        }
        SlsParamaters.MergeFrom(other.SlsParamaters);
      }
      // Scalars are overwritten only when other's value is non-default, so a merge cannot reset a
      // value: with EquilibrationTime 5 here and 0 in other, the result stays 5.
      if (other.DynamoVersion.Length != 0) {
        DynamoVersion = other.DynamoVersion;
      }
      if (other.EquilibrationTime != 0D) {
        EquilibrationTime = other.EquilibrationTime;
      }
      if (other.els_ != null) {
        if (els_ == null) {
          Els = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters();
        }
        Els.MergeFrom(other.Els);
      }
      if (other.Pressurized != false) {
        Pressurized = other.Pressurized;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Goes through the buffer path into InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input or at the current message limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are stored instead of causing a failure, including a known field
            // number that arrives with an unexpected wire type, since its tag matches no case.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A second occurrence of a message field merges into the existing object rather than
            // replacing it.
            if (cuvette_ == null) {
              Cuvette = new global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette();
            }
            input.ReadMessage(Cuvette);
            break;
          }
          case 18: {
            if (solvent_ == null) {
              Solvent = new global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent();
            }
            input.ReadMessage(Solvent);
            break;
          }
          case 26: {
            // Each tag-26 record adds entries, so entries spread across the input build up in
            // order.
            instrumentStates_.AddEntriesFrom(ref input, _repeated_instrumentStates_codec);
            break;
          }
          case 34: {
            measurements_.AddEntriesFrom(ref input, _repeated_measurements_codec);
            break;
          }
          case 42: {
            if (slsParamaters_ == null) {
              SlsParamaters = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.LegacySLSParameters();
            }
            input.ReadMessage(SlsParamaters);
            break;
          }
          case 50: {
            // A later occurrence of a scalar field overwrites an earlier one.
            DynamoVersion = input.ReadString();
            break;
          }
          case 57: {
            EquilibrationTime = input.ReadDouble();
            break;
          }
          case 66: {
            if (els_ == null) {
              Els = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters();
            }
            input.ReadMessage(Els);
            break;
          }
          case 72: {
            Pressurized = input.ReadBool();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
