/*
 * Holds one ELS record. It has a conductivity value, two optional ElsFrequencies sub-messages, an
 * optional ElectrodeInfo, two repeated ElsReading lists, a saturation flag, and a oneof that
 * carries either a constant-current or a constant-voltage value. It reads and writes the protocol
 * buffer wire format through Google.Protobuf: Parser builds empty instances that InternalMergeFrom
 * fills, and WriteTo and CalculateSize walk the fields in field-number order. The oneof stores one
 * boxed double in eFieldMode_ and records the active member in eFieldModeCase_, so setting either
 * property replaces the other. Sub-messages stay null until they are set or read, while both lists
 * always exist.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace TORRETO.Dynamo.ProtocolBuffers.Readings {

  /// <summary>
  /// CDS Client ELS data
  /// </summary>
  public sealed class LegacyElsData : pb::IMessage<LegacyElsData>,
    pb::IBufferMessage
  {
    /// <summary>
    /// Null until an unrecognised tag is read or merged in, so every user checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    public static pb::MessageParser<LegacyElsData> Parser { get { return _parser; } }
    private static readonly pb::MessageParser<LegacyElsData> _parser = new pb::MessageParser<LegacyElsData>(() => new LegacyElsData());

    public static pbr::MessageDescriptor Descriptor {
      // Index 3 picks this type from the same shared readings descriptor that DlsReading indexes
      // at 2.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Readings.ReadingsReflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Constructor for use by parser.</summary>
    public LegacyElsData() {
    }

    /// <summary>
    /// Sub-messages and lists are cloned, not shared, so changing the copy leaves the source
    /// untouched. The oneof is copied through its property setter, which also sets the case. When
    /// the source case is None, the copy keeps its default of None.
    /// </summary>
    public LegacyElsData(LegacyElsData other) : this() {
      conductivity_ = other.conductivity_;
      mobilityFrequencies_ = other.mobilityFrequencies_ != null ? other.mobilityFrequencies_.Clone() : null;
      // The lists are created with the instance and are readonly, so unlike the sub-messages they
      // need no null check.
      readings_ = other.readings_.Clone();
      electrodeInfo_ = other.electrodeInfo_ != null ? other.electrodeInfo_.Clone() : null;
      elsRadiusFrequencies_ = other.elsRadiusFrequencies_ != null ? other.elsRadiusFrequencies_.Clone() : null;
      elsRadiusReadings_ = other.elsRadiusReadings_.Clone();
      elsDetectorIsSaturated_ = other.elsDetectorIsSaturated_;
      switch (other.EFieldModeCase) {
        case EFieldModeOneofCase.ConstantCurrentMAmps:
          ConstantCurrentMAmps = other.ConstantCurrentMAmps;
          break;
        case EFieldModeOneofCase.ConstantVoltageV:
          ConstantVoltageV = other.ConstantVoltageV;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LegacyElsData Clone() {
      return new LegacyElsData(this);
    }

    /// <summary>Field number for the "conductivity" field.</summary>
    public const int ConductivityFieldNumber = 1;
    private double conductivity_;
    public double Conductivity {
      get { return conductivity_; }
      set {
        conductivity_ = value;
      }
    }

    /// <summary>Field number for the "mobilityFrequencies" field.</summary>
    public const int MobilityFrequenciesFieldNumber = 2;
    /// <summary>
    /// Null means absent. A non-null value is written even when all of its own fields are default.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies mobilityFrequencies_;
    public global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies MobilityFrequencies {
      get { return mobilityFrequencies_; }
      set {
        mobilityFrequencies_ = value;
      }
    }

    /// <summary>Field number for the "readings" field.</summary>
    public const int ReadingsFieldNumber = 3;
    /// <summary>
    /// The value 26 is field 3 times 8 plus wire type 2 (length-delimited). The codec writes each
    /// element under that tag and parses elements with ElsReading.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> _repeated_readings_codec
        = pb::FieldCodec.ForMessage(26, global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading.Parser);
    /// <summary>
    /// Readonly, so callers change the contents through Readings but can never replace the list or
    /// set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> readings_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading>();
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> Readings {
      get { return readings_; }
    }

    /// <summary>Field number for the "electrodeInfo" field.</summary>
    public const int ElectrodeInfoFieldNumber = 4;
    private global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo electrodeInfo_;
    public global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo ElectrodeInfo {
      get { return electrodeInfo_; }
      set {
        electrodeInfo_ = value;
      }
    }

    /// <summary>Field number for the "elsRadiusFrequencies" field.</summary>
    public const int ElsRadiusFrequenciesFieldNumber = 5;
    private global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies elsRadiusFrequencies_;
    public global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies ElsRadiusFrequencies {
      get { return elsRadiusFrequencies_; }
      set {
        elsRadiusFrequencies_ = value;
      }
    }

    /// <summary>Field number for the "elsRadiusReadings" field.</summary>
    public const int ElsRadiusReadingsFieldNumber = 6;
    /// <summary>
    /// The value 50 is field 6 times 8 plus wire type 2, so each radius reading is written as its
    /// own length-delimited entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> _repeated_elsRadiusReadings_codec
        = pb::FieldCodec.ForMessage(50, global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> elsRadiusReadings_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading>();
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> ElsRadiusReadings {
      get { return elsRadiusReadings_; }
    }

    /// <summary>
    /// Present (even as 0) if constant mAmp run, absent if constant voltage
    /// </summary>
    public const int ConstantCurrentMAmpsFieldNumber = 7;
    /// <summary>
    /// The getter returns 0 when the voltage case or no case is active, so a 0 here is ambiguous
    /// without EFieldModeCase. The setter marks the case even for 0, which is why a
    /// constant-current value of 0 is still written. Setting it discards any voltage value.
    /// </summary>
    public double ConstantCurrentMAmps {
      get { return eFieldModeCase_ == EFieldModeOneofCase.ConstantCurrentMAmps ? (double) eFieldMode_ : 0D; }
      set {
        eFieldMode_ = value;
        eFieldModeCase_ = EFieldModeOneofCase.ConstantCurrentMAmps;
      }
    }

    /// <summary>
    /// Only present if constant voltage run
    /// </summary>
    public const int ConstantVoltageVFieldNumber = 8;
    /// <summary>
    /// Mirrors ConstantCurrentMAmps. Setting this replaces a current value, and the getter yields 0
    /// unless this case is active.
    /// </summary>
    public double ConstantVoltageV {
      get { return eFieldModeCase_ == EFieldModeOneofCase.ConstantVoltageV ? (double) eFieldMode_ : 0D; }
      set {
        eFieldMode_ = value;
        eFieldModeCase_ = EFieldModeOneofCase.ConstantVoltageV;
      }
    }

    /// <summary>Field number for the "elsDetectorIsSaturated" field.</summary>
    public const int ElsDetectorIsSaturatedFieldNumber = 9;
    /// <summary>
    /// False is the default and is never written, so a false value and an absent one read back the
    /// same.
    /// </summary>
    private bool elsDetectorIsSaturated_;
    /// <summary>
    /// default to not saturated if not present
    /// </summary>
    public bool ElsDetectorIsSaturated {
      get { return elsDetectorIsSaturated_; }
      set {
        elsDetectorIsSaturated_ = value;
      }
    }

    /// <summary>
    /// Holds the boxed double of whichever oneof member is active, or null when the case is None.
    /// </summary>
    private object eFieldMode_;
    /// <summary>Enum of possible cases for the "eFieldMode" oneof.</summary>
    public enum EFieldModeOneofCase {
      None = 0,
      ConstantCurrentMAmps = 7,
      ConstantVoltageV = 8,
    }
    /// <summary>
    /// Starts as None, so neither oneof member is written until one is set or read.
    /// </summary>
    private EFieldModeOneofCase eFieldModeCase_ = EFieldModeOneofCase.None;
    public EFieldModeOneofCase EFieldModeCase {
      get { return eFieldModeCase_; }
    }

    /// <summary>
    /// Resets both the case and the value. Afterwards both getters return 0 and neither member is
    /// written.
    /// </summary>
    public void ClearEFieldMode() {
      eFieldModeCase_ = EFieldModeOneofCase.None;
      eFieldMode_ = null;
    }

    public override bool Equals(object other) {
      return Equals(other as LegacyElsData);
    }

    public bool Equals(LegacyElsData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Conductivity, other.Conductivity)) return false;
      // object.Equals treats two nulls as equal and null versus non-null as unequal, and otherwise
      // defers to the sub-message's own Equals.
      if (!object.Equals(MobilityFrequencies, other.MobilityFrequencies)) return false;
      // RepeatedField equality compares the elements pairwise, in order, so the same readings in a
      // different order are unequal.
      if(!readings_.Equals(other.readings_)) return false;
      if (!object.Equals(ElectrodeInfo, other.ElectrodeInfo)) return false;
      if (!object.Equals(ElsRadiusFrequencies, other.ElsRadiusFrequencies)) return false;
      if(!elsRadiusReadings_.Equals(other.elsRadiusReadings_)) return false;
      // Both getters return 0 for an inactive member, so the values alone cannot tell current 0
      // from voltage 0 or from None; the case check below settles that. If A has current 0 and B
      // has None, both values match but the cases differ, so the result is false.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ConstantCurrentMAmps, other.ConstantCurrentMAmps)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ConstantVoltageV, other.ConstantVoltageV)) return false;
      if (ElsDetectorIsSaturated != other.ElsDetectorIsSaturated) return false;
      if (EFieldModeCase != other.EFieldModeCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Conductivity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Conductivity);
      if (mobilityFrequencies_ != null) hash ^= MobilityFrequencies.GetHashCode();
      hash ^= readings_.GetHashCode();
      if (electrodeInfo_ != null) hash ^= ElectrodeInfo.GetHashCode();
      if (elsRadiusFrequencies_ != null) hash ^= ElsRadiusFrequencies.GetHashCode();
      hash ^= elsRadiusReadings_.GetHashCode();
      // Only the active member contributes its value. The case number is then XORed in, so current
      // 2.0 and voltage 2.0 hash differently (case 7 versus 8).
      if (eFieldModeCase_ == EFieldModeOneofCase.ConstantCurrentMAmps) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ConstantCurrentMAmps);
      if (eFieldModeCase_ == EFieldModeOneofCase.ConstantVoltageV) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ConstantVoltageV);
      if (ElsDetectorIsSaturated != false) hash ^= ElsDetectorIsSaturated.GetHashCode();
      hash ^= (int) eFieldModeCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    /// <summary>
    /// Writes in field-number order. The sub-messages use length-delimited tags 18, 34 and 42
    /// (field times 8 plus 2). The oneof tags 57 and 65 are fields 7 and 8 times 8 plus 1, and the
    /// bool tag 72 is field 9 times 8 plus varint type 0. Unlike Conductivity, a oneof member is
    /// written whenever its case is set, even if the value is 0.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Conductivity != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(Conductivity);
      }
      if (mobilityFrequencies_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(MobilityFrequencies);
      }
      // The codec writes each element under its own tag, and an empty list writes nothing.
      readings_.WriteTo(ref output, _repeated_readings_codec);
      if (electrodeInfo_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(ElectrodeInfo);
      }
      if (elsRadiusFrequencies_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(ElsRadiusFrequencies);
      }
      elsRadiusReadings_.WriteTo(ref output, _repeated_elsRadiusReadings_codec);
      if (eFieldModeCase_ == EFieldModeOneofCase.ConstantCurrentMAmps) {
        output.WriteRawTag(57);
        output.WriteDouble(ConstantCurrentMAmps);
      }
      if (eFieldModeCase_ == EFieldModeOneofCase.ConstantVoltageV) {
        output.WriteRawTag(65);
        output.WriteDouble(ConstantVoltageV);
      }
      if (ElsDetectorIsSaturated != false) {
        output.WriteRawTag(72);
        output.WriteBool(ElsDetectorIsSaturated);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Conductivity != 0D) {
        size += 1 + 8;
      }
      if (mobilityFrequencies_ != null) {
        // One tag byte plus ComputeMessageSize, which counts the length prefix together with the
        // sub-message body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MobilityFrequencies);
      }
      size += readings_.CalculateSize(_repeated_readings_codec);
      if (electrodeInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ElectrodeInfo);
      }
      if (elsRadiusFrequencies_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ElsRadiusFrequencies);
      }
      size += elsRadiusReadings_.CalculateSize(_repeated_elsRadiusReadings_codec);
      if (eFieldModeCase_ == EFieldModeOneofCase.ConstantCurrentMAmps) {
        size += 1 + 8;
      }
      if (eFieldModeCase_ == EFieldModeOneofCase.ConstantVoltageV) {
        size += 1 + 8;
      }
      if (ElsDetectorIsSaturated != false) {
        // One tag byte plus one byte for the varint-encoded true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Sub-messages are merged field by field into the existing ones, which are created first if
    /// null, rather than replaced. Both lists are appended. A set oneof case in other replaces this
    /// one's, even across cases. Other's unknown fields are combined with this one's.
    /// </summary>
    public void MergeFrom(LegacyElsData other) {
      if (other == null) {
        return;
      }
      if (other.Conductivity != 0D) {
        Conductivity = other.Conductivity;
      }
      if (other.mobilityFrequencies_ != null) {
        if (mobilityFrequencies_ == null) {
          MobilityFrequencies = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies();
        }
        MobilityFrequencies.MergeFrom(other.MobilityFrequencies);
      }
      // Appends without removing duplicates, so merging 3 readings into 2 gives 5.
      readings_.Add(other.readings_);
      if (other.electrodeInfo_ != null) {
        if (electrodeInfo_ == null) {
          ElectrodeInfo = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo();
        }
        ElectrodeInfo.MergeFrom(other.ElectrodeInfo);
      }
      if (other.elsRadiusFrequencies_ != null) {
        if (elsRadiusFrequencies_ == null) {
          ElsRadiusFrequencies = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies();
        }
        ElsRadiusFrequencies.MergeFrom(other.ElsRadiusFrequencies);
      }
      elsRadiusReadings_.Add(other.elsRadiusReadings_);
      // Only true is copied, so a merge can set the flag but can never clear it.
      if (other.ElsDetectorIsSaturated != false) {
        ElsDetectorIsSaturated = other.ElsDetectorIsSaturated;
      }
      switch (other.EFieldModeCase) {
        case EFieldModeOneofCase.ConstantCurrentMAmps:
          ConstantCurrentMAmps = other.ConstantCurrentMAmps;
          break;
        case EFieldModeOneofCase.ConstantVoltageV:
          ConstantVoltageV = other.ConstantVoltageV;
          break;
      }

      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    /// <summary>
    /// Reads until ReadTag returns 0 at the end of input. A sub-message tag that appears twice
    /// merges into the same instance instead of replacing it. Each list tag appends one entry. If
    /// both 57 and 65 appear, the later one decides the oneof case.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            Conductivity = input.ReadDouble();
            break;
          }
          case 18: {
            // Creating the instance only when it is null lets repeated occurrences of field 2
            // accumulate into one ElsFrequencies.
            if (mobilityFrequencies_ == null) {
              MobilityFrequencies = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies();
            }
            input.ReadMessage(MobilityFrequencies);
            break;
          }
          case 26: {
            // Reads a single length-delimited ElsReading and appends it; the list keeps growing
            // across occurrences.
            readings_.AddEntriesFrom(ref input, _repeated_readings_codec);
            break;
          }
          case 34: {
            if (electrodeInfo_ == null) {
              ElectrodeInfo = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo();
            }
            input.ReadMessage(ElectrodeInfo);
            break;
          }
          case 42: {
            if (elsRadiusFrequencies_ == null) {
              ElsRadiusFrequencies = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies();
            }
            input.ReadMessage(ElsRadiusFrequencies);
            break;
          }
          case 50: {
            elsRadiusReadings_.AddEntriesFrom(ref input, _repeated_elsRadiusReadings_codec);
            break;
          }
          case 57: {
            // Going through the setter records the case, so a value of 0 read here still counts as
            // a constant-current run.
            ConstantCurrentMAmps = input.ReadDouble();
            break;
          }
          case 65: {
            ConstantVoltageV = input.ReadDouble();
            break;
          }
          case 72: {
            ElsDetectorIsSaturated = input.ReadBool();
            break;
          }
        }
      }
    }
  }

}
