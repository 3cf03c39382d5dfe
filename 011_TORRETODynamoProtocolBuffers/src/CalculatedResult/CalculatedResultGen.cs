/*
 * Defines three protobuf message classes, CumulantsResult, RawResultDataPoint and
 * ParticleConcentrationResult, each holding flat scalar fields (a string, an enum and doubles) and
 * converting them to and from the protobuf binary wire format. Writing goes WriteTo, then
 * InternalWriteTo, and CalculateSize has to predict that output byte for byte. Reading goes
 * through Parser or MergeFrom(CodedInputStream), then InternalMergeFrom. Fields at their default
 * (empty string, enum 0, 0.0) are not written, merged or hashed, so after a round trip an absent
 * field and a default field cannot be told apart. Tags a class does not recognise while reading
 * are kept in _unknownFields and written back after the known fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.CalculatedResult {

  #region Messages
  /// <summary>
  /// Holds an error message, a result type and seven doubles as fields 1 to 9. Debugger windows
  /// show it through ToString, the JSON text; nq drops the surrounding quotes.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class CumulantsResult : pb::IMessage<CumulantsResult>, pb::IBufferMessage {
    /// <summary>
    /// The factory lambda gives each parse a fresh empty instance. The parser is static and shared
    /// by all callers.
    /// </summary>
    private static readonly pb::MessageParser<CumulantsResult> _parser = new pb::MessageParser<CumulantsResult>(() => new CumulantsResult());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    #region Properties
    /// <summary>
    /// Typical use is CumulantsResult.Parser.ParseFrom(bytes), which builds a new instance and
    /// fills it through InternalMergeFrom.
    /// </summary>
    public static pb::MessageParser<CumulantsResult> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 picks this message's position among the file descriptor's message types, so it has
      // to stay aligned with the order the messages are declared in the schema.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CalculatedResultReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// The explicit interface member lets code holding only an IMessage reach the same static
    /// descriptor.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    #endregion

    #region Constructors
    public CumulantsResult() {
    }

    /// <summary>
    /// Every field is a double, an enum or an immutable string, so plain assignment gives an
    /// independent copy. The unknown-field set is cloned so that later merges into one message do
    /// not show up in the other.
    /// </summary>
    public CumulantsResult(CumulantsResult other) : this() {
      errorMessage_ = other.errorMessage_;
      resultType_ = other.resultType_;
      decayTime_ = other.decayTime_;
      percentPolyD_ = other.percentPolyD_;
      radius_ = other.radius_;
      diffCoeff_ = other.diffCoeff_;
      baseline_ = other.baseline_;
      amplitude_ = other.amplitude_;
      sosError_ = other.sosError_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a copy that shares no mutable state with this instance.
    /// </summary>
    public CumulantsResult Clone() {
      return new CumulantsResult(this);
    }
    #endregion

    #region Fields
    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null because InternalWriteTo, CalculateSize and GetHashCode read
    /// ErrorMessage.Length without a null check.
    /// </summary>
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null invariant
        // the Length checks rely on.
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ResultType" field.</summary>
    public const int ResultTypeFieldNumber = 2;
    /// <summary>
    /// Enum value 0 is the default and counts as absent, so it is never written.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType resultType_ = 0;
    public global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType ResultType {
      get { return resultType_; }
      set {
        resultType_ = value;
      }
    }

    /// <summary>Field number for the "DecayTime" field.</summary>
    public const int DecayTimeFieldNumber = 3;
    /// <summary>
    /// Like the other doubles, this defaults to 0.0 and takes no bytes on the wire while it stays
    /// 0.0.
    /// </summary>
    private double decayTime_;
    public double DecayTime {
      get { return decayTime_; }
      set {
        decayTime_ = value;
      }
    }

    /// <summary>Field number for the "PercentPolyD" field.</summary>
    public const int PercentPolyDFieldNumber = 4;
    private double percentPolyD_;
    public double PercentPolyD {
      get { return percentPolyD_; }
      set {
        percentPolyD_ = value;
      }
    }

    /// <summary>Field number for the "Radius" field.</summary>
    public const int RadiusFieldNumber = 5;
    private double radius_;
    public double Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    /// <summary>Field number for the "DiffCoeff" field.</summary>
    public const int DiffCoeffFieldNumber = 6;
    private double diffCoeff_;
    public double DiffCoeff {
      get { return diffCoeff_; }
      set {
        diffCoeff_ = value;
      }
    }

    /// <summary>Field number for the "Baseline" field.</summary>
    public const int BaselineFieldNumber = 7;
    private double baseline_;
    public double Baseline {
      get { return baseline_; }
      set {
        baseline_ = value;
      }
    }

    /// <summary>Field number for the "Amplitude" field.</summary>
    public const int AmplitudeFieldNumber = 8;
    private double amplitude_;
    public double Amplitude {
      get { return amplitude_; }
      set {
        amplitude_ = value;
      }
    }

    /// <summary>Field number for the "SosError" field.</summary>
    public const int SosErrorFieldNumber = 9;
    private double sosError_;
    public double SosError {
      get { return sosError_; }
      set {
        sosError_ = value;
      }
    }

    #endregion

    #region Equality

    /// <summary>
    /// The as cast yields null for null or for any other type, and the typed overload then returns
    /// false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as CumulantsResult);
    }

    public bool Equals(CumulantsResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality compares content ordinally, not by reference.
      if (ErrorMessage != other.ErrorMessage) return false;
      if (ResultType != other.ResultType) return false;
      // The bitwise comparer compares raw bit patterns. A NaN equals a NaN with identical bits,
      // and 0.0 differs from -0.0, unlike the == operator.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DecayTime, other.DecayTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PercentPolyD, other.PercentPolyD)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Radius, other.Radius)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DiffCoeff, other.DiffCoeff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Baseline, other.Baseline)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Amplitude, other.Amplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SosError, other.SosError)) return false;
      // The static object.Equals treats two null sets as equal, so messages with no unknown fields
      // pass this last check.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-default field. Equal messages have identical
    /// fields, so their hashes match. For example, with only Radius set the result is 1 ^
    /// hash(Radius).
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (ResultType != 0) hash ^= ResultType.GetHashCode();
      if (DecayTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DecayTime);
      if (PercentPolyD != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PercentPolyD);
      if (Radius != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Radius);
      if (DiffCoeff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DiffCoeff);
      if (Baseline != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Baseline);
      if (Amplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Amplitude);
      if (SosError != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SosError);
      // Unknown fields contribute only when some were actually captured.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      // Returns JSON text for logs and debugging, not the binary form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Fields are emitted in ascending field number, then any unknown fields. Each tag byte is
    /// field number × 8 + wire type.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ErrorMessage.Length != 0) {
        // Tag 10 is 1 × 8 + 2: field 1, length-delimited. WriteString emits a varint byte count
        // and then the UTF-8 bytes.
        output.WriteRawTag(10);
        output.WriteString(ErrorMessage);
      }
      if (ResultType != 0) {
        // Tag 16 is 2 × 8 + 0: field 2 as a varint. The enum is written as its int value.
        output.WriteRawTag(16);
        output.WriteEnum((int) ResultType);
      }
      // -0.0 != 0D is false, so negative zero is skipped and reads back as +0.0. A NaN compares
      // unequal to 0 and is written.
      if (DecayTime != 0D) {
        // Tag 25 is 3 × 8 + 1: field 3 as a fixed 64-bit value. Tags 33 through 73 step by 8 for
        // fields 4 to 9 with the same wire type.
        output.WriteRawTag(25);
        output.WriteDouble(DecayTime);
      }
      if (PercentPolyD != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(PercentPolyD);
      }
      if (Radius != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(Radius);
      }
      if (DiffCoeff != 0D) {
        output.WriteRawTag(49);
        output.WriteDouble(DiffCoeff);
      }
      if (Baseline != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(Baseline);
      }
      if (Amplitude != 0D) {
        output.WriteRawTag(65);
        output.WriteDouble(Amplitude);
      }
      if (SosError != 0D) {
        output.WriteRawTag(73);
        output.WriteDouble(SosError);
      }
      // Appending the captured unknown fields lets data for tags this class does not know survive
      // a read-then-write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Mirrors InternalWriteTo condition by condition. For example, ErrorMessage "ab" and DecayTime
    /// 1.5 with every other field at its default gives (1 + 1 + 2) + (1 + 8) = 13 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorMessage.Length != 0) {
        // The leading 1 is the tag byte; every field number here is below 16, so each tag fits in
        // one byte. ComputeStringSize adds the length prefix and the UTF-8 byte count.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (ResultType != 0) {
        // ComputeEnumSize returns the varint length of the int value, and a negative value takes
        // 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResultType);
      }
      if (DecayTime != 0D) {
        // One tag byte plus eight bytes for the double, whatever its value.
        size += 1 + 8;
      }
      if (PercentPolyD != 0D) {
        size += 1 + 8;
      }
      if (Radius != 0D) {
        size += 1 + 8;
      }
      if (DiffCoeff != 0D) {
        size += 1 + 8;
      }
      if (Baseline != 0D) {
        size += 1 + 8;
      }
      if (Amplitude != 0D) {
        size += 1 + 8;
      }
      if (SosError != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Only non-default fields of other overwrite this one, so merging cannot reset a field to its
    /// default. If this.Radius is 2 and other.Radius is 0, Radius stays 2. A null other changes
    /// nothing.
    /// </summary>
    public void MergeFrom(CumulantsResult other) {
      if (other == null) {
        return;
      }
      if (other.ErrorMessage.Length != 0) {
        // Assigning through the setter keeps the non-null check in force.
        ErrorMessage = other.ErrorMessage;
      }
      if (other.ResultType != 0) {
        ResultType = other.ResultType;
      }
      if (other.DecayTime != 0D) {
        DecayTime = other.DecayTime;
      }
      if (other.PercentPolyD != 0D) {
        PercentPolyD = other.PercentPolyD;
      }
      if (other.Radius != 0D) {
        Radius = other.Radius;
      }
      if (other.DiffCoeff != 0D) {
        DiffCoeff = other.DiffCoeff;
      }
      if (other.Baseline != 0D) {
        Baseline = other.Baseline;
      }
      if (other.Amplitude != 0D) {
        Amplitude = other.Amplitude;
      }
      if (other.SosError != 0D) {
        SosError = other.SosError;
      }
      // Combines both unknown-field sets; the result stays null when neither side has any.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      // Reads into the current values rather than clearing them first, so fields absent from the
      // input keep what they held.
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input. Each known tag overwrites its
    /// field, so when a field number appears twice the last value wins.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
          default:
            // This catches both unrecognised field numbers and known numbers arriving with another
            // wire type. For example, field 3 sent as a varint has tag 24 and is stored here
            // instead of in DecayTime.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 16: {
            // ReadEnum yields an int, and the cast keeps numbers that name no enum member as raw
            // values.
            ResultType = (global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType) input.ReadEnum();
            break;
          }
          case 25: {
            // ReadDouble consumes exactly eight little-endian bytes.
            DecayTime = input.ReadDouble();
            break;
          }
          case 33: {
            PercentPolyD = input.ReadDouble();
            break;
          }
          case 41: {
            Radius = input.ReadDouble();
            break;
          }
          case 49: {
            DiffCoeff = input.ReadDouble();
            break;
          }
          case 57: {
            Baseline = input.ReadDouble();
            break;
          }
          case 65: {
            Amplitude = input.ReadDouble();
            break;
          }
          case 73: {
            SosError = input.ReadDouble();
            break;
          }
        }
    }
    #endregion
  }

  /// <summary>
  /// Holds five doubles as fields 1 to 5, each with the fixed 64-bit wire type. A non-default field
  /// costs exactly 9 bytes, so a message is at most 45 bytes plus unknown fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class RawResultDataPoint : pb::IMessage<RawResultDataPoint>, pb::IBufferMessage {
    /// <summary>
    /// Creates one fresh instance per parse and is shared through the static Parser property.
    /// </summary>
    private static readonly pb::MessageParser<RawResultDataPoint> _parser = new pb::MessageParser<RawResultDataPoint>(() => new RawResultDataPoint());
    private pb::UnknownFieldSet _unknownFields;

    #region Properties
    public static pb::MessageParser<RawResultDataPoint> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 picks this message's position among the file descriptor's message types.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CalculatedResultReflection.Descriptor.MessageTypes[1]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    #endregion

    #region Constructors
    public RawResultDataPoint() {
    }

    /// <summary>
    /// All five fields are doubles, so assignment copies them by value. Only the unknown-field set
    /// needs a real clone.
    /// </summary>
    public RawResultDataPoint(RawResultDataPoint other) : this() {
      pctIntensity_ = other.pctIntensity_;
      pctMass_ = other.pctMass_;
      pctNumber_ = other.pctNumber_;
      decayTime_ = other.decayTime_;
      radius_ = other.radius_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public RawResultDataPoint Clone() {
      return new RawResultDataPoint(this);
    }
    #endregion

    #region Fields
    /// <summary>Field number for the "PctIntensity" field.</summary>
    public const int PctIntensityFieldNumber = 1;
    private double pctIntensity_;
    public double PctIntensity {
      get { return pctIntensity_; }
      set {
        pctIntensity_ = value;
      }
    }

    /// <summary>Field number for the "PctMass" field.</summary>
    public const int PctMassFieldNumber = 2;
    private double pctMass_;
    public double PctMass {
      get { return pctMass_; }
      set {
        pctMass_ = value;
      }
    }

    /// <summary>Field number for the "PctNumber" field.</summary>
    public const int PctNumberFieldNumber = 3;
    private double pctNumber_;
    public double PctNumber {
      get { return pctNumber_; }
      set {
        pctNumber_ = value;
      }
    }

    /// <summary>Field number for the "DecayTime" field.</summary>
    public const int DecayTimeFieldNumber = 4;
    /// <summary>
    /// DecayTime is field 4 here but field 3 in CumulantsResult. Field numbers belong to each
    /// message, so the same name does not mean the same bytes.
    /// </summary>
    private double decayTime_;
    public double DecayTime {
      get { return decayTime_; }
      set {
        decayTime_ = value;
      }
    }

    /// <summary>Field number for the "Radius" field.</summary>
    public const int RadiusFieldNumber = 5;
    private double radius_;
    public double Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    #endregion

    #region Equality

    public override bool Equals(object other) {
      return Equals(other as RawResultDataPoint);
    }

    /// <summary>
    /// Compares every double by bit pattern, so -0.0 and 0.0 differ and matching NaN bits are
    /// equal.
    /// </summary>
    public bool Equals(RawResultDataPoint other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PctIntensity, other.PctIntensity)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PctMass, other.PctMass)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PctNumber, other.PctNumber)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DecayTime, other.DecayTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Radius, other.Radius)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Fields left at 0.0 are skipped, matching the rule that a default value is treated as absent.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (PctIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PctIntensity);
      if (PctMass != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PctMass);
      if (PctNumber != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PctNumber);
      if (DecayTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DecayTime);
      if (Radius != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Radius);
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
    /// Tags are 9, 17, 25, 33 and 41: fields 1 to 5 × 8 + 1, all fixed 64-bit.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (PctIntensity != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(PctIntensity);
      }
      if (PctMass != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(PctMass);
      }
      if (PctNumber != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(PctNumber);
      }
      if (DecayTime != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(DecayTime);
      }
      // -0.0 != 0D is false, so negative zero in any of these doubles is skipped, like zero.
      if (Radius != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(Radius);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// For example, PctIntensity 40 and Radius 3 with the rest at 0.0 gives 2 × (1 + 8) = 18 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (PctIntensity != 0D) {
        size += 1 + 8;
      }
      if (PctMass != 0D) {
        size += 1 + 8;
      }
      if (PctNumber != 0D) {
        size += 1 + 8;
      }
      if (DecayTime != 0D) {
        size += 1 + 8;
      }
      if (Radius != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Copies only the non-zero doubles of other, so a zero in other never clears a value here.
    /// </summary>
    public void MergeFrom(RawResultDataPoint other) {
      if (other == null) {
        return;
      }
      if (other.PctIntensity != 0D) {
        PctIntensity = other.PctIntensity;
      }
      if (other.PctMass != 0D) {
        PctMass = other.PctMass;
      }
      if (other.PctNumber != 0D) {
        PctNumber = other.PctNumber;
      }
      if (other.DecayTime != 0D) {
        DecayTime = other.DecayTime;
      }
      if (other.Radius != 0D) {
        Radius = other.Radius;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// A tag 25 here fills PctNumber, whereas in CumulantsResult the same tag fills DecayTime.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
          default:
            // Unrecognised or mistyped tags are kept whole and re-emitted by InternalWriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            PctIntensity = input.ReadDouble();
            break;
          }
          case 17: {
            PctMass = input.ReadDouble();
            break;
          }
          case 25: {
            PctNumber = input.ReadDouble();
            break;
          }
          case 33: {
            DecayTime = input.ReadDouble();
            break;
          }
          case 41: {
            Radius = input.ReadDouble();
            break;
          }
        }
    }
    #endregion
  }

  /// <summary>
  /// Holds an error message, a result type and the Pc double. Fields 1 and 2 match CumulantsResult,
  /// and Pc shares tag 25 with CumulantsResult's DecayTime. Parsing CumulantsResult bytes with this
  /// class would therefore put DecayTime into Pc and keep fields 4 to 9 as unknown fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ParticleConcentrationResult : pb::IMessage<ParticleConcentrationResult>, pb::IBufferMessage {
    /// <summary>
    /// Creates one fresh instance per parse and is shared through the static Parser property.
    /// </summary>
    private static readonly pb::MessageParser<ParticleConcentrationResult> _parser = new pb::MessageParser<ParticleConcentrationResult>(() => new ParticleConcentrationResult());
    private pb::UnknownFieldSet _unknownFields;

    #region Properties
    public static pb::MessageParser<ParticleConcentrationResult> Parser { get { return _parser; } }
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 picks this message's position among the file descriptor's message types.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CalculatedResultReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    #endregion

    #region Constructors
    public ParticleConcentrationResult() {
    }

    /// <summary>
    /// Fields are copied by value and the string is immutable. The unknown-field set is cloned so
    /// the copies stay independent.
    /// </summary>
    public ParticleConcentrationResult(ParticleConcentrationResult other) : this() {
      errorMessage_ = other.errorMessage_;
      resultType_ = other.resultType_;
      pc_ = other.pc_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public ParticleConcentrationResult Clone() {
      return new ParticleConcentrationResult(this);
    }
    #endregion

    #region Fields
    /// <summary>Field number for the "ErrorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 1;
    private string errorMessage_ = "";
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        // Rejects null with ArgumentNullException, so the Length checks below never see null.
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ResultType" field.</summary>
    public const int ResultTypeFieldNumber = 2;
    private global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType resultType_ = 0;
    public global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType ResultType {
      get { return resultType_; }
      set {
        resultType_ = value;
      }
    }

    /// <summary>Field number for the "Pc" field.</summary>
    public const int PcFieldNumber = 3;
    /// <summary>
    /// Defaults to 0.0, which is never written and is skipped by MergeFrom.
    /// </summary>
    private double pc_;
    public double Pc {
      get { return pc_; }
      set {
        pc_ = value;
      }
    }

    #endregion

    #region Equality

    public override bool Equals(object other) {
      return Equals(other as ParticleConcentrationResult);
    }

    /// <summary>
    /// The error message compares by content, the enum by value and Pc by bit pattern, then the
    /// unknown fields.
    /// </summary>
    public bool Equals(ParticleConcentrationResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorMessage != other.ErrorMessage) return false;
      if (ResultType != other.ResultType) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Pc, other.Pc)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Only non-default fields change the hash from its starting value of 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (ResultType != 0) hash ^= ResultType.GetHashCode();
      if (Pc != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Pc);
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
    /// Writes tags 10, 16 and 25 in that order. An instance with every field at its default and no
    /// unknown fields writes nothing at all.
    /// </summary>
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorMessage);
      }
      if (ResultType != 0) {
        output.WriteRawTag(16);
        output.WriteEnum((int) ResultType);
      }
      if (Pc != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(Pc);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// For example, ErrorMessage "" with ResultType 0 and Pc 0.0 gives 0 bytes. Setting only Pc to
    /// 2.0 gives 1 + 8 = 9.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (ResultType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResultType);
      }
      if (Pc != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// A null other is ignored, and default values in other leave the matching fields here
    /// unchanged.
    /// </summary>
    public void MergeFrom(ParticleConcentrationResult other) {
      if (other == null) {
        return;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.ResultType != 0) {
        ResultType = other.ResultType;
      }
      if (other.Pc != 0D) {
        Pc = other.Pc;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads until ReadTag returns 0. Repeated tags overwrite earlier values, and anything else
    /// goes into the unknown-field set.
    /// </summary>
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            ErrorMessage = input.ReadString();
            break;
          }
          case 16: {
            // The cast keeps enum numbers that name no member as raw values, so they are written
            // back unchanged.
            ResultType = (global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType) input.ReadEnum();
            break;
          }
          case 25: {
            Pc = input.ReadDouble();
            break;
          }
        }
    }
    #endregion
  }

  #endregion

}

#endregion Designer generated code
