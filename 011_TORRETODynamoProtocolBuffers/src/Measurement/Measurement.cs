/*
 * Defines a protocol buffer message for one measurement record. It holds a timestamp string, an
 * optional image id string, a repeated list of DLS acquisitions, and ten singular sub-messages for
 * calculated results, data quality, pressurization and plate collection info. Data enters through
 * the property setters or through parsing, where InternalMergeFrom dispatches on each wire tag to
 * fill a field. It leaves through InternalWriteTo, which emits the fields in ascending
 * field-number order, and CalculateSize applies the same presence tests so the computed size
 * matches the bytes written. Clone, Equals, GetHashCode and MergeFrom walk the same field set, and
 * unrecognized tags are kept in _unknownFields so they survive a parse-and-write round trip.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace TORRETO.Dynamo.ProtocolBuffers.Measurement {
  /// <summary>
  /// The debugger display calls ToString, which renders the message as diagnostic JSON rather than
  /// showing the type name.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class Measurement : pb::IMessage<Measurement>, pb::IBufferMessage {
    /// <summary>
    /// One shared parser whose factory hands out a fresh, empty Measurement for every parse, so
    /// parsed messages never share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<Measurement> _parser = new pb::MessageParser<Measurement>(() => new Measurement());
    /// <summary>
    /// Holds tags that InternalMergeFrom did not match to a known field; it stays null until the
    /// first such tag is read or merged in, and every method checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Measurement> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the message type at index 1 of the file-level reflection descriptor, so reordering
      // messages in the schema file would change which descriptor this returns.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Measurement.MeasurementReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Measurement() {
    }

    /// <summary>
    /// Deep copy: every non-null sub-message is cloned, so later edits to the copy's sub-messages
    /// do not reach the source, and a null sub-message stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Measurement(Measurement other) : this() {
      timestamp_ = other.timestamp_;
      // The null check keeps absent sub-messages absent in the copy instead of turning them into
      // empty instances, which would then be serialized.
      cumulantsResults_ = other.cumulantsResults_ != null ? other.cumulantsResults_.Clone() : null;
      regularizationResults_ = other.regularizationResults_ != null ? other.regularizationResults_.Clone() : null;
      molarMassResult_ = other.molarMassResult_ != null ? other.molarMassResult_.Clone() : null;
      particleConcentrationResult_ = other.particleConcentrationResult_ != null ? other.particleConcentrationResult_.Clone() : null;
      dataQuality_ = other.dataQuality_ != null ? other.dataQuality_.Clone() : null;
      // No null check is needed here because dlsAcquisitions_ is readonly and always initialized
      // to an empty list.
      dlsAcquisitions_ = other.dlsAcquisitions_.Clone();
      turbidityResult_ = other.turbidityResult_ != null ? other.turbidityResult_.Clone() : null;
      elsDataAndResults_ = other.elsDataAndResults_ != null ? other.elsDataAndResults_.Clone() : null;
      elsAveragedResults_ = other.elsAveragedResults_ != null ? other.elsAveragedResults_.Clone() : null;
      pressurization_ = other.pressurization_ != null ? other.pressurization_.Clone() : null;
      plateCollectionInfo_ = other.plateCollectionInfo_ != null ? other.plateCollectionInfo_.Clone() : null;
      // Strings are immutable, so the reference is shared. A null imageId_ stays null, which keeps
      // HasImageId false on the copy.
      imageId_ = other.imageId_;
      // Unknown fields are cloned as well, so a copied message re-serializes the same unrecognized
      // bytes as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Measurement Clone() {
      return new Measurement(this);
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 1;

    /// <summary>
    /// Starts as the empty string, which counts as "not set": an empty timestamp is never written,
    /// hashed or merged.
    /// </summary>
    private string timestamp_ = "";

    /// <summary>Field number for the "cumulants_results" field.</summary>
    public const int CumulantsResultsFieldNumber = 2;

    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CumulantsResult cumulantsResults_;

    /// <summary>Field number for the "regularization_results" field.</summary>
    public const int RegularizationResultsFieldNumber = 3;

    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RegularizationResults regularizationResults_;

    /// <summary>Field number for the "molar_mass_result" field.</summary>
    public const int MolarMassResultFieldNumber = 4;

    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.MolarMassCalculation molarMassResult_;

    /// <summary>Field number for the "particle_concentration_result" field.</summary>
    public const int ParticleConcentrationResultFieldNumber = 5;

    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationCalculation particleConcentrationResult_;

    /// <summary>Field number for the "data_quality" field.</summary>
    public const int DataQualityFieldNumber = 6;

    private global::TORRETO.Dynamo.ProtocolBuffers.DataQuality.DataQuality dataQuality_;

    /// <summary>Field number for the "dls_acquisitions" field.</summary>
    public const int DlsAcquisitionsFieldNumber = 7;

    /// <summary>
    /// The value 58 is the wire tag for field 7 with the length-delimited wire type, (7 &lt;&lt; 3)
    /// | 2. The same codec is used for reading, writing and sizing each list element.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition> _repeated_dlsAcquisitions_codec
        = pb::FieldCodec.ForMessage(58, global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition.Parser);
    /// <summary>
    /// Readonly and never null. Callers change the contents through DlsAcquisitions but cannot
    /// replace the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition> dlsAcquisitions_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition>();

    /// <summary>Field number for the "turbidity_result" field.</summary>
    public const int TurbidityResultFieldNumber = 8;

    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.TurbidityCalculation turbidityResult_;

    /// <summary>Field number for the "els_data_and_results" field.</summary>
    public const int ElsDataAndResultsFieldNumber = 9;

    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsDataAndResults elsDataAndResults_;

    /// <summary>Field number for the "els_averaged_results" field.</summary>
    public const int ElsAveragedResultsFieldNumber = 10;

    private global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsAveragedResults elsAveragedResults_;

    /// <summary>Field number for the "pressurization" field.</summary>
    public const int PressurizationFieldNumber = 11;

    private global::TORRETO.Dynamo.ProtocolBuffers.Readings.PressurizationData pressurization_;

    /// <summary>Field number for the "plate_collection_info" field.</summary>
    public const int PlateCollectionInfoFieldNumber = 12;

    private global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateCollectionInfo plateCollectionInfo_;

    /// <summary>Field number for the "image_id" field.</summary>
    public const int ImageIdFieldNumber = 13;

    /// <summary>
    /// Unlike timestamp_, this field uses null to mean "absent". That lets an explicitly set empty
    /// string be told apart from an unset one through HasImageId.
    /// </summary>
    private string imageId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Timestamp {
      get { return timestamp_; }
      set {
        // Null is rejected with an exception, so timestamp_ can never become null. To clear the
        // field, assign the empty string instead.
        timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CumulantsResult CumulantsResults {
      get { return cumulantsResults_; }
      set {
        // Sub-message setters accept null. Null marks the field absent, so it is skipped by
        // writing, sizing, hashing and merging.
        cumulantsResults_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RegularizationResults RegularizationResults {
      get { return regularizationResults_; }
      set {
        regularizationResults_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.MolarMassCalculation MolarMassResult {
      get { return molarMassResult_; }
      set {
        molarMassResult_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationCalculation ParticleConcentrationResult {
      get { return particleConcentrationResult_; }
      set {
        particleConcentrationResult_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.DataQuality.DataQuality DataQuality {
      get { return dataQuality_; }
      set {
        dataQuality_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition> DlsAcquisitions {
      // Read-only property: entries are added or removed on the returned list, and those edits
      // change this message directly.
      get { return dlsAcquisitions_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.TurbidityCalculation TurbidityResult {
      get { return turbidityResult_; }
      set {
        turbidityResult_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsDataAndResults ElsDataAndResults {
      get { return elsDataAndResults_; }
      set {
        elsDataAndResults_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsAveragedResults ElsAveragedResults {
      get { return elsAveragedResults_; }
      set {
        elsAveragedResults_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Readings.PressurizationData Pressurization {
      get { return pressurization_; }
      set {
        pressurization_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateCollectionInfo PlateCollectionInfo {
      get { return plateCollectionInfo_; }
      set {
        plateCollectionInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ImageId {
      // Returns the empty string when the field is unset, so readers never see null. Use
      // HasImageId to tell "unset" from "set to empty".
      get { return imageId_ ?? ""; }
      set {
        imageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "image_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasImageId {
      // True after any assignment, including the empty string, and false again after ClearImageId.
      get { return imageId_ != null; }
    }
    /// <summary>Clears the value of the "image_id" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearImageId() {
      // Clearing drops the field from output entirely. This differs from assigning "", which would
      // still write tag 106 with a zero-length string.
      imageId_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Measurement);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Measurement other) {
      // A null argument, including a non-Measurement passed through the object overload, compares
      // unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order and the method returns false at the first
      // difference. Sub-messages use object.Equals, so two nulls compare equal and null versus
      // present does not.
      if (Timestamp != other.Timestamp) return false;
      if (!object.Equals(CumulantsResults, other.CumulantsResults)) return false;
      if (!object.Equals(RegularizationResults, other.RegularizationResults)) return false;
      if (!object.Equals(MolarMassResult, other.MolarMassResult)) return false;
      if (!object.Equals(ParticleConcentrationResult, other.ParticleConcentrationResult)) return false;
      if (!object.Equals(DataQuality, other.DataQuality)) return false;
      // The repeated field compares element by element in order, so the same acquisitions in a
      // different order are unequal.
      if(!dlsAcquisitions_.Equals(other.dlsAcquisitions_)) return false;
      if (!object.Equals(TurbidityResult, other.TurbidityResult)) return false;
      if (!object.Equals(ElsDataAndResults, other.ElsDataAndResults)) return false;
      if (!object.Equals(ElsAveragedResults, other.ElsAveragedResults)) return false;
      if (!object.Equals(Pressurization, other.Pressurization)) return false;
      if (!object.Equals(PlateCollectionInfo, other.PlateCollectionInfo)) return false;
      if (ImageId != other.ImageId) return false;
      // Unknown fields also take part in equality: two messages with identical known fields but
      // different unrecognized data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field. Absent or default fields
      // contribute nothing, so an empty message hashes to 1 plus the list's hash.
      int hash = 1;
      // An empty timestamp is skipped, so it hashes the same as a timestamp that was never
      // assigned.
      if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
      if (cumulantsResults_ != null) hash ^= CumulantsResults.GetHashCode();
      if (regularizationResults_ != null) hash ^= RegularizationResults.GetHashCode();
      if (molarMassResult_ != null) hash ^= MolarMassResult.GetHashCode();
      if (particleConcentrationResult_ != null) hash ^= ParticleConcentrationResult.GetHashCode();
      if (dataQuality_ != null) hash ^= DataQuality.GetHashCode();
      // The list is hashed unconditionally because it is never null; an empty list still
      // contributes its own hash.
      hash ^= dlsAcquisitions_.GetHashCode();
      if (turbidityResult_ != null) hash ^= TurbidityResult.GetHashCode();
      if (elsDataAndResults_ != null) hash ^= ElsDataAndResults.GetHashCode();
      if (elsAveragedResults_ != null) hash ^= ElsAveragedResults.GetHashCode();
      if (pressurization_ != null) hash ^= Pressurization.GetHashCode();
      if (plateCollectionInfo_ != null) hash ^= PlateCollectionInfo.GetHashCode();
      // Uses presence rather than the property value, so only an explicitly set image id affects
      // the hash.
      if (HasImageId) hash ^= ImageId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // The output is JSON intended for logs and debugging, not for storage or exchange.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the write back through InternalWriteTo below, which holds the actual
      // field-by-field logic.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each field is guarded by the same test that CalculateSize uses. If one side changes
      // without the other, a parent message that prefixes this one with its length would write a
      // wrong length.
      if (Timestamp.Length != 0) {
        // Tag 10 is field 1 with the length-delimited wire type, (1 << 3) | 2. Each later tag
        // follows the same rule, for example 106 = (13 << 3) | 2.
        output.WriteRawTag(10);
        output.WriteString(Timestamp);
      }
      if (cumulantsResults_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(CumulantsResults);
      }
      if (regularizationResults_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(RegularizationResults);
      }
      if (molarMassResult_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(MolarMassResult);
      }
      if (particleConcentrationResult_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(ParticleConcentrationResult);
      }
      if (dataQuality_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(DataQuality);
      }
      // Writes one tag-58 entry per list element and nothing for an empty list. Its position keeps
      // field 7 between fields 6 and 8 in the output.
      dlsAcquisitions_.WriteTo(ref output, _repeated_dlsAcquisitions_codec);
      if (turbidityResult_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(TurbidityResult);
      }
      if (elsDataAndResults_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(ElsDataAndResults);
      }
      if (elsAveragedResults_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(ElsAveragedResults);
      }
      if (pressurization_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(Pressurization);
      }
      if (plateCollectionInfo_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(PlateCollectionInfo);
      }
      // An image id set to "" is still written as a tag with a zero-length string, so presence
      // survives the round trip.
      if (HasImageId) {
        output.WriteRawTag(106);
        output.WriteString(ImageId);
      }
      // Unknown fields go last, after all known fields, so unrecognized data is passed through
      // rather than lost.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors InternalWriteTo condition by condition. The "1 +" is the single tag byte, since
      // every tag here is below 128 and fits in one varint byte.
      int size = 0;
      if (Timestamp.Length != 0) {
        // Example: a Timestamp of "abc" adds 1 tag byte + 1 length byte + 3 content bytes = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
      }
      if (cumulantsResults_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CumulantsResults);
      }
      if (regularizationResults_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RegularizationResults);
      }
      if (molarMassResult_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(MolarMassResult);
      }
      if (particleConcentrationResult_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ParticleConcentrationResult);
      }
      if (dataQuality_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DataQuality);
      }
      // The codec adds a tag byte plus a length prefix for each element, and returns 0 for an
      // empty list.
      size += dlsAcquisitions_.CalculateSize(_repeated_dlsAcquisitions_codec);
      if (turbidityResult_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TurbidityResult);
      }
      if (elsDataAndResults_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ElsDataAndResults);
      }
      if (elsAveragedResults_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ElsAveragedResults);
      }
      if (pressurization_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pressurization);
      }
      if (plateCollectionInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PlateCollectionInfo);
      }
      if (HasImageId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ImageId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      // Returns the exact byte count InternalWriteTo will produce for the current state. Changing
      // the message afterwards makes the result stale.
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Measurement other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // A non-empty timestamp in other overwrites this one, while an empty one leaves this
      // timestamp untouched, so merging cannot clear it.
      if (other.Timestamp.Length != 0) {
        Timestamp = other.Timestamp;
      }
      // Sub-messages merge recursively rather than being replaced. A missing target is created
      // first so that the other message's contents land in a fresh instance owned by this message,
      // not in a shared reference.
      if (other.cumulantsResults_ != null) {
        if (cumulantsResults_ == null) {
          CumulantsResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CumulantsResult();
        }
        CumulantsResults.MergeFrom(other.CumulantsResults);
      }
      if (other.regularizationResults_ != null) {
        if (regularizationResults_ == null) {
          RegularizationResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RegularizationResults();
        }
        RegularizationResults.MergeFrom(other.RegularizationResults);
      }
      if (other.molarMassResult_ != null) {
        if (molarMassResult_ == null) {
          MolarMassResult = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.MolarMassCalculation();
        }
        MolarMassResult.MergeFrom(other.MolarMassResult);
      }
      if (other.particleConcentrationResult_ != null) {
        if (particleConcentrationResult_ == null) {
          ParticleConcentrationResult = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationCalculation();
        }
        ParticleConcentrationResult.MergeFrom(other.ParticleConcentrationResult);
      }
      if (other.dataQuality_ != null) {
        if (dataQuality_ == null) {
          DataQuality = new global::TORRETO.Dynamo.ProtocolBuffers.DataQuality.DataQuality();
        }
        DataQuality.MergeFrom(other.DataQuality);
      }
      // Repeated entries are appended after the existing ones, so merging the same message twice
      // duplicates its acquisitions.
      dlsAcquisitions_.Add(other.dlsAcquisitions_);
      if (other.turbidityResult_ != null) {
        if (turbidityResult_ == null) {
          TurbidityResult = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.TurbidityCalculation();
        }
        TurbidityResult.MergeFrom(other.TurbidityResult);
      }
      if (other.elsDataAndResults_ != null) {
        if (elsDataAndResults_ == null) {
          ElsDataAndResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsDataAndResults();
        }
        ElsDataAndResults.MergeFrom(other.ElsDataAndResults);
      }
      if (other.elsAveragedResults_ != null) {
        if (elsAveragedResults_ == null) {
          ElsAveragedResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsAveragedResults();
        }
        ElsAveragedResults.MergeFrom(other.ElsAveragedResults);
      }
      if (other.pressurization_ != null) {
        if (pressurization_ == null) {
          Pressurization = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.PressurizationData();
        }
        Pressurization.MergeFrom(other.Pressurization);
      }
      if (other.plateCollectionInfo_ != null) {
        if (plateCollectionInfo_ == null) {
          PlateCollectionInfo = new global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateCollectionInfo();
        }
        PlateCollectionInfo.MergeFrom(other.PlateCollectionInfo);
      }
      // Presence decides here, so an image id explicitly set to "" in other overwrites a non-empty
      // value in this message.
      if (other.HasImageId) {
        ImageId = other.ImageId;
      }
      // Combines both unknown-field sets; the result stays null only when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives parsing through InternalMergeFrom. Fields already set are merged
      // into rather than reset, so parse into a fresh instance to get just the input's contents.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each non-zero tag is
      // handled once and may repeat any number of times.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not listed, including a known field number arriving with a different wire
            // type, is kept as an unknown field instead of causing an error.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When the same scalar tag appears more than once, the last value read wins.
            Timestamp = input.ReadString();
            break;
          }
          case 18: {
            // A singular sub-message seen several times is merged into the same instance, so later
            // occurrences add to or override fields of earlier ones rather than replacing the
            // whole message.
            if (cumulantsResults_ == null) {
              CumulantsResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.CumulantsResult();
            }
            input.ReadMessage(CumulantsResults);
            break;
          }
          case 26: {
            if (regularizationResults_ == null) {
              RegularizationResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.RegularizationResults();
            }
            input.ReadMessage(RegularizationResults);
            break;
          }
          case 34: {
            if (molarMassResult_ == null) {
              MolarMassResult = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.MolarMassCalculation();
            }
            input.ReadMessage(MolarMassResult);
            break;
          }
          case 42: {
            if (particleConcentrationResult_ == null) {
              ParticleConcentrationResult = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ParticleConcentrationCalculation();
            }
            input.ReadMessage(ParticleConcentrationResult);
            break;
          }
          case 50: {
            if (dataQuality_ == null) {
              DataQuality = new global::TORRETO.Dynamo.ProtocolBuffers.DataQuality.DataQuality();
            }
            input.ReadMessage(DataQuality);
            break;
          }
          case 58: {
            // Each tag-58 occurrence appends one parsed DlsAcquisition to the existing list.
            dlsAcquisitions_.AddEntriesFrom(ref input, _repeated_dlsAcquisitions_codec);
            break;
          }
          case 66: {
            if (turbidityResult_ == null) {
              TurbidityResult = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.TurbidityCalculation();
            }
            input.ReadMessage(TurbidityResult);
            break;
          }
          case 74: {
            if (elsDataAndResults_ == null) {
              ElsDataAndResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsDataAndResults();
            }
            input.ReadMessage(ElsDataAndResults);
            break;
          }
          case 82: {
            if (elsAveragedResults_ == null) {
              ElsAveragedResults = new global::TORRETO.Dynamo.ProtocolBuffers.CalculatedResult.ElsAveragedResults();
            }
            input.ReadMessage(ElsAveragedResults);
            break;
          }
          case 90: {
            if (pressurization_ == null) {
              Pressurization = new global::TORRETO.Dynamo.ProtocolBuffers.Readings.PressurizationData();
            }
            input.ReadMessage(Pressurization);
            break;
          }
          case 98: {
            if (plateCollectionInfo_ == null) {
              PlateCollectionInfo = new global::TORRETO.Dynamo.ProtocolBuffers.Plate.PlateCollectionInfo();
            }
            input.ReadMessage(PlateCollectionInfo);
            break;
          }
          case 106: {
            // Reading even an empty string sets the field as present, so HasImageId becomes true
            // after parsing tag 106.
            ImageId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
#endregion
