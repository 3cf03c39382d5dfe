/*
 * Defines two protobuf messages, one for an instrument's settings and one for its firmware
 * versions, each of which can copy, compare, hash, size, write and read itself in the protobuf
 * binary wire format. Each message gets its descriptor from InstrumentReflection's file descriptor
 * by position. WriteTo and MergeFrom(CodedInputStream) pass the stream to the library, which calls
 * back into InternalWriteTo and InternalMergeFrom. Fields holding their default (empty string,
 * zero, Unknown, null) are skipped by writing, sizing, hashing and merging, so after a round trip
 * a default value looks the same as an unset one. Tags that are not recognized on reading are kept
 * in _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Instrument {

  #region Messages
  public sealed class Instrument : pb::IMessage<Instrument>, pb::IBufferMessage {
    /// <summary>
    /// One parser instance is shared by all callers, and its factory creates a fresh empty
    /// Instrument for each parse.
    /// </summary>
    private static readonly pb::MessageParser<Instrument> _parser = new pb::MessageParser<Instrument>(() => new Instrument());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, so the null checks below skip it
    /// at no cost.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Instrument> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 must match this message's position in the file descriptor, and FirmwareVersions
      // uses index 1.
      get { return InstrumentReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Instrument() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Instrument(Instrument other) : this() {
      // Scalars and immutable strings are assigned directly, while repeated fields and
      // sub-messages are cloned so that editing the copy's lists or nested messages leaves the
      // source unchanged.
      serialNumber_ = other.serialNumber_;
      networkName_ = other.networkName_;
      model_ = other.model_;
      scatteringAngle_ = other.scatteringAngle_;
      wavelength_ = other.wavelength_;
      delayTimes_ = other.delayTimes_.Clone();
      instrumentType_ = other.instrumentType_;
      slsIntensityLimit_ = other.slsIntensityLimit_;
      // A null sub-message stays null rather than becoming an empty instance, because null is what
      // marks the field as absent when writing.
      firmwareVersions_ = other.firmwareVersions_ != null ? other.firmwareVersions_.Clone() : null;
      elsConstants_ = other.elsConstants_ != null ? other.elsConstants_.Clone() : null;
      dlsAngles_ = other.dlsAngles_.Clone();
      slsAngle_ = other.slsAngle_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Instrument Clone() {
      return new Instrument(this);
    }

    public const int SerialNumberFieldNumber = 1;
    private string serialNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SerialNumber {
      get { return serialNumber_; }
      set {
        // CheckNotNull throws on null, so these strings are never null, which lets the Length
        // checks elsewhere skip a null test.
        serialNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int NetworkNameFieldNumber = 2;
    private string networkName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string NetworkName {
      get { return networkName_; }
      set {
        networkName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ModelFieldNumber = 3;
    private string model_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Model {
      get { return model_; }
      set {
        model_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ScatteringAngleFieldNumber = 4;
    private double scatteringAngle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ScatteringAngle {
      get { return scatteringAngle_; }
      set {
        scatteringAngle_ = value;
      }
    }

    public const int WavelengthFieldNumber = 5;
    private double wavelength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Wavelength {
      get { return wavelength_; }
      set {
        wavelength_ = value;
      }
    }

    public const int DelayTimesFieldNumber = 6;
    /// <summary>
    /// Tag 50 is field 6 with wire type 2, so delay times are written packed as one tag, one length
    /// and 8 bytes per value; for example, three values take 1 + 1 + 24 = 26 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_delayTimes_codec
        = pb::FieldCodec.ForDouble(50);
    /// <summary>
    /// There is no setter, so callers change the list in place and the field can never be null.
    /// </summary>
    private readonly pbc::RepeatedField<double> delayTimes_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> DelayTimes {
      get { return delayTimes_; }
    }

    public const int InstrumentTypeFieldNumber = 7;
    /// <summary>
    /// Unknown (0) is the default, and it is never written, hashed or merged over another value.
    /// </summary>
    private Types.InstrumentType instrumentType_ = Types.InstrumentType.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Types.InstrumentType InstrumentType {
      get { return instrumentType_; }
      set {
        instrumentType_ = value;
      }
    }

    public const int SlsIntensityLimitFieldNumber = 8;
    private double slsIntensityLimit_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double SlsIntensityLimit {
      get { return slsIntensityLimit_; }
      set {
        slsIntensityLimit_ = value;
      }
    }

    public const int FirmwareVersionsFieldNumber = 10;
    /// <summary>
    /// Null means absent, whereas an empty non-null instance is still written, as a tag plus a zero
    /// length.
    /// </summary>
    private FirmwareVersions firmwareVersions_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FirmwareVersions FirmwareVersions {
      get { return firmwareVersions_; }
      set {
        firmwareVersions_ = value;
      }
    }

    public const int ElsConstantsFieldNumber = 11;
    private EmidaTecConstants elsConstants_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public EmidaTecConstants ElsConstants {
      get { return elsConstants_; }
      set {
        elsConstants_ = value;
      }
    }

    public const int DlsAnglesFieldNumber = 12;
    /// <summary>
    /// Tag 98 is field 12 with wire type 2, so the angles are packed the same way as the delay
    /// times.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_dlsAngles_codec
        = pb::FieldCodec.ForDouble(98);
    private readonly pbc::RepeatedField<double> dlsAngles_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> DlsAngles {
      get { return dlsAngles_; }
    }

    public const int SlsAngleFieldNumber = 13;
    private double slsAngle_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double SlsAngle {
      get { return slsAngle_; }
      set {
        slsAngle_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument or one of another type becomes null through the as cast, so the typed
      // overload returns false for it.
      return Equals(other as Instrument);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Instrument other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SerialNumber != other.SerialNumber) return false;
      if (NetworkName != other.NetworkName) return false;
      if (Model != other.Model) return false;
      // The bitwise comparer treats NaN as equal to a NaN with the same bits, and treats 0.0 and
      // -0.0 as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ScatteringAngle, other.ScatteringAngle)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Wavelength, other.Wavelength)) return false;
      // Repeated fields are equal only if they have the same length and equal elements in the same
      // order.
      if (!delayTimes_.Equals(other.delayTimes_)) return false;
      if (InstrumentType != other.InstrumentType) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SlsIntensityLimit, other.SlsIntensityLimit)) return false;
      // object.Equals counts two null sub-messages as equal and one null against one non-null as
      // unequal.
      if (!object.Equals(FirmwareVersions, other.FirmwareVersions)) return false;
      if (!object.Equals(ElsConstants, other.ElsConstants)) return false;
      if (!dlsAngles_.Equals(other.dlsAngles_)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SlsAngle, other.SlsAngle)) return false;
      // Unknown fields also count, so two messages with identical known fields but different
      // unknown data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so default fields, which
      // compare equal anyway, leave the hash unchanged.
      int hash = 1;
      if (SerialNumber.Length != 0) hash ^= SerialNumber.GetHashCode();
      if (NetworkName.Length != 0) hash ^= NetworkName.GetHashCode();
      if (Model.Length != 0) hash ^= Model.GetHashCode();
      // -0.0 also compares equal to 0D, so, as in writing, it is treated as a default here.
      if (ScatteringAngle != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ScatteringAngle);
      if (Wavelength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Wavelength);
      hash ^= delayTimes_.GetHashCode();
      if (InstrumentType != Types.InstrumentType.Unknown) hash ^= InstrumentType.GetHashCode();
      if (SlsIntensityLimit != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SlsIntensityLimit);
      if (firmwareVersions_ != null) hash ^= FirmwareVersions.GetHashCode();
      if (elsConstants_ != null) hash ^= ElsConstants.GetHashCode();
      hash ^= dlsAngles_.GetHashCode();
      if (SlsAngle != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SlsAngle);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces a diagnostic JSON rendering for display and logging, not for wire transfer.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, and each tag byte is (field number <<
      // 3) | wire type; here 10 means field 1 with wire type 2 (length-delimited).
      if (SerialNumber.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(SerialNumber);
      }
      if (NetworkName.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(NetworkName);
      }
      if (Model.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Model);
      }
      if (ScatteringAngle != 0D) {
        // Tag 33 is field 4 with wire type 1 (fixed 64-bit), so the value takes exactly 8 bytes
        // after the tag.
        output.WriteRawTag(33);
        output.WriteDouble(ScatteringAngle);
      }
      if (Wavelength != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(Wavelength);
      }
      // The codec writes its own tag and length, and it writes nothing when the list is empty.
      delayTimes_.WriteTo(ref output, _repeated_delayTimes_codec);
      if (InstrumentType != Types.InstrumentType.Unknown) {
        // Tag 56 is field 7 with wire type 0 (varint).
        output.WriteRawTag(56);
        output.WriteEnum((int) InstrumentType);
      }
      if (SlsIntensityLimit != 0D) {
        output.WriteRawTag(65);
        output.WriteDouble(SlsIntensityLimit);
      }
      if (firmwareVersions_ != null) {
        // Tag 82 is field 10. This message has no field 9, so a field 9 read from input ends up in
        // the unknown fields.
        output.WriteRawTag(82);
        output.WriteMessage(FirmwareVersions);
      }
      if (elsConstants_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(ElsConstants);
      }
      dlsAngles_.WriteTo(ref output, _repeated_dlsAngles_codec);
      if (SlsAngle != 0D) {
        // Tag 105 is field 13 with wire type 1.
        output.WriteRawTag(105);
        output.WriteDouble(SlsAngle);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, after all known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // The size must match exactly the bytes InternalWriteTo produces, because enclosing messages
      // use it as their length prefix, so every condition here mirrors one in the write method.
      int size = 0;
      if (SerialNumber.Length != 0) {
        // Field numbers up to 15 encode in a single tag byte, hence the 1. ComputeStringSize
        // includes the length prefix; for example, "AB" takes 1 + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SerialNumber);
      }
      if (NetworkName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NetworkName);
      }
      if (Model.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Model);
      }
      if (ScatteringAngle != 0D) {
        // A non-zero double always costs 9 bytes: one tag byte plus 8 fixed bytes.
        size += 1 + 8;
      }
      if (Wavelength != 0D) {
        size += 1 + 8;
      }
      size += delayTimes_.CalculateSize(_repeated_delayTimes_codec);
      if (InstrumentType != Types.InstrumentType.Unknown) {
        // An enum value is a varint, so 0 to 127 take one byte and a negative value takes ten.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) InstrumentType);
      }
      if (SlsIntensityLimit != 0D) {
        size += 1 + 8;
      }
      if (firmwareVersions_ != null) {
        // ComputeMessageSize includes the nested message's length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FirmwareVersions);
      }
      if (elsConstants_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ElsConstants);
      }
      size += dlsAngles_.CalculateSize(_repeated_dlsAngles_codec);
      if (SlsAngle != 0D) {
        size += 1 + 8;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Instrument other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Scalars are overwritten only when the source holds a non-default value, so a merge can
      // never reset a field; for example, Model "X" merged with Model "" stays "X".
      if (other.SerialNumber.Length != 0) {
        SerialNumber = other.SerialNumber;
      }
      if (other.NetworkName.Length != 0) {
        NetworkName = other.NetworkName;
      }
      if (other.Model.Length != 0) {
        Model = other.Model;
      }
      if (other.ScatteringAngle != 0D) {
        ScatteringAngle = other.ScatteringAngle;
      }
      if (other.Wavelength != 0D) {
        Wavelength = other.Wavelength;
      }
      // Repeated fields append rather than replace; for example, [1, 2] merged with [3] gives [1,
      // 2, 3].
      delayTimes_.Add(other.delayTimes_);
      if (other.InstrumentType != Types.InstrumentType.Unknown) {
        InstrumentType = other.InstrumentType;
      }
      if (other.SlsIntensityLimit != 0D) {
        SlsIntensityLimit = other.SlsIntensityLimit;
      }
      // A sub-message is merged field by field into the existing one, which is created first if it
      // is absent, instead of being replaced outright.
      if (other.firmwareVersions_ != null) {
        if (firmwareVersions_ == null) {
          FirmwareVersions = new FirmwareVersions();
        }
        FirmwareVersions.MergeFrom(other.FirmwareVersions);
      }
      if (other.elsConstants_ != null) {
        if (elsConstants_ == null) {
          ElsConstants = new EmidaTecConstants();
        }
        ElsConstants.MergeFrom(other.ElsConstants);
      }
      dlsAngles_.Add(other.dlsAngles_);
      if (other.SlsAngle != 0D) {
        SlsAngle = other.SlsAngle;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the end of the current nested message's
      // limit, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, including a known field number with an unexpected wire
            // type, is kept as unknown data.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a scalar field appears more than once in the input, the last occurrence wins.
            SerialNumber = input.ReadString();
            break;
          }
          case 18: {
            NetworkName = input.ReadString();
            break;
          }
          case 26: {
            Model = input.ReadString();
            break;
          }
          case 33: {
            ScatteringAngle = input.ReadDouble();
            break;
          }
          case 41: {
            Wavelength = input.ReadDouble();
            break;
          }
          // Both the packed form (50) and single unpacked values (49, field 6 with wire type 1)
          // are accepted, and both append to the list.
          case 50:
          case 49: {
            delayTimes_.AddEntriesFrom(ref input, _repeated_delayTimes_codec);
            break;
          }
          case 56: {
            // The cast has no range check, so a number that is not listed in the enum is kept as
            // its raw int value.
            InstrumentType = (Types.InstrumentType) input.ReadEnum();
            break;
          }
          case 65: {
            SlsIntensityLimit = input.ReadDouble();
            break;
          }
          // Repeated occurrences of this field in the input merge into the same instance rather
          // than replacing it.
          case 82: {
            if (firmwareVersions_ == null) {
              FirmwareVersions = new FirmwareVersions();
            }
            input.ReadMessage(FirmwareVersions);
            break;
          }
          case 90: {
            if (elsConstants_ == null) {
              ElsConstants = new EmidaTecConstants();
            }
            input.ReadMessage(ElsConstants);
            break;
          }
          // 98 is the packed form and 97 a single fixed 64-bit value, and both append.
          case 98:
          case 97: {
            dlsAngles_.AddEntriesFrom(ref input, _repeated_dlsAngles_codec);
            break;
          }
          case 105: {
            SlsAngle = input.ReadDouble();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Instrument message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// OriginalName records each value's name as written in the schema, which the JSON formatter
      /// uses; Unknown (0) is the default.
      /// </summary>
      public enum InstrumentType {
        [pbr::OriginalName("UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("NANOSTAR")] Nanostar = 1,
        [pbr::OriginalName("NEXTGEN_DLS")] NextgenDls = 2,
        [pbr::OriginalName("ZETA_STAR")] ZetaStar = 3,
        [pbr::OriginalName("WPR3")] Wpr3 = 4,
      }

    }
    #endregion

  }

  /// <summary>
  /// Holds one main daemon entry and a list of other daemon entries, all of type FirmwareVersion,
  /// and it is nested in Instrument as field 10.
  /// </summary>
  public sealed class FirmwareVersions : pb::IMessage<FirmwareVersions>, pb::IBufferMessage {
    private static readonly pb::MessageParser<FirmwareVersions> _parser = new pb::MessageParser<FirmwareVersions>(() => new FirmwareVersions());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<FirmwareVersions> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return InstrumentReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FirmwareVersions() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FirmwareVersions(FirmwareVersions other) : this() {
      // The main entry and each list element are cloned, so the copy shares no mutable state with
      // the source.
      mainDaemon_ = other.mainDaemon_ != null ? other.mainDaemon_.Clone() : null;
      otherDaemons_ = other.otherDaemons_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FirmwareVersions Clone() {
      return new FirmwareVersions(this);
    }

    public const int MainDaemonFieldNumber = 1;
    private FirmwareVersion mainDaemon_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public FirmwareVersion MainDaemon {
      get { return mainDaemon_; }
      set {
        mainDaemon_ = value;
      }
    }

    public const int OtherDaemonsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2. Message elements cannot be packed, so each element is
    /// written as its own tag, length and payload.
    /// </summary>
    private static readonly pb::FieldCodec<FirmwareVersion> _repeated_otherDaemons_codec
        = pb::FieldCodec.ForMessage(18, FirmwareVersion.Parser);
    private readonly pbc::RepeatedField<FirmwareVersion> otherDaemons_ = new pbc::RepeatedField<FirmwareVersion>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<FirmwareVersion> OtherDaemons {
      get { return otherDaemons_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as FirmwareVersions);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(FirmwareVersions other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // A null MainDaemon on both sides counts as equal.
      if (!object.Equals(MainDaemon, other.MainDaemon)) return false;
      if (!otherDaemons_.Equals(other.otherDaemons_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash is skipped when absent, matching the null handling in Equals.
      if (mainDaemon_ != null) hash ^= MainDaemon.GetHashCode();
      hash ^= otherDaemons_.GetHashCode();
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
      if (mainDaemon_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(MainDaemon);
      }
      // Each list element becomes a separate record carrying tag 18.
      otherDaemons_.WriteTo(ref output, _repeated_otherDaemons_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (mainDaemon_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MainDaemon);
      }
      // This includes one tag byte plus the length-prefixed size for every element.
      size += otherDaemons_.CalculateSize(_repeated_otherDaemons_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(FirmwareVersions other) {
      if (other == null) {
        return;
      }
      // An existing main entry absorbs the source's fields instead of being replaced.
      if (other.mainDaemon_ != null) {
        if (mainDaemon_ == null) {
          MainDaemon = new FirmwareVersion();
        }
        MainDaemon.MergeFrom(other.MainDaemon);
      }
      // Entries from the source are appended after the existing ones.
      otherDaemons_.Add(other.otherDaemons_);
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
            // A repeated occurrence of field 1 merges into the same main entry.
            if (mainDaemon_ == null) {
              MainDaemon = new FirmwareVersion();
            }
            input.ReadMessage(MainDaemon);
            break;
          }
          case 18: {
            // Each record carrying tag 18 adds one newly parsed element to the end of the list.
            otherDaemons_.AddEntriesFrom(ref input, _repeated_otherDaemons_codec);
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
