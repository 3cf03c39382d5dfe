/*
 * Defines two Protocol Buffers messages: ElectrodeInfo with three doubles, and ElsReading with
 * scalar doubles, unsigned counters and four repeated double series. Each message can copy,
 * compare, hash, size, write and parse itself in the binary wire format, and takes its schema from
 * ReadingsReflection.Descriptor at message indexes 8 and 9. Writing skips every scalar equal to
 * zero and packs each series under one length-delimited tag. Parsing accepts packed or
 * single-value encodings and keeps unrecognized fields so they survive a read and rewrite.
 * CalculateSize must agree byte for byte with InternalWriteTo, because the library sizes its
 * output from it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Readings {

  #region Messages
  /// <summary>
  /// Contains all information about the electrode system (distance, phase, and area)
  /// </summary>
  public sealed class ElectrodeInfo : pb::IMessage<ElectrodeInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One shared parser whose factory supplies a fresh empty ElectrodeInfo for every parse, which
    /// InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<ElectrodeInfo> _parser = new pb::MessageParser<ElectrodeInfo>(() => new ElectrodeInfo());
    /// <summary>
    /// Holds fields whose tags are not handled below. It stays null until one is read or merged in,
    /// and each method here checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ElectrodeInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 8 must match this message's position in the readings descriptor; a wrong index would
      // hand reflection and JSON formatting a different message's schema.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Readings.ReadingsReflection.Descriptor.MessageTypes[8]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElectrodeInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElectrodeInfo(ElectrodeInfo other) : this() {
      // Doubles copy by value; the unknown fields go through the library's Clone instead of being
      // assigned.
      distanceCm_ = other.distanceCm_;
      areaCm2_ = other.areaCm2_;
      phaseFactor_ = other.phaseFactor_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElectrodeInfo Clone() {
      return new ElectrodeInfo(this);
    }

    /// <summary>Field number for the "distanceCm" field.</summary>
    public const int DistanceCmFieldNumber = 1;
    private double distanceCm_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double DistanceCm {
      get { return distanceCm_; }
      set {
        distanceCm_ = value;
      }
    }

    /// <summary>Field number for the "areaCm2" field.</summary>
    public const int AreaCm2FieldNumber = 2;
    private double areaCm2_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double AreaCm2 {
      get { return areaCm2_; }
      set {
        areaCm2_ = value;
      }
    }

    /// <summary>Field number for the "phaseFactor" field.</summary>
    public const int PhaseFactorFieldNumber = 3;
    private double phaseFactor_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PhaseFactor {
      get { return phaseFactor_; }
      set {
        phaseFactor_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ElectrodeInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ElectrodeInfo other) {
      // Null is never equal, and the same reference is equal without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Bitwise comparison treats NaN values with identical bits as equal and 0.0 and -0.0 as
      // different, unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DistanceCm, other.DistanceCm)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AreaCm2, other.AreaCm2)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PhaseFactor, other.PhaseFactor)) return false;
      // Unknown fields count too: equal known fields with different unknown data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each nonzero field, so a message with all zeros and no
      // unknown fields hashes to 1.
      int hash = 1;
      if (DistanceCm != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DistanceCm);
      if (AreaCm2 != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AreaCm2);
      if (PhaseFactor != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PhaseFactor);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text for diagnostics.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Routes through the library's buffer writer, which calls InternalWriteTo.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Zero is the default and is not written, so a default ElectrodeInfo serializes to zero
      // bytes.
      if (DistanceCm != 0D) {
        // Tag 9 = (field 1 << 3) | wire type 1, the fixed 64-bit type used for doubles.
        output.WriteRawTag(9);
        output.WriteDouble(DistanceCm);
      }
      if (AreaCm2 != 0D) {
        // 17 = (2 << 3) | 1 for field 2.
        output.WriteRawTag(17);
        output.WriteDouble(AreaCm2);
      }
      if (PhaseFactor != 0D) {
        // 25 = (3 << 3) | 1 for field 3.
        output.WriteRawTag(25);
        output.WriteDouble(PhaseFactor);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (DistanceCm != 0D) {
        // One tag byte, since every tag here is below 128 and fits in one varint byte, plus eight
        // bytes for the double; with all three fields set the total is 27.
        size += 1 + 8;
      }
      if (AreaCm2 != 0D) {
        size += 1 + 8;
      }
      if (PhaseFactor != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ElectrodeInfo other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Only nonzero values overwrite, so a merge can never reset a field to zero; a nonzero value
      // in other always replaces this one.
      if (other.DistanceCm != 0D) {
        DistanceCm = other.DistanceCm;
      }
      if (other.AreaCm2 != 0D) {
        AreaCm2 = other.AreaCm2;
      }
      if (other.PhaseFactor != 0D) {
        PhaseFactor = other.PhaseFactor;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses the stream into this instance; fields absent from the input keep their current
      // values.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing message, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags, including a known field number with an unexpected wire type, are
            // stored rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            // If a field occurs more than once, the last value read is kept.
            DistanceCm = input.ReadDouble();
            break;
          }
          case 17: {
            AreaCm2 = input.ReadDouble();
            break;
          }
          case 25: {
            PhaseFactor = input.ReadDouble();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// ELS data message.
  /// </summary>
  public sealed class ElsReading : pb::IMessage<ElsReading>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser for ElsReading, following the same pattern as ElectrodeInfo.
    /// </summary>
    private static readonly pb::MessageParser<ElsReading> _parser = new pb::MessageParser<ElsReading>(() => new ElsReading());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ElsReading> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 9 must match this message's position in the readings descriptor, one after
      // ElectrodeInfo.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Readings.ReadingsReflection.Descriptor.MessageTypes[9]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElsReading() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElsReading(ElsReading other) : this() {
      time_ = other.time_;
      temperature_ = other.temperature_;
      intensity_ = other.intensity_;
      current_ = other.current_;
      voltage_ = other.voltage_;
      // Repeated fields are cloned rather than assigned, so adding to the copy's lists leaves the
      // original's untouched.
      posData_ = other.posData_.Clone();
      negData_ = other.negData_.Clone();
      currentData_ = other.currentData_.Clone();
      voltageData_ = other.voltageData_.Clone();
      numEFieldOscillations_ = other.numEFieldOscillations_;
      intervalNum_ = other.intervalNum_;
      palsAmplitude_ = other.palsAmplitude_;
      numOfIntervalsLeft_ = other.numOfIntervalsLeft_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElsReading Clone() {
      return new ElsReading(this);
    }

    /// <summary>Field number for the "time" field.</summary>
    public const int TimeFieldNumber = 1;
    private double time_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Time {
      get { return time_; }
      set {
        time_ = value;
      }
    }

    /// <summary>Field number for the "temperature" field.</summary>
    public const int TemperatureFieldNumber = 2;
    private double temperature_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Temperature {
      get { return temperature_; }
      set {
        temperature_ = value;
      }
    }

    /// <summary>Field number for the "intensity" field.</summary>
    public const int IntensityFieldNumber = 3;
    private double intensity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Intensity {
      get { return intensity_; }
      set {
        intensity_ = value;
      }
    }

    /// <summary>Field number for the "current" field.</summary>
    public const int CurrentFieldNumber = 4;
    private double current_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Current {
      get { return current_; }
      set {
        current_ = value;
      }
    }

    /// <summary>Field number for the "voltage" field.</summary>
    public const int VoltageFieldNumber = 5;
    private double voltage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Voltage {
      get { return voltage_; }
      set {
        voltage_ = value;
      }
    }

    /// <summary>Field number for the "posData" field.</summary>
    public const int PosDataFieldNumber = 6;
    /// <summary>
    /// Codec tag 50 = (6 &lt;&lt; 3) | 2, the length-delimited wire type, so the series is written
    /// packed. The same static codec serves writing, sizing and parsing.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_posData_codec
        = pb::FieldCodec.ForDouble(50);
    /// <summary>
    /// Readonly with only a getter: callers change the list contents but can never replace the list
    /// or set it to null.
    /// </summary>
    private readonly pbc::RepeatedField<double> posData_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> PosData {
      get { return posData_; }
    }

    /// <summary>Field number for the "negData" field.</summary>
    public const int NegDataFieldNumber = 7;
    /// <summary>
    /// 58 = (7 &lt;&lt; 3) | 2, the packed tag for field 7.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_negData_codec
        = pb::FieldCodec.ForDouble(58);
    private readonly pbc::RepeatedField<double> negData_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> NegData {
      get { return negData_; }
    }

    /// <summary>Field number for the "currentData" field.</summary>
    public const int CurrentDataFieldNumber = 8;
    /// <summary>
    /// 66 = (8 &lt;&lt; 3) | 2, the packed tag for field 8.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_currentData_codec
        = pb::FieldCodec.ForDouble(66);
    private readonly pbc::RepeatedField<double> currentData_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> CurrentData {
      get { return currentData_; }
    }

    /// <summary>Field number for the "voltageData" field.</summary>
    public const int VoltageDataFieldNumber = 9;
    /// <summary>
    /// 74 = (9 &lt;&lt; 3) | 2, the packed tag for field 9.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_voltageData_codec
        = pb::FieldCodec.ForDouble(74);
    private readonly pbc::RepeatedField<double> voltageData_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> VoltageData {
      get { return voltageData_; }
    }

    /// <summary>Field number for the "numEFieldOscillations" field.</summary>
    public const int NumEFieldOscillationsFieldNumber = 10;
    /// <summary>
    /// Unsigned 32-bit value, encoded as a varint on the wire.
    /// </summary>
    private uint numEFieldOscillations_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NumEFieldOscillations {
      get { return numEFieldOscillations_; }
      set {
        numEFieldOscillations_ = value;
      }
    }

    /// <summary>Field number for the "intervalNum" field.</summary>
    public const int IntervalNumFieldNumber = 11;
    private uint intervalNum_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint IntervalNum {
      get { return intervalNum_; }
      set {
        intervalNum_ = value;
      }
    }

    /// <summary>Field number for the "palsAmplitude" field.</summary>
    public const int PalsAmplitudeFieldNumber = 12;
    private double palsAmplitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PalsAmplitude {
      get { return palsAmplitude_; }
      set {
        palsAmplitude_ = value;
      }
    }

    /// <summary>Field number for the "numOfIntervalsLeft" field.</summary>
    public const int NumOfIntervalsLeftFieldNumber = 13;
    private uint numOfIntervalsLeft_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint NumOfIntervalsLeft {
      get { return numOfIntervalsLeft_; }
      set {
        numOfIntervalsLeft_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ElsReading);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ElsReading other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Time, other.Time)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Temperature, other.Temperature)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Intensity, other.Intensity)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Current, other.Current)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Voltage, other.Voltage)) return false;
      // Lists compare element by element in order, so the same values in a different order are
      // unequal.
      if(!posData_.Equals(other.posData_)) return false;
      if(!negData_.Equals(other.negData_)) return false;
      if(!currentData_.Equals(other.currentData_)) return false;
      if(!voltageData_.Equals(other.voltageData_)) return false;
      if (NumEFieldOscillations != other.NumEFieldOscillations) return false;
      if (IntervalNum != other.IntervalNum) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PalsAmplitude, other.PalsAmplitude)) return false;
      if (NumOfIntervalsLeft != other.NumOfIntervalsLeft) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (Time != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Time);
      if (Temperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Temperature);
      if (Intensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Intensity);
      if (Current != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Current);
      if (Voltage != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Voltage);
      // Repeated fields are hashed even when empty, unlike the scalars, which are skipped at zero.
      hash ^= posData_.GetHashCode();
      hash ^= negData_.GetHashCode();
      hash ^= currentData_.GetHashCode();
      hash ^= voltageData_.GetHashCode();
      if (NumEFieldOscillations != 0) hash ^= NumEFieldOscillations.GetHashCode();
      if (IntervalNum != 0) hash ^= IntervalNum.GetHashCode();
      if (PalsAmplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PalsAmplitude);
      if (NumOfIntervalsLeft != 0) hash ^= NumOfIntervalsLeft.GetHashCode();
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
      // Fields are written in field-number order; zero scalars and empty lists produce no bytes.
      if (Time != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(Time);
      }
      if (Temperature != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(Temperature);
      }
      if (Intensity != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(Intensity);
      }
      if (Current != 0D) {
        // 33 = (4 << 3) | 1 for field 4, and 41 = (5 << 3) | 1 for field 5; both are doubles.
        output.WriteRawTag(33);
        output.WriteDouble(Current);
      }
      if (Voltage != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(Voltage);
      }
      // An empty list writes nothing; otherwise the packed tag, the byte length, then eight bytes
      // per value.
      posData_.WriteTo(ref output, _repeated_posData_codec);
      negData_.WriteTo(ref output, _repeated_negData_codec);
      currentData_.WriteTo(ref output, _repeated_currentData_codec);
      voltageData_.WriteTo(ref output, _repeated_voltageData_codec);
      if (NumEFieldOscillations != 0) {
        // 80 = (10 << 3) | 0, the varint wire type; 88 for field 11 follows the same pattern.
        output.WriteRawTag(80);
        output.WriteUInt32(NumEFieldOscillations);
      }
      if (IntervalNum != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(IntervalNum);
      }
      if (PalsAmplitude != 0D) {
        // 97 = (12 << 3) | 1: field 12 is a double placed between the unsigned fields.
        output.WriteRawTag(97);
        output.WriteDouble(PalsAmplitude);
      }
      if (NumOfIntervalsLeft != 0) {
        // 104 = (13 << 3) | 0 for the last varint field.
        output.WriteRawTag(104);
        output.WriteUInt32(NumOfIntervalsLeft);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Time != 0D) {
        size += 1 + 8;
      }
      if (Temperature != 0D) {
        size += 1 + 8;
      }
      if (Intensity != 0D) {
        size += 1 + 8;
      }
      if (Current != 0D) {
        size += 1 + 8;
      }
      if (Voltage != 0D) {
        size += 1 + 8;
      }
      // A packed list costs the tag, a length varint and 8 bytes per value: three values give 1 +
      // 1 + 24 = 26 bytes, and an empty list gives 0.
      size += posData_.CalculateSize(_repeated_posData_codec);
      size += negData_.CalculateSize(_repeated_negData_codec);
      size += currentData_.CalculateSize(_repeated_currentData_codec);
      size += voltageData_.CalculateSize(_repeated_voltageData_codec);
      if (NumEFieldOscillations != 0) {
        // Varint length grows with the value: 5 takes one byte and 300 takes two, so the field
        // costs 2 or 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NumEFieldOscillations);
      }
      if (IntervalNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(IntervalNum);
      }
      if (PalsAmplitude != 0D) {
        size += 1 + 8;
      }
      if (NumOfIntervalsLeft != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(NumOfIntervalsLeft);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ElsReading other) {
      if (other == null) {
        return;
      }
      // As in ElectrodeInfo, nonzero scalars from other overwrite, and zero ones leave this value
      // unchanged.
      if (other.Time != 0D) {
        Time = other.Time;
      }
      if (other.Temperature != 0D) {
        Temperature = other.Temperature;
      }
      if (other.Intensity != 0D) {
        Intensity = other.Intensity;
      }
      if (other.Current != 0D) {
        Current = other.Current;
      }
      if (other.Voltage != 0D) {
        Voltage = other.Voltage;
      }
      // Lists append rather than replace: merging [1, 2] into [3] gives [3, 1, 2], and merging the
      // same message twice duplicates its values.
      posData_.Add(other.posData_);
      negData_.Add(other.negData_);
      currentData_.Add(other.currentData_);
      voltageData_.Add(other.voltageData_);
      if (other.NumEFieldOscillations != 0) {
        NumEFieldOscillations = other.NumEFieldOscillations;
      }
      if (other.IntervalNum != 0) {
        IntervalNum = other.IntervalNum;
      }
      if (other.PalsAmplitude != 0D) {
        PalsAmplitude = other.PalsAmplitude;
      }
      if (other.NumOfIntervalsLeft != 0) {
        NumOfIntervalsLeft = other.NumOfIntervalsLeft;
      }
      // Unknown fields from other are combined with this message's set, which may still be null on
      // either side.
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
          case 9: {
            Time = input.ReadDouble();
            break;
          }
          case 17: {
            Temperature = input.ReadDouble();
            break;
          }
          case 25: {
            Intensity = input.ReadDouble();
            break;
          }
          case 33: {
            Current = input.ReadDouble();
            break;
          }
          case 41: {
            Voltage = input.ReadDouble();
            break;
          }
          // 50 is the packed form of field 6, and 49 = (6 << 3) | 1 is a single unpacked double.
          // AddEntriesFrom reads either form and appends the values.
          case 50:
          case 49: {
            posData_.AddEntriesFrom(ref input, _repeated_posData_codec);
            break;
          }
          // The same pair of packed and unpacked tags for field 7; the next two cases do this for
          // fields 8 and 9.
          case 58:
          case 57: {
            negData_.AddEntriesFrom(ref input, _repeated_negData_codec);
            break;
          }
          case 66:
          case 65: {
            currentData_.AddEntriesFrom(ref input, _repeated_currentData_codec);
            break;
          }
          case 74:
          case 73: {
            voltageData_.AddEntriesFrom(ref input, _repeated_voltageData_codec);
            break;
          }
          case 80: {
            // Wire type 0, read as an unsigned 32-bit varint.
            NumEFieldOscillations = input.ReadUInt32();
            break;
          }
          case 88: {
            IntervalNum = input.ReadUInt32();
            break;
          }
          // 97 reads PalsAmplitude as a fixed 64-bit double.
          case 97: {
            PalsAmplitude = input.ReadDouble();
            break;
          }
          case 104: {
            NumOfIntervalsLeft = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
