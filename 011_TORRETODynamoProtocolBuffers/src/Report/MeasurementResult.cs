/*
 * Defines a protocol buffer message that holds one measurement result: nested result messages,
 * text fields, an integer, doubles, two enums and two repeated fields. Reading and writing go
 * through the Google.Protobuf runtime. CalculateSize and InternalWriteTo must agree byte for byte,
 * since writing follows the computed size. InternalMergeFrom decodes wire tags back into the same
 * properties. MergeFrom combines two instances, while Clone and the copy constructor build deep
 * copies. Equals and GetHashCode compare every field, including the unknown fields kept from
 * parsing, so unrecognised data survives a read-modify-write cycle.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code
namespace TORRETO.Dynamo.ProtocolBuffers.Report {

  /// <summary>
  /// Implementing IBufferMessage as well as IMessage lets the runtime call InternalWriteTo and
  /// InternalMergeFrom directly with span-based contexts. The public WriteTo and
  /// MergeFrom(CodedInputStream) methods lead to those two methods.
  /// </summary>
  public sealed class MeasurementResult : pb::IMessage<MeasurementResult>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers. Its factory makes an empty instance, and parsing then
    /// fills it through InternalMergeFrom. Other messages that embed this type read it through this
    /// parser.
    /// </summary>
    private static readonly pb::MessageParser<MeasurementResult> _parser = new pb::MessageParser<MeasurementResult>(() => new MeasurementResult());
    /// <summary>
    /// Stays null until parsing meets a tag with no matching case, or until a clone or merge brings
    /// unknown fields in. Every use below checks for null first or goes through a null-tolerant
    /// UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Entry point for decoding, for example MeasurementResult.Parser.ParseFrom(bytes), which
    /// returns a new instance rather than changing an existing one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MeasurementResult> Parser { get { return _parser; } }

    /// <summary>
    /// The descriptor is taken by position, index 13 in the message types of
    /// ReportReflection.Descriptor. That position must match the order of messages in the
    /// descriptor, or reflection and JSON formatting would describe the wrong message.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::TORRETO.Dynamo.ProtocolBuffers.Report.ReportReflection.Descriptor.MessageTypes[13]; }
    }

    /// <summary>
    /// The explicit interface member returns the same static descriptor, so code that holds only an
    /// IMessage can still reach the schema.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// A new instance starts with all strings set to "", numbers set to zero, both enums at their
    /// initialiser values, nested messages null and repeated fields empty. Each of these counts as
    /// unset and is left out when writing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeasurementResult() {
    }

    /// <summary>
    /// Makes a deep copy. Nested messages and repeated fields get their own copies, so changing the
    /// copy never reaches into the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeasurementResult(MeasurementResult other) : this() {
      // A null nested message stays null, so a field that is absent in the source is also absent
      // in the copy instead of becoming an empty message.
      cumulants_ = other.cumulants_ != null ? other.cumulants_.Clone() : null;
      regularization_ = other.regularization_ != null ? other.regularization_.Clone() : null;
      // Strings are immutable, so copying the reference is enough. Doubles, ints and enums are
      // copied by value.
      timestamp_ = other.timestamp_;
      zeta_ = other.zeta_ != null ? other.zeta_.Clone() : null;
      mw_ = other.mw_ != null ? other.mw_.Clone() : null;
      sample_ = other.sample_ != null ? other.sample_.Clone() : null;
      cuvetteName_ = other.cuvetteName_;
      wellCount_ = other.wellCount_;
      sampleCellType_ = other.sampleCellType_;
      temperature_ = other.temperature_;
      normDLSIntensity_ = other.normDLSIntensity_;
      sampleCellSerialNumber_ = other.sampleCellSerialNumber_;
      cuvetteCalibrationConstant_ = other.cuvetteCalibrationConstant_;
      normalizedStaticScattering_ = other.normalizedStaticScattering_;
      solventOffset_ = other.solventOffset_;
      solventScatteringIntensity_ = other.solventScatteringIntensity_;
      zetaPotentialAmplitude_ = other.zetaPotentialAmplitude_;
      zetaPotentialModel_ = other.zetaPotentialModel_;
      voltageAmplitude_ = other.voltageAmplitude_;
      zetaMeasurementTime_ = other.zetaMeasurementTime_;
      name_ = other.name_;
      mobilityGraph_ = other.mobilityGraph_ != null ? other.mobilityGraph_.Clone() : null;
      collectedByVersion_ = other.collectedByVersion_;
      lastSavedByVersion_ = other.lastSavedByVersion_;
      // Repeated fields are readonly and never null, so they are cloned without a null check.
      dataQualityIssues_ = other.dataQualityIssues_.Clone();
      acfGraph_ = other.acfGraph_ != null ? other.acfGraph_.Clone() : null;
      plateCalibrationConstant_ = other.plateCalibrationConstant_.Clone();
      percentLaserPower_ = other.percentLaserPower_;
      firmwareVersion_ = other.firmwareVersion_;
      particleConcentration_ = other.particleConcentration_ != null ? other.particleConcentration_.Clone() : null;
      cuvetteTurbidityCalibration_ = other.cuvetteTurbidityCalibration_ != null ? other.cuvetteTurbidityCalibration_.Clone() : null;
      turbidity_ = other.turbidity_ != null ? other.turbidity_.Clone() : null;
      cuvetteVolume_ = other.cuvetteVolume_;
      centralFrequency_ = other.centralFrequency_;
      electricFieldFrequency_ = other.electricFieldFrequency_;
      electricFieldMode_ = other.electricFieldMode_;
      currentAmplitude_ = other.currentAmplitude_;
      elsCollectionPeriod_ = other.elsCollectionPeriod_;
      cuvetteType_ = other.cuvetteType_;
      electricFieldStrength_ = other.electricFieldStrength_;
      // UnknownFieldSet.Clone is handed a field that may be null, and the copy keeps that null.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Same as the copy constructor: a full deep copy that shares no mutable state with this
    /// instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MeasurementResult Clone() {
      return new MeasurementResult(this);
    }

    /// <summary>Field number for the "Cumulants" field.</summary>
    public const int CumulantsFieldNumber = 1;
    /// <summary>
    /// Nested message fields use null for "not present". Writing, hashing and merging all test the
    /// backing field against null rather than checking its contents.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.Cumulants cumulants_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.Cumulants Cumulants {
      get { return cumulants_; }
      // Accepts null, which clears the field, so it is neither written nor hashed.
      set {
        cumulants_ = value;
      }
    }

    /// <summary>Field number for the "Regularization" field.</summary>
    public const int RegularizationFieldNumber = 2;
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.Regularization regularization_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.Regularization Regularization {
      get { return regularization_; }
      set {
        regularization_ = value;
      }
    }

    /// <summary>Field number for the "timestamp" field.</summary>
    public const int TimestampFieldNumber = 5;
    /// <summary>
    /// Starts as "" so the getter never returns null. An empty string counts as unset and is not
    /// written.
    /// </summary>
    private string timestamp_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Timestamp {
      get { return timestamp_; }
      set {
        // Null is rejected with an ArgumentNullException. Set "" to clear the field instead.
        timestamp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "zeta" field.</summary>
    public const int ZetaFieldNumber = 6;
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.ZetaPotential zeta_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.ZetaPotential Zeta {
      get { return zeta_; }
      set {
        zeta_ = value;
      }
    }

    /// <summary>Field number for the "MW" field.</summary>
    public const int MwFieldNumber = 7;
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.MolarMass mw_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.MolarMass Mw {
      get { return mw_; }
      set {
        mw_ = value;
      }
    }

    /// <summary>Field number for the "sample" field.</summary>
    public const int SampleFieldNumber = 8;
    private global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample sample_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample Sample {
      get { return sample_; }
      set {
        sample_ = value;
      }
    }

    /// <summary>Field number for the "cuvette_name" field.</summary>
    public const int CuvetteNameFieldNumber = 9;
    private string cuvetteName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CuvetteName {
      get { return cuvetteName_; }
      set {
        cuvetteName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "well_count" field.</summary>
    public const int WellCountFieldNumber = 10;
    /// <summary>
    /// Written as a varint with tag 80 (field 10, wire type 0). A negative value takes ten bytes,
    /// because it is sign-extended to 64 bits on the wire.
    /// </summary>
    private int wellCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int WellCount {
      get { return wellCount_; }
      set {
        wellCount_ = value;
      }
    }

    /// <summary>Field number for the "sampleCell_type" field.</summary>
    public const int SampleCellTypeFieldNumber = 11;
    private string sampleCellType_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SampleCellType {
      get { return sampleCellType_; }
      set {
        sampleCellType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "temperature" field.</summary>
    public const int TemperatureFieldNumber = 12;
    /// <summary>
    /// Doubles are fixed 64-bit values on the wire. Zero counts as unset, so a temperature of
    /// exactly 0 is never written and reads back as 0 anyway.
    /// </summary>
    private double temperature_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double Temperature {
      get { return temperature_; }
      set {
        temperature_ = value;
      }
    }

    /// <summary>Field number for the "normDLSIntensity" field.</summary>
    public const int NormDLSIntensityFieldNumber = 13;
    private double normDLSIntensity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double NormDLSIntensity {
      get { return normDLSIntensity_; }
      set {
        normDLSIntensity_ = value;
      }
    }

    /// <summary>Field number for the "sampleCell_serialNumber" field.</summary>
    public const int SampleCellSerialNumberFieldNumber = 14;
    private string sampleCellSerialNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SampleCellSerialNumber {
      get { return sampleCellSerialNumber_; }
      set {
        sampleCellSerialNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "cuvette_calibrationConstant" field.</summary>
    public const int CuvetteCalibrationConstantFieldNumber = 15;
    private double cuvetteCalibrationConstant_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double CuvetteCalibrationConstant {
      get { return cuvetteCalibrationConstant_; }
      set {
        cuvetteCalibrationConstant_ = value;
      }
    }

    /// <summary>Field number for the "normalized_static_scattering" field.</summary>
    public const int NormalizedStaticScatteringFieldNumber = 16;
    private double normalizedStaticScattering_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double NormalizedStaticScattering {
      get { return normalizedStaticScattering_; }
      set {
        normalizedStaticScattering_ = value;
      }
    }

    /// <summary>Field number for the "solvent_offset" field.</summary>
    public const int SolventOffsetFieldNumber = 17;
    private double solventOffset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double SolventOffset {
      get { return solventOffset_; }
      set {
        solventOffset_ = value;
      }
    }

    /// <summary>Field number for the "solvent_scatteringIntensity" field.</summary>
    public const int SolventScatteringIntensityFieldNumber = 18;
    private double solventScatteringIntensity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double SolventScatteringIntensity {
      get { return solventScatteringIntensity_; }
      set {
        solventScatteringIntensity_ = value;
      }
    }

    /// <summary>Field number for the "zeta_potential_amplitude" field.</summary>
    public const int ZetaPotentialAmplitudeFieldNumber = 19;
    private double zetaPotentialAmplitude_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ZetaPotentialAmplitude {
      get { return zetaPotentialAmplitude_; }
      set {
        zetaPotentialAmplitude_ = value;
      }
    }

    /// <summary>Field number for the "zeta_Potential_Model" field.</summary>
    public const int ZetaPotentialModelFieldNumber = 20;
    private string zetaPotentialModel_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ZetaPotentialModel {
      get { return zetaPotentialModel_; }
      set {
        zetaPotentialModel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "voltage_amplitude" field.</summary>
    public const int VoltageAmplitudeFieldNumber = 21;
    private double voltageAmplitude_;
    /// <summary>
    /// Carries ObsoleteAttribute, so compiling code that uses this property raises a warning. The
    /// value is still copied, compared, written and read like any other double.
    /// </summary>
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double VoltageAmplitude {
      get { return voltageAmplitude_; }
      set {
        voltageAmplitude_ = value;
      }
    }

    /// <summary>Field number for the "ZetaMeasurementTime" field.</summary>
    public const int ZetaMeasurementTimeFieldNumber = 22;
    private double zetaMeasurementTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ZetaMeasurementTime {
      get { return zetaMeasurementTime_; }
      set {
        zetaMeasurementTime_ = value;
      }
    }

    /// <summary>Field number for the "name" field.</summary>
    public const int NameFieldNumber = 23;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "mobilityGraph" field.</summary>
    public const int MobilityGraphFieldNumber = 24;
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityGraph mobilityGraph_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityGraph MobilityGraph {
      get { return mobilityGraph_; }
      set {
        mobilityGraph_ = value;
      }
    }

    /// <summary>Field number for the "collectedByVersion" field.</summary>
    public const int CollectedByVersionFieldNumber = 25;
    private string collectedByVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CollectedByVersion {
      get { return collectedByVersion_; }
      set {
        collectedByVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "lastSavedByVersion" field.</summary>
    public const int LastSavedByVersionFieldNumber = 26;
    private string lastSavedByVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string LastSavedByVersion {
      get { return lastSavedByVersion_; }
      set {
        lastSavedByVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "dataQualityIssues" field.</summary>
    public const int DataQualityIssuesFieldNumber = 28;
    /// <summary>
    /// The codec's tag 226 is (28 &lt;&lt; 3) | 2: field 28 with length-delimited wire type. Each
    /// list element is written as its own tagged submessage.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality> _repeated_dataQualityIssues_codec
        = pb::FieldCodec.ForMessage(226, global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality.Parser);
    /// <summary>
    /// Readonly, so the list object is never replaced. Copying, merging and parsing all add to or
    /// clone this one instance.
    /// </summary>
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality> dataQualityIssues_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality>();
    /// <summary>
    /// Has no setter. Callers add, remove or clear items on the returned list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementDataQuality> DataQualityIssues {
      get { return dataQualityIssues_; }
    }

    /// <summary>Field number for the "acfGraph" field.</summary>
    public const int AcfGraphFieldNumber = 29;
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfGraph acfGraph_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfGraph AcfGraph {
      get { return acfGraph_; }
      set {
        acfGraph_ = value;
      }
    }

    /// <summary>Field number for the "plateCalibrationConstant" field.</summary>
    public const int PlateCalibrationConstantFieldNumber = 30;
    /// <summary>
    /// The tag 242 is (30 &lt;&lt; 3) | 2, the packed form. All values are written as one
    /// length-delimited block rather than one tag per value.
    /// </summary>
    private static readonly pb::FieldCodec<double> _repeated_plateCalibrationConstant_codec
        = pb::FieldCodec.ForDouble(242);
    /// <summary>
    /// A readonly list of doubles. It is always written in packed form, but parsing also accepts
    /// the unpacked form (see the case for 241).
    /// </summary>
    private readonly pbc::RepeatedField<double> plateCalibrationConstant_ = new pbc::RepeatedField<double>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<double> PlateCalibrationConstant {
      get { return plateCalibrationConstant_; }
    }

    /// <summary>Field number for the "percentLaserPower" field.</summary>
    public const int PercentLaserPowerFieldNumber = 31;
    private double percentLaserPower_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PercentLaserPower {
      get { return percentLaserPower_; }
      set {
        percentLaserPower_ = value;
      }
    }

    /// <summary>Field number for the "firmwareVersion" field.</summary>
    public const int FirmwareVersionFieldNumber = 32;
    private string firmwareVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string FirmwareVersion {
      get { return firmwareVersion_; }
      set {
        firmwareVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "particleConcentration" field.</summary>
    public const int ParticleConcentrationFieldNumber = 33;
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.ParticleConcentration particleConcentration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.ParticleConcentration ParticleConcentration {
      get { return particleConcentration_; }
      set {
        particleConcentration_ = value;
      }
    }

    /// <summary>Field number for the "cuvetteTurbidityCalibration" field.</summary>
    public const int CuvetteTurbidityCalibrationFieldNumber = 34;
    private global::TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration cuvetteTurbidityCalibration_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration CuvetteTurbidityCalibration {
      get { return cuvetteTurbidityCalibration_; }
      set {
        cuvetteTurbidityCalibration_ = value;
      }
    }

    /// <summary>Field number for the "Turbidity" field.</summary>
    public const int TurbidityFieldNumber = 35;
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.Turbidity turbidity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.Turbidity Turbidity {
      get { return turbidity_; }
      set {
        turbidity_ = value;
      }
    }

    /// <summary>Field number for the "cuvetteVolume" field.</summary>
    public const int CuvetteVolumeFieldNumber = 36;
    private string cuvetteVolume_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string CuvetteVolume {
      get { return cuvetteVolume_; }
      set {
        cuvetteVolume_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "centralFrequency" field.</summary>
    public const int CentralFrequencyFieldNumber = 37;
    private double centralFrequency_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double CentralFrequency {
      get { return centralFrequency_; }
      set {
        centralFrequency_ = value;
      }
    }

    /// <summary>Field number for the "electricFieldFrequency" field.</summary>
    public const int ElectricFieldFrequencyFieldNumber = 38;
    private double electricFieldFrequency_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ElectricFieldFrequency {
      get { return electricFieldFrequency_; }
      set {
        electricFieldFrequency_ = value;
      }
    }

    /// <summary>Field number for the "electricFieldMode" field.</summary>
    public const int ElectricFieldModeFieldNumber = 39;
    /// <summary>
    /// Starts as ConstantCurrent, which counts as unset. Writing, hashing and merging all compare
    /// against ConstantCurrent rather than against zero.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode electricFieldMode_ = global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode.ConstantCurrent;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode ElectricFieldMode {
      get { return electricFieldMode_; }
      set {
        electricFieldMode_ = value;
      }
    }

    /// <summary>Field number for the "currentAmplitude" field.</summary>
    public const int CurrentAmplitudeFieldNumber = 40;
    private double currentAmplitude_;
    /// <summary>
    /// Also marked with ObsoleteAttribute, with the same warning-only effect. It still takes part
    /// in copying, comparison and serialization.
    /// </summary>
    [global::System.ObsoleteAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double CurrentAmplitude {
      get { return currentAmplitude_; }
      set {
        currentAmplitude_ = value;
      }
    }

    /// <summary>Field number for the "elsCollectionPeriod" field.</summary>
    public const int ElsCollectionPeriodFieldNumber = 41;
    private double elsCollectionPeriod_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ElsCollectionPeriod {
      get { return elsCollectionPeriod_; }
      set {
        elsCollectionPeriod_ = value;
      }
    }

    /// <summary>Field number for the "cuvetteType" field.</summary>
    public const int CuvetteTypeFieldNumber = 42;
    /// <summary>
    /// Starts as NoCuvette, which counts as unset, so a result with NoCuvette writes nothing for
    /// field 42.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType cuvetteType_ = global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType.NoCuvette;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType CuvetteType {
      get { return cuvetteType_; }
      set {
        cuvetteType_ = value;
      }
    }

    /// <summary>Field number for the "electricFieldStrength" field.</summary>
    public const int ElectricFieldStrengthFieldNumber = 43;
    private double electricFieldStrength_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double ElectricFieldStrength {
      get { return electricFieldStrength_; }
      set {
        electricFieldStrength_ = value;
      }
    }

    /// <summary>
    /// The "as" cast turns a non-MeasurementResult argument into null, which the typed overload
    /// answers with false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MeasurementResult);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference. The same-reference shortcut skips
    /// all the work when an instance is compared with itself.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MeasurementResult other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and null versus non-null as different. Otherwise
      // it calls the nested message's own Equals.
      if (!object.Equals(Cumulants, other.Cumulants)) return false;
      if (!object.Equals(Regularization, other.Regularization)) return false;
      if (Timestamp != other.Timestamp) return false;
      if (!object.Equals(Zeta, other.Zeta)) return false;
      if (!object.Equals(Mw, other.Mw)) return false;
      if (!object.Equals(Sample, other.Sample)) return false;
      if (CuvetteName != other.CuvetteName) return false;
      if (WellCount != other.WellCount) return false;
      if (SampleCellType != other.SampleCellType) return false;
      // Doubles are compared by their bit patterns, not with ==. Two NaN values with identical
      // bits count as equal, and 0.0 and -0.0 count as different. This keeps Equals reflexive for
      // NaN.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(Temperature, other.Temperature)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(NormDLSIntensity, other.NormDLSIntensity)) return false;
      if (SampleCellSerialNumber != other.SampleCellSerialNumber) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CuvetteCalibrationConstant, other.CuvetteCalibrationConstant)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(NormalizedStaticScattering, other.NormalizedStaticScattering)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SolventOffset, other.SolventOffset)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(SolventScatteringIntensity, other.SolventScatteringIntensity)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ZetaPotentialAmplitude, other.ZetaPotentialAmplitude)) return false;
      if (ZetaPotentialModel != other.ZetaPotentialModel) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(VoltageAmplitude, other.VoltageAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ZetaMeasurementTime, other.ZetaMeasurementTime)) return false;
      if (Name != other.Name) return false;
      if (!object.Equals(MobilityGraph, other.MobilityGraph)) return false;
      if (CollectedByVersion != other.CollectedByVersion) return false;
      if (LastSavedByVersion != other.LastSavedByVersion) return false;
      // RepeatedField.Equals compares length and then each element in order, so the same items in
      // a different order make the messages unequal.
      if(!dataQualityIssues_.Equals(other.dataQualityIssues_)) return false;
      if (!object.Equals(AcfGraph, other.AcfGraph)) return false;
      if(!plateCalibrationConstant_.Equals(other.plateCalibrationConstant_)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PercentLaserPower, other.PercentLaserPower)) return false;
      if (FirmwareVersion != other.FirmwareVersion) return false;
      if (!object.Equals(ParticleConcentration, other.ParticleConcentration)) return false;
      if (!object.Equals(CuvetteTurbidityCalibration, other.CuvetteTurbidityCalibration)) return false;
      if (!object.Equals(Turbidity, other.Turbidity)) return false;
      if (CuvetteVolume != other.CuvetteVolume) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CentralFrequency, other.CentralFrequency)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ElectricFieldFrequency, other.ElectricFieldFrequency)) return false;
      // Enums are compared by their underlying value, so unnamed numeric values read from the wire
      // are compared too.
      if (ElectricFieldMode != other.ElectricFieldMode) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CurrentAmplitude, other.CurrentAmplitude)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ElsCollectionPeriod, other.ElsCollectionPeriod)) return false;
      if (CuvetteType != other.CuvetteType) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ElectricFieldStrength, other.ElectricFieldStrength)) return false;
      // Unknown fields take part as well. Two results that differ only in data this schema does
      // not name are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs together a hash for each field that differs from its default, starting from 1. Default
    /// fields add nothing, which matches Equals, because equal messages have the same set of
    /// non-default fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (cumulants_ != null) hash ^= Cumulants.GetHashCode();
      if (regularization_ != null) hash ^= Regularization.GetHashCode();
      // Strings are hashed only when non-empty, mirroring the rule used when writing.
      if (Timestamp.Length != 0) hash ^= Timestamp.GetHashCode();
      if (zeta_ != null) hash ^= Zeta.GetHashCode();
      if (mw_ != null) hash ^= Mw.GetHashCode();
      if (sample_ != null) hash ^= Sample.GetHashCode();
      if (CuvetteName.Length != 0) hash ^= CuvetteName.GetHashCode();
      if (WellCount != 0) hash ^= WellCount.GetHashCode();
      if (SampleCellType.Length != 0) hash ^= SampleCellType.GetHashCode();
      // Uses the bitwise comparer's hash, so it agrees with the bitwise Equals used above for the
      // same field.
      if (Temperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(Temperature);
      if (NormDLSIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(NormDLSIntensity);
      if (SampleCellSerialNumber.Length != 0) hash ^= SampleCellSerialNumber.GetHashCode();
      if (CuvetteCalibrationConstant != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CuvetteCalibrationConstant);
      if (NormalizedStaticScattering != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(NormalizedStaticScattering);
      if (SolventOffset != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SolventOffset);
      if (SolventScatteringIntensity != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(SolventScatteringIntensity);
      if (ZetaPotentialAmplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ZetaPotentialAmplitude);
      if (ZetaPotentialModel.Length != 0) hash ^= ZetaPotentialModel.GetHashCode();
      if (VoltageAmplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(VoltageAmplitude);
      if (ZetaMeasurementTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ZetaMeasurementTime);
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (mobilityGraph_ != null) hash ^= MobilityGraph.GetHashCode();
      if (CollectedByVersion.Length != 0) hash ^= CollectedByVersion.GetHashCode();
      if (LastSavedByVersion.Length != 0) hash ^= LastSavedByVersion.GetHashCode();
      // Repeated fields are always mixed in. An empty list has a fixed hash, which XORs in the
      // same way for every empty instance.
      hash ^= dataQualityIssues_.GetHashCode();
      if (acfGraph_ != null) hash ^= AcfGraph.GetHashCode();
      hash ^= plateCalibrationConstant_.GetHashCode();
      if (PercentLaserPower != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PercentLaserPower);
      if (FirmwareVersion.Length != 0) hash ^= FirmwareVersion.GetHashCode();
      if (particleConcentration_ != null) hash ^= ParticleConcentration.GetHashCode();
      if (cuvetteTurbidityCalibration_ != null) hash ^= CuvetteTurbidityCalibration.GetHashCode();
      if (turbidity_ != null) hash ^= Turbidity.GetHashCode();
      if (CuvetteVolume.Length != 0) hash ^= CuvetteVolume.GetHashCode();
      if (CentralFrequency != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CentralFrequency);
      if (ElectricFieldFrequency != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ElectricFieldFrequency);
      // The enum is hashed only when it differs from its initialiser ConstantCurrent, the same
      // test used for writing.
      if (ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode.ConstantCurrent) hash ^= ElectricFieldMode.GetHashCode();
      if (CurrentAmplitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CurrentAmplitude);
      if (ElsCollectionPeriod != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ElsCollectionPeriod);
      if (CuvetteType != global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType.NoCuvette) hash ^= CuvetteType.GetHashCode();
      if (ElectricFieldStrength != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ElectricFieldStrength);
      // The unknown-field hash is added only when some were kept during parsing or merging.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Gives a JSON-like text for logs and debugging through JsonFormatter.ToDiagnosticString. It
    /// is not meant as a stable format to parse back.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// The stream calls back into InternalWriteTo through IBufferMessage. The message's length is
    /// not written here, only its fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Writes the fields in ascending field-number order. Each non-default field gets a tag (field
    /// number &lt;&lt; 3 | wire type) and then its value. Any change here must be matched in
    /// CalculateSize, or the size declared for a nested copy of this message would not match its
    /// bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (cumulants_ != null) {
        // Tag 10 is (1 << 3) | 2. WriteMessage writes the nested message's length and then its
        // body.
        output.WriteRawTag(10);
        output.WriteMessage(Cumulants);
      }
      if (regularization_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Regularization);
      }
      if (Timestamp.Length != 0) {
        // Tag 42 is (5 << 3) | 2, a length-delimited UTF-8 string.
        output.WriteRawTag(42);
        output.WriteString(Timestamp);
      }
      if (zeta_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Zeta);
      }
      if (mw_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(Mw);
      }
      if (sample_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(Sample);
      }
      if (CuvetteName.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(CuvetteName);
      }
      if (WellCount != 0) {
        // Tag 80 is (10 << 3) | 0, a varint integer.
        output.WriteRawTag(80);
        output.WriteInt32(WellCount);
      }
      if (SampleCellType.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(SampleCellType);
      }
      if (Temperature != 0D) {
        // Tag 97 is (12 << 3) | 1. WriteDouble then writes 8 little-endian bytes.
        output.WriteRawTag(97);
        output.WriteDouble(Temperature);
      }
      if (NormDLSIntensity != 0D) {
        output.WriteRawTag(105);
        output.WriteDouble(NormDLSIntensity);
      }
      if (SampleCellSerialNumber.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(SampleCellSerialNumber);
      }
      if (CuvetteCalibrationConstant != 0D) {
        output.WriteRawTag(121);
        output.WriteDouble(CuvetteCalibrationConstant);
      }
      if (NormalizedStaticScattering != 0D) {
        // Field 16 gives tag value 129, which needs two varint bytes: 0x81 (low seven bits 1,
        // continuation bit set) followed by 0x01. Every field from 16 to 43 below uses a two-byte
        // tag.
        output.WriteRawTag(129, 1);
        output.WriteDouble(NormalizedStaticScattering);
      }
      if (SolventOffset != 0D) {
        output.WriteRawTag(137, 1);
        output.WriteDouble(SolventOffset);
      }
      if (SolventScatteringIntensity != 0D) {
        output.WriteRawTag(145, 1);
        output.WriteDouble(SolventScatteringIntensity);
      }
      if (ZetaPotentialAmplitude != 0D) {
        output.WriteRawTag(153, 1);
        output.WriteDouble(ZetaPotentialAmplitude);
      }
      if (ZetaPotentialModel.Length != 0) {
        // Tag value 162 = (20 << 3) | 2 is written as the bytes 162, 1. Tag 162 for field 36 later
        // is written as 162, 2, because its value 290 has a different high byte.
        output.WriteRawTag(162, 1);
        output.WriteString(ZetaPotentialModel);
      }
      if (VoltageAmplitude != 0D) {
        output.WriteRawTag(169, 1);
        output.WriteDouble(VoltageAmplitude);
      }
      if (ZetaMeasurementTime != 0D) {
        output.WriteRawTag(177, 1);
        output.WriteDouble(ZetaMeasurementTime);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(186, 1);
        output.WriteString(Name);
      }
      if (mobilityGraph_ != null) {
        output.WriteRawTag(194, 1);
        output.WriteMessage(MobilityGraph);
      }
      if (CollectedByVersion.Length != 0) {
        output.WriteRawTag(202, 1);
        output.WriteString(CollectedByVersion);
      }
      if (LastSavedByVersion.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(LastSavedByVersion);
      }
      // Writes one tag-226 entry per element, each followed by that element's length and body. An
      // empty list writes nothing.
      dataQualityIssues_.WriteTo(ref output, _repeated_dataQualityIssues_codec);
      if (acfGraph_ != null) {
        output.WriteRawTag(234, 1);
        output.WriteMessage(AcfGraph);
      }
      // In packed form, a non-empty list gives the bytes 242, 1 once, then the byte length of the
      // values, then 8 bytes per double. An empty list writes nothing at all.
      plateCalibrationConstant_.WriteTo(ref output, _repeated_plateCalibrationConstant_codec);
      if (PercentLaserPower != 0D) {
        output.WriteRawTag(249, 1);
        output.WriteDouble(PercentLaserPower);
      }
      if (FirmwareVersion.Length != 0) {
        // Field 32 has tag value 258, written as the bytes 130 (low seven bits 2 plus the
        // continuation bit) and 2.
        output.WriteRawTag(130, 2);
        output.WriteString(FirmwareVersion);
      }
      if (particleConcentration_ != null) {
        output.WriteRawTag(138, 2);
        output.WriteMessage(ParticleConcentration);
      }
      if (cuvetteTurbidityCalibration_ != null) {
        output.WriteRawTag(146, 2);
        output.WriteMessage(CuvetteTurbidityCalibration);
      }
      if (turbidity_ != null) {
        output.WriteRawTag(154, 2);
        output.WriteMessage(Turbidity);
      }
      if (CuvetteVolume.Length != 0) {
        output.WriteRawTag(162, 2);
        output.WriteString(CuvetteVolume);
      }
      if (CentralFrequency != 0D) {
        output.WriteRawTag(169, 2);
        output.WriteDouble(CentralFrequency);
      }
      if (ElectricFieldFrequency != 0D) {
        output.WriteRawTag(177, 2);
        output.WriteDouble(ElectricFieldFrequency);
      }
      if (ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode.ConstantCurrent) {
        output.WriteRawTag(184, 2);
        // Enums are written as varints of their int value. An unnamed value read earlier is
        // written back unchanged.
        output.WriteEnum((int) ElectricFieldMode);
      }
      if (CurrentAmplitude != 0D) {
        output.WriteRawTag(193, 2);
        output.WriteDouble(CurrentAmplitude);
      }
      if (ElsCollectionPeriod != 0D) {
        output.WriteRawTag(201, 2);
        output.WriteDouble(ElsCollectionPeriod);
      }
      if (CuvetteType != global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType.NoCuvette) {
        output.WriteRawTag(208, 2);
        // Tag value 336 = (42 << 3) | 0, written as the bytes 208 and 2.
        output.WriteEnum((int) CuvetteType);
      }
      if (ElectricFieldStrength != 0D) {
        output.WriteRawTag(217, 2);
        output.WriteDouble(ElectricFieldStrength);
      }
      // Unknown fields go last, each with the tag it was read with, so data this schema does not
      // name passes through a parse-and-write cycle.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Returns the exact number of bytes InternalWriteTo will produce. It follows the same field
    /// tests in the same order, adding the tag length, any length prefix, and the payload.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (cumulants_ != null) {
        // The 1 is the single tag byte. ComputeMessageSize covers the nested length prefix and the
        // nested body, so the nested message's own size is computed in the process.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Cumulants);
      }
      if (regularization_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Regularization);
      }
      if (Timestamp.Length != 0) {
        // For Timestamp "2x" (two ASCII characters), this adds 1 tag byte + 1 length byte + 2
        // bytes = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Timestamp);
      }
      if (zeta_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Zeta);
      }
      if (mw_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Mw);
      }
      if (sample_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Sample);
      }
      if (CuvetteName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CuvetteName);
      }
      if (WellCount != 0) {
        // For WellCount 96, this adds 1 tag byte + 1 varint byte = 2. For WellCount 300 the varint
        // needs 2 bytes, giving 3.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WellCount);
      }
      if (SampleCellType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SampleCellType);
      }
      if (Temperature != 0D) {
        // A double always takes 1 tag byte plus 8 fixed bytes, so Temperature adds 9 whenever it
        // is non-zero.
        size += 1 + 8;
      }
      if (NormDLSIntensity != 0D) {
        size += 1 + 8;
      }
      if (SampleCellSerialNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SampleCellSerialNumber);
      }
      if (CuvetteCalibrationConstant != 0D) {
        size += 1 + 8;
      }
      if (NormalizedStaticScattering != 0D) {
        // From field 16 on, the tag takes two bytes, so each double costs 2 + 8 = 10.
        size += 2 + 8;
      }
      if (SolventOffset != 0D) {
        size += 2 + 8;
      }
      if (SolventScatteringIntensity != 0D) {
        size += 2 + 8;
      }
      if (ZetaPotentialAmplitude != 0D) {
        size += 2 + 8;
      }
      if (ZetaPotentialModel.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ZetaPotentialModel);
      }
      if (VoltageAmplitude != 0D) {
        size += 2 + 8;
      }
      if (ZetaMeasurementTime != 0D) {
        size += 2 + 8;
      }
      if (Name.Length != 0) {
        // For a Name of "abc", this adds 2 tag bytes + 1 length byte + 3 bytes = 6.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (mobilityGraph_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(MobilityGraph);
      }
      if (CollectedByVersion.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CollectedByVersion);
      }
      if (LastSavedByVersion.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LastSavedByVersion);
      }
      // Adds, for each element, one tag byte, its length prefix and its body. An empty list adds
      // 0.
      size += dataQualityIssues_.CalculateSize(_repeated_dataQualityIssues_codec);
      if (acfGraph_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(AcfGraph);
      }
      // Packed sizing. Three values give 2 tag bytes + 1 length byte + 3 * 8 = 27. An empty list
      // adds 0, because no tag is written.
      size += plateCalibrationConstant_.CalculateSize(_repeated_plateCalibrationConstant_codec);
      if (PercentLaserPower != 0D) {
        size += 2 + 8;
      }
      if (FirmwareVersion.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(FirmwareVersion);
      }
      if (particleConcentration_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ParticleConcentration);
      }
      if (cuvetteTurbidityCalibration_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CuvetteTurbidityCalibration);
      }
      if (turbidity_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(Turbidity);
      }
      if (CuvetteVolume.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(CuvetteVolume);
      }
      if (CentralFrequency != 0D) {
        size += 2 + 8;
      }
      if (ElectricFieldFrequency != 0D) {
        size += 2 + 8;
      }
      if (ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode.ConstantCurrent) {
        // Enum size is the varint length of its int value. A value of 1 adds 2 + 1 = 3.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ElectricFieldMode);
      }
      if (CurrentAmplitude != 0D) {
        size += 2 + 8;
      }
      if (ElsCollectionPeriod != 0D) {
        size += 2 + 8;
      }
      if (CuvetteType != global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType.NoCuvette) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) CuvetteType);
      }
      if (ElectricFieldStrength != 0D) {
        size += 2 + 8;
      }
      // Adds the exact bytes needed to write the kept unknown fields again.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Combines another result into this one. A nested message that is set in the other result is
    /// merged recursively. A scalar or string overwrites this one only when the other's value is
    /// non-default. Repeated fields are appended. Unknown fields are combined.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MeasurementResult other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      if (other.cumulants_ != null) {
        // An empty nested message is created first, so the merge below has a target. After
        // merging, this result owns its own copy rather than sharing the other's instance.
        if (cumulants_ == null) {
          Cumulants = new global::TORRETO.Dynamo.ProtocolBuffers.Report.Cumulants();
        }
        Cumulants.MergeFrom(other.Cumulants);
      }
      if (other.regularization_ != null) {
        if (regularization_ == null) {
          Regularization = new global::TORRETO.Dynamo.ProtocolBuffers.Report.Regularization();
        }
        Regularization.MergeFrom(other.Regularization);
      }
      // Only a non-empty string overwrites. Merging a result whose Timestamp is "" keeps this
      // result's Timestamp.
      if (other.Timestamp.Length != 0) {
        Timestamp = other.Timestamp;
      }
      if (other.zeta_ != null) {
        if (zeta_ == null) {
          Zeta = new global::TORRETO.Dynamo.ProtocolBuffers.Report.ZetaPotential();
        }
        Zeta.MergeFrom(other.Zeta);
      }
      if (other.mw_ != null) {
        if (mw_ == null) {
          Mw = new global::TORRETO.Dynamo.ProtocolBuffers.Report.MolarMass();
        }
        Mw.MergeFrom(other.Mw);
      }
      if (other.sample_ != null) {
        if (sample_ == null) {
          Sample = new global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample();
        }
        Sample.MergeFrom(other.Sample);
      }
      if (other.CuvetteName.Length != 0) {
        CuvetteName = other.CuvetteName;
      }
      if (other.WellCount != 0) {
        WellCount = other.WellCount;
      }
      if (other.SampleCellType.Length != 0) {
        SampleCellType = other.SampleCellType;
      }
      // Non-default values win. If this result has Temperature 20 and the other has 0, the result
      // stays 20; if the other has 25, it becomes 25. A double explicitly set to 0 can therefore
      // never clear a value through a merge.
      if (other.Temperature != 0D) {
        Temperature = other.Temperature;
      }
      if (other.NormDLSIntensity != 0D) {
        NormDLSIntensity = other.NormDLSIntensity;
      }
      if (other.SampleCellSerialNumber.Length != 0) {
        SampleCellSerialNumber = other.SampleCellSerialNumber;
      }
      if (other.CuvetteCalibrationConstant != 0D) {
        CuvetteCalibrationConstant = other.CuvetteCalibrationConstant;
      }
      if (other.NormalizedStaticScattering != 0D) {
        NormalizedStaticScattering = other.NormalizedStaticScattering;
      }
      if (other.SolventOffset != 0D) {
        SolventOffset = other.SolventOffset;
      }
      if (other.SolventScatteringIntensity != 0D) {
        SolventScatteringIntensity = other.SolventScatteringIntensity;
      }
      if (other.ZetaPotentialAmplitude != 0D) {
        ZetaPotentialAmplitude = other.ZetaPotentialAmplitude;
      }
      if (other.ZetaPotentialModel.Length != 0) {
        ZetaPotentialModel = other.ZetaPotentialModel;
      }
      if (other.VoltageAmplitude != 0D) {
        VoltageAmplitude = other.VoltageAmplitude;
      }
      if (other.ZetaMeasurementTime != 0D) {
        ZetaMeasurementTime = other.ZetaMeasurementTime;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.mobilityGraph_ != null) {
        if (mobilityGraph_ == null) {
          MobilityGraph = new global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityGraph();
        }
        MobilityGraph.MergeFrom(other.MobilityGraph);
      }
      if (other.CollectedByVersion.Length != 0) {
        CollectedByVersion = other.CollectedByVersion;
      }
      if (other.LastSavedByVersion.Length != 0) {
        LastSavedByVersion = other.LastSavedByVersion;
      }
      // Appends the other's quality issues after the existing ones, so merging the same source
      // twice lists each issue twice.
      dataQualityIssues_.Add(other.dataQualityIssues_);
      if (other.acfGraph_ != null) {
        if (acfGraph_ == null) {
          AcfGraph = new global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfGraph();
        }
        AcfGraph.MergeFrom(other.AcfGraph);
      }
      // Calibration constants are concatenated as well: [1.0] merged with [2.0, 3.0] becomes [1.0,
      // 2.0, 3.0].
      plateCalibrationConstant_.Add(other.plateCalibrationConstant_);
      if (other.PercentLaserPower != 0D) {
        PercentLaserPower = other.PercentLaserPower;
      }
      if (other.FirmwareVersion.Length != 0) {
        FirmwareVersion = other.FirmwareVersion;
      }
      if (other.particleConcentration_ != null) {
        if (particleConcentration_ == null) {
          ParticleConcentration = new global::TORRETO.Dynamo.ProtocolBuffers.Report.ParticleConcentration();
        }
        ParticleConcentration.MergeFrom(other.ParticleConcentration);
      }
      if (other.cuvetteTurbidityCalibration_ != null) {
        if (cuvetteTurbidityCalibration_ == null) {
          CuvetteTurbidityCalibration = new global::TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration();
        }
        CuvetteTurbidityCalibration.MergeFrom(other.CuvetteTurbidityCalibration);
      }
      if (other.turbidity_ != null) {
        if (turbidity_ == null) {
          Turbidity = new global::TORRETO.Dynamo.ProtocolBuffers.Report.Turbidity();
        }
        Turbidity.MergeFrom(other.Turbidity);
      }
      if (other.CuvetteVolume.Length != 0) {
        CuvetteVolume = other.CuvetteVolume;
      }
      if (other.CentralFrequency != 0D) {
        CentralFrequency = other.CentralFrequency;
      }
      if (other.ElectricFieldFrequency != 0D) {
        ElectricFieldFrequency = other.ElectricFieldFrequency;
      }
      // The other result's ElectricFieldMode is taken only when it is not the initialiser value. A
      // ConstantCurrent in the other result leaves this result's mode unchanged.
      if (other.ElectricFieldMode != global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode.ConstantCurrent) {
        ElectricFieldMode = other.ElectricFieldMode;
      }
      if (other.CurrentAmplitude != 0D) {
        CurrentAmplitude = other.CurrentAmplitude;
      }
      if (other.ElsCollectionPeriod != 0D) {
        ElsCollectionPeriod = other.ElsCollectionPeriod;
      }
      if (other.CuvetteType != global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType.NoCuvette) {
        CuvetteType = other.CuvetteType;
      }
      if (other.ElectricFieldStrength != 0D) {
        ElectricFieldStrength = other.ElectricFieldStrength;
      }
      // Combines both unknown-field sets, giving null only when both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Parses from a stream into this existing instance. The stream calls back into
    /// InternalMergeFrom, so values already present are merged with, not reset.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tags until none remain, sending each to the matching field. Each case value is a full
    /// decoded tag, (field &lt;&lt; 3) | wire type, not a raw byte. A tag whose wire type does not
    /// match the case falls to the default branch.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or at the end of the enclosing nested message's
      // length, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, including ones for field numbers this schema does not name, are
            // stored with their data so they can be written back unchanged.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // The nested message is created only if it is missing. A second occurrence of tag 10
            // merges into the existing Cumulants rather than replacing it.
            if (cumulants_ == null) {
              Cumulants = new global::TORRETO.Dynamo.ProtocolBuffers.Report.Cumulants();
            }
            input.ReadMessage(Cumulants);
            break;
          }
          case 18: {
            if (regularization_ == null) {
              Regularization = new global::TORRETO.Dynamo.ProtocolBuffers.Report.Regularization();
            }
            input.ReadMessage(Regularization);
            break;
          }
          case 42: {
            // String and scalar fields follow "last one wins": if tag 42 appears twice, the second
            // Timestamp replaces the first.
            Timestamp = input.ReadString();
            break;
          }
          case 50: {
            if (zeta_ == null) {
              Zeta = new global::TORRETO.Dynamo.ProtocolBuffers.Report.ZetaPotential();
            }
            input.ReadMessage(Zeta);
            break;
          }
          case 58: {
            if (mw_ == null) {
              Mw = new global::TORRETO.Dynamo.ProtocolBuffers.Report.MolarMass();
            }
            input.ReadMessage(Mw);
            break;
          }
          case 66: {
            if (sample_ == null) {
              Sample = new global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample();
            }
            input.ReadMessage(Sample);
            break;
          }
          case 74: {
            CuvetteName = input.ReadString();
            break;
          }
          case 80: {
            // ReadInt32 reads a varint and keeps the low 32 bits, so a ten-byte negative value
            // written by WriteInt32 reads back correctly.
            WellCount = input.ReadInt32();
            break;
          }
          case 90: {
            SampleCellType = input.ReadString();
            break;
          }
          case 97: {
            Temperature = input.ReadDouble();
            break;
          }
          case 105: {
            NormDLSIntensity = input.ReadDouble();
            break;
          }
          case 114: {
            SampleCellSerialNumber = input.ReadString();
            break;
          }
          case 121: {
            CuvetteCalibrationConstant = input.ReadDouble();
            break;
          }
          // 129 is the decoded value (16 << 3) | 1, which arrives as the two bytes 0x81 0x01
          // written by InternalWriteTo.
          case 129: {
            NormalizedStaticScattering = input.ReadDouble();
            break;
          }
          case 137: {
            SolventOffset = input.ReadDouble();
            break;
          }
          case 145: {
            SolventScatteringIntensity = input.ReadDouble();
            break;
          }
          case 153: {
            ZetaPotentialAmplitude = input.ReadDouble();
            break;
          }
          case 162: {
            ZetaPotentialModel = input.ReadString();
            break;
          }
          case 169: {
            VoltageAmplitude = input.ReadDouble();
            break;
          }
          case 177: {
            ZetaMeasurementTime = input.ReadDouble();
            break;
          }
          case 186: {
            Name = input.ReadString();
            break;
          }
          case 194: {
            if (mobilityGraph_ == null) {
              MobilityGraph = new global::TORRETO.Dynamo.ProtocolBuffers.Report.MobilityGraph();
            }
            input.ReadMessage(MobilityGraph);
            break;
          }
          case 202: {
            CollectedByVersion = input.ReadString();
            break;
          }
          case 210: {
            LastSavedByVersion = input.ReadString();
            break;
          }
          case 226: {
            // Adds one decoded quality issue per tag-226 occurrence, appending to any issues
            // already in the list.
            dataQualityIssues_.AddEntriesFrom(ref input, _repeated_dataQualityIssues_codec);
            break;
          }
          case 234: {
            if (acfGraph_ == null) {
              AcfGraph = new global::TORRETO.Dynamo.ProtocolBuffers.Report.AcfGraph();
            }
            input.ReadMessage(AcfGraph);
            break;
          }
          // Accepts both 242, the packed block, and 241, a single fixed64 value with wire type 1,
          // so data in either form is read into the same list.
          case 242:
          case 241: {
            plateCalibrationConstant_.AddEntriesFrom(ref input, _repeated_plateCalibrationConstant_codec);
            break;
          }
          case 249: {
            PercentLaserPower = input.ReadDouble();
            break;
          }
          // 258 is the decoded value (32 << 3) | 2 for FirmwareVersion, whose bytes on the wire
          // are 130, 2.
          case 258: {
            FirmwareVersion = input.ReadString();
            break;
          }
          case 266: {
            if (particleConcentration_ == null) {
              ParticleConcentration = new global::TORRETO.Dynamo.ProtocolBuffers.Report.ParticleConcentration();
            }
            input.ReadMessage(ParticleConcentration);
            break;
          }
          case 274: {
            if (cuvetteTurbidityCalibration_ == null) {
              CuvetteTurbidityCalibration = new global::TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration();
            }
            input.ReadMessage(CuvetteTurbidityCalibration);
            break;
          }
          case 282: {
            if (turbidity_ == null) {
              Turbidity = new global::TORRETO.Dynamo.ProtocolBuffers.Report.Turbidity();
            }
            input.ReadMessage(Turbidity);
            break;
          }
          case 290: {
            CuvetteVolume = input.ReadString();
            break;
          }
          case 297: {
            CentralFrequency = input.ReadDouble();
            break;
          }
          case 305: {
            ElectricFieldFrequency = input.ReadDouble();
            break;
          }
          case 312: {
            // The integer is cast to the enum without range checks, so a number outside the named
            // values is kept as-is and written back unchanged.
            ElectricFieldMode = (global::TORRETO.Dynamo.ProtocolBuffers.Report.MeasurementResult.Types.ElectricFieldMode) input.ReadEnum();
            break;
          }
          case 321: {
            CurrentAmplitude = input.ReadDouble();
            break;
          }
          case 329: {
            ElsCollectionPeriod = input.ReadDouble();
            break;
          }
          case 336: {
            // The cuvette type is read the same way. An unnamed numeric value survives the cast
            // and is written back as it was read.
            CuvetteType = (global::TORRETO.Dynamo.ProtocolBuffers.Cuvette.CuvetteType) input.ReadEnum();
            break;
          }
          // The last known field, 43 (tag (43 << 3) | 1 = 345). A value read here overwrites any
          // earlier ElectricFieldStrength.
          case 345: {
            ElectricFieldStrength = input.ReadDouble();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the MeasurementResult message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// Two modes, with ConstantCurrent as 0. Because it is zero, it is the value a reader gets
      /// when field 39 is absent.
      /// </summary>
      public enum ElectricFieldMode {
        /// <summary>
        /// OriginalName gives the schema name used by reflection and JSON formatting, so renaming
        /// the C# member does not change those names.
        /// </summary>
        [pbr::OriginalName("ConstantCurrent")] ConstantCurrent = 0,
        [pbr::OriginalName("ConstantVoltage")] ConstantVoltage = 1,
      }

    }
    #endregion

  }

}

#endregion Designer generated code
