/*
 * Defines two Protocol Buffers messages: InstrumentState, a flat set of instrument settings plus a
 * list of DaemonConfig entries, and DaemonConfig, an index with two strings, each able to convert
 * itself to and from the binary wire format. Writing goes WriteTo → WriteRawMessage →
 * InternalWriteTo, and parsing goes Parser or MergeFrom(CodedInputStream) → ReadRawMessage →
 * InternalMergeFrom, where a switch on each tag picks the field. Fields holding zero, false or an
 * empty string are left out of the output, so they read back as those same defaults. CalculateSize
 * has to count exactly the bytes InternalWriteTo emits. Tags the switch does not recognise are
 * kept in _unknownFields and written back out after the known fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Instrument {
    #region Messages
    /// <summary>
    /// * The message for saving and restoring Instrument state
    /// </summary>
    public sealed class InstrumentState : pb::IMessage<InstrumentState>, pb::IBufferMessage {
      /// <summary>
      /// Stays null until a parse or merge meets a tag with no matching case; Equals, GetHashCode,
      /// CalculateSize, InternalWriteTo and the copy constructor all carry it along, so fields this
      /// class does not know survive a read-modify-write round trip.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      /// <summary>Field number for the "id" field.</summary>
      public const int IdFieldNumber = 1;
      private int id_;

      /// <summary>Field number for the "laser_power" field.</summary>
      public const int LaserPowerFieldNumber = 2;
      private double laserPower_;

      /// <summary>Field number for the "attenuation_level" field.</summary>
      public const int AttenuationLevelFieldNumber = 3;
      private double attenuationLevel_;

      /// <summary>Field number for the "temperature_set_point" field.</summary>
      public const int TemperatureSetPointFieldNumber = 4;
      private double temperatureSetPoint_;

      /// <summary>Field number for the "dls_acq_period" field.</summary>
      public const int DlsAcqPeriodFieldNumber = 5;
      private double dlsAcqPeriod_;

      /// <summary>Field number for the "disposable_cuvette" field.</summary>
      public const int DisposableCuvetteFieldNumber = 6;
      private bool disposableCuvette_;

      /// <summary>Field number for the "daemon_configs" field.</summary>
      public const int DaemonConfigsFieldNumber = 7;
      /// <summary>
      /// Readonly and created up front, so DaemonConfigs never returns null; callers change the
      /// list in place rather than replacing it, and an empty list puts nothing on the wire.
      /// </summary>
      private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig> daemonConfigs_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig>();

      /// <summary>Field number for the "aa_override" field.</summary>
      public const int AaOverrideFieldNumber = 8;
      private int aaOverride_;

      /// <summary>Field number for the "dls_angle" field.</summary>
      public const int DlsAngleFieldNumber = 9;
      private int dlsAngle_;

      /// <summary>Field number for the "temperature_lock" field.</summary>
      public const int TemperatureLockFieldNumber = 10;
      private int temperatureLock_;

      /// <summary>Field number for the "disable_laser" field.</summary>
      public const int DisableLaserFieldNumber = 11;
      private bool disableLaser_;

      /// <summary>Field number for the "temperature_ramp_rate" field.</summary>
      public const int TemperatureRampRateFieldNumber = 12;
      private double temperatureRampRate_;

      /// <summary>
      /// Static entry point for parsing; it builds a fresh instance through the factory in _parser
      /// and merges the input into it.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<InstrumentState> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Index 4 picks this message by its position among the message types of the file
        // descriptor, so it has to agree with the order in which the messages are declared there.
        get { return global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentReflection.Descriptor.MessageTypes[4]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      private static readonly pb::MessageParser<InstrumentState> _parser = new pb::MessageParser<InstrumentState>(() => new InstrumentState());

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public InstrumentState() {
      }

      /// <summary>
      /// Scalars are copied by value; the list gets its own instance through Clone, so adding to or
      /// removing from the copy's list leaves the source's list as it was.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public InstrumentState(InstrumentState other) : this() {
        id_ = other.id_;
        laserPower_ = other.laserPower_;
        attenuationLevel_ = other.attenuationLevel_;
        temperatureSetPoint_ = other.temperatureSetPoint_;
        dlsAcqPeriod_ = other.dlsAcqPeriod_;
        disposableCuvette_ = other.disposableCuvette_;
        daemonConfigs_ = other.daemonConfigs_.Clone();
        aaOverride_ = other.aaOverride_;
        dlsAngle_ = other.dlsAngle_;
        temperatureLock_ = other.temperatureLock_;
        disableLaser_ = other.disableLaser_;
        temperatureRampRate_ = other.temperatureRampRate_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      /// <summary>
      /// Returns a separate instance built by the copy constructor, so the two can be changed
      /// independently as described there.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public InstrumentState Clone() {
        return new InstrumentState(this);
      }

      /// <summary>
      /// Any value can be set, but 0 is the default and is never written, so a receiver cannot tell
      /// an explicit 0 from a missing field; the same holds for every scalar property below.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int Id {
        get { return id_; }
        set {
          id_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double LaserPower {
        get { return laserPower_; }
        set {
          laserPower_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double AttenuationLevel {
        get { return attenuationLevel_; }
        set {
          attenuationLevel_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double TemperatureSetPoint {
        get { return temperatureSetPoint_; }
        set {
          temperatureSetPoint_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double DlsAcqPeriod {
        get { return dlsAcqPeriod_; }
        set {
          dlsAcqPeriod_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool DisposableCuvette {
        get { return disposableCuvette_; }
        set {
          disposableCuvette_ = value;
        }
      }

      /// <summary>
      /// Get-only: MergeFrom and parsing append to this list, and a repeated tag 58 in the input
      /// adds one more element instead of replacing the list.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig> DaemonConfigs {
        get { return daemonConfigs_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int AaOverride {
        get { return aaOverride_; }
        set {
          aaOverride_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int DlsAngle {
        get { return dlsAngle_; }
        set {
          dlsAngle_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int TemperatureLock {
        get { return temperatureLock_; }
        set {
          temperatureLock_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool DisableLaser {
        get { return disableLaser_; }
        set {
          disableLaser_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double TemperatureRampRate {
        get { return temperatureRampRate_; }
        set {
          temperatureRampRate_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as InstrumentState);
      }

      /// <summary>
      /// Null is never equal, the same reference is always equal, and otherwise fields are compared
      /// in field-number order, returning false at the first one that differs.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(InstrumentState other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (Id != other.Id) return false;
        // Doubles are compared by their bit pattern rather than with ==, so two NaN values with
        // the same bits count as equal.
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LaserPower, other.LaserPower)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AttenuationLevel, other.AttenuationLevel)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TemperatureSetPoint, other.TemperatureSetPoint)) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DlsAcqPeriod, other.DlsAcqPeriod)) return false;
        if (DisposableCuvette != other.DisposableCuvette) return false;
        // The lists are equal only when they have the same length and matching elements in the
        // same order.
        if(!daemonConfigs_.Equals(other.daemonConfigs_)) return false;
        if (AaOverride != other.AaOverride) return false;
        if (DlsAngle != other.DlsAngle) return false;
        if (TemperatureLock != other.TemperatureLock) return false;
        if (DisableLaser != other.DisableLaser) return false;
        if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TemperatureRampRate, other.TemperatureRampRate)) return false;
        // The static object.Equals treats two null unknown-field sets as equal, so a message that
        // never met an unknown tag equals another that never did.
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        // Starts at 1 and XORs in the hash of each field that is not at its default, so fields
        // left at 0 or false do not change the hash.
        int hash = 1;
        if (Id != 0) hash ^= Id.GetHashCode();
        if (LaserPower != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LaserPower);
        if (AttenuationLevel != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AttenuationLevel);
        if (TemperatureSetPoint != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TemperatureSetPoint);
        if (DlsAcqPeriod != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DlsAcqPeriod);
        if (DisposableCuvette != false) hash ^= DisposableCuvette.GetHashCode();
        // Added without a guard, since an empty list still has a hash to contribute.
        hash ^= daemonConfigs_.GetHashCode();
        if (AaOverride != 0) hash ^= AaOverride.GetHashCode();
        if (DlsAngle != 0) hash ^= DlsAngle.GetHashCode();
        if (TemperatureLock != 0) hash ^= TemperatureLock.GetHashCode();
        if (DisableLaser != false) hash ^= DisableLaser.GetHashCode();
        if (TemperatureRampRate != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TemperatureRampRate);
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
        // Produces a JSON rendering intended for logs and debugging, not for storage.
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        // Hands the stream to the library, which calls back into InternalWriteTo below.
        output.WriteRawMessage(this);
      }

      /// <summary>
      /// Each tag is the field number shifted left by three, ORed with the wire type; fields are
      /// written in field-number order and only when not at their default.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (Id != 0) {
          // Tag 8 is field 1 (1 << 3 = 8) with wire type 0, a varint.
          output.WriteRawTag(8);
          output.WriteInt32(Id);
        }
        if (LaserPower != 0D) {
          // Tag 17 is field 2 (16) plus wire type 1, a fixed 8-byte value; every double here
          // follows the same pattern.
          output.WriteRawTag(17);
          output.WriteDouble(LaserPower);
        }
        if (AttenuationLevel != 0D) {
          output.WriteRawTag(25);
          output.WriteDouble(AttenuationLevel);
        }
        if (TemperatureSetPoint != 0D) {
          output.WriteRawTag(33);
          output.WriteDouble(TemperatureSetPoint);
        }
        if (DlsAcqPeriod != 0D) {
          output.WriteRawTag(41);
          output.WriteDouble(DlsAcqPeriod);
        }
        if (DisposableCuvette != false) {
          output.WriteRawTag(48);
          output.WriteBool(DisposableCuvette);
        }
        // No default check is needed: with the codec, each element is written as its own tag-58
        // record, and an empty list writes nothing.
        daemonConfigs_.WriteTo(ref output, _repeated_daemonConfigs_codec);
        if (AaOverride != 0) {
          output.WriteRawTag(64);
          output.WriteInt32(AaOverride);
        }
        if (DlsAngle != 0) {
          output.WriteRawTag(72);
          output.WriteInt32(DlsAngle);
        }
        if (TemperatureLock != 0) {
          output.WriteRawTag(80);
          output.WriteInt32(TemperatureLock);
        }
        if (DisableLaser != false) {
          output.WriteRawTag(88);
          output.WriteBool(DisableLaser);
        }
        if (TemperatureRampRate != 0D) {
          output.WriteRawTag(97);
          output.WriteDouble(TemperatureRampRate);
        }
        if (_unknownFields != null) {
          // Unknown fields go after every known field, whatever order they arrived in.
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        // Mirrors InternalWriteTo field by field; each known tag takes 1 byte because every field
        // number here is at most 15.
        int size = 0;
        if (Id != 0) {
          // Example: Id = 300 takes a 2-byte varint, adding 3; a negative Id is sign-extended to a
          // 10-byte varint, adding 11.
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
        }
        if (LaserPower != 0D) {
          // 1 tag byte plus a fixed 8-byte double, the same for every double field.
          size += 1 + 8;
        }
        if (AttenuationLevel != 0D) {
          size += 1 + 8;
        }
        if (TemperatureSetPoint != 0D) {
          size += 1 + 8;
        }
        if (DlsAcqPeriod != 0D) {
          size += 1 + 8;
        }
        if (DisposableCuvette != false) {
          // 1 tag byte plus 1 byte for true, the only value that is written.
          size += 1 + 1;
        }
        // Includes the tag, length prefix and body of each element; an empty list adds 0.
        size += daemonConfigs_.CalculateSize(_repeated_daemonConfigs_codec);
        if (AaOverride != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AaOverride);
        }
        if (DlsAngle != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(DlsAngle);
        }
        if (TemperatureLock != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(TemperatureLock);
        }
        if (DisableLaser != false) {
          size += 1 + 1;
        }
        if (TemperatureRampRate != 0D) {
          size += 1 + 8;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      /// <summary>
      /// Copies only the values in other that are not at their defaults, so a null other changes
      /// nothing, and a 0 or false in other never clears a value already set here.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(InstrumentState other) {
        if (other == null) {
          return;
        }
        // Example: with this.Id = 5, other.Id = 0 leaves 5, while other.Id = 7 sets it to 7.
        if (other.Id != 0) {
          Id = other.Id;
        }
        if (other.LaserPower != 0D) {
          LaserPower = other.LaserPower;
        }
        if (other.AttenuationLevel != 0D) {
          AttenuationLevel = other.AttenuationLevel;
        }
        if (other.TemperatureSetPoint != 0D) {
          TemperatureSetPoint = other.TemperatureSetPoint;
        }
        if (other.DlsAcqPeriod != 0D) {
          DlsAcqPeriod = other.DlsAcqPeriod;
        }
        if (other.DisposableCuvette != false) {
          DisposableCuvette = other.DisposableCuvette;
        }
        // The list is appended to, not replaced, so merging the same source twice doubles its
        // entries.
        daemonConfigs_.Add(other.daemonConfigs_);
        if (other.AaOverride != 0) {
          AaOverride = other.AaOverride;
        }
        if (other.DlsAngle != 0) {
          DlsAngle = other.DlsAngle;
        }
        if (other.TemperatureLock != 0) {
          TemperatureLock = other.TemperatureLock;
        }
        if (other.DisableLaser != false) {
          DisableLaser = other.DisableLaser;
        }
        if (other.TemperatureRampRate != 0D) {
          TemperatureRampRate = other.TemperatureRampRate;
        }
        // Combines both unknown-field sets, keeping whichever is present when one side is null.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        // Hands the stream to the library, which calls back into InternalMergeFrom below.
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop; fields can arrive in any
        // order.
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              // An unrecognised tag is read in full and stored, so the reader stays aligned with
              // the next tag.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              // A scalar seen more than once keeps the last value read, and it is assigned even
              // when that value is 0.
              Id = input.ReadInt32();
              break;
            }
            case 17: {
              LaserPower = input.ReadDouble();
              break;
            }
            case 25: {
              AttenuationLevel = input.ReadDouble();
              break;
            }
            case 33: {
              TemperatureSetPoint = input.ReadDouble();
              break;
            }
            case 41: {
              DlsAcqPeriod = input.ReadDouble();
              break;
            }
            case 48: {
              DisposableCuvette = input.ReadBool();
              break;
            }
            case 58: {
              // Tag 58 is field 7 with wire type 2; each occurrence parses one DaemonConfig and
              // appends it.
              daemonConfigs_.AddEntriesFrom(ref input, _repeated_daemonConfigs_codec);
              break;
            }
            case 64: {
              AaOverride = input.ReadInt32();
              break;
            }
            case 72: {
              DlsAngle = input.ReadInt32();
              break;
            }
            case 80: {
              TemperatureLock = input.ReadInt32();
              break;
            }
            case 88: {
              DisableLaser = input.ReadBool();
              break;
            }
            case 97: {
              TemperatureRampRate = input.ReadDouble();
              break;
            }
          }
        }
      }

      /// <summary>
      /// Pairs tag 58 with DaemonConfig.Parser so the list can write, size and read its elements as
      /// length-delimited sub-messages.
      /// </summary>
      private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig> _repeated_daemonConfigs_codec
          = pb::FieldCodec.ForMessage(58, global::TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig.Parser);
    }

    /// <summary>
    /// One entry of InstrumentState's list: an integer index and two strings, using the same write,
    /// size, merge and parse scheme as InstrumentState.
    /// </summary>
    public sealed class DaemonConfig : pb::IMessage<DaemonConfig>, pb::IBufferMessage {
      private pb::UnknownFieldSet _unknownFields;

      /// <summary>Field number for the "daemon_index" field.</summary>
      public const int DaemonIndexFieldNumber = 1;
      private int daemonIndex_;

      /// <summary>Field number for the "firmware_version" field.</summary>
      public const int FirmwareVersionFieldNumber = 2;
      /// <summary>
      /// Starts as "" and the setter rejects null, so the Length checks below always have a string
      /// to inspect; the same holds for config_.
      /// </summary>
      private string firmwareVersion_ = "";

      /// <summary>Field number for the "config" field.</summary>
      public const int ConfigFieldNumber = 3;
      private string config_ = "";

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<DaemonConfig> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Index 5 is the next position after InstrumentState among the file descriptor's message
        // types.
        get { return global::TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentReflection.Descriptor.MessageTypes[5]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      private static readonly pb::MessageParser<DaemonConfig> _parser = new pb::MessageParser<DaemonConfig>(() => new DaemonConfig());

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public DaemonConfig() {
      }

      /// <summary>
      /// Strings are immutable in .NET, so the copy and the source can share them without affecting
      /// each other.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public DaemonConfig(DaemonConfig other) : this() {
        daemonIndex_ = other.daemonIndex_;
        firmwareVersion_ = other.firmwareVersion_;
        config_ = other.config_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public DaemonConfig Clone() {
        return new DaemonConfig(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int DaemonIndex {
        get { return daemonIndex_; }
        set {
          daemonIndex_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string FirmwareVersion {
        get { return firmwareVersion_; }
        set {
          // CheckNotNull throws ArgumentNullException for null; assign "" to clear the field
          // instead.
          firmwareVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Config {
        get { return config_; }
        set {
          config_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as DaemonConfig);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(DaemonConfig other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (DaemonIndex != other.DaemonIndex) return false;
        // String == is an ordinal comparison, so values differing only in case are unequal.
        if (FirmwareVersion != other.FirmwareVersion) return false;
        if (Config != other.Config) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        if (DaemonIndex != 0) hash ^= DaemonIndex.GetHashCode();
        // Empty strings are skipped, just as they are skipped on the wire.
        if (FirmwareVersion.Length != 0) hash ^= FirmwareVersion.GetHashCode();
        if (Config.Length != 0) hash ^= Config.GetHashCode();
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
        if (DaemonIndex != 0) {
          output.WriteRawTag(8);
          output.WriteInt32(DaemonIndex);
        }
        if (FirmwareVersion.Length != 0) {
          // Tag 18 is field 2 (16) plus wire type 2, length-delimited: a length varint followed by
          // the UTF-8 bytes.
          output.WriteRawTag(18);
          output.WriteString(FirmwareVersion);
        }
        if (Config.Length != 0) {
          output.WriteRawTag(26);
          output.WriteString(Config);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (DaemonIndex != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(DaemonIndex);
        }
        if (FirmwareVersion.Length != 0) {
          // ComputeStringSize counts the length prefix plus the UTF-8 bytes; for "1.2" that is 1 +
          // 3 = 4, so with its tag the field adds 5.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(FirmwareVersion);
        }
        if (Config.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Config);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(DaemonConfig other) {
        if (other == null) {
          return;
        }
        if (other.DaemonIndex != 0) {
          DaemonIndex = other.DaemonIndex;
        }
        // An empty string in other never overwrites a value already set here, just as zero does
        // not for DaemonIndex.
        if (other.FirmwareVersion.Length != 0) {
          FirmwareVersion = other.FirmwareVersion;
        }
        if (other.Config.Length != 0) {
          Config = other.Config;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // Reading stops when ReadTag returns 0; a repeated field keeps its last value, and unknown
        // tags are kept for re-emission.
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              DaemonIndex = input.ReadInt32();
              break;
            }
            case 18: {
              FirmwareVersion = input.ReadString();
              break;
            }
            case 26: {
              Config = input.ReadString();
              break;
            }
          }
        }
      }

    }

    #endregion
}
