/*
 * Holds an experiment record as a protocol buffers message: an int version, two nested messages, a
 * oneof that picks either cuvette or plate user parameters, and two strings. Parsing goes through
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, and writing goes through WriteTo
 * into InternalWriteTo. CalculateSize has to count exactly the bytes InternalWriteTo emits. The
 * oneof stores one object in userParameters_ beside userParametersCase_, and each accessor and
 * each merge, equality, hash and write checks that case first. Fields at their default are not
 * written, and unrecognised tags are kept in _unknownFields so they survive a read and rewrite.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Experiment {
  /// <summary>
  /// Instances are mutable and have no locking. The message-typed getters return the stored
  /// instance itself, so changes made through them show up in this message.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class ExperimentInfo : pb::IMessage<ExperimentInfo>
    , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser whose factory creates an empty ExperimentInfo for each parse, which
    /// InternalMergeFrom then fills.
    /// </summary>
    private static readonly pb::MessageParser<ExperimentInfo> _parser = new pb::MessageParser<ExperimentInfo>(() => new ExperimentInfo());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in, and every use of it handles null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<ExperimentInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position, so this index has to match where this message sits among the
      // message types of ExperimentReflection's descriptor.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ExperimentInfo() {
    }

    /// <summary>
    /// Ints and strings are assigned directly, which is enough because ints are values and strings
    /// are immutable. Nested messages and the active oneof branch go through their Clone, and a
    /// null nested message stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ExperimentInfo(ExperimentInfo other) : this() {
      version_ = other.version_;
      Instrument = other.instrument_ != null ? other.Instrument.Clone() : null;
      ExperimentMetaInfo = other.experimentMetaInfo_ != null ? other.ExperimentMetaInfo.Clone() : null;
      dynamoVersion_ = other.dynamoVersion_;
      timestamp_ = other.timestamp_;
      // Only the active branch is cloned. With case None neither setter runs, so the copy keeps
      // userParametersCase_ at None.
      switch (other.UserParametersCase) {
        case UserParametersOneofCase.CuvetteUserParameters:
          CuvetteUserParameters = other.CuvetteUserParameters.Clone();
          break;
        case UserParametersOneofCase.PlateUserParameters:
          PlateUserParameters = other.PlateUserParameters.Clone();
          break;
      }

      // Unknown fields are cloned too, so a copy writes the same unrecognised bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public ExperimentInfo Clone() {
      return new ExperimentInfo(this);
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 1;
    /// <summary>
    /// Zero doubles as "not set": InternalWriteTo and CalculateSize skip it, and
    /// MergeFrom(ExperimentInfo) never copies a zero over a nonzero value.
    /// </summary>
    private int version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Version {
      get { return version_; }
      set {
        version_ = value;
      }
    }

    /// <summary>Field number for the "instrument" field.</summary>
    public const int InstrumentFieldNumber = 2;
    private global::TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument instrument_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument Instrument {
      get { return instrument_; }
      set {
        instrument_ = value;
      }
    }

    /// <summary>Field number for the "experiment_meta_info" field.</summary>
    public const int ExperimentMetaInfoFieldNumber = 3;
    private global::TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo experimentMetaInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo ExperimentMetaInfo {
      get { return experimentMetaInfo_; }
      set {
        experimentMetaInfo_ = value;
      }
    }

    /// <summary>Field number for the "cuvetteUserParameters" field.</summary>
    public const int CuvetteUserParametersFieldNumber = 4;
    /// <summary>
    /// The getter returns null while the oneof holds the plate branch or nothing. Assigning a value
    /// switches the case to cuvette and drops any plate value. Assigning null clears the oneof,
    /// whichever branch was active.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.CuvetteUserParameters CuvetteUserParameters {
      get { return userParametersCase_ == UserParametersOneofCase.CuvetteUserParameters ? (global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.CuvetteUserParameters) userParameters_ : null; }
      set {
        userParameters_ = value;
        userParametersCase_ = value == null ? UserParametersOneofCase.None : UserParametersOneofCase.CuvetteUserParameters;
      }
    }

    /// <summary>Field number for the "plateUserParameters" field.</summary>
    public const int PlateUserParametersFieldNumber = 5;
    /// <summary>
    /// Mirrors CuvetteUserParameters: assigning here replaces a cuvette value, and the getter
    /// returns null unless the case is PlateUserParameters.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.PlateUserParameters PlateUserParameters {
      get { return userParametersCase_ == UserParametersOneofCase.PlateUserParameters ? (global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.PlateUserParameters) userParameters_ : null; }
      set {
        userParameters_ = value;
        userParametersCase_ = value == null ? UserParametersOneofCase.None : UserParametersOneofCase.PlateUserParameters;
      }
    }

    /// <summary>Field number for the "dynamoVersion" field.</summary>
    public const int DynamoVersionFieldNumber = 6;
    /// <summary>
    /// Starts as the empty string so the Length checks never meet null. The setter rejects null
    /// through CheckNotNull, which throws ArgumentNullException; the same holds for Timestamp.
    /// </summary>
    private string dynamoVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string DynamoVersion {
      get { return dynamoVersion_; }
      set {
        dynamoVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 7;
    private string timestamp_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Timestamp {
      get { return timestamp_; }
      set {
        timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Shared storage for both oneof branches. The getters cast it only after checking
    /// userParametersCase_, so a branch getter never casts the other branch's object.
    /// </summary>
    private object userParameters_;
    /// <summary>Enum of possible cases for the "userParameters" oneof.</summary>
    public enum UserParametersOneofCase {
      None = 0,
      /// <summary>
      /// The enum values equal the field numbers of the two branches, and GetHashCode XORs this
      /// number into the hash.
      /// </summary>
      CuvetteUserParameters = 4,
      PlateUserParameters = 5,
    }
    private UserParametersOneofCase userParametersCase_ = UserParametersOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public UserParametersOneofCase UserParametersCase {
      get { return userParametersCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void ClearUserParameters() {
      userParametersCase_ = UserParametersOneofCase.None;
      userParameters_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as ExperimentInfo);
    }

    /// <summary>
    /// Compares field by field through the public getters, so an inactive oneof branch reads as
    /// null on both sides. Nested messages are compared through object.Equals, which calls their
    /// own Equals when both are non-null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(ExperimentInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Version != other.Version) return false;
      if (!object.Equals(Instrument, other.Instrument)) return false;
      if (!object.Equals(ExperimentMetaInfo, other.ExperimentMetaInfo)) return false;
      if (!object.Equals(CuvetteUserParameters, other.CuvetteUserParameters)) return false;
      if (!object.Equals(PlateUserParameters, other.PlateUserParameters)) return false;
      if (DynamoVersion != other.DynamoVersion) return false;
      if (Timestamp != other.Timestamp) return false;
      if (UserParametersCase != other.UserParametersCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. Example: with only Version = 6
      // set, hash = 1 ^ 6 = 7, then XOR with case None (0) leaves 7.
      int hash = 1;
      if (Version != 0) hash ^= Version.GetHashCode();
      if (instrument_ != null) hash ^= Instrument.GetHashCode();
      if (experimentMetaInfo_ != null) hash ^= ExperimentMetaInfo.GetHashCode();
      if (userParametersCase_ == UserParametersOneofCase.CuvetteUserParameters) hash ^= CuvetteUserParameters.GetHashCode();
      if (userParametersCase_ == UserParametersOneofCase.PlateUserParameters) hash ^= PlateUserParameters.GetHashCode();
      if (DynamoVersion.Length != 0) hash ^= DynamoVersion.GetHashCode();
      if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
      // Adds the case number (0, 4 or 5) even when the branch's own hash was already mixed in
      // above.
      hash ^= (int) userParametersCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Returns JSON text from JsonFormatter.ToDiagnosticString, not the binary encoding.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Version != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Version);
      }
      if (instrument_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Instrument);
      }
      if (experimentMetaInfo_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(ExperimentMetaInfo);
      }
      // Only the active branch is written, so at most one of tags 34 and 42 appears.
      if (userParametersCase_ == UserParametersOneofCase.CuvetteUserParameters) {
        output.WriteRawTag(34);
        output.WriteMessage(CuvetteUserParameters);
      }
      if (userParametersCase_ == UserParametersOneofCase.PlateUserParameters) {
        output.WriteRawTag(42);
        output.WriteMessage(PlateUserParameters);
      }
      if (DynamoVersion.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(DynamoVersion);
      }
      if (Timestamp.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Timestamp);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Each present field costs one tag byte, because field numbers 1 to 7 fit in a single-byte
      // tag, plus its encoded value. Version 3 adds 1 + 1 = 2, a negative Version is a 10-byte
      // varint and adds 11, and DynamoVersion "abc" adds 1 + (1 + 3) = 5. These checks must match
      // InternalWriteTo, or length prefixes computed from this size will be wrong.
      int size = 0;
      if (Version != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Version);
      }
      if (instrument_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Instrument);
      }
      if (experimentMetaInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExperimentMetaInfo);
      }
      if (userParametersCase_ == UserParametersOneofCase.CuvetteUserParameters) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CuvetteUserParameters);
      }
      if (userParametersCase_ == UserParametersOneofCase.PlateUserParameters) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlateUserParameters);
      }
      if (DynamoVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DynamoVersion);
      }
      if (Timestamp.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(ExperimentInfo other) {
      if (other == null) {
        return;
      }
      if (other.Version != 0) {
        Version = other.Version;
      }
      if (other.instrument_ != null) {
        if (instrument_ == null) {
          Instrument = new global::TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument();
        }
        Instrument.MergeFrom(other.Instrument);
      }
      if (other.experimentMetaInfo_ != null) {
        if (experimentMetaInfo_ == null) {
          ExperimentMetaInfo = new global::TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo();
        }
        ExperimentMetaInfo.MergeFrom(other.ExperimentMetaInfo);
      }
      if (other.DynamoVersion.Length != 0) {
        DynamoVersion = other.DynamoVersion;
      }
      if (other.Timestamp.Length != 0) {
        Timestamp = other.Timestamp;
      }
      // If other holds cuvette parameters while this message holds plate parameters, the cuvette
      // getter returns null. A new instance is then assigned, which switches the case and drops
      // the plate value before merging.
      switch (other.UserParametersCase) {
        case UserParametersOneofCase.CuvetteUserParameters:
          if (CuvetteUserParameters == null) {
            CuvetteUserParameters = new global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.CuvetteUserParameters();
          }
          CuvetteUserParameters.MergeFrom(other.CuvetteUserParameters);
          break;
        case UserParametersOneofCase.PlateUserParameters:
          if (PlateUserParameters == null) {
            PlateUserParameters = new global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.PlateUserParameters();
          }
          PlateUserParameters.MergeFrom(other.PlateUserParameters);
          break;
      }

      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls InternalMergeFrom, which merges into the current contents. Parse into
      // a fresh or cleared message to get only the input's values.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-delimited message,
      // which ends the loop. Any other unmatched tag, including a known field number with an
      // unexpected wire type such as 10, falls to default and is kept as an unknown field.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A repeated scalar tag overwrites the earlier value, so the last occurrence wins; the
            // string fields behave the same way.
            Version = input.ReadInt32();
            break;
          }
          // A repeated occurrence of field 2 merges into the existing Instrument instead of
          // replacing it.
          case 18: {
            if (instrument_ == null) {
              Instrument = new global::TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument();
            }
            input.ReadMessage(Instrument);
            break;
          }
          case 26: {
            if (experimentMetaInfo_ == null) {
              ExperimentMetaInfo = new global::TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo();
            }
            input.ReadMessage(ExperimentMetaInfo);
            break;
          }
          // Builds a fresh instance and seeds it with the current contents only if cuvette is
          // already the active branch. Assigning it at the end makes cuvette active, so input
          // carrying tag 42 and then tag 34 ends up with only cuvette parameters.
          case 34: {
            global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.CuvetteUserParameters subBuilder = new global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.CuvetteUserParameters();
            if (userParametersCase_ == UserParametersOneofCase.CuvetteUserParameters) {
              subBuilder.MergeFrom(CuvetteUserParameters);
            }
            input.ReadMessage(subBuilder);
            CuvetteUserParameters = subBuilder;
            break;
          }
          case 42: {
            global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.PlateUserParameters subBuilder = new global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.PlateUserParameters();
            if (userParametersCase_ == UserParametersOneofCase.PlateUserParameters) {
              subBuilder.MergeFrom(PlateUserParameters);
            }
            input.ReadMessage(subBuilder);
            PlateUserParameters = subBuilder;
            break;
          }
          case 50: {
            // ReadString decodes the length-delimited bytes as UTF-8.
            DynamoVersion = input.ReadString();
            break;
          }
          case 58: {
            Timestamp = input.ReadString();
            break;
          }
        }
      }
    }

  }
}
