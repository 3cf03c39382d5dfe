/*
 * Defines the cuvette measurement preset as a protocol buffer message and converts it to and from
 * the protobuf wire format. PresetReflection builds a file descriptor once from embedded bytes,
 * links it to the user-parameters and parameters descriptors, and
 * CuvetteUserParametersPreset.Descriptor reads its entry from it. The preset holds fifteen fields:
 * scalars, strings and enums with default values, plus three nested messages that are null when
 * absent. Writing goes from WriteTo into InternalWriteTo, with CalculateSize predicting the byte
 * count; reading goes from Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which
 * dispatches on wire tags. Named fields at their default value are never written, and unrecognized
 * tags are kept in _unknownFields and written back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TORRETO.Dynamo.ProtocolBuffers.Presets {

  /// <summary>Holder for reflection information generated from preset.proto</summary>
  public static class PresetReflection {

    #region Descriptor
    /// <summary>File descriptor for preset.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only by the static constructor, which the runtime runs before the first access to
    /// Descriptor, so callers never see it unset through that property.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once before any member of PresetReflection is used.
    /// CuvetteUserParametersPreset.Descriptor reaches it through PresetReflection.Descriptor, so
    /// the first descriptor lookup on a message triggers the whole build, including the dependency
    /// descriptors passed in the second argument.
    /// </summary>
    static PresetReflection() {
      // The serialized file descriptor is embedded as Base64 text split into chunks and joined by
      // string.Concat before decoding; it must stay in step with the message classes below,
      // because reflection and JSON formatting read the schema from it.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgxwcmVzZXQucHJvdG8SDkNvcmUuRHluYW1vLnBiGhR1c2VyUGFyYW1ldGVy",
            "cy5wcm90bxoQcGFyYW1ldGVycy5wcm90byLJBAobQ3V2ZXR0ZVVzZXJQYXJh",
            "bWV0ZXJzUHJlc2V0EhwKFG51bWJlck9mTWVhc3VyZW1lbnRzGAEgASgFEhwK",
            "FG51bWJlck9mQWNxdWlzaXRpb25zGAIgASgFEhcKD2FjcXVpc2l0aW9uVGlt",
            "ZRgDIAEoARITCgt0ZW1wZXJhdHVyZRgEIAEoARIZChFlcXVpbGlicmF0aW9u",
            "VGltZRgFIAEoARITCgtzb2x2ZW50TmFtZRgGIAEoCRITCgtjdXZldHRlTmFt",
            "ZRgHIAEoCRIvCgNzbHMYCCABKAsyHS5Db3JlLkR5bmFtby5wYi5TbHNQYXJh",
            "bWV0ZXJzSACIAQESOAoPdGVtcGVyYXR1cmVMb2NrGAkgASgOMh8uQ29yZS5E",
            "eW5hbW8ucGIuVGVtcGVyYXR1cmVMb2NrEh4KFnBvc3RDb2xsZWN0aW9uU2V0",
            "cG9pbnQYCiABKAESIQoZaGFzUG9zdENvbGxlY3Rpb25TZXRwb2ludBgLIAEo",
            "CBI3CgJwYxgMIAEoCzImLkNvcmUuRHluYW1vLnBiLlBhcnRpY2xlQ29uY1Bh",
            "cmFtZXRlcnNIAYgBARIvCgNlbHMYDSABKAsyHS5Db3JlLkR5bmFtby5wYi5F",
            "bHNQYXJhbWV0ZXJzSAKIAQESOAoPd2F2ZWxlbmd0aENsYXNzGA4gASgOMh8u",
            "Q29yZS5EeW5hbW8ucGIuV2F2ZWxlbmd0aENsYXNzEhIKCnByZXNzdXJpemUY",
            "DyABKAhCBgoEX3Nsc0IFCgNfcGNCBgoEX2VscyJqChJMZWdhY3lEeW5hbW9Q",
            "cmVzZXQSDAoEbmFtZRgBIAEoCRIMCgRkYXRlGAIgASgDEjgKA2RscxgDIAEo",
            "CzIrLkNvcmUuRHluYW1vLnBiLkN1dmV0dGVVc2VyUGFyYW1ldGVyc1ByZXNl",
            "dCLrAQoMRHluYW1vUHJlc2V0EgwKBG5hbWUYASABKAkSDAoEZGF0ZRgCIAEo",
            "AxJSChtjdXZldHRlVXNlclBhcmFtZXRlcnNQcmVzZXQYBCABKAsyKy5Db3Jl",
            "LkR5bmFtby5wYi5DdXZldHRlVXNlclBhcmFtZXRlcnNQcmVzZXRIABJIChlw",
            "bGF0ZVVzZXJQYXJhbWV0ZXJzUHJlc2V0GAUgASgLMiMuQ29yZS5EeW5hbW8u",
            "cGIuUGxhdGVVc2VyUGFyYW1ldGVyc0gAEg8KB3ZlcnNpb24YBiABKARCEAoO",
            "dXNlclBhcmFtZXRlcnNCJaoCIldUQy5EeW5hbW8uUHJvdG9jb2xCdWZmZXJz",
      "LlByZXNldHNiBnByb3RvMw=="));
      // Builds the descriptor against the UserParameters and Parameters file descriptors it
      // depends on, then maps each message to its CLR type, parser and property names in schema
      // field order. The fourth argument lists oneof names: Sls, Pc and Els for the cuvette preset
      // and UserParameters for DynamoPreset. The order of the three entries matches the
      // MessageTypes indexes, so CuvetteUserParametersPreset is index 0.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.UserParametersReflection.Descriptor, global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParametersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Presets.CuvetteUserParametersPreset), global::TORRETO.Dynamo.ProtocolBuffers.Presets.CuvetteUserParametersPreset.Parser, new[]{ "NumberOfMeasurements", "NumberOfAcquisitions", "AcquisitionTime", "Temperature", "EquilibrationTime", "SolventName", "CuvetteName", "Sls", "TemperatureLock", "PostCollectionSetpoint", "HasPostCollectionSetpoint", "Pc", "Els", "WavelengthClass", "Pressurize" }, new[]{ "Sls", "Pc", "Els" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Presets.LegacyDynamoPreset), global::TORRETO.Dynamo.ProtocolBuffers.Presets.LegacyDynamoPreset.Parser, new[]{ "Name", "Date", "Dls" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset), global::TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset.Parser, new[]{ "Name", "Date", "CuvetteUserParametersPreset", "PlateUserParametersPreset", "Version" }, new[]{ "UserParameters" }, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Preset representation for a Cuvette dynamo measurement
  /// </summary>
  public sealed class CuvetteUserParametersPreset : pb::IMessage<CuvetteUserParametersPreset>, pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory creates a fresh empty instance for each parse; Parser exposes it
    /// to callers such as ParseFrom.
    /// </summary>
    private static readonly pb::MessageParser<CuvetteUserParametersPreset> _parser = new pb::MessageParser<CuvetteUserParametersPreset>(() => new CuvetteUserParametersPreset());
    /// <summary>
    /// Holds wire fields whose tags this class does not recognize. It stays null until the first
    /// such field arrives, and it is written back, compared, hashed, cloned and merged along with
    /// the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CuvetteUserParametersPreset> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches the position of this type in the GeneratedClrTypeInfo array of the static
      // constructor; reordering the messages there would make this return another message's
      // descriptor.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Presets.PresetReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface implementation, so code holding only an IMessage reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CuvetteUserParametersPreset() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Scalars, enums and strings are assigned directly because
    /// strings are immutable, while the three nested messages are cloned so the copy can change
    /// without touching the source. A null nested message stays null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CuvetteUserParametersPreset(CuvetteUserParametersPreset other) : this() {
      numberOfMeasurements_ = other.numberOfMeasurements_;
      numberOfAcquisitions_ = other.numberOfAcquisitions_;
      acquisitionTime_ = other.acquisitionTime_;
      temperature_ = other.temperature_;
      equilibrationTime_ = other.equilibrationTime_;
      solventName_ = other.solventName_;
      cuvetteName_ = other.cuvetteName_;
      sls_ = other.sls_ != null ? other.sls_.Clone() : null;
      temperatureLock_ = other.temperatureLock_;
      postCollectionSetpoint_ = other.postCollectionSetpoint_;
      hasPostCollectionSetpoint_ = other.hasPostCollectionSetpoint_;
      pc_ = other.pc_ != null ? other.pc_.Clone() : null;
      els_ = other.els_ != null ? other.els_.Clone() : null;
      wavelengthClass_ = other.wavelengthClass_;
      pressurize_ = other.pressurize_;
      // Unknown fields are copied too, so a clone re-serializes the same bytes as its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CuvetteUserParametersPreset Clone() {
      return new CuvetteUserParametersPreset(this);
    }

    /// <summary>Field number for the "numberOfMeasurements" field.</summary>
    public const int NumberOfMeasurementsFieldNumber = 1;
    /// <summary>
    /// The wire default is zero, so a value of 0 cannot be told apart from an unset field and is
    /// not serialized; the same holds for every numeric and bool field below.
    /// </summary>
    private int numberOfMeasurements_;
    /// <summary>
    /// number of measurements to complete
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumberOfMeasurements {
      get { return numberOfMeasurements_; }
      set {
        numberOfMeasurements_ = value;
      }
    }

    /// <summary>Field number for the "numberOfAcquisitions" field.</summary>
    public const int NumberOfAcquisitionsFieldNumber = 2;
    private int numberOfAcquisitions_;
    /// <summary>
    /// number of acquisitions in each measurement
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumberOfAcquisitions {
      get { return numberOfAcquisitions_; }
      set {
        numberOfAcquisitions_ = value;
      }
    }

    /// <summary>Field number for the "acquisitionTime" field.</summary>
    public const int AcquisitionTimeFieldNumber = 3;
    private double acquisitionTime_;
    /// <summary>
    /// time in which to collect each acquisition
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double AcquisitionTime {
      get { return acquisitionTime_; }
      set {
        acquisitionTime_ = value;
      }
    }

    /// <summary>Field number for the "temperature" field.</summary>
    public const int TemperatureFieldNumber = 4;
    private double temperature_;
    /// <summary>
    /// temperature of the measurement
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Temperature {
      get { return temperature_; }
      set {
        temperature_ = value;
      }
    }

    /// <summary>Field number for the "equilibrationTime" field.</summary>
    public const int EquilibrationTimeFieldNumber = 5;
    private double equilibrationTime_;
    /// <summary>
    /// time for thermal equilibration
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double EquilibrationTime {
      get { return equilibrationTime_; }
      set {
        equilibrationTime_ = value;
      }
    }

    /// <summary>Field number for the "solventName" field.</summary>
    public const int SolventNameFieldNumber = 6;
    /// <summary>
    /// Strings start as empty rather than null, which lets the Length checks in GetHashCode,
    /// CalculateSize and InternalWriteTo run without null tests.
    /// </summary>
    private string solventName_ = "";
    /// <summary>
    /// name of the solvent in the measurement cuvette
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SolventName {
      get { return solventName_; }
      set {
        // CheckNotNull throws ArgumentNullException for null, which keeps the non-null rule the
        // Length checks rely on; assign an empty string to clear the field.
        solventName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "cuvetteName" field.</summary>
    public const int CuvetteNameFieldNumber = 7;
    private string cuvetteName_ = "";
    /// <summary>
    /// name of the measurement cuvette
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CuvetteName {
      get { return cuvetteName_; }
      set {
        cuvetteName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sls" field.</summary>
    public const int SlsFieldNumber = 8;
    /// <summary>
    /// Nested message fields start as null, meaning absent. Unlike scalars, their presence is
    /// tracked, so an empty SlsParameters instance is still written, with its tag and length.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.SlsParameters sls_;
    /// <summary>
    /// parameters for a SLS measurement (optional)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.SlsParameters Sls {
      get { return sls_; }
      set {
        // Setting null clears the field, so it is neither written nor hashed.
        sls_ = value;
      }
    }

    /// <summary>Field number for the "temperatureLock" field.</summary>
    public const int TemperatureLockFieldNumber = 9;
    /// <summary>
    /// Starts at SetAndWait, which every default check in this class treats as the unset value;
    /// only other values are written, hashed or merged.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock temperatureLock_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock.SetAndWait;
    /// <summary>
    /// temperature lock setting
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock TemperatureLock {
      get { return temperatureLock_; }
      set {
        temperatureLock_ = value;
      }
    }

    /// <summary>Field number for the "postCollectionSetpoint" field.</summary>
    public const int PostCollectionSetpointFieldNumber = 10;
    private double postCollectionSetpoint_;
    /// <summary>
    /// post collection setpoint value
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PostCollectionSetpoint {
      get { return postCollectionSetpoint_; }
      set {
        postCollectionSetpoint_ = value;
      }
    }

    /// <summary>Field number for the "hasPostCollectionSetpoint" field.</summary>
    public const int HasPostCollectionSetpointFieldNumber = 11;
    /// <summary>
    /// Stored independently of PostCollectionSetpoint; nothing in this class ties the two together.
    /// </summary>
    private bool hasPostCollectionSetpoint_;
    /// <summary>
    /// flag for whether to return to a tempeature setpoint after the collection is completed
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasPostCollectionSetpoint {
      get { return hasPostCollectionSetpoint_; }
      set {
        hasPostCollectionSetpoint_ = value;
      }
    }

    /// <summary>Field number for the "pc" field.</summary>
    public const int PcFieldNumber = 12;
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParticleConcParameters pc_;
    /// <summary>
    /// parameters for a particle concentration measurement (optional)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParticleConcParameters Pc {
      get { return pc_; }
      set {
        pc_ = value;
      }
    }

    /// <summary>Field number for the "els" field.</summary>
    public const int ElsFieldNumber = 13;
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters els_;
    /// <summary>
    /// parameters for an ELS measurement (optional)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters Els {
      get { return els_; }
      set {
        els_ = value;
      }
    }

    /// <summary>Field number for the "wavelengthClass" field.</summary>
    public const int WavelengthClassFieldNumber = 14;
    /// <summary>
    /// NanostarDefault plays the same role as SetAndWait above: it is the initial value and the
    /// value skipped by writing, hashing and merging.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass wavelengthClass_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault;
    /// <summary>
    /// class of the optics for the cuvette analyzer (visible/uv)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass WavelengthClass {
      get { return wavelengthClass_; }
      set {
        wavelengthClass_ = value;
      }
    }

    /// <summary>Field number for the "pressurize" field.</summary>
    public const int PressurizeFieldNumber = 15;
    private bool pressurize_;
    /// <summary>
    /// flag to pressurize the cuvette flow cell
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Pressurize {
      get { return pressurize_; }
      set {
        pressurize_ = value;
      }
    }

    /// <summary>
    /// Forwards to the typed Equals through "as", so an object of any other type becomes null and
    /// compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as CuvetteUserParametersPreset);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CuvetteUserParametersPreset other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first difference returns false. Nested
      // messages use object.Equals, which handles null on either side and otherwise calls their
      // own Equals.
      if (NumberOfMeasurements != other.NumberOfMeasurements) return false;
      if (NumberOfAcquisitions != other.NumberOfAcquisitions) return false;
      // Doubles are compared by their bit patterns, so two NaN values with the same bits are
      // equal, while 0.0 and -0.0 are not.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AcquisitionTime, other.AcquisitionTime)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Temperature, other.Temperature)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EquilibrationTime, other.EquilibrationTime)) return false;
      if (SolventName != other.SolventName) return false;
      if (CuvetteName != other.CuvetteName) return false;
      if (!object.Equals(Sls, other.Sls)) return false;
      if (TemperatureLock != other.TemperatureLock) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PostCollectionSetpoint, other.PostCollectionSetpoint)) return false;
      if (HasPostCollectionSetpoint != other.HasPostCollectionSetpoint) return false;
      if (!object.Equals(Pc, other.Pc)) return false;
      if (!object.Equals(Els, other.Els)) return false;
      if (WavelengthClass != other.WavelengthClass) return false;
      if (Pressurize != other.Pressurize) return false;
      // Unknown fields take part too, so two presets that differ only in unrecognized wire data
      // are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts from 1 and XORs in the hash of each field that is not at its default, the same fields
    /// Equals compares. Example: with only NumberOfMeasurements = 3 set, the result is 1 ^ 3 = 2,
    /// since an int hashes to itself.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (NumberOfMeasurements != 0) hash ^= NumberOfMeasurements.GetHashCode();
      if (NumberOfAcquisitions != 0) hash ^= NumberOfAcquisitions.GetHashCode();
      if (AcquisitionTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AcquisitionTime);
      if (Temperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Temperature);
      if (EquilibrationTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EquilibrationTime);
      if (SolventName.Length != 0) hash ^= SolventName.GetHashCode();
      if (CuvetteName.Length != 0) hash ^= CuvetteName.GetHashCode();
      // Nested messages are hashed only when present, so an absent one contributes nothing.
      if (sls_ != null) hash ^= Sls.GetHashCode();
      if (TemperatureLock != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock.SetAndWait) hash ^= TemperatureLock.GetHashCode();
      if (PostCollectionSetpoint != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PostCollectionSetpoint);
      if (HasPostCollectionSetpoint != false) hash ^= HasPostCollectionSetpoint.GetHashCode();
      if (pc_ != null) hash ^= Pc.GetHashCode();
      if (els_ != null) hash ^= Els.GetHashCode();
      if (WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) hash ^= WavelengthClass.GetHashCode();
      if (Pressurize != false) hash ^= Pressurize.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces a JSON rendering for logs and debugging, built from the descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Entry point for serialization; WriteRawMessage routes into InternalWriteTo below through
    /// IBufferMessage.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes each non-default field in ascending field-number order as a tag followed by its
    /// value, then appends the unknown fields. A tag is the field number shifted left three bits,
    /// OR the wire type: 8 is field 1 as a varint (1&lt;&lt;3 | 0), 25 is field 3 as a fixed 64-bit
    /// value (3&lt;&lt;3 | 1), and 50 is field 6 as a length-delimited string (6&lt;&lt;3 | 2).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (NumberOfMeasurements != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(NumberOfMeasurements);
      }
      if (NumberOfAcquisitions != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(NumberOfAcquisitions);
      }
      if (AcquisitionTime != 0D) {
        output.WriteRawTag(25);
        output.WriteDouble(AcquisitionTime);
      }
      if (Temperature != 0D) {
        output.WriteRawTag(33);
        output.WriteDouble(Temperature);
      }
      if (EquilibrationTime != 0D) {
        output.WriteRawTag(41);
        output.WriteDouble(EquilibrationTime);
      }
      if (SolventName.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(SolventName);
      }
      if (CuvetteName.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(CuvetteName);
      }
      // Tag 66 is field 8, length-delimited (8<<3 | 2); WriteMessage writes the nested message's
      // size before its bytes.
      if (sls_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Sls);
      }
      // Enums are written as their integer value under varint tag 72 (9<<3 | 0).
      if (TemperatureLock != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock.SetAndWait) {
        output.WriteRawTag(72);
        output.WriteEnum((int) TemperatureLock);
      }
      // Tag 81 is field 10 as a fixed 64-bit double (10<<3 | 1).
      if (PostCollectionSetpoint != 0D) {
        output.WriteRawTag(81);
        output.WriteDouble(PostCollectionSetpoint);
      }
      if (HasPostCollectionSetpoint != false) {
        output.WriteRawTag(88);
        output.WriteBool(HasPostCollectionSetpoint);
      }
      // Tag 98 (12<<3 | 2) and tag 106 for Els (13<<3 | 2) are length-delimited; tags 112 and 120
      // below are varints for fields 14 and 15.
      if (pc_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(Pc);
      }
      if (els_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(Els);
      }
      if (WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) {
        output.WriteRawTag(112);
        output.WriteEnum((int) WavelengthClass);
      }
      if (Pressurize != false) {
        output.WriteRawTag(120);
        output.WriteBool(Pressurize);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Must count exactly the bytes InternalWriteTo emits, because length prefixes of enclosing
    /// messages are computed from it. Every field number here is at most 15, so each tag fits in
    /// one byte, hence the leading 1 in each term.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NumberOfMeasurements != 0) {
        // An Int32 takes a varint of 1 to 5 bytes, or 10 bytes when negative. Example:
        // NumberOfMeasurements = 300 encodes in 2 bytes, so this adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfMeasurements);
      }
      if (NumberOfAcquisitions != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfAcquisitions);
      }
      if (AcquisitionTime != 0D) {
        // A double is 8 bytes on the wire whatever its value.
        size += 1 + 8;
      }
      if (Temperature != 0D) {
        size += 1 + 8;
      }
      if (EquilibrationTime != 0D) {
        size += 1 + 8;
      }
      if (SolventName.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so "water" adds 1 + (1
        // + 5) = 7.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SolventName);
      }
      if (CuvetteName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CuvetteName);
      }
      if (sls_ != null) {
        // ComputeMessageSize adds the nested message's size and its own length prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Sls);
      }
      if (TemperatureLock != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock.SetAndWait) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TemperatureLock);
      }
      if (PostCollectionSetpoint != 0D) {
        size += 1 + 8;
      }
      if (HasPostCollectionSetpoint != false) {
        // A bool encodes as a single varint byte.
        size += 1 + 1;
      }
      if (pc_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Pc);
      }
      if (els_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Els);
      }
      if (WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) WavelengthClass);
      }
      if (Pressurize != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges another preset into this one: a scalar, string or enum in other overwrites this only
    /// when it is not at its default, so a zero can never clear a value here. Example:
    /// this.Temperature = 25 and other.Temperature = 0 leaves 25.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CuvetteUserParametersPreset other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      if (other.NumberOfMeasurements != 0) {
        NumberOfMeasurements = other.NumberOfMeasurements;
      }
      if (other.NumberOfAcquisitions != 0) {
        NumberOfAcquisitions = other.NumberOfAcquisitions;
      }
      if (other.AcquisitionTime != 0D) {
        AcquisitionTime = other.AcquisitionTime;
      }
      if (other.Temperature != 0D) {
        Temperature = other.Temperature;
      }
      if (other.EquilibrationTime != 0D) {
        EquilibrationTime = other.EquilibrationTime;
      }
      if (other.SolventName.Length != 0) {
        SolventName = other.SolventName;
      }
      if (other.CuvetteName.Length != 0) {
        CuvetteName = other.CuvetteName;
      }
      // Nested messages are merged field by field instead of replaced. An empty instance is
      // created first when this side is absent, so the result does not hold the other preset's
      // object.
      if (other.sls_ != null) {
        if (sls_ == null) {
          Sls = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.SlsParameters();
        }
        Sls.MergeFrom(other.Sls);
      }
      if (other.TemperatureLock != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock.SetAndWait) {
        TemperatureLock = other.TemperatureLock;
      }
      if (other.PostCollectionSetpoint != 0D) {
        PostCollectionSetpoint = other.PostCollectionSetpoint;
      }
      if (other.HasPostCollectionSetpoint != false) {
        HasPostCollectionSetpoint = other.HasPostCollectionSetpoint;
      }
      if (other.pc_ != null) {
        if (pc_ == null) {
          Pc = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParticleConcParameters();
        }
        Pc.MergeFrom(other.Pc);
      }
      if (other.els_ != null) {
        if (els_ == null) {
          Els = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters();
        }
        Els.MergeFrom(other.Els);
      }
      if (other.WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) {
        WavelengthClass = other.WavelengthClass;
      }
      if (other.Pressurize != false) {
        Pressurize = other.Pressurize;
      }
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads from a stream; ReadRawMessage routes into InternalMergeFrom. Existing values are kept
    /// unless the input overrides them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tag and value pairs until ReadTag returns 0, at the end of the input or of the
    /// enclosing length-limited message. Each known tag sets its field, so a field repeated on the
    /// wire keeps its last value, while each occurrence of a nested message is merged into the same
    /// instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed, including a known field number sent with another wire type, is
          // stored in _unknownFields so it survives a later WriteTo.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            NumberOfMeasurements = input.ReadInt32();
            break;
          }
          case 16: {
            NumberOfAcquisitions = input.ReadInt32();
            break;
          }
          case 25: {
            AcquisitionTime = input.ReadDouble();
            break;
          }
          case 33: {
            Temperature = input.ReadDouble();
            break;
          }
          case 41: {
            EquilibrationTime = input.ReadDouble();
            break;
          }
          case 50: {
            SolventName = input.ReadString();
            break;
          }
          case 58: {
            CuvetteName = input.ReadString();
            break;
          }
          // Same lazy creation as in MergeFrom(CuvetteUserParametersPreset): an existing Sls is
          // merged into, not replaced.
          case 66: {
            if (sls_ == null) {
              Sls = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.SlsParameters();
            }
            input.ReadMessage(Sls);
            break;
          }
          case 72: {
            // The integer is cast without a range check, so a value outside the enum's named
            // members is kept and written back unchanged.
            TemperatureLock = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock) input.ReadEnum();
            break;
          }
          case 81: {
            PostCollectionSetpoint = input.ReadDouble();
            break;
          }
          case 88: {
            HasPostCollectionSetpoint = input.ReadBool();
            break;
          }
          case 98: {
            if (pc_ == null) {
              Pc = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ParticleConcParameters();
            }
            input.ReadMessage(Pc);
            break;
          }
          case 106: {
            if (els_ == null) {
              Els = new global::TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters();
            }
            input.ReadMessage(Els);
            break;
          }
          case 112: {
            WavelengthClass = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass) input.ReadEnum();
            break;
          }
          case 120: {
            Pressurize = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
