/*
 * Defines two protocol buffer message classes, LegacySLSParameters and FixedParameters, that hold
 * flat parameter sets of doubles, ints, bools, one string and two enums, and convert them to and
 * from the binary protobuf wire format through Google.Protobuf. Reading enters through the static
 * Parser or MergeFrom(CodedInputStream), which hands the buffer to InternalMergeFrom; that loop
 * dispatches on each wire tag and keeps unrecognised tags in _unknownFields. Writing enters
 * through WriteTo, which reaches InternalWriteTo, and CalculateSize must predict exactly the bytes
 * InternalWriteTo emits. Fields follow proto3 rules: a value equal to its default (zero, false,
 * empty string, the zero enum member) is not written, not hashed and not copied by
 * MergeFrom(message). The copy constructor, Equals and GetHashCode each cover every field plus the
 * unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Parameters {

  #region Messages

  /// <summary>
  /// Message with ten scalar fields numbered 1 to 10. No field has presence tracking, so a field
  /// holding its default cannot be told apart from one that was never set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class LegacySLSParameters : pb::IMessage<LegacySLSParameters>
      , pb::IBufferMessage
      , pb::IMessage {
    /// <summary>
    /// The factory lambda gives the shared parser a fresh empty instance for each parse, which it
    /// then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<LegacySLSParameters> _parser = new pb::MessageParser<LegacySLSParameters>(() => new LegacySLSParameters());
    /// <summary>
    /// Collects tags that InternalMergeFrom does not recognise. It stays null until one arrives,
    /// and it is written back out after the known fields, so a parse-and-write round trip keeps
    /// data this class does not model.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "a2" field.</summary>
    public const int A2FieldNumber = 1;
    /// <summary>
    /// Field numbers are part of the wire format. The tag byte is (number &lt;&lt; 3) | wire type,
    /// so A2 uses (1 &lt;&lt; 3) | 1 = 9, where wire type 1 is a fixed 64-bit double. Renumbering a
    /// field breaks reading of existing data.
    /// </summary>
    private double a2_ = default;

    /// <summary>Field number for the "c" field.</summary>
    public const int CFieldNumber = 2;
    private double c_ = default;

    /// <summary>Field number for the "dndc" field.</summary>
    public const int DndcFieldNumber = 3;
    private double dndc_ = default;

    /// <summary>Field number for the "rg_model" field.</summary>
    public const int RgModelFieldNumber = 4;
    /// <summary>
    /// Encoded as a varint with tag (4 &lt;&lt; 3) | 0 = 32.
    /// </summary>
    private int rgModel_ = default;

    /// <summary>Field number for the "has_parameters" field.</summary>
    public const int HasParametersFieldNumber = 5;
    /// <summary>
    /// A bool is a one-byte varint with tag (5 &lt;&lt; 3) | 0 = 40.
    /// </summary>
    private bool hasParameters_ = default;

    /// <summary>Field number for the "material_name" field.</summary>
    public const int MaterialNameFieldNumber = 6;
    /// <summary>
    /// Starts as "" rather than null, so the Length checks in GetHashCode, InternalWriteTo,
    /// CalculateSize and MergeFrom never meet a null. The setter keeps that invariant.
    /// </summary>
    private string materialName_ = "";

    /// <summary>Field number for the "sample_real_ri" field.</summary>
    public const int SampleRealRiFieldNumber = 7;
    /// <summary>
    /// Double with tag (7 &lt;&lt; 3) | 1 = 57. The next field gets (8 &lt;&lt; 3) | 1 = 65.
    /// </summary>
    private double sampleRealRi_ = default;

    /// <summary>Field number for the "sample_imaginary_ri" field.</summary>
    public const int SampleImaginaryRiFieldNumber = 8;
    private double sampleImaginaryRi_ = default;

    /// <summary>Field number for the "has_particle_conc_parameters" field.</summary>
    public const int HasParticleConcParametersFieldNumber = 9;
    /// <summary>
    /// Bool with tag (9 &lt;&lt; 3) | 0 = 72. The int field after it gets (10 &lt;&lt; 3) | 0 = 80.
    /// </summary>
    private bool hasParticleConcParameters_ = default;

    /// <summary>Field number for the "material_properties_version" field.</summary>
    public const int MaterialPropertiesVersionFieldNumber = 10;
    private int materialPropertiesVersion_ = default;

    /// <summary>
    /// The debugger attribute on every member makes the debugger step over it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LegacySLSParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the descriptor by position, so this only holds while LegacySLSParameters is
      // message index 0 in the file descriptor built by ParametersReflection.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParametersReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its default: zeros, false and an empty name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacySLSParameters() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacySLSParameters(LegacySLSParameters other) : this() {
      a2_ = other.a2_;
      c_ = other.c_;
      dndc_ = other.dndc_;
      rgModel_ = other.rgModel_;
      hasParameters_ = other.hasParameters_;
      materialName_ = other.materialName_;
      sampleRealRi_ = other.sampleRealRi_;
      sampleImaginaryRi_ = other.sampleImaginaryRi_;
      hasParticleConcParameters_ = other.hasParticleConcParameters_;
      materialPropertiesVersion_ = other.materialPropertiesVersion_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LegacySLSParameters Clone() {
      // Delegates to the copy constructor, so Clone and new LegacySLSParameters(x) give the same
      // result.
      return new LegacySLSParameters(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double A2 {
      // The setter does no validation: any double, including NaN or infinity, is stored. Because
      // NaN != 0D holds, a NaN is written to the wire.
      get { return a2_; }
      set {
        a2_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double C {
      get { return c_; }
      set {
        c_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Dndc {
      get { return dndc_; }
      set {
        dndc_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RgModel {
      // A negative value still round-trips, but on the wire it is sign-extended to a 64-bit varint
      // and takes 10 bytes.
      get { return rgModel_; }
      set {
        rgModel_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasParameters {
      get { return hasParameters_; }
      set {
        hasParameters_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MaterialName {
      get { return materialName_; }
      set {
        // A null throws ArgumentNullException. An empty string is accepted and behaves the same as
        // never having been set.
        materialName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double SampleRealRi {
      get { return sampleRealRi_; }
      set {
        sampleRealRi_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double SampleImaginaryRi {
      get { return sampleImaginaryRi_; }
      set {
        sampleImaginaryRi_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasParticleConcParameters {
      get { return hasParticleConcParameters_; }
      set {
        hasParticleConcParameters_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaterialPropertiesVersion {
      get { return materialPropertiesVersion_; }
      set {
        materialPropertiesVersion_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, so the typed overload returns false.
      return Equals(other as LegacySLSParameters);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LegacySLSParameters other) {
      // Null is never equal; the same reference is always equal without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the raw 64-bit patterns rather than using ==, so two NaNs with identical bits
      // count as equal (== would say false), while 0.0 and -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(A2, other.A2)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(C, other.C)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Dndc, other.Dndc)) return false;
      if (RgModel != other.RgModel) return false;
      if (HasParameters != other.HasParameters) return false;
      // String != is an ordinal comparison of values, not a reference check.
      if (MaterialName != other.MaterialName) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SampleRealRi, other.SampleRealRi)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SampleImaginaryRi, other.SampleImaginaryRi)) return false;
      if (HasParticleConcParameters != other.HasParticleConcParameters) return false;
      if (MaterialPropertiesVersion != other.MaterialPropertiesVersion) return false;
      // The static object.Equals treats two null sets as equal and one null set as unequal, so
      // unknown data matters to equality.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Since XOR cancels itself,
      // setting both bool fields to true gives the same hash as leaving both false; Equals still
      // tells those cases apart.
      int hash = 1;
      if (A2 != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(A2);
      if (C != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(C);
      if (Dndc != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Dndc);
      if (RgModel != 0) hash ^= RgModel.GetHashCode();
      if (HasParameters != false) hash ^= HasParameters.GetHashCode();
      if (MaterialName.Length != 0) hash ^= MaterialName.GetHashCode();
      if (SampleRealRi != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SampleRealRi);
      if (SampleImaginaryRi != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SampleImaginaryRi);
      if (HasParticleConcParameters != false) hash ^= HasParticleConcParameters.GetHashCode();
      if (MaterialPropertiesVersion != 0) hash ^= MaterialPropertiesVersion.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the JSON form of the message for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo through IBufferMessage, so the field logic
      // lives only there.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending number order, and each is written only when non-default.
      // The conditions here must stay in step with CalculateSize.
      if (A2 != 0D) {
        output.WriteRawTag(9);
        output.WriteDouble(A2);
      }
      if (C != 0D) {
        output.WriteRawTag(17);
        output.WriteDouble(C);
      }
      if (Dndc != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(Dndc);
      }
      if (RgModel != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(RgModel);
      }
      if (HasParameters != false) {
        output.WriteRawTag(40);
        output.WriteBool(HasParameters);
      }
      if (MaterialName.Length != 0) {
        // Tag (6 << 3) | 2 = 50 marks a length-delimited field. WriteString emits the UTF-8 byte
        // length as a varint, then the bytes.
        output.WriteRawTag(50);
        output.WriteString(MaterialName);
      }
      if (SampleRealRi != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(SampleRealRi);
      }
      if (SampleImaginaryRi != 0D) {
        output.WriteRawTag(65);
        output.WriteDouble(SampleImaginaryRi);
      }
      if (HasParticleConcParameters != false) {
        output.WriteRawTag(72);
        output.WriteBool(HasParticleConcParameters);
      }
      if (MaterialPropertiesVersion != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(MaterialPropertiesVersion);
      }
      // Unknown fields go last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Every field number is at most 15, so each tag fits in one byte, which is the leading 1 in
      // each term. A mismatch with InternalWriteTo would corrupt any stream that relies on this
      // length prefix.
      int size = 0;
      if (A2 != 0D) {
        // 1 tag byte plus 8 bytes for the fixed-width double.
        size += 1 + 8;
      }
      if (C != 0D) {
        size += 1 + 8;
      }
      if (Dndc != 0D) {
        size += 1 + 8;
      }
      if (RgModel != 0) {
        // Varint size depends on the value. For example, 3 takes 1 byte (total 2), 300 takes 2
        // bytes (total 3), and -1 takes 10 bytes (total 11).
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RgModel);
      }
      if (HasParameters != false) {
        // A bool varint is always one byte.
        size += 1 + 1;
      }
      if (MaterialName.Length != 0) {
        // Includes the length prefix. For example, "abc" gives 1 length byte + 3 data bytes, plus
        // the tag, for a total of 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MaterialName);
      }
      if (SampleRealRi != 0D) {
        size += 1 + 8;
      }
      if (SampleImaginaryRi != 0D) {
        size += 1 + 8;
      }
      if (HasParticleConcParameters != false) {
        size += 1 + 1;
      }
      if (MaterialPropertiesVersion != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaterialPropertiesVersion);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LegacySLSParameters other) {
      // Merging a null message is a no-op.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to 0, false or "".
      // To clear a field, assign it directly.
      if (other.A2 != 0D) {
        A2 = other.A2;
      }
      if (other.C != 0D) {
        C = other.C;
      }
      if (other.Dndc != 0D) {
        Dndc = other.Dndc;
      }
      if (other.RgModel != 0) {
        RgModel = other.RgModel;
      }
      if (other.HasParameters != false) {
        HasParameters = other.HasParameters;
      }
      if (other.MaterialName.Length != 0) {
        MaterialName = other.MaterialName;
      }
      if (other.SampleRealRi != 0D) {
        SampleRealRi = other.SampleRealRi;
      }
      if (other.SampleImaginaryRi != 0D) {
        SampleImaginaryRi = other.SampleImaginaryRi;
      }
      if (other.HasParticleConcParameters != false) {
        HasParticleConcParameters = other.HasParticleConcParameters;
      }
      if (other.MaterialPropertiesVersion != 0) {
        MaterialPropertiesVersion = other.MaterialPropertiesVersion;
      }
      // Combines both unknown-field sets rather than replacing this one.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges into the current values rather than resetting them first. A field absent from the
      // input keeps its existing value.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current limit, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          // Any tag not listed is kept as unknown. This includes a known field number with an
          // unexpected wire type: field 1 sent as a varint arrives as tag 8, not 9, so A2 is left
          // untouched.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 9: {
            // If a field number occurs more than once, each read overwrites the previous one, so
            // the last value wins.
            A2 = input.ReadDouble();
            break;
          }
          case 17: {
            C = input.ReadDouble();
            break;
          }
          case 25: {
            Dndc = input.ReadDouble();
            break;
          }
          case 32: {
            RgModel = input.ReadInt32();
            break;
          }
          case 40: {
            HasParameters = input.ReadBool();
            break;
          }
          case 50: {
            // ReadString decodes UTF-8 and never yields null, so the setter's null check always
            // passes.
            MaterialName = input.ReadString();
            break;
          }
          case 57: {
            SampleRealRi = input.ReadDouble();
            break;
          }
          case 65: {
            SampleImaginaryRi = input.ReadDouble();
            break;
          }
          case 72: {
            HasParticleConcParameters = input.ReadBool();
            break;
          }
          case 80: {
            // Same varint decoding as RgModel; a sign-extended negative is read back to the
            // original int.
            MaterialPropertiesVersion = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Message with nine fields, two of them enums whose zero members (Clegacy, Rlegacy) are the
  /// defaults and are never written. It follows the same read, write, size, merge and equality
  /// pattern as LegacySLSParameters.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class FixedParameters : pb::IMessage<FixedParameters>
      , pb::IBufferMessage
      , pb::IMessage {
    /// <summary>
    /// Same factory pattern: a new empty FixedParameters instance for each parse.
    /// </summary>
    private static readonly pb::MessageParser<FixedParameters> _parser = new pb::MessageParser<FixedParameters>(() => new FixedParameters());
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "low_acf_cutoff" field.</summary>
    public const int LowAcfCutoffFieldNumber = 1;
    /// <summary>
    /// Double with tag (1 &lt;&lt; 3) | 1 = 9. The next two doubles use 17 and 25.
    /// </summary>
    private double lowAcfCutoff_ = default;

    /// <summary>Field number for the "high_acf_cutoff" field.</summary>
    public const int HighAcfCutoffFieldNumber = 2;
    private double highAcfCutoff_ = default;

    /// <summary>Field number for the "low_peak_radius_cutoff" field.</summary>
    public const int LowPeakRadiusCutoffFieldNumber = 3;
    private double lowPeakRadiusCutoff_ = default;

    /// <summary>Field number for the "high_peak_radius_cutoff" field.</summary>
    public const int HighPeakRadiusCutoffFieldNumber = 4;
    /// <summary>
    /// Double with tag (4 &lt;&lt; 3) | 1 = 33. This differs from field 4 of LegacySLSParameters,
    /// which is an int with tag 32; tags are only meaningful per message type.
    /// </summary>
    private double highPeakRadiusCutoff_ = default;

    /// <summary>Field number for the "cumulants_type" field.</summary>
    public const int CumulantsTypeFieldNumber = 5;
    /// <summary>
    /// Defaults to the zero member, which is also what a missing field decodes to. Encoded as a
    /// varint with tag (5 &lt;&lt; 3) | 0 = 40.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType cumulantsType_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType.Clegacy;

    /// <summary>Field number for the "regularization_type" field.</summary>
    public const int RegularizationTypeFieldNumber = 6;
    /// <summary>
    /// Defaults to the zero member. Varint tag (6 &lt;&lt; 3) | 0 = 48.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType regularizationType_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType.Rlegacy;

    /// <summary>Field number for the "calc_d10_d50_d90" field.</summary>
    public const int CalcD10D50D90FieldNumber = 7;
    /// <summary>
    /// Bool with tag (7 &lt;&lt; 3) | 0 = 56. The following bool uses 64.
    /// </summary>
    private bool calcD10D50D90_ = default;

    /// <summary>Field number for the "calc_poly_d" field.</summary>
    public const int CalcPolyDFieldNumber = 8;
    private bool calcPolyD_ = default;

    /// <summary>Field number for the "min_peak_intensity" field.</summary>
    public const int MinPeakIntensityFieldNumber = 9;
    /// <summary>
    /// Double with tag (9 &lt;&lt; 3) | 1 = 73.
    /// </summary>
    private double minPeakIntensity_ = default;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FixedParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Position-based lookup: this class must be message index 1 in the ParametersReflection file
      // descriptor.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParametersReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FixedParameters() {
    }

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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FixedParameters Clone() {
      return new FixedParameters(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double LowAcfCutoff {
      get { return lowAcfCutoff_; }
      set {
        lowAcfCutoff_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double HighAcfCutoff {
      get { return highAcfCutoff_; }
      set {
        highAcfCutoff_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double LowPeakRadiusCutoff {
      get { return lowPeakRadiusCutoff_; }
      set {
        lowPeakRadiusCutoff_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double HighPeakRadiusCutoff {
      get { return highPeakRadiusCutoff_; }
      set {
        highPeakRadiusCutoff_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType CumulantsType {
      get { return cumulantsType_; }
      set {
        cumulantsType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType RegularizationType {
      get { return regularizationType_; }
      set {
        regularizationType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CalcD10D50D90 {
      get { return calcD10D50D90_; }
      set {
        calcD10D50D90_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CalcPolyD {
      get { return calcPolyD_; }
      set {
        calcPolyD_ = value;
      }
    }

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

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FixedParameters other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Same bitwise double comparison as LegacySLSParameters: identical NaN bit patterns match,
      // and 0.0 differs from -0.0.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LowAcfCutoff, other.LowAcfCutoff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(HighAcfCutoff, other.HighAcfCutoff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LowPeakRadiusCutoff, other.LowPeakRadiusCutoff)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(HighPeakRadiusCutoff, other.HighPeakRadiusCutoff)) return false;
      if (CumulantsType != other.CumulantsType) return false;
      if (RegularizationType != other.RegularizationType) return false;
      if (CalcD10D50D90 != other.CalcD10D50D90) return false;
      if (CalcPolyD != other.CalcPolyD) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(MinPeakIntensity, other.MinPeakIntensity)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (LowAcfCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LowAcfCutoff);
      if (HighAcfCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(HighAcfCutoff);
      if (LowPeakRadiusCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LowPeakRadiusCutoff);
      if (HighPeakRadiusCutoff != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(HighPeakRadiusCutoff);
      // The enums are compared against their zero members, matching the default rule used in
      // writing and sizing.
      if (CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType.Clegacy) hash ^= CumulantsType.GetHashCode();
      if (RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType.Rlegacy) hash ^= RegularizationType.GetHashCode();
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
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Goes through WriteRawMessage, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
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
      // WriteEnum writes the underlying int as a varint. The zero member is skipped like any other
      // default.
      if (CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType.Clegacy) {
        output.WriteRawTag(40);
        output.WriteEnum((int) CumulantsType);
      }
      if (RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType.Rlegacy) {
        output.WriteRawTag(48);
        output.WriteEnum((int) RegularizationType);
      }
      if (CalcD10D50D90 != false) {
        output.WriteRawTag(56);
        output.WriteBool(CalcD10D50D90);
      }
      if (CalcPolyD != false) {
        output.WriteRawTag(64);
        output.WriteBool(CalcPolyD);
      }
      if (MinPeakIntensity != 0D) {
        output.WriteRawTag(73);
        output.WriteDouble(MinPeakIntensity);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must mirror the write conditions exactly. Every tag is one byte since all field numbers here
    /// are at most 15.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LowAcfCutoff != 0D) {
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
      if (CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType.Clegacy) {
        // For example, Ciso2 is 3, which takes a 1-byte varint, for a total of 2.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) CumulantsType);
      }
      if (RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType.Rlegacy) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RegularizationType);
      }
      if (CalcD10D50D90 != false) {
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
      // A null source is ignored. After that, only non-default fields overwrite, so the zero enum
      // members can never be merged in over another value.
      if (other == null) {
        return;
      }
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
      if (other.CumulantsType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType.Clegacy) {
        CumulantsType = other.CumulantsType;
      }
      if (other.RegularizationType != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType.Rlegacy) {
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
      // Keeps unknown data from both instances.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0, meaning the input or current limit is exhausted.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          // Unlisted tags, or known numbers arriving with another wire type, go to the
          // unknown-field set instead of a property.
          default:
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
            // ReadEnum returns a raw int. The cast keeps numbers with no named member, such as 7,
            // because a C# enum can hold any int, and such a value is written back unchanged.
            CumulantsType = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.CumulantsType) input.ReadEnum();
            break;
          }
          case 48: {
            RegularizationType = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.FixedParameters.Types.RegularizationType) input.ReadEnum();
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
      /// OriginalName keeps the schema spelling for reflection and JSON output. Clegacy is 0, so it
      /// is the default and is never serialized.
      /// </summary>
      public enum CumulantsType {
        [pbr::OriginalName("CLEGACY")] Clegacy = 0,
        [pbr::OriginalName("CDYNALS")] Cdynals = 1,
        [pbr::OriginalName("CISO")] Ciso = 2,
        [pbr::OriginalName("CISO2")] Ciso2 = 3,
      }

      /// <summary>
      /// Rlegacy, as the zero member, is the default; only Rdynals ever appears on the wire.
      /// </summary>
      public enum RegularizationType {
        [pbr::OriginalName("RLEGACY")] Rlegacy = 0,
        [pbr::OriginalName("RDYNALS")] Rdynals = 1,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
