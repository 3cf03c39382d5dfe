/*
 * Two message types for calculated results that read and write the Protocol Buffers binary format.
 * PeakValue holds eight numeric fields and an optional nested ParticleConcentrationResult.
 * RegularizationResults holds an error text, a result type and five repeated fields, three of
 * which are lists of PeakValue decoded with PeakValue.Parser. In both types, InternalWriteTo and
 * CalculateSize skip fields at their default value and must agree byte for byte, because the size
 * is used to frame nested messages. InternalMergeFrom reads tags until input ends and keeps
 * unrecognised ones, and MergeFrom(other) overlays non-default values and appends lists. Equals
 * and GetHashCode cover every field, including the unknown-field set.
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
  /// A mutable record of one peak. Its scalar fields default to zero, and zero is treated as
  /// absent, so a field set to 0 looks the same as an unset field after a write and read. The
  /// nested concentration result is a reference, so null marks it as absent.
  /// </summary>
  public sealed class PeakValue : pb::IMessage<PeakValue>, pb::IBufferMessage {
    /// <summary>
    /// Builds an empty PeakValue for each parse. RegularizationResults also uses it through its
    /// three peak-list codecs.
    /// </summary>
    private static readonly pb::MessageParser<PeakValue> _parser = new pb::MessageParser<PeakValue>(() => new PeakValue());
    /// <summary>
    /// Holds fields whose tags InternalMergeFrom does not recognise. It stays null until one
    /// arrives, and is then cloned, merged, compared, hashed and written back out, so such data
    /// survives a read and write.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PeakValue> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes entry 3 of the file descriptor's message list, so it depends on the order of message
      // types in the reflection descriptor.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CalculatedResultReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PeakValue() {
    }

    /// <summary>
    /// Scalars are copied by value. The nested message is cloned, or left null if the source has
    /// none, so changing the copy's nested result does not change the source's.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PeakValue(PeakValue other) : this() {
      pctIntensity_ = other.pctIntensity_;
      pctMass_ = other.pctMass_;
      pctNumber_ = other.pctNumber_;
      decayTime_ = other.decayTime_;
      radius_ = other.radius_;
      firstRawDataIndex_ = other.firstRawDataIndex_;
      numRawDataPoints_ = other.numRawDataPoints_;
      pctPolyDisp_ = other.pctPolyDisp_;
      particleConcentration_ = other.particleConcentration_ != null ? other.particleConcentration_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PeakValue Clone() {
      return new PeakValue(this);
    }

    /// <summary>Field number for the "pctIntensity" field.</summary>
    public const int PctIntensityFieldNumber = 1;
    /// <summary>
    /// The setters here and below store the value as given, with no range check, so negative values
    /// and NaN are accepted and serialised.
    /// </summary>
    private double pctIntensity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PctIntensity {
      get { return pctIntensity_; }
      set {
        pctIntensity_ = value;
      }
    }

    /// <summary>Field number for the "pctMass" field.</summary>
    public const int PctMassFieldNumber = 2;
    private double pctMass_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PctMass {
      get { return pctMass_; }
      set {
        pctMass_ = value;
      }
    }

    /// <summary>Field number for the "pctNumber" field.</summary>
    public const int PctNumberFieldNumber = 3;
    private double pctNumber_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PctNumber {
      get { return pctNumber_; }
      set {
        pctNumber_ = value;
      }
    }

    /// <summary>Field number for the "decayTime" field.</summary>
    public const int DecayTimeFieldNumber = 4;
    private double decayTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double DecayTime {
      get { return decayTime_; }
      set {
        decayTime_ = value;
      }
    }

    /// <summary>Field number for the "radius" field.</summary>
    public const int RadiusFieldNumber = 5;
    private double radius_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Radius {
      get { return radius_; }
      set {
        radius_ = value;
      }
    }

    /// <summary>Field number for the "firstRawDataIndex" field.</summary>
    public const int FirstRawDataIndexFieldNumber = 6;
    /// <summary>
    /// Written as a varint. A small value such as 300 costs two bytes, while a negative int32
    /// always takes ten under the protobuf encoding.
    /// </summary>
    private int firstRawDataIndex_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FirstRawDataIndex {
      get { return firstRawDataIndex_; }
      set {
        firstRawDataIndex_ = value;
      }
    }

    /// <summary>Field number for the "numRawDataPoints" field.</summary>
    public const int NumRawDataPointsFieldNumber = 7;
    private int numRawDataPoints_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumRawDataPoints {
      get { return numRawDataPoints_; }
      set {
        numRawDataPoints_ = value;
      }
    }

    /// <summary>Field number for the "pctPolyDisp" field.</summary>
    public const int PctPolyDispFieldNumber = 8;
    private double pctPolyDisp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PctPolyDisp {
      get { return pctPolyDisp_; }
      set {
        pctPolyDisp_ = value;
      }
    }

    /// <summary>Field number for the "particleConcentration" field.</summary>
    public const int ParticleConcentrationFieldNumber = 9;
    /// <summary>
    /// Unlike the scalars, this field's presence is tracked: null is absent, while a non-null
    /// instance is written even if all its own fields are zero.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationResult particleConcentration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationResult ParticleConcentration {
      get { return particleConcentration_; }
      set {
        particleConcentration_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as PeakValue);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PeakValue other) {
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
      if (FirstRawDataIndex != other.FirstRawDataIndex) return false;
      if (NumRawDataPoints != other.NumRawDataPoints) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PctPolyDisp, other.PctPolyDisp)) return false;
      // object.Equals handles null on either side before it defers to the nested type's own
      // Equals.
      if (!object.Equals(ParticleConcentration, other.ParticleConcentration)) return false;
      // Unknown fields count as well. Two peaks with equal known values but different unrecognised
      // data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default fields, so an empty peak hashes to 1. XOR ignores
      // position, so swapping equal-hashing values between two fields keeps the hash, though
      // Equals still tells them apart.
      int hash = 1;
      if (PctIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PctIntensity);
      if (PctMass != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PctMass);
      if (PctNumber != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PctNumber);
      if (DecayTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DecayTime);
      if (Radius != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Radius);
      if (FirstRawDataIndex != 0) hash ^= FirstRawDataIndex.GetHashCode();
      if (NumRawDataPoints != 0) hash ^= NumRawDataPoints.GetHashCode();
      if (PctPolyDisp != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PctPolyDisp);
      if (particleConcentration_ != null) hash ^= ParticleConcentration.GetHashCode();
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
      // Fields go out in field-number order, each as tag = field << 3 | wire type. For example, 9
      // is field 1 with wire type 1 (fixed 64-bit), 48 is field 6 with wire type 0 (varint), and
      // 74 is field 9 with wire type 2 (length-delimited). A value of -0.0 passes the != 0D test
      // as zero, so it is skipped and reads back as 0.0.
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
      if (Radius != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(Radius);
      }
      if (FirstRawDataIndex != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(FirstRawDataIndex);
      }
      if (NumRawDataPoints != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(NumRawDataPoints);
      }
      if (PctPolyDisp != 0D) {
        output.WriteRawTag(65);
        output.WriteDouble(PctPolyDisp);
      }
      if (particleConcentration_ != null) {
        output.WriteRawTag(74);
        // Writes a length prefix and then the nested bytes, using the nested type's size
        // calculation for the prefix.
        output.WriteMessage(ParticleConcentration);
      }
      // Unknown fields are appended after all known fields, so the output order differs from the
      // input order when they were interleaved.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must add up exactly what InternalWriteTo emits. A double costs 1 tag byte plus 8 data
      // bytes. An int costs 1 plus its varint length, so FirstRawDataIndex = 300 adds 3, and a
      // peak with only Radius and that index set totals 12.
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
      if (FirstRawDataIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FirstRawDataIndex);
      }
      if (NumRawDataPoints != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumRawDataPoints);
      }
      if (PctPolyDisp != 0D) {
        size += 1 + 8;
      }
      if (particleConcentration_ != null) {
        // ComputeMessageSize includes the nested length prefix, so an empty nested result still
        // adds 2 bytes: the tag and a zero length.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ParticleConcentration);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PeakValue other) {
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
      if (other.FirstRawDataIndex != 0) {
        FirstRawDataIndex = other.FirstRawDataIndex;
      }
      if (other.NumRawDataPoints != 0) {
        NumRawDataPoints = other.NumRawDataPoints;
      }
      if (other.PctPolyDisp != 0D) {
        PctPolyDisp = other.PctPolyDisp;
      }
      if (other.particleConcentration_ != null) {
        // The nested result is merged field by field, not replaced. An empty instance is created
        // first when this peak has none, so other's instance is not installed here.
        if (particleConcentration_ == null) {
          ParticleConcentration = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationResult();
        }
        ParticleConcentration.MergeFrom(other.ParticleConcentration);
      }
      // The merge returns the set to keep, which may be a new object when this side had none, so
      // it must be assigned back.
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
            // Tags not listed below go to the unknown set instead of raising an error. This
            // includes a known field number sent with another wire type, such as field 1 as a
            // varint (tag 8).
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
          case 48: {
            FirstRawDataIndex = input.ReadInt32();
            break;
          }
          case 56: {
            NumRawDataPoints = input.ReadInt32();
            break;
          }
          case 65: {
            PctPolyDisp = input.ReadDouble();
            break;
          }
          case 74: {
            // Repeated occurrences of tag 74 merge into the same nested instance, which matches
            // how MergeFrom(PeakValue) treats this field.
            if (particleConcentration_ == null) {
              ParticleConcentration = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationResult();
            }
            input.ReadMessage(ParticleConcentration);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Groups an error text and result type with the raw points, the three peak lists and the fit
  /// values. The list properties have getters only, so callers fill them in place and cannot
  /// replace them.
  /// </summary>
  public sealed class RegularizationResults : pb::IMessage<RegularizationResults>, pb::IBufferMessage {
    private static readonly pb::MessageParser<RegularizationResults> _parser = new pb::MessageParser<RegularizationResults>(() => new RegularizationResults());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RegularizationResults> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CalculatedResultReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RegularizationResults() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RegularizationResults(RegularizationResults other) : this() {
      errorMessage_ = other.errorMessage_;
      resultType_ = other.resultType_;
      // Each list is cloned, so adding to or removing from the copy's lists leaves the source's
      // lists unchanged.
      rawResults_ = other.rawResults_.Clone();
      intensityPeaks_ = other.intensityPeaks_.Clone();
      massPeaks_ = other.massPeaks_.Clone();
      numberPeaks_ = other.numberPeaks_.Clone();
      fitValues_ = other.fitValues_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RegularizationResults Clone() {
      return new RegularizationResults(this);
    }

    /// <summary>Field number for the "errorMessage" field.</summary>
    public const int ErrorMessageFieldNumber = 1;
    /// <summary>
    /// Starts as an empty string, and the setter throws on null. Code elsewhere can therefore read
    /// ErrorMessage.Length without a null check, and length 0 counts as absent.
    /// </summary>
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "resultType" field.</summary>
    public const int ResultTypeFieldNumber = 2;
    /// <summary>
    /// OkResult is the default. It is never written, hashed or merged over, so merging a source
    /// whose ResultType is OkResult cannot reset a non-OK value here.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType resultType_ = global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType.OkResult;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType ResultType {
      get { return resultType_; }
      set {
        resultType_ = value;
      }
    }

    /// <summary>Field number for the "rawResults" field.</summary>
    public const int RawResultsFieldNumber = 3;
    /// <summary>
    /// 26 is field 3 with wire type 2. Each point is written as its own tagged, length-prefixed
    /// entry and read back with RawResultDataPoint.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RawResultDataPoint> _repeated_rawResults_codec
        = pb::FieldCodec.ForMessage(26, global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RawResultDataPoint.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RawResultDataPoint> rawResults_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RawResultDataPoint>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RawResultDataPoint> RawResults {
      get { return rawResults_; }
    }

    /// <summary>Field number for the "intensityPeaks" field.</summary>
    public const int IntensityPeaksFieldNumber = 4;
    /// <summary>
    /// The three peak codecs differ only in tag (34, 42, 50 for fields 4, 5, 6), and this is all
    /// that keeps the intensity, mass and number lists apart on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> _repeated_intensityPeaks_codec
        = pb::FieldCodec.ForMessage(34, global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> intensityPeaks_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> IntensityPeaks {
      get { return intensityPeaks_; }
    }

    /// <summary>Field number for the "massPeaks" field.</summary>
    public const int MassPeaksFieldNumber = 5;
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> _repeated_massPeaks_codec
        = pb::FieldCodec.ForMessage(42, global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> massPeaks_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> MassPeaks {
      get { return massPeaks_; }
    }

    /// <summary>Field number for the "numberPeaks" field.</summary>
    public const int NumberPeaksFieldNumber = 6;
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> _repeated_numberPeaks_codec
        = pb::FieldCodec.ForMessage(50, global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> numberPeaks_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.PeakValue> NumberPeaks {
      get { return numberPeaks_; }
    }

    /// <summary>Field number for the "fitValues" field.</summary>
    public const int FitValuesFieldNumber = 7;
    /// <summary>
    /// 58 is field 7 with wire type 2, so the doubles are written packed: one tag, one length, then
    /// 8 bytes each. Three values take 1 + 1 + 24 = 26 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_fitValues_codec
        = pb::FieldCodec.ForDouble(58);
    private readonly pbc::RepeatedField<double> fitValues_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> FitValues {
      get { return fitValues_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RegularizationResults);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RegularizationResults other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared ordinally, and each list must match in length and element order, so
      // the same peaks in a different order are not equal.
      if (ErrorMessage != other.ErrorMessage) return false;
      if (ResultType != other.ResultType) return false;
      if(!rawResults_.Equals(other.rawResults_)) return false;
      if(!intensityPeaks_.Equals(other.intensityPeaks_)) return false;
      if(!massPeaks_.Equals(other.massPeaks_)) return false;
      if(!numberPeaks_.Equals(other.numberPeaks_)) return false;
      if(!fitValues_.Equals(other.fitValues_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The lists are hashed even when empty, unlike the two scalar fields, which are skipped at
      // their defaults.
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (ResultType != global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType.OkResult) hash ^= ResultType.GetHashCode();
      hash ^= rawResults_.GetHashCode();
      hash ^= intensityPeaks_.GetHashCode();
      hash ^= massPeaks_.GetHashCode();
      hash ^= numberPeaks_.GetHashCode();
      hash ^= fitValues_.GetHashCode();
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
      // 10 is field 1 as a length-delimited string, and 16 is field 2 as a varint enum. Both are
      // skipped at their defaults.
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ErrorMessage);
      }
      if (ResultType != global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType.OkResult) {
        output.WriteRawTag(16);
        output.WriteEnum((int) ResultType);
      }
      // Empty lists write nothing. Otherwise each codec emits its tag for each element, or once
      // for the packed doubles.
      rawResults_.WriteTo(ref output, _repeated_rawResults_codec);
      intensityPeaks_.WriteTo(ref output, _repeated_intensityPeaks_codec);
      massPeaks_.WriteTo(ref output, _repeated_massPeaks_codec);
      numberPeaks_.WriteTo(ref output, _repeated_numberPeaks_codec);
      fitValues_.WriteTo(ref output, _repeated_fitValues_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // ComputeStringSize counts the UTF-8 byte length plus its own length prefix, so "abc" adds 1
      // + 1 + 3 = 5.
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (ResultType != global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType.OkResult) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResultType);
      }
      // Each list adds its size through the same codec that writes it, so tag and packing choices
      // stay consistent between sizing and writing.
      size += rawResults_.CalculateSize(_repeated_rawResults_codec);
      size += intensityPeaks_.CalculateSize(_repeated_intensityPeaks_codec);
      size += massPeaks_.CalculateSize(_repeated_massPeaks_codec);
      size += numberPeaks_.CalculateSize(_repeated_numberPeaks_codec);
      size += fitValues_.CalculateSize(_repeated_fitValues_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RegularizationResults other) {
      if (other == null) {
        return;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      if (other.ResultType != global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType.OkResult) {
        ResultType = other.ResultType;
      }
      rawResults_.Add(other.rawResults_);
      intensityPeaks_.Add(other.intensityPeaks_);
      massPeaks_.Add(other.massPeaks_);
      numberPeaks_.Add(other.numberPeaks_);
      fitValues_.Add(other.fitValues_);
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
            ErrorMessage = input.ReadString();
            break;
          }
          case 16: {
            // The cast accepts any integer, so an enum number not defined in ResultType is kept as
            // its raw value instead of being rejected.
            ResultType = (global::TORRETO.Dynamo.ProtocolBuffers.Common.ResultType) input.ReadEnum();
            break;
          }
          case 26: {
            // Each tag 26 adds one point. Points may arrive interleaved with other fields and
            // still keep their relative order.
            rawResults_.AddEntriesFrom(ref input, _repeated_rawResults_codec);
            break;
          }
          case 34: {
            intensityPeaks_.AddEntriesFrom(ref input, _repeated_intensityPeaks_codec);
            break;
          }
          case 42: {
            massPeaks_.AddEntriesFrom(ref input, _repeated_massPeaks_codec);
            break;
          }
          case 50: {
            numberPeaks_.AddEntriesFrom(ref input, _repeated_numberPeaks_codec);
            break;
          }
          // Accepts both the packed form (58) and a single unpacked double (57, field 7 with wire
          // type 1), so fit values written either way parse into the same list.
          case 58:
          case 57: {
            fitValues_.AddEntriesFrom(ref input, _repeated_fitValues_codec);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
