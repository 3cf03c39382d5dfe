/*
 * Holds seventeen settings for one electrokinetic light scattering measurement (doubles, flags and
 * three enums) and converts them to and from the protocol buffers binary format. Each value sits
 * in a private backing field behind a plain property. Writing goes from WriteTo through
 * InternalWriteTo, and CalculateSize predicts the byte count of that same output. Parsing goes
 * from Parser or MergeFrom(CodedInputStream) through InternalMergeFrom, one tag at a time.
 * Writing, sizing, hashing and merging all skip a field that holds its default (zero, false or the
 * enum's initial value), and tags the reader does not recognise are kept in _unknownFields so they
 * are written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Parameters {

  #region Messages
  /// <summary>
  /// Parameters for the Electrokinetic Light Scattering (ELS) mode of measurement.
  /// </summary>
  public sealed class ElsParameters : pb::IMessage<ElsParameters>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory makes an empty instance for each parse; the parsed bytes are
    /// then merged into it through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ElsParameters> _parser = new pb::MessageParser<ElsParameters>(() => new ElsParameters());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; it holds those fields so they are
    /// written back out unchanged after the known ones.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ElsParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the fifth entry of the file-level descriptor's message list, so this index has to
      // match the message's position in that descriptor for reflection and JSON formatting to
      // describe the right type.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParametersReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member that returns the same static descriptor, so code holding only an
      // IMessage reaches the same metadata.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElsParameters() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElsParameters(ElsParameters other) : this() {
      // Every field is a double, bool or enum, so plain assignment gives the copy its own values
      // and later changes to either object do not affect the other.
      zetaPotentialModel_ = other.zetaPotentialModel_;
      ionicStrength_ = other.ionicStrength_;
      useRhFromDlsMeasurement_ = other.useRhFromDlsMeasurement_;
      rH_ = other.rH_;
      electricFieldFrequency_ = other.electricFieldFrequency_;
      electricFieldMode_ = other.electricFieldMode_;
      currentAmplitude_ = other.currentAmplitude_;
      voltageAmplitude_ = other.voltageAmplitude_;
      elsCollectionPeriod_ = other.elsCollectionPeriod_;
      adaptiveElsCollectionOn_ = other.adaptiveElsCollectionOn_;
      adaptiveRelativeStdErrorThreshold_ = other.adaptiveRelativeStdErrorThreshold_;
      maxElsCollectionPeriod_ = other.maxElsCollectionPeriod_;
      shortNominalFieldStrength_ = other.shortNominalFieldStrength_;
      longNominalFieldStrength_ = other.longNominalFieldStrength_;
      adaptiveAbsoluteStdErrorThreshold_ = other.adaptiveAbsoluteStdErrorThreshold_;
      adaptiveFieldStrength_ = other.adaptiveFieldStrength_;
      nominalFieldStrength_ = other.nominalFieldStrength_;
      // The unknown-field set is cloned rather than assigned, so the copy does not share that
      // collection with the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ElsParameters Clone() {
      // Deep copy built through the copy constructor above.
      return new ElsParameters(this);
    }

    public const int ZetaPotentialModelFieldNumber = 1;
    /// <summary>
    /// Smoluchowski is this field's default: while the field holds it, the field is left out of the
    /// output, the hash and any merge.
    /// </summary>
    private ZetaPotentialModel zetaPotentialModel_ = ZetaPotentialModel.Smoluchowski;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ZetaPotentialModel ZetaPotentialModel {
      get { return zetaPotentialModel_; }
      set {
        zetaPotentialModel_ = value;
      }
    }

    public const int IonicStrengthFieldNumber = 2;
    /// <summary>
    /// A double left at 0 counts as unset and is not serialized; because -0.0 == 0.0 in C#, a
    /// negative zero is dropped too and reads back as 0.
    /// </summary>
    private double ionicStrength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double IonicStrength {
      get { return ionicStrength_; }
      set {
        ionicStrength_ = value;
      }
    }

    public const int UseRhFromDlsMeasurementFieldNumber = 3;
    private bool useRhFromDlsMeasurement_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool UseRhFromDlsMeasurement {
      get { return useRhFromDlsMeasurement_; }
      set {
        useRhFromDlsMeasurement_ = value;
      }
    }

    public const int RHFieldNumber = 4;
    private double rH_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double RH {
      get { return rH_; }
      set {
        rH_ = value;
      }
    }

    public const int ElectricFieldFrequencyFieldNumber = 5;
    private double electricFieldFrequency_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ElectricFieldFrequency {
      get { return electricFieldFrequency_; }
      set {
        electricFieldFrequency_ = value;
      }
    }

    public const int ElectricFieldModeFieldNumber = 6;
    /// <summary>
    /// ConstantCurrent has value 0 in the nested enum, so a message that never sets this field
    /// reads back as ConstantCurrent.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode electricFieldMode_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode.ConstantCurrent;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode ElectricFieldMode {
      get { return electricFieldMode_; }
      set {
        electricFieldMode_ = value;
      }
    }

    public const int CurrentAmplitudeFieldNumber = 7;
    private double currentAmplitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double CurrentAmplitude {
      get { return currentAmplitude_; }
      set {
        currentAmplitude_ = value;
      }
    }

    public const int VoltageAmplitudeFieldNumber = 8;
    private double voltageAmplitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double VoltageAmplitude {
      get { return voltageAmplitude_; }
      set {
        voltageAmplitude_ = value;
      }
    }

    public const int ElsCollectionPeriodFieldNumber = 9;
    private double elsCollectionPeriod_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ElsCollectionPeriod {
      get { return elsCollectionPeriod_; }
      set {
        elsCollectionPeriod_ = value;
      }
    }

    /// <summary>
    /// Field numbers jump from 9 to 12 here; tags carrying field numbers 10 or 11 have no case in
    /// InternalMergeFrom and go to the unknown-field set.
    /// </summary>
    public const int AdaptiveElsCollectionOnFieldNumber = 12;
    private bool adaptiveElsCollectionOn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AdaptiveElsCollectionOn {
      get { return adaptiveElsCollectionOn_; }
      set {
        adaptiveElsCollectionOn_ = value;
      }
    }

    public const int AdaptiveRelativeStdErrorThresholdFieldNumber = 13;
    private double adaptiveRelativeStdErrorThreshold_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double AdaptiveRelativeStdErrorThreshold {
      get { return adaptiveRelativeStdErrorThreshold_; }
      set {
        adaptiveRelativeStdErrorThreshold_ = value;
      }
    }

    public const int MaxElsCollectionPeriodFieldNumber = 14;
    private double maxElsCollectionPeriod_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double MaxElsCollectionPeriod {
      get { return maxElsCollectionPeriod_; }
      set {
        maxElsCollectionPeriod_ = value;
      }
    }

    /// <summary>
    /// Field 15 is the highest number whose tag fits in one byte: (15 &lt;&lt; 3) | 1 = 121, below
    /// 128.
    /// </summary>
    public const int ShortNominalFieldStrengthFieldNumber = 15;
    private double shortNominalFieldStrength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ShortNominalFieldStrength {
      get { return shortNominalFieldStrength_; }
      set {
        shortNominalFieldStrength_ = value;
      }
    }

    /// <summary>
    /// From field 16 onward the tag needs two varint bytes: (16 &lt;&lt; 3) | 1 = 129, which is
    /// written as 129, 1 and counted as 2 in CalculateSize.
    /// </summary>
    public const int LongNominalFieldStrengthFieldNumber = 16;
    private double longNominalFieldStrength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double LongNominalFieldStrength {
      get { return longNominalFieldStrength_; }
      set {
        longNominalFieldStrength_ = value;
      }
    }

    public const int AdaptiveAbsoluteStdErrorThresholdFieldNumber = 17;
    private double adaptiveAbsoluteStdErrorThreshold_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double AdaptiveAbsoluteStdErrorThreshold {
      get { return adaptiveAbsoluteStdErrorThreshold_; }
      set {
        adaptiveAbsoluteStdErrorThreshold_ = value;
      }
    }

    public const int AdaptiveFieldStrengthFieldNumber = 18;
    /// <summary>
    /// Unknown (value 0) is the default, so an unset field reads back as Unknown instead of one of
    /// the named strengths.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength adaptiveFieldStrength_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength AdaptiveFieldStrength {
      get { return adaptiveFieldStrength_; }
      set {
        adaptiveFieldStrength_ = value;
      }
    }

    public const int NominalFieldStrengthFieldNumber = 19;
    private double nominalFieldStrength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double NominalFieldStrength {
      get { return nominalFieldStrength_; }
      set {
        nominalFieldStrength_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast yields null for any object that is not an ElsParameters, and the typed
      // overload then returns false.
      return Equals(other as ElsParameters);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ElsParameters other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance needs no field-by-field comparison.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ZetaPotentialModel != other.ZetaPotentialModel) return false;
      // Doubles are compared by their bit patterns, so two NaNs with identical bits count as
      // equal, while 0.0 and -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(IonicStrength, other.IonicStrength)) return false;
      if (UseRhFromDlsMeasurement != other.UseRhFromDlsMeasurement) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RH, other.RH)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ElectricFieldFrequency, other.ElectricFieldFrequency)) return false;
      if (ElectricFieldMode != other.ElectricFieldMode) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CurrentAmplitude, other.CurrentAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(VoltageAmplitude, other.VoltageAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ElsCollectionPeriod, other.ElsCollectionPeriod)) return false;
      if (AdaptiveElsCollectionOn != other.AdaptiveElsCollectionOn) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AdaptiveRelativeStdErrorThreshold, other.AdaptiveRelativeStdErrorThreshold)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MaxElsCollectionPeriod, other.MaxElsCollectionPeriod)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ShortNominalFieldStrength, other.ShortNominalFieldStrength)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LongNominalFieldStrength, other.LongNominalFieldStrength)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AdaptiveAbsoluteStdErrorThreshold, other.AdaptiveAbsoluteStdErrorThreshold)) return false;
      if (AdaptiveFieldStrength != other.AdaptiveFieldStrength) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(NominalFieldStrength, other.NominalFieldStrength)) return false;
      // The static object.Equals returns true when both sets are null and false when only one is,
      // before it compares contents.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so an instance with every
      // field at its default and no unknown fields hashes to 1.
      int hash = 1;
      if (ZetaPotentialModel != ZetaPotentialModel.Smoluchowski) hash ^= ZetaPotentialModel.GetHashCode();
      if (IonicStrength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(IonicStrength);
      if (UseRhFromDlsMeasurement != false) hash ^= UseRhFromDlsMeasurement.GetHashCode();
      if (RH != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RH);
      if (ElectricFieldFrequency != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ElectricFieldFrequency);
      if (ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode.ConstantCurrent) hash ^= ElectricFieldMode.GetHashCode();
      if (CurrentAmplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CurrentAmplitude);
      if (VoltageAmplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(VoltageAmplitude);
      if (ElsCollectionPeriod != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ElsCollectionPeriod);
      if (AdaptiveElsCollectionOn != false) hash ^= AdaptiveElsCollectionOn.GetHashCode();
      if (AdaptiveRelativeStdErrorThreshold != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AdaptiveRelativeStdErrorThreshold);
      if (MaxElsCollectionPeriod != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MaxElsCollectionPeriod);
      if (ShortNominalFieldStrength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ShortNominalFieldStrength);
      if (LongNominalFieldStrength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LongNominalFieldStrength);
      if (AdaptiveAbsoluteStdErrorThreshold != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AdaptiveAbsoluteStdErrorThreshold);
      if (AdaptiveFieldStrength != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength.Unknown) hash ^= AdaptiveFieldStrength.GetHashCode();
      if (NominalFieldStrength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(NominalFieldStrength);
      // Unknown fields take part in the hash just as they do in Equals.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON through the library's diagnostic formatter, meant for logs and
      // debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands this message to the output stream, which calls InternalWriteTo below with a write
      // context.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, and each is written only when it
      // differs from its default, which keeps this in step with CalculateSize.
      if (ZetaPotentialModel != ZetaPotentialModel.Smoluchowski) {
        // Tag 8 is (field 1 << 3) | wire type 0 (varint), the encoding used for the enum value
        // that follows.
        output.WriteRawTag(8);
        output.WriteEnum((int) ZetaPotentialModel);
      }
      if (IonicStrength != 0D) {
        // Tag 17 is (field 2 << 3) | wire type 1 (fixed 64-bit); every double in this message uses
        // wire type 1 and takes 8 bytes.
        output.WriteRawTag(17);
        output.WriteDouble(IonicStrength);
      }
      if (UseRhFromDlsMeasurement != false) {
        // Tag 24 is (field 3 << 3) | 0; the bool is written as a one-byte varint.
        output.WriteRawTag(24);
        output.WriteBool(UseRhFromDlsMeasurement);
      }
      if (RH != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(RH);
      }
      if (ElectricFieldFrequency != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(ElectricFieldFrequency);
      }
      if (ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode.ConstantCurrent) {
        output.WriteRawTag(48);
        output.WriteEnum((int) ElectricFieldMode);
      }
      if (CurrentAmplitude != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(CurrentAmplitude);
      }
      if (VoltageAmplitude != 0D) {
        output.WriteRawTag(65);
        output.WriteDouble(VoltageAmplitude);
      }
      if (ElsCollectionPeriod != 0D) {
        output.WriteRawTag(73);
        output.WriteDouble(ElsCollectionPeriod);
      }
      if (AdaptiveElsCollectionOn != false) {
        // Tag 96 is (field 12 << 3) | 0 for this varint bool.
        output.WriteRawTag(96);
        output.WriteBool(AdaptiveElsCollectionOn);
      }
      if (AdaptiveRelativeStdErrorThreshold != 0D) {
        output.WriteRawTag(105);
        output.WriteDouble(AdaptiveRelativeStdErrorThreshold);
      }
      if (MaxElsCollectionPeriod != 0D) {
        output.WriteRawTag(113);
        output.WriteDouble(MaxElsCollectionPeriod);
      }
      if (ShortNominalFieldStrength != 0D) {
        output.WriteRawTag(121);
        output.WriteDouble(ShortNominalFieldStrength);
      }
      if (LongNominalFieldStrength != 0D) {
        // The tag value 129 is larger than 127, so it is emitted as the two varint bytes 129 and
        // 1: the low seven bits 1 with the continuation bit set, then 1.
        output.WriteRawTag(129, 1);
        output.WriteDouble(LongNominalFieldStrength);
      }
      if (AdaptiveAbsoluteStdErrorThreshold != 0D) {
        output.WriteRawTag(137, 1);
        output.WriteDouble(AdaptiveAbsoluteStdErrorThreshold);
      }
      if (AdaptiveFieldStrength != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength.Unknown) {
        // Tag 144 is (field 18 << 3) | 0; as a varint it becomes the bytes 144 and 1.
        output.WriteRawTag(144, 1);
        output.WriteEnum((int) AdaptiveFieldStrength);
      }
      if (NominalFieldStrength != 0D) {
        output.WriteRawTag(153, 1);
        output.WriteDouble(NominalFieldStrength);
      }
      // Unknown fields are appended after all known fields, in the form they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Adds tag bytes plus value bytes for each field that InternalWriteTo would write, so the
      // two methods must test the same conditions. Example: IonicStrength = 0.15 and
      // NominalFieldStrength = 5 with every other field at its default gives (1 + 8) + (2 + 8) =
      // 19.
      int size = 0;
      if (ZetaPotentialModel != ZetaPotentialModel.Smoluchowski) {
        // One tag byte plus the varint length of the enum's integer value; ComputeEnumSize returns
        // 1 for values 0 to 127.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ZetaPotentialModel);
      }
      if (IonicStrength != 0D) {
        // One tag byte plus the fixed 8 bytes of a double.
        size += 1 + 8;
      }
      if (UseRhFromDlsMeasurement != false) {
        // One tag byte plus the single byte of an encoded bool.
        size += 1 + 1;
      }
      if (RH != 0D) {
        size += 1 + 8;
      }
      if (ElectricFieldFrequency != 0D) {
        size += 1 + 8;
      }
      if (ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode.ConstantCurrent) {
        // For ConstantVoltage (value 1) this adds 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ElectricFieldMode);
      }
      if (CurrentAmplitude != 0D) {
        size += 1 + 8;
      }
      if (VoltageAmplitude != 0D) {
        size += 1 + 8;
      }
      if (ElsCollectionPeriod != 0D) {
        size += 1 + 8;
      }
      if (AdaptiveElsCollectionOn != false) {
        size += 1 + 1;
      }
      if (AdaptiveRelativeStdErrorThreshold != 0D) {
        size += 1 + 8;
      }
      if (MaxElsCollectionPeriod != 0D) {
        size += 1 + 8;
      }
      if (ShortNominalFieldStrength != 0D) {
        size += 1 + 8;
      }
      if (LongNominalFieldStrength != 0D) {
        // Field 16 and above need two tag bytes, hence 2 rather than 1.
        size += 2 + 8;
      }
      if (AdaptiveAbsoluteStdErrorThreshold != 0D) {
        size += 2 + 8;
      }
      if (AdaptiveFieldStrength != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength.Unknown) {
        // Two tag bytes plus the enum's varint length; for VeryLow (4) that is 2 + 1 = 3.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AdaptiveFieldStrength);
      }
      if (NominalFieldStrength != 0D) {
        size += 2 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ElsParameters other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Only non-default values in the source overwrite this instance, so a merge can never reset
      // a field back to its default; a source holding IonicStrength = 0 leaves the current ionic
      // strength in place.
      if (other.ZetaPotentialModel != ZetaPotentialModel.Smoluchowski) {
        ZetaPotentialModel = other.ZetaPotentialModel;
      }
      if (other.IonicStrength != 0D) {
        IonicStrength = other.IonicStrength;
      }
      if (other.UseRhFromDlsMeasurement != false) {
        UseRhFromDlsMeasurement = other.UseRhFromDlsMeasurement;
      }
      if (other.RH != 0D) {
        RH = other.RH;
      }
      if (other.ElectricFieldFrequency != 0D) {
        ElectricFieldFrequency = other.ElectricFieldFrequency;
      }
      if (other.ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode.ConstantCurrent) {
        ElectricFieldMode = other.ElectricFieldMode;
      }
      if (other.CurrentAmplitude != 0D) {
        CurrentAmplitude = other.CurrentAmplitude;
      }
      if (other.VoltageAmplitude != 0D) {
        VoltageAmplitude = other.VoltageAmplitude;
      }
      if (other.ElsCollectionPeriod != 0D) {
        ElsCollectionPeriod = other.ElsCollectionPeriod;
      }
      if (other.AdaptiveElsCollectionOn != false) {
        AdaptiveElsCollectionOn = other.AdaptiveElsCollectionOn;
      }
      if (other.AdaptiveRelativeStdErrorThreshold != 0D) {
        AdaptiveRelativeStdErrorThreshold = other.AdaptiveRelativeStdErrorThreshold;
      }
      if (other.MaxElsCollectionPeriod != 0D) {
        MaxElsCollectionPeriod = other.MaxElsCollectionPeriod;
      }
      if (other.ShortNominalFieldStrength != 0D) {
        ShortNominalFieldStrength = other.ShortNominalFieldStrength;
      }
      if (other.LongNominalFieldStrength != 0D) {
        LongNominalFieldStrength = other.LongNominalFieldStrength;
      }
      if (other.AdaptiveAbsoluteStdErrorThreshold != 0D) {
        AdaptiveAbsoluteStdErrorThreshold = other.AdaptiveAbsoluteStdErrorThreshold;
      }
      if (other.AdaptiveFieldStrength != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength.Unknown) {
        AdaptiveFieldStrength = other.AdaptiveFieldStrength;
      }
      if (other.NominalFieldStrength != 0D) {
        NominalFieldStrength = other.NominalFieldStrength;
      }
      // Unknown fields from the source are combined with this instance's own set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads a whole message from the stream through InternalMergeFrom, assigning onto values
      // this instance already holds.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop. When a tag repeats, the later value overwrites the earlier one.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags with no case here, including any for field numbers 10 and 11, are stored in the
            // unknown-field set rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The integer read is cast straight to the enum without a range check, so a number
            // with no named member is kept as that number.
            ZetaPotentialModel = (ZetaPotentialModel) input.ReadEnum();
            break;
          }
          case 17: {
            IonicStrength = input.ReadDouble();
            break;
          }
          case 24: {
            UseRhFromDlsMeasurement = input.ReadBool();
            break;
          }
          case 33: {
            RH = input.ReadDouble();
            break;
          }
          case 41: {
            ElectricFieldFrequency = input.ReadDouble();
            break;
          }
          case 48: {
            ElectricFieldMode = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.ElectricFieldMode) input.ReadEnum();
            break;
          }
          case 57: {
            CurrentAmplitude = input.ReadDouble();
            break;
          }
          case 65: {
            VoltageAmplitude = input.ReadDouble();
            break;
          }
          case 73: {
            ElsCollectionPeriod = input.ReadDouble();
            break;
          }
          case 96: {
            // Tag 96 is field 12's bool; a varint bool reads as true for any non-zero value.
            AdaptiveElsCollectionOn = input.ReadBool();
            break;
          }
          case 105: {
            AdaptiveRelativeStdErrorThreshold = input.ReadDouble();
            break;
          }
          case 113: {
            MaxElsCollectionPeriod = input.ReadDouble();
            break;
          }
          case 121: {
            ShortNominalFieldStrength = input.ReadDouble();
            break;
          }
          case 129: {
            // ReadTag returns the decoded varint, so the two bytes 129, 1 written for field 16
            // arrive here as the single value 129.
            LongNominalFieldStrength = input.ReadDouble();
            break;
          }
          case 137: {
            AdaptiveAbsoluteStdErrorThreshold = input.ReadDouble();
            break;
          }
          case 144: {
            // Like the other enums, a value read from the wire outside 0 to 4 is kept as that
            // number.
            AdaptiveFieldStrength = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters.Types.AdaptiveFieldStrength) input.ReadEnum();
            break;
          }
          case 153: {
            NominalFieldStrength = input.ReadDouble();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ElsParameters message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// ConstantCurrent is the zero member and so the default that is never written; the
      /// OriginalName attributes give the names used by reflection and JSON.
      /// </summary>
      public enum ElectricFieldMode {
        [pbr::OriginalName("ConstantCurrent")] ConstantCurrent = 0,
        [pbr::OriginalName("ConstantVoltage")] ConstantVoltage = 1,
      }

      /// <summary>
      /// Unknown is the zero member, so it stands for "not set" in every default-skipping check in
      /// this class.
      /// </summary>
      public enum AdaptiveFieldStrength {
        [pbr::OriginalName("Unknown")] Unknown = 0,
        [pbr::OriginalName("High")] High = 1,
        [pbr::OriginalName("Medium")] Medium = 2,
        [pbr::OriginalName("Low")] Low = 3,
        [pbr::OriginalName("VeryLow")] VeryLow = 4,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
