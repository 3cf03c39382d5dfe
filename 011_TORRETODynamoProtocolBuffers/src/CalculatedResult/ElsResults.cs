/*
 * Holds two protobuf messages for calculated ELS results. ElsResults is one result: an error text,
 * a result type, mobility, zeta potential and its model, two double series and four further
 * doubles. ElsAveragedResults is the result for a batch of averaged measurements: conductivity,
 * two spectra, a frequency list, a central frequency and a voltage. Reading goes from Parser or
 * MergeFrom(CodedInputStream) into ReadRawMessage, which drives each class's InternalMergeFrom tag
 * loop. Writing goes from WriteTo into WriteRawMessage and InternalWriteTo, and CalculateSize must
 * count exactly the bytes InternalWriteTo emits. Fields read with unrecognised tags are kept in
 * _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.CalculatedResult {

#region Messages
/// <summary>
/// Calculation Results
/// </summary>
public sealed class ElsResults : pb::IMessage<ElsResults>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory builds an empty ElsResults for every parse, so each parsed message
  /// is a fresh instance that the parser then fills through the merge path.
  /// </summary>
  private static readonly pb::MessageParser<ElsResults> _parser = new pb::MessageParser<ElsResults>(() => new ElsResults());
  /// <summary>
  /// Holds fields read from the wire whose tag matches no case in InternalMergeFrom; it stays null
  /// until such a field arrives, which is why hashing, sizing and writing test it for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>
  /// DebuggerNonUserCode makes the debugger step over these members by default, here and on every
  /// member below that carries it.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<ElsResults> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 8 picks this message from the message types of the descriptor held by
    // CalculatedResultReflection, so it depends on the declaration order there; ElsAveragedResults
    // uses index 9.
    get { return global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CalculatedResultReflection.Descriptor.MessageTypes[8]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ElsResults() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ElsResults(ElsResults other) : this() {
    // Scalars and the immutable string are copied by value, while the two repeated lists below are
    // cloned so that edits to the copy do not reach the source.
    errorMessage_ = other.errorMessage_;
    resultType_ = other.resultType_;
    mobility_ = other.mobility_;
    zetaPotential_ = other.zetaPotential_;
    zetaPotentialModel_ = other.zetaPotentialModel_;
    dopplerShift_ = other.dopplerShift_.Clone();
    mobilityGraphData_ = other.mobilityGraphData_.Clone();
    shift_ = other.shift_;
    width_ = other.width_;
    amplitude_ = other.amplitude_;
    electricFieldStrength_ = other.electricFieldStrength_;
    // Unknown fields are cloned as well, so a copy keeps and writes out the same unrecognised data
    // as its source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ElsResults Clone() {
    // Deep copy through the copy constructor; the result is Equals to this instance but shares no
    // list with it.
    return new ElsResults(this);
  }

  /// <summary>
  /// Field number for the ErrorMessage field.
  /// </summary>
  public const int ErrorMessageFieldNumber = 1;
  /// <summary>
  /// Defaults to an empty string, and the setter refuses null, so ErrorMessage is never null and
  /// the Length checks in hashing, sizing, writing and merging need no null test.
  /// </summary>
  private string errorMessage_ = "";

  /// <summary>
  ///Optional error message in case of computational problem
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string ErrorMessage {
    get { return errorMessage_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, so assigning null fails instead of
      // storing it.
      errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Field number for the ResultType field.
  /// </summary>
  public const int ResultTypeFieldNumber = 2;
  /// <summary>
  /// Starts at enum value 0, which counts as unset: InternalWriteTo skips it, CalculateSize adds
  /// nothing for it and MergeFrom does not copy it over a set value.
  /// </summary>
  private global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType resultType_ = 0;

  /// <summary>
  /// Gets or sets the type of the result.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType ResultType {
    get { return resultType_; }
    set {
      resultType_ = value;
    }
  }

  /// <summary>
  /// Field number for the Mobility field.
  /// </summary>
  public const int MobilityFieldNumber = 3;
  private double mobility_;

  /// <summary>
  /// Gets or sets the mobility.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double Mobility {
    get { return mobility_; }
    set {
      mobility_ = value;
    }
  }

  /// <summary>
  /// Field number for the ZetaPotential field.
  /// </summary>
  public const int ZetaPotentialFieldNumber = 4;
  private double zetaPotential_;

  /// <summary>
  /// Gets or sets the zeta potential.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double ZetaPotential {
    get { return zetaPotential_; }
    set {
      zetaPotential_ = value;
    }
  }

  /// <summary>
  /// Field number for the ZetaPotentialModel field.
  /// </summary>
  public const int ZetaPotentialModelFieldNumber = 5;
  /// <summary>
  /// Same zero-means-unset rule as ResultType, with the enum written as a varint under tag 40 = (5
  /// &lt;&lt; 3) | 0.
  /// </summary>
  private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ZetaPotentialModel zetaPotentialModel_ = 0;

  /// <summary>
  /// Gets or sets the zeta potential model.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ZetaPotentialModel ZetaPotentialModel {
    get { return zetaPotentialModel_; }
    set {
      zetaPotentialModel_ = value;
    }
  }

  /// <summary>
  /// Field number for the DopplerShift field.
  /// </summary>
  public const int DopplerShiftFieldNumber = 6;
  /// <summary>
  /// Tag 50 is field 6 with wire type 2, that is (6 &lt;&lt; 3) | 2, so the list is written packed:
  /// one tag, one length, then 8 bytes per value.
  /// </summary>
  private static readonly pb::FieldCodec<double> _repeated_dopplerShift_codec
      = pb::FieldCodec.ForDouble(50);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers edit the list in place but cannot
  /// replace it; an empty list writes nothing at all.
  /// </summary>
  private readonly pbc::RepeatedField<double> dopplerShift_ = new pbc::RepeatedField<double>();

  /// <summary>
  /// Gets the doppler shift.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<double> DopplerShift {
    get { return dopplerShift_; }
  }

  /// <summary>
  /// Field number for the MobilityGraphData field.
  /// </summary>
  public const int MobilityGraphDataFieldNumber = 7;
  /// <summary>
  /// Tag 58 = (7 &lt;&lt; 3) | 2, the packed form for field 7, laid out exactly like DopplerShift.
  /// </summary>
  private static readonly pb::FieldCodec<double> _repeated_mobilityGraphData_codec
      = pb::FieldCodec.ForDouble(58);
  private readonly pbc::RepeatedField<double> mobilityGraphData_ = new pbc::RepeatedField<double>();

  /// <summary>
  /// Gets the mobility graph data.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<double> MobilityGraphData {
    get { return mobilityGraphData_; }
  }

  /// <summary>
  /// Field number for the Shift field.
  /// </summary>
  public const int ShiftFieldNumber = 8;
  private double shift_;

  /// <summary>
  /// Gets or sets the shift.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double Shift {
    get { return shift_; }
    set {
      shift_ = value;
    }
  }

  /// <summary>
  /// Field number for the Width field.
  /// </summary>
  public const int WidthFieldNumber = 9;
  private double width_;

  /// <summary>
  /// Gets or sets the width.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double Width {
    get { return width_; }
    set {
      width_ = value;
    }
  }

  /// <summary>
  /// Field number for the Amplitude field.
  /// </summary>
  public const int AmplitudeFieldNumber = 10;
  private double amplitude_;

  /// <summary>
  /// Gets or sets the amplitude.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double Amplitude {
    get { return amplitude_; }
    set {
      amplitude_ = value;
    }
  }

  /// <summary>
  /// Field number for the ElectricFieldStrength field.
  /// </summary>
  public const int ElectricFieldStrengthFieldNumber = 11;
  private double electricFieldStrength_;

  /// <summary>
  /// Gets or sets the electric field strength.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double ElectricFieldStrength {
    get { return electricFieldStrength_; }
    set {
      electricFieldStrength_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The as cast turns any argument that is not an ElsResults into null, which the typed overload
    // answers with false.
    return Equals(other as ElsResults);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(ElsResults other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // Same-reference shortcut that skips the field-by-field walk.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ErrorMessage != other.ErrorMessage) return false;
    if (ResultType != other.ResultType) return false;
    // Doubles compare by bit pattern, not with ==: a NaN equals a NaN with the same bits, and 0.0
    // differs from -0.0 because their sign bits differ.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Mobility, other.Mobility)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ZetaPotential, other.ZetaPotential)) return false;
    if (ZetaPotentialModel != other.ZetaPotentialModel) return false;
    // Repeated fields compare by count and by elements in order, so a list [1, 2] does not equal
    // [2, 1].
    if(!dopplerShift_.Equals(other.dopplerShift_)) return false;
    if(!mobilityGraphData_.Equals(other.mobilityGraphData_)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Shift, other.Shift)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Width, other.Width)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Amplitude, other.Amplitude)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ElectricFieldStrength, other.ElectricFieldStrength)) return false;
    // Unknown fields take part, so two messages with the same known values but different
    // unrecognised data are not equal; object.Equals treats two null sets as equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each field that differs from its default, so equal messages give
    // equal hashes and a fresh instance hashes to 1 XOR the two empty-list hashes.
    int hash = 1;
    if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
    if (ResultType != 0) hash ^= ResultType.GetHashCode();
    if (Mobility != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Mobility);
    if (ZetaPotential != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ZetaPotential);
    if (ZetaPotentialModel != 0) hash ^= ZetaPotentialModel.GetHashCode();
    // Lists are mixed in whether or not they are empty, unlike the scalars above and below.
    hash ^= dopplerShift_.GetHashCode();
    hash ^= mobilityGraphData_.GetHashCode();
    if (Shift != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Shift);
    if (Width != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Width);
    if (Amplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Amplitude);
    if (ElectricFieldStrength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ElectricFieldStrength);
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Returns JSON text from JsonFormatter for diagnostics; the binary encoding comes only from
    // WriteTo.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls InternalWriteTo below through the IBufferMessage interface.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in field-number order and only when they differ from their default, so a
    // fresh ElsResults writes zero bytes. Tag 10 = (1 << 3) | 2 marks field 1 as a
    // length-delimited string.
    if (ErrorMessage.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ErrorMessage);
    }
    if (ResultType != 0) {
      // Tag 16 = (2 << 3) | 0: the enum goes out as a varint of its int value.
      output.WriteRawTag(16);
      output.WriteEnum((int) ResultType);
    }
    if (Mobility != 0D) {
      // Tag 25 = (3 << 3) | 1, wire type 1 being a fixed 64-bit value; the other doubles follow
      // the same rule, for example Shift uses (8 << 3) | 1 = 65.
      output.WriteRawTag(25);
      output.WriteDouble(Mobility);
    }
    if (ZetaPotential != 0D) {
      output.WriteRawTag(33);
      output.WriteDouble(ZetaPotential);
    }
    if (ZetaPotentialModel != 0) {
      output.WriteRawTag(40);
      output.WriteEnum((int) ZetaPotentialModel);
    }
    // Repeated lists write through their codecs, and an empty list writes nothing, so no
    // zero-length packed block appears in the output.
    dopplerShift_.WriteTo(ref output, _repeated_dopplerShift_codec);
    mobilityGraphData_.WriteTo(ref output, _repeated_mobilityGraphData_codec);
    if (Shift != 0D) {
      output.WriteRawTag(65);
      output.WriteDouble(Shift);
    }
    if (Width != 0D) {
      output.WriteRawTag(73);
      output.WriteDouble(Width);
    }
    if (Amplitude != 0D) {
      output.WriteRawTag(81);
      output.WriteDouble(Amplitude);
    }
    if (ElectricFieldStrength != 0D) {
      output.WriteRawTag(89);
      output.WriteDouble(ElectricFieldStrength);
    }
    if (_unknownFields != null) {
      // Unrecognised fields kept from parsing are written after the known ones, so passing a
      // message through this code does not drop them.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // Must match InternalWriteTo field by field: any field or condition changed in one must change
    // in the other, or buffers sized from this result will be too small or too large.
    int size = 0;
    if (ErrorMessage.Length != 0) {
      // One byte for tag 10 plus a varint length and the UTF-8 bytes; for example "abc" costs 1 +
      // 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
    }
    if (ResultType != 0) {
      // Enum size is the varint length of its int value; a negative value is sign-extended and
      // takes 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResultType);
    }
    if (Mobility != 0D) {
      // Each double costs 1 tag byte plus 8 fixed bytes, 9 in all; every tag in this message is
      // below 128, so each fits in one byte.
      size += 1 + 8;
    }
    if (ZetaPotential != 0D) {
      size += 1 + 8;
    }
    if (ZetaPotentialModel != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ZetaPotentialModel);
    }
    // Packed size is tag plus varint length plus 8 per element: three values give 1 + 1 + 24 = 26
    // bytes, and an empty list gives 0.
    size += dopplerShift_.CalculateSize(_repeated_dopplerShift_codec);
    size += mobilityGraphData_.CalculateSize(_repeated_mobilityGraphData_codec);
    if (Shift != 0D) {
      size += 1 + 8;
    }
    if (Width != 0D) {
      size += 1 + 8;
    }
    if (Amplitude != 0D) {
      size += 1 + 8;
    }
    if (ElectricFieldStrength != 0D) {
      size += 1 + 8;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(ElsResults other) {
    // A null source is ignored rather than rejected.
    if (other == null) {
      return;
    }
    // Scalars are copied only when non-default in other, so merging never resets a field: with
    // Mobility 2.5 here and 0 in other, 2.5 stays.
    if (other.ErrorMessage.Length != 0) {
      ErrorMessage = other.ErrorMessage;
    }
    if (other.ResultType != 0) {
      ResultType = other.ResultType;
    }
    if (other.Mobility != 0D) {
      Mobility = other.Mobility;
    }
    if (other.ZetaPotential != 0D) {
      ZetaPotential = other.ZetaPotential;
    }
    if (other.ZetaPotentialModel != 0) {
      ZetaPotentialModel = other.ZetaPotentialModel;
    }
    // Repeated fields append rather than replace: [1, 2] merged with [3] gives [1, 2, 3].
    dopplerShift_.Add(other.dopplerShift_);
    mobilityGraphData_.Add(other.mobilityGraphData_);
    if (other.Shift != 0D) {
      Shift = other.Shift;
    }
    if (other.Width != 0D) {
      Width = other.Width;
    }
    if (other.Amplitude != 0D) {
      Amplitude = other.Amplitude;
    }
    if (other.ElectricFieldStrength != 0D) {
      ElectricFieldStrength = other.ElectricFieldStrength;
    }
    // UnknownFieldSet.MergeFrom returns the combined set, hence the reassignment, which also
    // covers the case where this side is still null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage reads the input into this instance through InternalMergeFrom; existing values
    // are merged into, not cleared first.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop; each tag encodes (field number << 3) | wire type.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed below is kept, together with its value, in _unknownFields instead
          // of being discarded.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Scalar cases overwrite, so if a field appears twice on the wire the last value wins.
          ErrorMessage = input.ReadString();
          break;
        }
        case 16: {
          // The varint is cast into the enum even when no named member matches, so an unknown enum
          // number survives as its raw value and is written back unchanged.
          ResultType = (global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType) input.ReadEnum();
          break;
        }
        case 25: {
          Mobility = input.ReadDouble();
          break;
        }
        case 33: {
          ZetaPotential = input.ReadDouble();
          break;
        }
        case 40: {
          ZetaPotentialModel = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ZetaPotentialModel) input.ReadEnum();
          break;
        }
        // Both encodings are accepted: 50 is a packed block and 49 = (6 << 3) | 1 is a single
        // unpacked double; AddEntriesFrom appends in either case.
        case 50:
        case 49: {
          dopplerShift_.AddEntriesFrom(ref input, _repeated_dopplerShift_codec);
          break;
        }
        // Same pair for field 7: 58 is the packed block and 57 one unpacked double.
        case 58:
        case 57: {
          mobilityGraphData_.AddEntriesFrom(ref input, _repeated_mobilityGraphData_codec);
          break;
        }
        case 65: {
          Shift = input.ReadDouble();
          break;
        }
        case 73: {
          Width = input.ReadDouble();
          break;
        }
        case 81: {
          Amplitude = input.ReadDouble();
          break;
        }
        case 89: {
          ElectricFieldStrength = input.ReadDouble();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Calculation Results for a batch of averaged ElsMeasurements
/// </summary>
public sealed class ElsAveragedResults : pb::IMessage<ElsAveragedResults>, pb::IBufferMessage {
  /// <summary>
  /// Parser factory for ElsAveragedResults, working the same way as the one for ElsResults.
  /// </summary>
  private static readonly pb::MessageParser<ElsAveragedResults> _parser = new pb::MessageParser<ElsAveragedResults>(() => new ElsAveragedResults());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<ElsAveragedResults> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 9 in CalculatedResultReflection's message list, directly after ElsResults.
    get { return global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CalculatedResultReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ElsAveragedResults() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ElsAveragedResults(ElsAveragedResults other) : this() {
    // Doubles are copied and the three lists cloned, so the copy and the source can be changed
    // independently.
    conductivity_ = other.conductivity_;
    positiveSpectrum_ = other.positiveSpectrum_.Clone();
    negativeSpectrum_ = other.negativeSpectrum_.Clone();
    elsFrequencies_ = other.elsFrequencies_.Clone();
    centralFrequency_ = other.centralFrequency_;
    measuredVoltage_ = other.measuredVoltage_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public ElsAveragedResults Clone() {
    return new ElsAveragedResults(this);
  }

  /// <summary>
  /// Field number for the Conductivity field.
  /// </summary>
  public const int ConductivityFieldNumber = 1;
  /// <summary>
  /// Zero counts as unset, so a Conductivity of 0 is neither written nor merged over an existing
  /// value.
  /// </summary>
  private double conductivity_;

  /// <summary>
  /// Gets or sets the conductivity.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double Conductivity {
    get { return conductivity_; }
    set {
      conductivity_ = value;
    }
  }

  /// <summary>
  /// Field number for the PositiveSpectrum field.
  /// </summary>
  public const int PositiveSpectrumFieldNumber = 2;
  /// <summary>
  /// Tag 18 = (2 &lt;&lt; 3) | 2, packed doubles for field 2; NegativeSpectrum uses 26 and
  /// ElsFrequencies 34 in the same way.
  /// </summary>
  private static readonly pb::FieldCodec<double> _repeated_positiveSpectrum_codec
      = pb::FieldCodec.ForDouble(18);
  private readonly pbc::RepeatedField<double> positiveSpectrum_ = new pbc::RepeatedField<double>();

  /// <summary>
  /// Gets the positive spectrum.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<double> PositiveSpectrum {
    get { return positiveSpectrum_; }
  }

  /// <summary>
  /// Field number for the NegativeSpectrum field.
  /// </summary>
  public const int NegativeSpectrumFieldNumber = 3;
  private static readonly pb::FieldCodec<double> _repeated_negativeSpectrum_codec
      = pb::FieldCodec.ForDouble(26);
  private readonly pbc::RepeatedField<double> negativeSpectrum_ = new pbc::RepeatedField<double>();

  /// <summary>
  /// Gets the negative spectrum.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<double> NegativeSpectrum {
    get { return negativeSpectrum_; }
  }

  /// <summary>
  /// Field number for the ElsFrequencies field.
  /// </summary>
  public const int ElsFrequenciesFieldNumber = 4;
  private static readonly pb::FieldCodec<double> _repeated_elsFrequencies_codec
      = pb::FieldCodec.ForDouble(34);
  /// <summary>
  /// The three lists are independent; nothing in this class requires the two spectra and this list
  /// to have the same length.
  /// </summary>
  private readonly pbc::RepeatedField<double> elsFrequencies_ = new pbc::RepeatedField<double>();

  /// <summary>
  /// Gets the els frequencies.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<double> ElsFrequencies {
    get { return elsFrequencies_; }
  }

  /// <summary>
  /// Field number for the CentralFrequency field.
  /// </summary>
  public const int CentralFrequencyFieldNumber = 5;
  /// <summary>
  /// Written with tag 41 = (5 &lt;&lt; 3) | 1 only when non-zero.
  /// </summary>
  private double centralFrequency_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double CentralFrequency {
    get { return centralFrequency_; }
    set {
      centralFrequency_ = value;
    }
  }

  /// <summary>
  /// Field number for the MeasuredVoltage field.
  /// </summary>
  public const int MeasuredVoltageFieldNumber = 6;
  /// <summary>
  /// Tag 49 = (6 &lt;&lt; 3) | 1 here, while in ElsResults the same number 49 is an unpacked
  /// DopplerShift entry; a tag is read only within its own message.
  /// </summary>
  private double measuredVoltage_;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public double MeasuredVoltage {
    get { return measuredVoltage_; }
    set {
      measuredVoltage_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as ElsAveragedResults);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(ElsAveragedResults other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Bitwise comparison again: a Conductivity of NaN equals itself, which == would deny.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Conductivity, other.Conductivity)) return false;
    if(!positiveSpectrum_.Equals(other.positiveSpectrum_)) return false;
    if(!negativeSpectrum_.Equals(other.negativeSpectrum_)) return false;
    if(!elsFrequencies_.Equals(other.elsFrequencies_)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CentralFrequency, other.CentralFrequency)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MeasuredVoltage, other.MeasuredVoltage)) return false;
    // Unrecognised data counts toward equality as in ElsResults.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Same XOR scheme as ElsResults: defaults are skipped, lists always mixed in.
    int hash = 1;
    if (Conductivity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Conductivity);
    hash ^= positiveSpectrum_.GetHashCode();
    hash ^= negativeSpectrum_.GetHashCode();
    hash ^= elsFrequencies_.GetHashCode();
    if (CentralFrequency != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CentralFrequency);
    if (MeasuredVoltage != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MeasuredVoltage);
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields go out in number order 1 to 6; tag 9 = (1 << 3) | 1 for the fixed 64-bit
    // Conductivity.
    if (Conductivity != 0D) {
      output.WriteRawTag(9);
      output.WriteDouble(Conductivity);
    }
    // The packed lists sit between field 1 and field 5 to keep that order, and empty lists add
    // nothing.
    positiveSpectrum_.WriteTo(ref output, _repeated_positiveSpectrum_codec);
    negativeSpectrum_.WriteTo(ref output, _repeated_negativeSpectrum_codec);
    elsFrequencies_.WriteTo(ref output, _repeated_elsFrequencies_codec);
    if (CentralFrequency != 0D) {
      output.WriteRawTag(41);
      output.WriteDouble(CentralFrequency);
    }
    if (MeasuredVoltage != 0D) {
      output.WriteRawTag(49);
      output.WriteDouble(MeasuredVoltage);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // Mirrors InternalWriteTo: with Conductivity set, two positive-spectrum values and nothing
    // else, the size is 9 + (1 + 1 + 16) = 27 bytes.
    int size = 0;
    if (Conductivity != 0D) {
      size += 1 + 8;
    }
    size += positiveSpectrum_.CalculateSize(_repeated_positiveSpectrum_codec);
    size += negativeSpectrum_.CalculateSize(_repeated_negativeSpectrum_codec);
    size += elsFrequencies_.CalculateSize(_repeated_elsFrequencies_codec);
    if (CentralFrequency != 0D) {
      size += 1 + 8;
    }
    if (MeasuredVoltage != 0D) {
      size += 1 + 8;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(ElsAveragedResults other) {
    if (other == null) {
      return;
    }
    if (other.Conductivity != 0D) {
      Conductivity = other.Conductivity;
    }
    // All three lists append, so merging two 100-point spectra yields 200 points, not an average.
    positiveSpectrum_.Add(other.positiveSpectrum_);
    negativeSpectrum_.Add(other.negativeSpectrum_);
    elsFrequencies_.Add(other.elsFrequencies_);
    if (other.CentralFrequency != 0D) {
      CentralFrequency = other.CentralFrequency;
    }
    if (other.MeasuredVoltage != 0D) {
      MeasuredVoltage = other.MeasuredVoltage;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Unlisted tags are kept in _unknownFields as in ElsResults.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 9: {
          Conductivity = input.ReadDouble();
          break;
        }
        // 17 for an unpacked value or 18 for a packed block both feed PositiveSpectrum; 25/26 and
        // 33/34 do the same for the other two lists.
        case 17:
        case 18: {
          positiveSpectrum_.AddEntriesFrom(ref input, _repeated_positiveSpectrum_codec);
          break;
        }
        case 25:
        case 26: {
          negativeSpectrum_.AddEntriesFrom(ref input, _repeated_negativeSpectrum_codec);
          break;
        }
        case 33:
        case 34: {
          elsFrequencies_.AddEntriesFrom(ref input, _repeated_elsFrequencies_codec);
          break;
        }
        // CentralFrequency and MeasuredVoltage overwrite on each occurrence, so the last one on
        // the wire wins.
        case 41: {
          CentralFrequency = input.ReadDouble();
          break;
        }
        case 49: {
          MeasuredVoltage = input.ReadDouble();
          break;
        }
      }
    }
  }
}
#endregion

}

#pragma warning restore 1591, 0612, 3021, 8981
#endregion Designer generated code
