/*
 * Holds one report's instrument settings, run metadata and list of MeasurementResult entries as a
 * Google.Protobuf message, and converts it to and from the protobuf wire format. Values come in
 * through property setters, through MergeFrom of another instance, or through InternalMergeFrom
 * reading tags from a parse context. They go out through InternalWriteTo, and CalculateSize must
 * predict exactly the bytes that method writes. Scalars at their default (empty string, 0, false)
 * are skipped when writing, sizing, merging and hashing, so they read the same as unset; the one
 * exception is PressurizationAveragePressure, whose presence is tracked in bit 1 of _hasBits0.
 * Tags that match no field are kept in _unknownFields and written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Report {
#region Messages
/// <summary>
/// Implements IBufferMessage so the library's span-based reader and writer call InternalMergeFrom
/// and InternalWriteTo directly; each property pairs with a FieldNumber constant that fixes its tag
/// on the wire.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class ReportFields : pb::IMessage<ReportFields>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory builds an empty instance that parsing then fills through
  /// InternalMergeFrom, so every parsed message starts from all defaults.
  /// </summary>
  private static readonly pb::MessageParser<ReportFields> _parser = new pb::MessageParser<ReportFields>(() => new ReportFields());
  /// <summary>
  /// Collects tags that no case in InternalMergeFrom recognises; it stays null until the first such
  /// tag arrives, which is why every use checks for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  /// <summary>
  /// Presence bits; only bit value 1 is used, marking PressurizationAveragePressure as set, and no
  /// other field has presence tracking.
  /// </summary>
  private int _hasBits0;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ReportFields> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 14 into the message types of the file descriptor held by ReportReflection; it must
    // match this message's position there, or reflection and JSON formatting would describe the
    // wrong type.
    get { return global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportReflection.Descriptor.MessageTypes[14]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReportFields() {
  }

  /// <summary>
  /// Copies _hasBits0 so the copy reports the same presence; strings are immutable and can be
  /// shared, while the results list and unknown fields are cloned so later changes to one instance
  /// do not reach the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReportFields(ReportFields other) : this() {
    _hasBits0 = other._hasBits0;
    instrumentType_ = other.instrumentType_;
    serialNumber_ = other.serialNumber_;
    scatteringAngle_ = other.scatteringAngle_;
    laserWavelength_ = other.laserWavelength_;
    equilibrationTime_ = other.equilibrationTime_;
    collectionName_ = other.collectionName_;
    results_ = other.results_.Clone();
    percentDLSData_ = other.percentDLSData_;
    operator_ = other.operator_;
    comments_ = other.comments_;
    reportType_ = other.reportType_;
    zetaScatteringAngle_ = other.zetaScatteringAngle_;
    percentELSData_ = other.percentELSData_;
    generation_ = other.generation_;
    autoscaleACFs_ = other.autoscaleACFs_;
    hasTurbidityCalibration_ = other.hasTurbidityCalibration_;
    pressurizationAveragePressure_ = other.pressurizationAveragePressure_;
    pressurized_ = other.pressurized_;
    isUsingAdaptiveCollection_ = other.isUsingAdaptiveCollection_;
    sizeAsDiameter_ = other.sizeAsDiameter_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ReportFields Clone() {
    return new ReportFields(this);
  }

  /// <summary>
  /// Field 4 with wire type 2 (length-delimited) gives tag 4*8+2 = 34, the single byte written
  /// before InstrumentType and matched in InternalMergeFrom.
  /// </summary>
  public const int InstrumentTypeFieldNumber = 4;
  private string instrumentType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string InstrumentType {
    get { return instrumentType_; }
    set {
      // CheckNotNull throws on null, so the string fields are never null, which the Length checks
      // in hashing, writing and merging rely on.
      instrumentType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int SerialNumberFieldNumber = 5;
  private string serialNumber_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string SerialNumber {
    get { return serialNumber_; }
    set {
      serialNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Doubles use wire type 1 (fixed 64-bit), so the tag is 6*8+1 = 49.
  /// </summary>
  public const int ScatteringAngleFieldNumber = 6;
  private double scatteringAngle_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double ScatteringAngle {
    get { return scatteringAngle_; }
    set {
      scatteringAngle_ = value;
    }
  }

  public const int LaserWavelengthFieldNumber = 7;
  private double laserWavelength_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double LaserWavelength {
    get { return laserWavelength_; }
    set {
      laserWavelength_ = value;
    }
  }

  /// <summary>
  /// 13*8+1 = 105 is still below 128, so this tag fits in one byte.
  /// </summary>
  public const int EquilibrationTimeFieldNumber = 13;
  private double equilibrationTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double EquilibrationTime {
    get { return equilibrationTime_; }
    set {
      equilibrationTime_ = value;
    }
  }

  public const int CollectionNameFieldNumber = 14;
  private string collectionName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CollectionName {
    get { return collectionName_; }
    set {
      collectionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Tag 16*8+2 = 130 is above 127, so from this field on every tag needs two varint bytes on the
  /// wire.
  /// </summary>
  public const int ResultsFieldNumber = 16;
  /// <summary>
  /// Reads and writes each MeasurementResult as a length-delimited submessage under tag 130, with
  /// one tag per element.
  /// </summary>
  private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult> _repeated_results_codec
      = pb::FieldCodec.ForMessage(130, global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Parser);
  /// <summary>
  /// Readonly and exposed only through a getter: callers change its contents but cannot replace or
  /// null the list.
  /// </summary>
  private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult> results_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult> Results {
    get { return results_; }
  }

  /// <summary>
  /// 17*8+1 = 137 is written as bytes 137, 1: the low seven bits (9) with the continuation bit set
  /// give 137, and 137 &gt;&gt; 7 = 1.
  /// </summary>
  public const int PercentDLSDataFieldNumber = 17;
  private double percentDLSData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double PercentDLSData {
    get { return percentDLSData_; }
    set {
      percentDLSData_ = value;
    }
  }

  public const int OperatorFieldNumber = 18;
  private string operator_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Operator {
    get { return operator_; }
    set {
      operator_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int CommentsFieldNumber = 19;
  private string comments_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Comments {
    get { return comments_; }
    set {
      comments_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int ReportTypeFieldNumber = 31;
  /// <summary>
  /// The default 0 is ReportType.Size, so a Size report writes no bytes for this field.
  /// </summary>
  private global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields.Types.ReportType reportType_ = 0;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields.Types.ReportType ReportType {
    get { return reportType_; }
    set {
      reportType_ = value;
    }
  }

  /// <summary>
  /// 35*8+1 = 281 is written as 153, 2: 281 &amp; 127 = 25, plus 128 gives 153, and 281 &gt;&gt; 7
  /// = 2.
  /// </summary>
  public const int ZetaScatteringAngleFieldNumber = 35;
  private double zetaScatteringAngle_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double ZetaScatteringAngle {
    get { return zetaScatteringAngle_; }
    set {
      zetaScatteringAngle_ = value;
    }
  }

  public const int PercentELSDataFieldNumber = 36;
  private double percentELSData_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double PercentELSData {
    get { return percentELSData_; }
    set {
      percentELSData_ = value;
    }
  }

  /// <summary>
  /// Int32 values use varint wire type 0, giving tag 37*8 = 296.
  /// </summary>
  public const int GenerationFieldNumber = 37;
  private int generation_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Generation {
    get { return generation_; }
    set {
      generation_ = value;
    }
  }

  public const int AutoscaleACFsFieldNumber = 39;
  private bool autoscaleACFs_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool AutoscaleACFs {
    get { return autoscaleACFs_; }
    set {
      autoscaleACFs_ = value;
    }
  }

  public const int HasTurbidityCalibrationFieldNumber = 40;
  /// <summary>
  /// Stored and written as an int varint under tag 40*8 = 320, not as a bool.
  /// </summary>
  private int hasTurbidityCalibration_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HasTurbidityCalibration {
    get { return hasTurbidityCalibration_; }
    set {
      hasTurbidityCalibration_ = value;
    }
  }

  public const int PressurizationAveragePressureFieldNumber = 41;
  private double pressurizationAveragePressure_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double PressurizationAveragePressure {
    // Returns 0 while bit 1 is clear, even if the backing field still holds an earlier value.
    get { if ((_hasBits0 & 1) != 0) { return pressurizationAveragePressure_; } else { return 0D; } }
    set {
      // Setting any value, 0 included, marks the field present, so an explicit 0 is still written,
      // hashed and merged.
      _hasBits0 |= 1;
      pressurizationAveragePressure_ = value;
    }
  }
  /// <summary>Gets whether the "PressurizationAveragePressure" field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasPressurizationAveragePressure {
    get { return (_hasBits0 & 1) != 0; }
  }
  /// <summary>Clears the value of the "PressurizationAveragePressure" field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void ClearPressurizationAveragePressure() {
    // Only the bit is cleared; the old double stays in the backing field but the getter hides it.
    _hasBits0 &= ~1;
  }

  public const int PressurizedFieldNumber = 42;
  private bool pressurized_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Pressurized {
    get { return pressurized_; }
    set {
      pressurized_ = value;
    }
  }

  public const int IsUsingAdaptiveCollectionFieldNumber = 43;
  private bool isUsingAdaptiveCollection_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsUsingAdaptiveCollection {
    get { return isUsingAdaptiveCollection_; }
    set {
      isUsingAdaptiveCollection_ = value;
    }
  }

  public const int SizeAsDiameterFieldNumber = 44;
  private bool sizeAsDiameter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool SizeAsDiameter {
    get { return sizeAsDiameter_; }
    set {
      sizeAsDiameter_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast yields null for any other type, which the typed overload answers with false.
    return Equals(other as ReportFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ReportFields other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // Same instance is equal without comparing fields.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (InstrumentType != other.InstrumentType) return false;
    if (SerialNumber != other.SerialNumber) return false;
    // Bitwise comparison treats two NaNs with the same bits as equal and 0.0 and -0.0 as
    // different, unlike ==.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ScatteringAngle, other.ScatteringAngle)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LaserWavelength, other.LaserWavelength)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EquilibrationTime, other.EquilibrationTime)) return false;
    if (CollectionName != other.CollectionName) return false;
    // RepeatedField equality compares the count and then each element in order.
    if(!results_.Equals(other.results_)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PercentDLSData, other.PercentDLSData)) return false;
    if (Operator != other.Operator) return false;
    if (Comments != other.Comments) return false;
    if (ReportType != other.ReportType) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ZetaScatteringAngle, other.ZetaScatteringAngle)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PercentELSData, other.PercentELSData)) return false;
    if (Generation != other.Generation) return false;
    if (AutoscaleACFs != other.AutoscaleACFs) return false;
    if (HasTurbidityCalibration != other.HasTurbidityCalibration) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PressurizationAveragePressure, other.PressurizationAveragePressure)) return false;
    if (Pressurized != other.Pressurized) return false;
    if (IsUsingAdaptiveCollection != other.IsUsingAdaptiveCollection) return false;
    if (SizeAsDiameter != other.SizeAsDiameter) return false;
    // Static object.Equals handles a null _unknownFields on either side.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each non-default field; skipping defaults keeps equal messages,
    // which match on defaults, at equal hashes.
    int hash = 1;
    if (InstrumentType.Length != 0) hash ^= InstrumentType.GetHashCode();
    if (SerialNumber.Length != 0) hash ^= SerialNumber.GetHashCode();
    if (ScatteringAngle != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ScatteringAngle);
    if (LaserWavelength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LaserWavelength);
    if (EquilibrationTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EquilibrationTime);
    if (CollectionName.Length != 0) hash ^= CollectionName.GetHashCode();
    // The results list is always mixed in, even when empty.
    hash ^= results_.GetHashCode();
    if (PercentDLSData != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PercentDLSData);
    if (Operator.Length != 0) hash ^= Operator.GetHashCode();
    if (Comments.Length != 0) hash ^= Comments.GetHashCode();
    if (ReportType != 0) hash ^= ReportType.GetHashCode();
    if (ZetaScatteringAngle != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ZetaScatteringAngle);
    if (PercentELSData != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PercentELSData);
    if (Generation != 0) hash ^= Generation.GetHashCode();
    if (AutoscaleACFs != false) hash ^= AutoscaleACFs.GetHashCode();
    if (HasTurbidityCalibration != 0) hash ^= HasTurbidityCalibration.GetHashCode();
    // Uses the presence bit rather than a non-zero test, so an explicitly set 0 still contributes.
    if (HasPressurizationAveragePressure) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PressurizationAveragePressure);
    if (Pressurized != false) hash ^= Pressurized.GetHashCode();
    if (IsUsingAdaptiveCollection != false) hash ^= IsUsingAdaptiveCollection.GetHashCode();
    if (SizeAsDiameter != false) hash ^= SizeAsDiameter.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON for debugging output.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage sets up a WriteContext and calls InternalWriteTo.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field-number order, and default scalars are left out
    // entirely because readers treat absence as the default.
    if (InstrumentType.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(InstrumentType);
    }
    if (SerialNumber.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(SerialNumber);
    }
    if (ScatteringAngle != 0D) {
      output.WriteRawTag(49);
      output.WriteDouble(ScatteringAngle);
    }
    if (LaserWavelength != 0D) {
      output.WriteRawTag(57);
      output.WriteDouble(LaserWavelength);
    }
    if (EquilibrationTime != 0D) {
      output.WriteRawTag(105);
      output.WriteDouble(EquilibrationTime);
    }
    if (CollectionName.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(CollectionName);
    }
    // Writes nothing for an empty list; otherwise, for each element, tag 130 and then the
    // element's length-prefixed bytes.
    results_.WriteTo(ref output, _repeated_results_codec);
    if (PercentDLSData != 0D) {
      // Two-byte tag for field 17, the first double past field 15.
      output.WriteRawTag(137, 1);
      output.WriteDouble(PercentDLSData);
    }
    if (Operator.Length != 0) {
      output.WriteRawTag(146, 1);
      output.WriteString(Operator);
    }
    if (Comments.Length != 0) {
      output.WriteRawTag(154, 1);
      output.WriteString(Comments);
    }
    if (ReportType != 0) {
      output.WriteRawTag(248, 1);
      // The enum goes out as its int value in varint form.
      output.WriteEnum((int) ReportType);
    }
    if (ZetaScatteringAngle != 0D) {
      output.WriteRawTag(153, 2);
      output.WriteDouble(ZetaScatteringAngle);
    }
    if (PercentELSData != 0D) {
      output.WriteRawTag(161, 2);
      output.WriteDouble(PercentELSData);
    }
    if (Generation != 0) {
      output.WriteRawTag(168, 2);
      output.WriteInt32(Generation);
    }
    if (AutoscaleACFs != false) {
      output.WriteRawTag(184, 2);
      output.WriteBool(AutoscaleACFs);
    }
    if (HasTurbidityCalibration != 0) {
      output.WriteRawTag(192, 2);
      output.WriteInt32(HasTurbidityCalibration);
    }
    // Written by presence, not value: an explicit 0 produces 201, 2 (tag 329 = 41*8+1) followed by
    // eight zero bytes.
    if (HasPressurizationAveragePressure) {
      output.WriteRawTag(201, 2);
      output.WriteDouble(PressurizationAveragePressure);
    }
    if (Pressurized != false) {
      output.WriteRawTag(208, 2);
      output.WriteBool(Pressurized);
    }
    if (IsUsingAdaptiveCollection != false) {
      output.WriteRawTag(216, 2);
      output.WriteBool(IsUsingAdaptiveCollection);
    }
    if (SizeAsDiameter != false) {
      output.WriteRawTag(224, 2);
      output.WriteBool(SizeAsDiameter);
    }
    // Unknown fields go after the known ones so that unrecognised input survives a parse and
    // re-serialise.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must mirror InternalWriteTo branch for branch, counting tag bytes plus payload; a mismatch
    // would corrupt length prefixes when this message is nested.
    int size = 0;
    if (InstrumentType.Length != 0) {
      // One tag byte plus ComputeStringSize, which counts the length prefix and the UTF-8 bytes:
      // "abc" gives 1 + (1 + 3) = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(InstrumentType);
    }
    if (SerialNumber.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SerialNumber);
    }
    if (ScatteringAngle != 0D) {
      // One tag byte plus the fixed 8 bytes of a double.
      size += 1 + 8;
    }
    if (LaserWavelength != 0D) {
      size += 1 + 8;
    }
    if (EquilibrationTime != 0D) {
      size += 1 + 8;
    }
    if (CollectionName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CollectionName);
    }
    size += results_.CalculateSize(_repeated_results_codec);
    if (PercentDLSData != 0D) {
      // Field numbers 16 and up need two tag bytes, hence 2 + 8.
      size += 2 + 8;
    }
    if (Operator.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Operator);
    }
    if (Comments.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(Comments);
    }
    if (ReportType != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ReportType);
    }
    if (ZetaScatteringAngle != 0D) {
      size += 2 + 8;
    }
    if (PercentELSData != 0D) {
      size += 2 + 8;
    }
    if (Generation != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Generation);
    }
    if (AutoscaleACFs != false) {
      // A bool is a one-byte varint after its two-byte tag.
      size += 2 + 1;
    }
    if (HasTurbidityCalibration != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(HasTurbidityCalibration);
    }
    if (HasPressurizationAveragePressure) {
      size += 2 + 8;
    }
    if (Pressurized != false) {
      size += 2 + 1;
    }
    if (IsUsingAdaptiveCollection != false) {
      size += 2 + 1;
    }
    if (SizeAsDiameter != false) {
      size += 2 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ReportFields other) {
    // A null source is ignored rather than throwing.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite: if this holds "A" and other holds "", InstrumentType
    // stays "A"; the same rule applies to every scalar below.
    if (other.InstrumentType.Length != 0) {
      InstrumentType = other.InstrumentType;
    }
    if (other.SerialNumber.Length != 0) {
      SerialNumber = other.SerialNumber;
    }
    if (other.ScatteringAngle != 0D) {
      ScatteringAngle = other.ScatteringAngle;
    }
    if (other.LaserWavelength != 0D) {
      LaserWavelength = other.LaserWavelength;
    }
    if (other.EquilibrationTime != 0D) {
      EquilibrationTime = other.EquilibrationTime;
    }
    if (other.CollectionName.Length != 0) {
      CollectionName = other.CollectionName;
    }
    // Results are appended, not replaced: 2 existing entries plus 3 from other leave 5.
    results_.Add(other.results_);
    if (other.PercentDLSData != 0D) {
      PercentDLSData = other.PercentDLSData;
    }
    if (other.Operator.Length != 0) {
      Operator = other.Operator;
    }
    if (other.Comments.Length != 0) {
      Comments = other.Comments;
    }
    if (other.ReportType != 0) {
      ReportType = other.ReportType;
    }
    if (other.ZetaScatteringAngle != 0D) {
      ZetaScatteringAngle = other.ZetaScatteringAngle;
    }
    if (other.PercentELSData != 0D) {
      PercentELSData = other.PercentELSData;
    }
    if (other.Generation != 0) {
      Generation = other.Generation;
    }
    if (other.AutoscaleACFs != false) {
      AutoscaleACFs = other.AutoscaleACFs;
    }
    if (other.HasTurbidityCalibration != 0) {
      HasTurbidityCalibration = other.HasTurbidityCalibration;
    }
    // Copied by presence, so an explicit 0 in other overwrites this value and sets bit 1.
    if (other.HasPressurizationAveragePressure) {
      PressurizationAveragePressure = other.PressurizationAveragePressure;
    }
    if (other.Pressurized != false) {
      Pressurized = other.Pressurized;
    }
    if (other.IsUsingAdaptiveCollection != false) {
      IsUsingAdaptiveCollection = other.IsUsingAdaptiveCollection;
    }
    if (other.SizeAsDiameter != false) {
      SizeAsDiameter = other.SizeAsDiameter;
    }
    // Unknown fields from both instances are combined.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage calls InternalMergeFrom, so bytes are merged into the current values rather
    // than replacing the whole message.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any unmatched tag, including a known field number with an unexpected wire type, is
          // kept so it can be written back.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Each case is the full tag (field number * 8 + wire type); when a scalar tag appears more
        // than once, the last value read wins.
        case 34: {
          InstrumentType = input.ReadString();
          break;
        }
        case 42: {
          SerialNumber = input.ReadString();
          break;
        }
        case 49: {
          ScatteringAngle = input.ReadDouble();
          break;
        }
        case 57: {
          LaserWavelength = input.ReadDouble();
          break;
        }
        case 105: {
          EquilibrationTime = input.ReadDouble();
          break;
        }
        case 114: {
          CollectionName = input.ReadString();
          break;
        }
        case 130: {
          // Each occurrence adds its elements to the list, so repeated entries accumulate.
          results_.AddEntriesFrom(ref input, _repeated_results_codec);
          break;
        }
        // The decoded varint tag 137 corresponds to the two bytes 137, 1 written for field 17.
        case 137: {
          PercentDLSData = input.ReadDouble();
          break;
        }
        case 146: {
          Operator = input.ReadString();
          break;
        }
        case 154: {
          Comments = input.ReadString();
          break;
        }
        case 248: {
          // The cast keeps numbers not listed in ReportType, since a C# enum holds any int, so
          // such values are written back unchanged.
          ReportType = (global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportFields.Types.ReportType) input.ReadEnum();
          break;
        }
        case 281: {
          ZetaScatteringAngle = input.ReadDouble();
          break;
        }
        case 289: {
          PercentELSData = input.ReadDouble();
          break;
        }
        case 296: {
          Generation = input.ReadInt32();
          break;
        }
        case 312: {
          AutoscaleACFs = input.ReadBool();
          break;
        }
        case 320: {
          HasTurbidityCalibration = input.ReadInt32();
          break;
        }
        case 329: {
          // Going through the setter marks the field present even when the value read is 0.
          PressurizationAveragePressure = input.ReadDouble();
          break;
        }
        case 336: {
          Pressurized = input.ReadBool();
          break;
        }
        case 344: {
          IsUsingAdaptiveCollection = input.ReadBool();
          break;
        }
        case 352: {
          SizeAsDiameter = input.ReadBool();
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the ReportFields message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class Types {
    /// <summary>
    /// Wire values for ReportType; Size = 0 is the default and is never written.
    /// </summary>
    public enum ReportType {
      [pbr::OriginalName("Size")] Size = 0,
      [pbr::OriginalName("SizeMw")] SizeMw = 1,
      [pbr::OriginalName("Zeta")] Zeta = 2,
      [pbr::OriginalName("SizeZeta")] SizeZeta = 3,
      [pbr::OriginalName("SizePc")] SizePc = 4,
      [pbr::OriginalName("ZetaPc")] ZetaPc = 5,
    }

  }
  #endregion

}
#endregion

}

#endregion Designer generated code
