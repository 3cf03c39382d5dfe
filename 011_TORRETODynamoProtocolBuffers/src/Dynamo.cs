/*
 * FixedParameters holds a set of analysis settings, and Experiment holds one experiment's data.
 * Both classes convert themselves to and from the protocol buffer wire format. Reading goes
 * through InternalMergeFrom, which loops over wire tags and assigns each known field. Writing goes
 * through InternalWriteTo, which emits only fields that differ from their proto3 default, and
 * CalculateSize must count exactly the bytes InternalWriteTo writes. Experiment nests other
 * messages and lists of messages, so its copy, merge, write and read paths recurse into those
 * child types. Each class keeps an UnknownFieldSet so that tags it does not recognise survive a
 * read and write round trip.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers {

  #region Messages
  /// <summary>
  /// Fixed analysis parameters.
  /// </summary>
  public sealed class FixedParameters : pb::IMessage<FixedParameters>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers. Its factory builds an empty FixedParameters, which the
    /// parser then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<FixedParameters> _parser = new pb::MessageParser<FixedParameters>(() => new FixedParameters());
    /// <summary>
    /// Holds fields read from input whose tags this class does not recognise. It stays null until
    /// the first such field arrives, so every use below checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FixedParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks this message up by its position in the file descriptor's message list, so index 3
      // has to keep matching where FixedParameters sits in DynamoReflection's descriptor.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.DynamoReflection.Descriptor.MessageTypes[3]; }
    }

    /// <summary>
    /// This explicit interface member lets code that works through IMessage get the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FixedParameters() {
    }

    /// <summary>
    /// Copies every scalar field by value. The unknown-field set is cloned so that later merges
    /// into the copy do not change the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FixedParameters(FixedParameters other) : this() {
      lowAcfCutoff_ = other.lowAcfCutoff_;
      highAcfCutoff_ = other.highAcfCutoff_;
      lowPeakRadiusCutoff_ = other.lowPeakRadiusCutoff_;
      highPeakRadiusCutoff_ = other.highPeakRadiusCutoff_;
      cumulantsType_ = other.cumulantsType_;
      regularizationType_ = other.regularizationType_;
      calcD10D50D90_ = other.calcD10D50D90_;
      calcPolyD_ = other.calcPolyD_;
      minPeakIntensity_ = other.minPeakIntensity_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Clone goes through the copy constructor. A new field therefore has to be added there as well
    /// as in Equals, GetHashCode and the write, size and merge methods, or clones will not carry
    /// it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FixedParameters Clone() {
      return new FixedParameters(this);
    }

    /// <summary>Field number for the "lowAcfCutoff" field.</summary>
    public const int LowAcfCutoffFieldNumber = 1;
    /// <summary>
    /// Double fields default to 0, and 0 also means unset. InternalWriteTo skips a zero value, so a
    /// reader cannot tell an explicit 0 from an absent field.
    /// </summary>
    private double lowAcfCutoff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double LowAcfCutoff {
      get { return lowAcfCutoff_; }
      set {
        lowAcfCutoff_ = value;
      }
    }

    /// <summary>Field number for the "highAcfCutoff" field.</summary>
    public const int HighAcfCutoffFieldNumber = 2;
    private double highAcfCutoff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double HighAcfCutoff {
      get { return highAcfCutoff_; }
      set {
        highAcfCutoff_ = value;
      }
    }

    /// <summary>Field number for the "lowPeakRadiusCutoff" field.</summary>
    public const int LowPeakRadiusCutoffFieldNumber = 3;
    private double lowPeakRadiusCutoff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double LowPeakRadiusCutoff {
      get { return lowPeakRadiusCutoff_; }
      set {
        lowPeakRadiusCutoff_ = value;
      }
    }

    /// <summary>Field number for the "highPeakRadiusCutoff" field.</summary>
    public const int HighPeakRadiusCutoffFieldNumber = 4;
    private double highPeakRadiusCutoff_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double HighPeakRadiusCutoff {
      get { return highPeakRadiusCutoff_; }
      set {
        highPeakRadiusCutoff_ = value;
      }
    }

    /// <summary>Field number for the "cumulantsType" field.</summary>
    public const int CumulantsTypeFieldNumber = 5;
    /// <summary>
    /// Defaults to Clegacy, the zero member. That value is never written to the wire and never
    /// overwrites another value during MergeFrom.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType cumulantsType_ = global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType.Clegacy;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType CumulantsType {
      get { return cumulantsType_; }
      set {
        cumulantsType_ = value;
      }
    }

    /// <summary>Field number for the "regularizationType" field.</summary>
    public const int RegularizationTypeFieldNumber = 6;
    /// <summary>
    /// Rlegacy is the zero member, so it acts as the unset value in the same way as Clegacy.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType regularizationType_ = global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType.Rlegacy;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType RegularizationType {
      get { return regularizationType_; }
      set {
        regularizationType_ = value;
      }
    }

    /// <summary>Field number for the "calcD10D50D90" field.</summary>
    public const int CalcD10D50D90FieldNumber = 7;
    /// <summary>
    /// False is the default and is not serialised. Only true costs bytes on the wire: one tag byte
    /// and one value byte.
    /// </summary>
    private bool calcD10D50D90_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CalcD10D50D90 {
      get { return calcD10D50D90_; }
      set {
        calcD10D50D90_ = value;
      }
    }

    /// <summary>Field number for the "calcPolyD" field.</summary>
    public const int CalcPolyDFieldNumber = 8;
    private bool calcPolyD_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CalcPolyD {
      get { return calcPolyD_; }
      set {
        calcPolyD_ = value;
      }
    }

    /// <summary>Field number for the "minPeakIntensity" field.</summary>
    public const int MinPeakIntensityFieldNumber = 9;
    private double minPeakIntensity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double MinPeakIntensity {
      get { return minPeakIntensity_; }
      set {
        minPeakIntensity_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FixedParameters);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference. It ends with the unknown fields,
    /// so two messages that parsed different unrecognised data are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FixedParameters other) {
      // A null argument returns false. This includes an object of another type passed to the
      // object overload, because the `as` cast yields null.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Doubles are compared by bit pattern rather than with ==. Two NaN values with the same bits
      // therefore count as equal, which keeps Equals reflexive, while 0.0 and -0.0 count as
      // different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LowAcfCutoff, other.LowAcfCutoff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(HighAcfCutoff, other.HighAcfCutoff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LowPeakRadiusCutoff, other.LowPeakRadiusCutoff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(HighPeakRadiusCutoff, other.HighPeakRadiusCutoff)) return false;
      if (CumulantsType != other.CumulantsType) return false;
      if (RegularizationType != other.RegularizationType) return false;
      if (CalcD10D50D90 != other.CalcD10D50D90) return false;
      if (CalcPolyD != other.CalcPolyD) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MinPeakIntensity, other.MinPeakIntensity)) return false;
      // object.Equals treats two null unknown-field sets as equal, so messages that never saw
      // unknown data compare equal here.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only the fields that differ from their default, following the same
      // rule InternalWriteTo uses. A message with every field at its default and no unknown fields
      // hashes to 1.
      int hash = 1;
      // Uses the same bitwise comparer as Equals, so messages that Equals treats as equal always
      // produce equal hashes.
      if (LowAcfCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LowAcfCutoff);
      if (HighAcfCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(HighAcfCutoff);
      if (LowPeakRadiusCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LowPeakRadiusCutoff);
      if (HighPeakRadiusCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(HighPeakRadiusCutoff);
      if (CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType.Clegacy) hash ^= CumulantsType.GetHashCode();
      if (RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType.Rlegacy) hash ^= RegularizationType.GetHashCode();
      if (CalcD10D50D90 != false) hash ^= CalcD10D50D90.GetHashCode();
      if (CalcPolyD != false) hash ^= CalcPolyD.GetHashCode();
      if (MinPeakIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(MinPeakIntensity);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the library, which calls back into InternalWriteTo below through
      // IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in field-number order, each preceded by a tag that packs the field
      // number and wire type as (number << 3) | type. LowAcfCutoff is field 1 with the 64-bit wire
      // type 1, so its tag is 1*8+1 = 9.
      if (LowAcfCutoff != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(LowAcfCutoff);
      }
      if (HighAcfCutoff != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(HighAcfCutoff);
      }
      if (LowPeakRadiusCutoff != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(LowPeakRadiusCutoff);
      }
      if (HighPeakRadiusCutoff != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(HighPeakRadiusCutoff);
      }
      if (CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType.Clegacy) {
        // Tag 40 is field 5 with the varint wire type 0 (5*8+0 = 40). The enum is written as its
        // integer value.
        output.WriteRawTag(40);
        output.WriteEnum((int) CumulantsType);
      }
      if (RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType.Rlegacy) {
        output.WriteRawTag(48);
        output.WriteEnum((int) RegularizationType);
      }
      if (CalcD10D50D90 != false) {
        // Tag 56 is field 7 as a varint (7*8 = 56). Tag 64 below is field 8 by the same rule.
        output.WriteRawTag(56);
        output.WriteBool(CalcD10D50D90);
      }
      if (CalcPolyD != false) {
        output.WriteRawTag(64);
        output.WriteBool(CalcPolyD);
      }
      if (MinPeakIntensity != 0D) {
        // Tag 73 is field 9 with the 64-bit wire type (9*8+1 = 73).
        output.WriteRawTag(73);
        output.WriteDouble(MinPeakIntensity);
      }
      // Unknown fields go last, in the order they were read, so unrecognised data from the input
      // is written back unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must return the exact byte count that InternalWriteTo produces, because the library sizes
      // buffers and length prefixes from it. Every tag here fits in one byte because all field
      // numbers are below 16.
      int size = 0;
      if (LowAcfCutoff != 0D) {
        // One tag byte plus eight bytes for the fixed 64-bit double. With all four cutoffs
        // non-zero, these add 4 * 9 = 36 bytes.
        size += 1 + 8;
      }
      if (HighAcfCutoff != 0D) {
        size += 1 + 8;
      }
      if (LowPeakRadiusCutoff != 0D) {
        size += 1 + 8;
      }
      if (HighPeakRadiusCutoff != 0D) {
        size += 1 + 8;
      }
      if (CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType.Clegacy) {
        // Enums are varints. For Ciso2 (3) this is 1 + 1 = 2 bytes, while a negative value read
        // from input would take ten bytes for the value.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CumulantsType);
      }
      if (RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType.Rlegacy) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RegularizationType);
      }
      if (CalcD10D50D90 != false) {
        // A true bool is a one-byte varint, so one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (CalcPolyD != false) {
        size += 1 + 1;
      }
      if (MinPeakIntensity != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FixedParameters other) {
      // Merging null does nothing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this message. Merging therefore cannot reset a field to
      // 0, false or a legacy enum member; to clear a field, assign it directly.
      if (other.LowAcfCutoff != 0D) {
        LowAcfCutoff = other.LowAcfCutoff;
      }
      if (other.HighAcfCutoff != 0D) {
        HighAcfCutoff = other.HighAcfCutoff;
      }
      if (other.LowPeakRadiusCutoff != 0D) {
        LowPeakRadiusCutoff = other.LowPeakRadiusCutoff;
      }
      if (other.HighPeakRadiusCutoff != 0D) {
        HighPeakRadiusCutoff = other.HighPeakRadiusCutoff;
      }
      if (other.CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType.Clegacy) {
        CumulantsType = other.CumulantsType;
      }
      if (other.RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType.Rlegacy) {
        RegularizationType = other.RegularizationType;
      }
      if (other.CalcD10D50D90 != false) {
        CalcD10D50D90 = other.CalcD10D50D90;
      }
      if (other.CalcPolyD != false) {
        CalcPolyD = other.CalcPolyD;
      }
      if (other.MinPeakIntensity != 0D) {
        MinPeakIntensity = other.MinPeakIntensity;
      }
      // The unknown fields of both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // The library reads from the stream and calls InternalMergeFrom. Fields already set on this
      // instance are overwritten only by those present in the input.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-limited message,
      // which ends the loop. A scalar field that appears twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below is stored as an unknown field instead of causing a failure.
            // This includes a known field number sent with an unexpected wire type, such as field
            // 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            LowAcfCutoff = input.ReadDouble();
            break;
          }
          case 17: {
            HighAcfCutoff = input.ReadDouble();
            break;
          }
          case 25: {
            LowPeakRadiusCutoff = input.ReadDouble();
            break;
          }
          case 33: {
            HighPeakRadiusCutoff = input.ReadDouble();
            break;
          }
          case 40: {
            // The integer is cast without a range check. A number outside the enum's members is
            // kept as it is and written back unchanged.
            CumulantsType = (global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.CumulantsType) input.ReadEnum();
            break;
          }
          case 48: {
            RegularizationType = (global::TORRETO.Dynamo.ProtocolBuffers.FixedParameters.Types.RegularizationType) input.ReadEnum();
            break;
          }
          case 56: {
            CalcD10D50D90 = input.ReadBool();
            break;
          }
          case 64: {
            CalcPolyD = input.ReadBool();
            break;
          }
          case 73: {
            MinPeakIntensity = input.ReadDouble();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the FixedParameters message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Clegacy is the zero member and therefore the default. The OriginalName attributes keep the
      /// schema's spelling for JSON output and reflection.
      /// </summary>
      public enum CumulantsType {
        [pbr::OriginalName("CLEGACY")] Clegacy = 0,
        [pbr::OriginalName("CDYNALS")] Cdynals = 1,
        [pbr::OriginalName("CISO")] Ciso = 2,
        [pbr::OriginalName("CISO2")] Ciso2 = 3,
      }

      /// <summary>
      /// Rlegacy, the zero member, is the default, in the same way as CumulantsType.
      /// </summary>
      public enum RegularizationType {
        [pbr::OriginalName("RLEGACY")] Rlegacy = 0,
        [pbr::OriginalName("RDYNALS")] Rdynals = 1,
      }

    }
    #endregion
  }

  /// <summary>
  /// Wrapper that holds all data from a single experiment.
  /// </summary>
  public sealed class Experiment : pb::IMessage<Experiment>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates an empty Experiment to be filled by MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<Experiment> _parser = new pb::MessageParser<Experiment>(() => new Experiment());
    /// <summary>
    /// Null until an unrecognised tag is read.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Experiment> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 is Experiment's position in the same descriptor list that FixedParameters indexes.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.DynamoReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Experiment() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Experiment(Experiment other) : this() {
      // Child messages are cloned rather than shared, and a null child stays null. Editing the
      // copy's Cuvette, Solvent, SlsParamaters or Els therefore leaves the source alone.
      cuvette_ = other.cuvette_ != null ? other.cuvette_.Clone() : null;
      solvent_ = other.solvent_ != null ? other.solvent_.Clone() : null;
      // The readonly list fields are replaced here by clones of the source lists. This is allowed
      // only because it happens inside a constructor.
      instrumentStates_ = other.instrumentStates_.Clone();
      measurements_ = other.measurements_.Clone();
      slsParamaters_ = other.slsParamaters_ != null ? other.slsParamaters_.Clone() : null;
      dynamoVersion_ = other.dynamoVersion_;
      equilibrationTime_ = other.equilibrationTime_;
      els_ = other.els_ != null ? other.els_.Clone() : null;
      pressurized_ = other.pressurized_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Experiment Clone() {
      return new Experiment(this);
    }

    /// <summary>Field number for the "cuvette" field.</summary>
    public const int CuvetteFieldNumber = 1;
    /// <summary>
    /// Message fields default to null, which means absent. A null child is never written and is
    /// left out of the hash.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Cuvette cuvette_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Cuvette Cuvette {
      get { return cuvette_; }
      set {
        cuvette_ = value;
      }
    }

    /// <summary>Field number for the "solvent" field.</summary>
    public const int SolventFieldNumber = 2;
    private global::TORRETO.Dynamo.ProtocolBuffers.Solvent solvent_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Solvent Solvent {
      get { return solvent_; }
      set {
        solvent_ = value;
      }
    }

    /// <summary>Field number for the "instrumentStates" field.</summary>
    public const int InstrumentStatesFieldNumber = 3;
    /// <summary>
    /// Codec for field 3 as length-delimited messages, with tag 3*8+2 = 26. It writes each element
    /// with that tag and parses elements with InstrumentState.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.InstrumentState> _repeated_instrumentStates_codec
        = pb::FieldCodec.ForMessage(26, global::TORRETO.Dynamo.ProtocolBuffers.InstrumentState.Parser);
    /// <summary>
    /// Readonly and created up front, so InstrumentStates is never null. Callers change the
    /// returned list in place instead of assigning a new one.
    /// </summary>
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.InstrumentState> instrumentStates_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.InstrumentState>();
    /// <summary>
    /// One or multiple repetitions of measurements (with different instrument states)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.InstrumentState> InstrumentStates {
      get { return instrumentStates_; }
    }

    /// <summary>Field number for the "measurements" field.</summary>
    public const int MeasurementsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4, length-delimited (4*8+2 = 34).
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Measurement> _repeated_measurements_codec
        = pb::FieldCodec.ForMessage(34, global::TORRETO.Dynamo.ProtocolBuffers.Measurement.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Measurement> measurements_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Measurement>();
    /// <summary>
    /// Pairs of autocorrelation functions and scattering intensities at different monitor angles
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Measurement> Measurements {
      get { return measurements_; }
    }

    /// <summary>Field number for the "slsParamaters" field.</summary>
    public const int SlsParamatersFieldNumber = 5;
    private global::TORRETO.Dynamo.ProtocolBuffers.SLSParameters slsParamaters_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.SLSParameters SlsParamaters {
      get { return slsParamaters_; }
      set {
        slsParamaters_ = value;
      }
    }

    /// <summary>Field number for the "dynamoVersion" field.</summary>
    public const int DynamoVersionFieldNumber = 6;
    /// <summary>
    /// Starts as an empty string rather than null, and the setter rejects null.
    /// DynamoVersion.Length can therefore be read below without a null check.
    /// </summary>
    private string dynamoVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DynamoVersion {
      get { return dynamoVersion_; }
      set {
        // CheckNotNull throws ArgumentNullException when given null.
        dynamoVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "equilibrationTime" field.</summary>
    public const int EquilibrationTimeFieldNumber = 7;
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
    private global::TORRETO.Dynamo.ProtocolBuffers.ElsParameters els_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.ElsParameters Els {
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
      return Equals(other as Experiment);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Experiment other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles a child that is null on only one side. Otherwise it calls the
      // child's own Equals, so nested messages are compared in depth.
      if (!object.Equals(Cuvette, other.Cuvette)) return false;
      if (!object.Equals(Solvent, other.Solvent)) return false;
      // List equality compares the count and then each element in order, so the same items in
      // another order are unequal.
      if(!instrumentStates_.Equals(other.instrumentStates_)) return false;
      if(!measurements_.Equals(other.measurements_)) return false;
      if (!object.Equals(SlsParamaters, other.SlsParamaters)) return false;
      if (DynamoVersion != other.DynamoVersion) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EquilibrationTime, other.EquilibrationTime)) return false;
      if (!object.Equals(Els, other.Els)) return false;
      if (Pressurized != other.Pressurized) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Both lists are hashed even when empty, unlike singular fields, which are skipped at their
      // default.
      int hash = 1;
      if (cuvette_ != null) hash ^= Cuvette.GetHashCode();
      if (solvent_ != null) hash ^= Solvent.GetHashCode();
      hash ^= instrumentStates_.GetHashCode();
      hash ^= measurements_.GetHashCode();
      if (slsParamaters_ != null) hash ^= SlsParamaters.GetHashCode();
      // An empty version string is the default and is left out of the hash.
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (cuvette_ != null) {
        // Tag 10 is field 1, length-delimited. WriteMessage writes the child's size as a varint
        // before the child's bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Cuvette);
      }
      if (solvent_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Solvent);
      }
      // Each element is written with its own tag, 26 or 34, and an empty list writes nothing.
      instrumentStates_.WriteTo(ref output, _repeated_instrumentStates_codec);
      measurements_.WriteTo(ref output, _repeated_measurements_codec);
      if (slsParamaters_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(SlsParamaters);
      }
      if (DynamoVersion.Length != 0) {
        // Tag 50 is field 6, length-delimited; the string is written as UTF-8 after its length.
        output.WriteRawTag(50);
        output.WriteString(DynamoVersion);
      }
      if (EquilibrationTime != 0D) {
        // Tag 57 is field 7 with the 64-bit wire type (7*8+1); tag 66 below is field 8,
        // length-delimited.
        output.WriteRawTag(57);
        output.WriteDouble(EquilibrationTime);
      }
      if (els_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Els);
      }
      if (Pressurized != false) {
        // Tag 72 is field 9 as a varint (9*8).
        output.WriteRawTag(72);
        output.WriteBool(Pressurized);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (cuvette_ != null) {
        // One tag byte plus ComputeMessageSize, which counts the child's length prefix as well as
        // its body. This recurses through the child's own CalculateSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Cuvette);
      }
      if (solvent_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Solvent);
      }
      // Adds a tag and a length prefix for every list element; an empty list adds 0.
      size += instrumentStates_.CalculateSize(_repeated_instrumentStates_codec);
      size += measurements_.CalculateSize(_repeated_measurements_codec);
      if (slsParamaters_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SlsParamaters);
      }
      if (DynamoVersion.Length != 0) {
        // ComputeStringSize counts the UTF-8 byte length plus its varint prefix. A five-character
        // ASCII version therefore costs 1 + 1 + 5 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DynamoVersion);
      }
      if (EquilibrationTime != 0D) {
        size += 1 + 8;
      }
      if (els_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Els);
      }
      if (Pressurized != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Experiment other) {
      if (other == null) {
        return;
      }
      // A child present in other is merged into this message's child, with an empty child created
      // first when needed. Fields set only on this side survive.
      if (other.cuvette_ != null) {
        if (cuvette_ == null) {
          Cuvette = new global::TORRETO.Dynamo.ProtocolBuffers.Cuvette();
        }
        Cuvette.MergeFrom(other.Cuvette);
      }
      if (other.solvent_ != null) {
        if (solvent_ == null) {
          Solvent = new global::TORRETO.Dynamo.ProtocolBuffers.Solvent();
        }
        Solvent.MergeFrom(other.Solvent);
      }
      // Lists are concatenated: other's elements are appended after this message's own, so merging
      // the same message twice duplicates them. The appended elements are the same objects as in
      // other, not copies.
      instrumentStates_.Add(other.instrumentStates_);
      measurements_.Add(other.measurements_);
      if (other.slsParamaters_ != null) {
        if (slsParamaters_ == null) {
          SlsParamaters = new global::TORRETO.Dynamo.ProtocolBuffers.SLSParameters();
        }
        SlsParamaters.MergeFrom(other.SlsParamaters);
      }
      // An empty version string in other leaves this message's version unchanged.
      if (other.DynamoVersion.Length != 0) {
        DynamoVersion = other.DynamoVersion;
      }
      if (other.EquilibrationTime != 0D) {
        EquilibrationTime = other.EquilibrationTime;
      }
      if (other.els_ != null) {
        if (els_ == null) {
          Els = new global::TORRETO.Dynamo.ProtocolBuffers.ElsParameters();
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
      // The library reads from the stream and calls InternalMergeFrom below.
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
            // When a child message tag arrives, the data is read into the existing child if there
            // is one. A child that appears more than once in the input is therefore merged, not
            // replaced.
            if (cuvette_ == null) {
              Cuvette = new global::TORRETO.Dynamo.ProtocolBuffers.Cuvette();
            }
            input.ReadMessage(Cuvette);
            break;
          }
          case 18: {
            if (solvent_ == null) {
              Solvent = new global::TORRETO.Dynamo.ProtocolBuffers.Solvent();
            }
            input.ReadMessage(Solvent);
            break;
          }
          case 26: {
            // Appends each parsed element. One list's elements may be spread through the stream,
            // interleaved with other fields, and they still end up in arrival order.
            instrumentStates_.AddEntriesFrom(ref input, _repeated_instrumentStates_codec);
            break;
          }
          case 34: {
            measurements_.AddEntriesFrom(ref input, _repeated_measurements_codec);
            break;
          }
          case 42: {
            if (slsParamaters_ == null) {
              SlsParamaters = new global::TORRETO.Dynamo.ProtocolBuffers.SLSParameters();
            }
            input.ReadMessage(SlsParamaters);
            break;
          }
          case 50: {
            // ReadString decodes UTF-8 and never returns null, so the setter's null check always
            // passes here.
            DynamoVersion = input.ReadString();
            break;
          }
          case 57: {
            EquilibrationTime = input.ReadDouble();
            break;
          }
          case 66: {
            if (els_ == null) {
              Els = new global::TORRETO.Dynamo.ProtocolBuffers.ElsParameters();
            }
            input.ReadMessage(Els);
            break;
          }
          case 72: {
            // The last tag read for field 9 wins, like every other scalar field.
            Pressurized = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
