/*
 * Holds one set of plate measurement settings as a Protocol Buffers message and converts it to and
 * from the binary wire format. Plain scalars, five optional doubles whose presence is tracked by
 * bits in _hasBits0, two optional strings whose presence is tracked by null, one nested Plate
 * message and five repeated message lists all sit behind properties. Serialisation runs WriteTo
 * into InternalWriteTo, and CalculateSize must count exactly the bytes that path writes under the
 * same conditions. Parsing runs MergeFrom(CodedInputStream) into InternalMergeFrom, which
 * dispatches on each tag and keeps unrecognised fields in _unknownFields so they are written back
 * out. Clone, Equals, GetHashCode and the message MergeFrom all walk the same field list, so a new
 * field must be added to each of them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using stt = global::System;
namespace TORRETO.Dynamo.ProtocolBuffers.UserParameters {

  #region Messages
  /// <summary>
  /// Plate Messages
  /// </summary>
  public sealed class PlateUserParameters : pb::IMessage<PlateUserParameters>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty instance for each parse, so parsed messages
    /// never share state with one another.
    /// </summary>
    private static readonly pb::MessageParser<PlateUserParameters> _parser = new pb::MessageParser<PlateUserParameters>(() => new PlateUserParameters());
    /// <summary>
    /// Holds fields read from the wire whose tags InternalMergeFrom does not recognise; it stays
    /// null until one arrives, and it is cloned, merged, compared, hashed, sized and re-written
    /// with the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence bits for the optional doubles: 1 is EndTemperature, 2 DeltaTPerScan, 4
    /// PostCollectionSetpoint, 8 LaserPower and 16 AttenuationLevel. Any new optional scalar needs
    /// the next free power of two here.
    /// </summary>
    private int _hasBits0;

    /// <summary>
    /// Entry point for parsing, e.g. Parser.ParseFrom(bytes), which fills a new instance through
    /// InternalMergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<PlateUserParameters> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type in the descriptor that UserParametersReflection
      // builds, so it depends on the order of messages in that descriptor.
      get { return global::TORRETO.Dynamo.ProtocolBuffers.UserParameters.UserParametersReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Satisfies the non-generic IMessage contract by returning the same static descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its initializer: zero numbers, false bools, the listed enum defaults,
    /// null strings and plate, and empty repeated lists.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlateUserParameters() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlateUserParameters(PlateUserParameters other) : this() {
      // Copying the bit mask keeps which optional doubles were explicitly set, so
      // HasEndTemperature and the rest give the same answers on the copy.
      _hasBits0 = other._hasBits0;
      numberOfMeasurements_ = other.numberOfMeasurements_;
      numberOfAcquisitions_ = other.numberOfAcquisitions_;
      numberOfScans_ = other.numberOfScans_;
      acquisitionTime_ = other.acquisitionTime_;
      workflow_ = other.workflow_;
      temperatureRamp_ = other.temperatureRamp_;
      startTemperature_ = other.startTemperature_;
      endTemperature_ = other.endTemperature_;
      deltaTPerScan_ = other.deltaTPerScan_;
      waitForInitialTemperatureLock_ = other.waitForInitialTemperatureLock_;
      timeBetweenMeasurements_ = other.timeBetweenMeasurements_;
      timeBetweenScans_ = other.timeBetweenScans_;
      postCollectionSetpoint_ = other.postCollectionSetpoint_;
      disableLaser_ = other.disableLaser_;
      autoAttenuationEnable_ = other.autoAttenuationEnable_;
      // Repeated lists are cloned, not shared, so adding or removing items on the copy leaves the
      // source untouched; strings and enums are plain assignments because they are immutable.
      selectedWells_ = other.selectedWells_.Clone();
      plateTemplateCsv_ = other.plateTemplateCsv_;
      wavelengthClass_ = other.wavelengthClass_;
      numberOfWells_ = other.numberOfWells_;
      // The nested plate is cloned when present so edits to the copy's SelectedPlate do not reach
      // the source; null stays null.
      selectedPlate_ = other.selectedPlate_ != null ? other.selectedPlate_.Clone() : null;
      laserPower_ = other.laserPower_;
      attenuationLevel_ = other.attenuationLevel_;
      wellSealing_ = other.wellSealing_;
      captureImage_ = other.captureImage_;
      plates_ = other.plates_.Clone();
      samples_ = other.samples_.Clone();
      userSolvents_ = other.userSolvents_.Clone();
      measurementsLabel_ = other.measurementsLabel_;
      n2PurgeAlwaysOn_ = other.n2PurgeAlwaysOn_;
      userDefinedParameters_ = other.userDefinedParameters_.Clone();
      // Unknown fields are copied too, so a clone re-serialises any data this type could not
      // interpret.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PlateUserParameters Clone() {
      // Delegates to the copy constructor, giving a deep copy of lists and the nested plate.
      return new PlateUserParameters(this);
    }

    /// <summary>Field number for the "numberOfMeasurements" field.</summary>
    public const int NumberOfMeasurementsFieldNumber = 1;
    /// <summary>
    /// Has no presence flag: 0 is both the default and 'unset', so a value of 0 is never written
    /// and a reader cannot tell the two apart.
    /// </summary>
    private int numberOfMeasurements_;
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
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumberOfAcquisitions {
      get { return numberOfAcquisitions_; }
      set {
        numberOfAcquisitions_ = value;
      }
    }

    /// <summary>Field number for the "numberOfScans" field.</summary>
    public const int NumberOfScansFieldNumber = 3;
    private int numberOfScans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NumberOfScans {
      get { return numberOfScans_; }
      set {
        numberOfScans_ = value;
      }
    }

    /// <summary>Field number for the "acquisitionTime" field.</summary>
    public const int AcquisitionTimeFieldNumber = 4;
    /// <summary>
    /// Encoded as a fixed 8-byte double on the wire; 0.0 is treated as unset and skipped when
    /// writing.
    /// </summary>
    private double acquisitionTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double AcquisitionTime {
      get { return acquisitionTime_; }
      set {
        acquisitionTime_ = value;
      }
    }

    /// <summary>Field number for the "workflow" field.</summary>
    public const int WorkflowFieldNumber = 5;
    /// <summary>
    /// Starts at Workflow.Size, the value this class treats as the default: InternalWriteTo,
    /// CalculateSize, GetHashCode and MergeFrom all skip it.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow workflow_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow.Size;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow Workflow {
      get { return workflow_; }
      set {
        workflow_ = value;
      }
    }

    /// <summary>Field number for the "temperatureRamp" field.</summary>
    public const int TemperatureRampFieldNumber = 6;
    /// <summary>
    /// Starts at TemperatureRamp.FixedTemp, which is likewise treated as the default and never
    /// written.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp temperatureRamp_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp.FixedTemp;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp TemperatureRamp {
      get { return temperatureRamp_; }
      set {
        temperatureRamp_ = value;
      }
    }

    /// <summary>Field number for the "startTemperature" field.</summary>
    public const int StartTemperatureFieldNumber = 7;
    private double startTemperature_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double StartTemperature {
      get { return startTemperature_; }
      set {
        startTemperature_ = value;
      }
    }

    /// <summary>Field number for the "endTemperature" field.</summary>
    public const int EndTemperatureFieldNumber = 8;
    private double endTemperature_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double EndTemperature {
      // Returns 0 whenever the presence bit is clear, even if an earlier value is still stored in
      // the field.
      get { return HasEndTemperature ? endTemperature_ : 0D; }
      set {
        // Setting any value, including 0, marks the field present, so it will be written and
        // HasEndTemperature becomes true.
        _hasBits0 |= 1;
        endTemperature_ = value;
      }
    }
    /// <summary>Gets whether the "endTemperature" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasEndTemperature {
      // Presence comes only from bit 1, not from the stored value, so an explicit 0.0 still
      // reports true.
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "endTemperature" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearEndTemperature() {
      // Only the bit is cleared; the old double stays in endTemperature_ but is hidden by the
      // getter and skipped by the writer.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "deltaTPerScan" field.</summary>
    public const int DeltaTPerScanFieldNumber = 9;
    private double deltaTPerScan_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double DeltaTPerScan {
      // Same presence pattern as EndTemperature, using bit 2 of _hasBits0.
      get { return HasDeltaTPerScan ? deltaTPerScan_ : 0D; }
      set {
        _hasBits0 |= 2;
        deltaTPerScan_ = value;
      }
    }
    /// <summary>Gets whether the "deltaTPerScan" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDeltaTPerScan {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "deltaTPerScan" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearDeltaTPerScan() {
      _hasBits0 &= ~2;
    }

    /// <summary>Field number for the "waitForInitialTemperatureLock" field.</summary>
    public const int WaitForInitialTemperatureLockFieldNumber = 10;
    /// <summary>
    /// Plain bool: only true is written, so false and unset are the same on the wire.
    /// </summary>
    private bool waitForInitialTemperatureLock_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool WaitForInitialTemperatureLock {
      get { return waitForInitialTemperatureLock_; }
      set {
        waitForInitialTemperatureLock_ = value;
      }
    }

    /// <summary>Field number for the "timeBetweenMeasurements" field.</summary>
    public const int TimeBetweenMeasurementsFieldNumber = 11;
    private double timeBetweenMeasurements_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double TimeBetweenMeasurements {
      get { return timeBetweenMeasurements_; }
      set {
        timeBetweenMeasurements_ = value;
      }
    }

    /// <summary>Field number for the "timeBetweenScans" field.</summary>
    public const int TimeBetweenScansFieldNumber = 12;
    private double timeBetweenScans_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double TimeBetweenScans {
      get { return timeBetweenScans_; }
      set {
        timeBetweenScans_ = value;
      }
    }

    /// <summary>Field number for the "postCollectionSetpoint" field.</summary>
    public const int PostCollectionSetpointFieldNumber = 13;
    private double postCollectionSetpoint_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double PostCollectionSetpoint {
      // Same presence pattern as EndTemperature, using bit 4 of _hasBits0.
      get { return HasPostCollectionSetpoint ? postCollectionSetpoint_ : 0D; }
      set {
        _hasBits0 |= 4;
        postCollectionSetpoint_ = value;
      }
    }
    /// <summary>Gets whether the "postCollectionSetpoint" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasPostCollectionSetpoint {
      get { return (_hasBits0 & 4) != 0; }
    }
    /// <summary>Clears the value of the "postCollectionSetpoint" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearPostCollectionSetpoint() {
      _hasBits0 &= ~4;
    }

    /// <summary>Field number for the "disableLaser" field.</summary>
    public const int DisableLaserFieldNumber = 14;
    private bool disableLaser_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool DisableLaser {
      get { return disableLaser_; }
      set {
        disableLaser_ = value;
      }
    }

    /// <summary>Field number for the "autoAttenuationEnable" field.</summary>
    public const int AutoAttenuationEnableFieldNumber = 15;
    private bool autoAttenuationEnable_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool AutoAttenuationEnable {
      get { return autoAttenuationEnable_; }
      set {
        autoAttenuationEnable_ = value;
      }
    }

    /// <summary>Field number for the "selectedWells" field.</summary>
    public const int SelectedWellsFieldNumber = 16;
    /// <summary>
    /// Tag 130 is field 16 with wire type 2 (16 * 8 + 2), meaning each Position is written as its
    /// own length-delimited entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Position> _repeated_selectedWells_codec
        = pb::FieldCodec.ForMessage(130, global::TORRETO.Dynamo.ProtocolBuffers.Plate.Position.Parser);
    /// <summary>
    /// Readonly and exposed without a setter: callers change the contents through the returned
    /// list, and the list object itself is never replaced.
    /// </summary>
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Position> selectedWells_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Position>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Position> SelectedWells {
      get { return selectedWells_; }
    }

    /// <summary>Field number for the "plateTemplateCsv" field.</summary>
    public const int PlateTemplateCsvFieldNumber = 17;
    private string plateTemplateCsv_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PlateTemplateCsv {
      // A null backing field means 'unset', but readers always get a string: "" when the field is
      // unset.
      get { return plateTemplateCsv_ ?? ""; }
      set {
        // Null is rejected with an exception; use ClearPlateTemplateCsv to unset the field
        // instead.
        plateTemplateCsv_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the plateTemplateCsv field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasPlateTemplateCsv {
      // Presence is null versus non-null, so an explicit "" counts as set and is written as an
      // empty string.
      get { return plateTemplateCsv_ != null; }
    }
    /// <summary>Clears the value of the plateTemplateCsv field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearPlateTemplateCsv() {
      // Setting the backing field to null is what makes HasPlateTemplateCsv false and stops it
      // being written.
      plateTemplateCsv_ = null;
    }

    /// <summary>Field number for the "wavelengthClass" field.</summary>
    public const int WavelengthClassFieldNumber = 18;
    /// <summary>
    /// Starts at WavelengthClass.NanostarDefault, the value treated as unset and never written.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass wavelengthClass_ = global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass WavelengthClass {
      get { return wavelengthClass_; }
      set {
        wavelengthClass_ = value;
      }
    }

    /// <summary>Field number for the "numberOfWells" field.</summary>
    public const int NumberOfWellsFieldNumber = 19;
    /// <summary>
    /// Starts at WellCount.Unknown, the value treated as unset and never written.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount numberOfWells_ = global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount.Unknown;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount NumberOfWells {
      get { return numberOfWells_; }
      set {
        numberOfWells_ = value;
      }
    }

    /// <summary>Field number for the "selectedPlate" field.</summary>
    public const int SelectedPlateFieldNumber = 20;
    /// <summary>
    /// A nested message whose presence is null versus non-null; it is written only when not null.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate selectedPlate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate SelectedPlate {
      get { return selectedPlate_; }
      set {
        // Assigns the reference without copying, so the caller and this message share the Plate;
        // null is accepted and removes the field.
        selectedPlate_ = value;
      }
    }

    /// <summary>Field number for the "laserPower" field.</summary>
    public const int LaserPowerFieldNumber = 21;
    private double laserPower_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double LaserPower {
      // Same presence pattern as EndTemperature, using bit 8 of _hasBits0.
      get { return HasLaserPower ? laserPower_ : 0D; }
      set {
        _hasBits0 |= 8;
        laserPower_ = value;
      }
    }
    /// <summary>Gets whether the "laserPower" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasLaserPower {
      get { return (_hasBits0 & 8) != 0; }
    }
    /// <summary>Clears the value of the "laserPower" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearLaserPower() {
      _hasBits0 &= ~8;
    }

    /// <summary>Field number for the "attenuationLevel" field.</summary>
    public const int AttenuationLevelFieldNumber = 22;
    private double attenuationLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double AttenuationLevel {
      // Same presence pattern as EndTemperature, using bit 16 of _hasBits0.
      get { return HasAttenuationLevel ? attenuationLevel_ : 0D; }
      set {
        _hasBits0 |= 16;
        attenuationLevel_ = value;
      }
    }
    /// <summary>Gets whether the "attenuationLevel" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasAttenuationLevel {
      get { return (_hasBits0 & 16) != 0; }
    }
    /// <summary>Clears the value of the "attenuationLevel" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearAttenuationLevel() {
      _hasBits0 &= ~16;
    }

    /// <summary>Field number for the "wellSealing" field.</summary>
    public const int WellSealingFieldNumber = 23;
    /// <summary>
    /// Starts at WellSealant.NoSealant, the value treated as unset and never written.
    /// </summary>
    private global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant wellSealing_ = global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant.NoSealant;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant WellSealing {
      get { return wellSealing_; }
      set {
        wellSealing_ = value;
      }
    }

    /// <summary>Field number for the "captureImage" field.</summary>
    public const int CaptureImageFieldNumber = 25;
    /// <summary>
    /// Uses field number 25, so its tag needs two bytes: 25 * 8 + 0 = 200.
    /// </summary>
    private bool captureImage_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool CaptureImage {
      get { return captureImage_; }
      set {
        captureImage_ = value;
      }
    }

    /// <summary>Field number for the "plates" field.</summary>
    public const int PlatesFieldNumber = 26;
    /// <summary>
    /// Tag 210 is field 26 as length-delimited (26 * 8 + 2); each Plate in the list goes out as a
    /// separate entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate> _repeated_plates_codec
        = pb::FieldCodec.ForMessage(210, global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate> plates_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate> Plates {
      get { return plates_; }
    }

    /// <summary>Field number for the "samples" field.</summary>
    public const int SamplesFieldNumber = 27;
    /// <summary>
    /// Tag 218 is field 27 as length-delimited (27 * 8 + 2), used for every Sample entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample> _repeated_samples_codec
        = pb::FieldCodec.ForMessage(218, global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample> samples_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Sample.Sample> Samples {
      get { return samples_; }
    }

    /// <summary>Field number for the "userSolvents" field.</summary>
    public const int UserSolventsFieldNumber = 28;
    /// <summary>
    /// Tag 226 is field 28 as length-delimited (28 * 8 + 2), used for every Solvent entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent> _repeated_userSolvents_codec
        = pb::FieldCodec.ForMessage(226, global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent> userSolvents_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent> UserSolvents {
      get { return userSolvents_; }
    }

    /// <summary>Field number for the "measurementsLabel" field.</summary>
    public const int MeasurementsLabelFieldNumber = 29;
    /// <summary>
    /// Optional string with the same null-means-unset rule as plateTemplateCsv_.
    /// </summary>
    private string measurementsLabel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string MeasurementsLabel {
      get { return measurementsLabel_ ?? ""; }
      set {
        measurementsLabel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the measurementsLabel field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasMeasurementsLabel {
      get { return measurementsLabel_ != null; }
    }
    /// <summary>Clears the value of the measurementsLabel field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearMeasurementsLabel() {
      measurementsLabel_ = null;
    }

    /// <summary>Field number for the "n2PurgeAlwaysOn" field.</summary>
    public const int N2PurgeAlwaysOnFieldNumber = 30;
    /// <summary>
    /// Plain bool: only true is written.
    /// </summary>
    private bool n2PurgeAlwaysOn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool N2PurgeAlwaysOn {
      get { return n2PurgeAlwaysOn_; }
      set {
        n2PurgeAlwaysOn_ = value;
      }
    }

    /// <summary>Field number for the "userDefinedParameters" field.</summary>
    public const int UserDefinedParametersFieldNumber = 31;
    /// <summary>
    /// Tag 250 is field 31 as length-delimited (31 * 8 + 2), used for every UserDefinedParam entry.
    /// </summary>
    private static readonly pb::FieldCodec<global::TORRETO.Dynamo.ProtocolBuffers.Parameters.UserDefinedParam> _repeated_userDefinedParameters_codec
        = pb::FieldCodec.ForMessage(250, global::TORRETO.Dynamo.ProtocolBuffers.Parameters.UserDefinedParam.Parser);
    private readonly pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Parameters.UserDefinedParam> userDefinedParameters_ = new pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Parameters.UserDefinedParam>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::TORRETO.Dynamo.ProtocolBuffers.Parameters.UserDefinedParam> UserDefinedParameters {
      get { return userDefinedParameters_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null or a different type fails the cast, becomes null and so returns false.
      return Equals(other as PlateUserParameters);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PlateUserParameters other) {
      // A null argument is never equal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal without comparing fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared through their public getters, so an unset optional double equals one
      // explicitly set to 0, and an unset string equals "".
      if (NumberOfMeasurements != other.NumberOfMeasurements) return false;
      if (NumberOfAcquisitions != other.NumberOfAcquisitions) return false;
      if (NumberOfScans != other.NumberOfScans) return false;
      // Compares the raw bit patterns of the doubles, so NaN equals NaN, while 0.0 and -0.0 are
      // different.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AcquisitionTime, other.AcquisitionTime)) return false;
      if (Workflow != other.Workflow) return false;
      if (TemperatureRamp != other.TemperatureRamp) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(StartTemperature, other.StartTemperature)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(EndTemperature, other.EndTemperature)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(DeltaTPerScan, other.DeltaTPerScan)) return false;
      if (WaitForInitialTemperatureLock != other.WaitForInitialTemperatureLock) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TimeBetweenMeasurements, other.TimeBetweenMeasurements)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TimeBetweenScans, other.TimeBetweenScans)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(PostCollectionSetpoint, other.PostCollectionSetpoint)) return false;
      if (DisableLaser != other.DisableLaser) return false;
      if (AutoAttenuationEnable != other.AutoAttenuationEnable) return false;
      // Repeated fields are equal only when they have the same count and equal elements in the
      // same order.
      if(!selectedWells_.Equals(other.selectedWells_)) return false;
      // String comparison by value; both sides come from the getter, so null never reaches this
      // point.
      if (PlateTemplateCsv != other.PlateTemplateCsv) return false;
      if (WavelengthClass != other.WavelengthClass) return false;
      if (NumberOfWells != other.NumberOfWells) return false;
      // Handles one or both plates being null before calling Plate's own Equals.
      if (!object.Equals(SelectedPlate, other.SelectedPlate)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(LaserPower, other.LaserPower)) return false;
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(AttenuationLevel, other.AttenuationLevel)) return false;
      if (WellSealing != other.WellSealing) return false;
      if (CaptureImage != other.CaptureImage) return false;
      if(!plates_.Equals(other.plates_)) return false;
      if(!samples_.Equals(other.samples_)) return false;
      if(!userSolvents_.Equals(other.userSolvents_)) return false;
      if (MeasurementsLabel != other.MeasurementsLabel) return false;
      if (N2PurgeAlwaysOn != other.N2PurgeAlwaysOn) return false;
      if(!userDefinedParameters_.Equals(other.userDefinedParameters_)) return false;
      // Messages that differ only in unrecognised wire data are still unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field, so field order does not affect
      // the result.
      int hash = 1;
      // Default values are skipped, so an unset field and one left at its default add nothing to
      // the hash.
      if (NumberOfMeasurements != 0) hash ^= NumberOfMeasurements.GetHashCode();
      if (NumberOfAcquisitions != 0) hash ^= NumberOfAcquisitions.GetHashCode();
      if (NumberOfScans != 0) hash ^= NumberOfScans.GetHashCode();
      if (AcquisitionTime != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AcquisitionTime);
      if (Workflow != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow.Size) hash ^= Workflow.GetHashCode();
      if (TemperatureRamp != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp.FixedTemp) hash ^= TemperatureRamp.GetHashCode();
      if (StartTemperature != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(StartTemperature);
      // Optional doubles are hashed according to their presence bit, not their value.
      if (HasEndTemperature) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(EndTemperature);
      if (HasDeltaTPerScan) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(DeltaTPerScan);
      if (WaitForInitialTemperatureLock != false) hash ^= WaitForInitialTemperatureLock.GetHashCode();
      if (TimeBetweenMeasurements != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TimeBetweenMeasurements);
      if (TimeBetweenScans != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TimeBetweenScans);
      if (HasPostCollectionSetpoint) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(PostCollectionSetpoint);
      if (DisableLaser != false) hash ^= DisableLaser.GetHashCode();
      if (AutoAttenuationEnable != false) hash ^= AutoAttenuationEnable.GetHashCode();
      // Repeated fields are always folded in; an empty list still contributes its own hash.
      hash ^= selectedWells_.GetHashCode();
      if (HasPlateTemplateCsv) hash ^= PlateTemplateCsv.GetHashCode();
      if (WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) hash ^= WavelengthClass.GetHashCode();
      if (NumberOfWells != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount.Unknown) hash ^= NumberOfWells.GetHashCode();
      // The nested plate is hashed only when present, which keeps the null case consistent with
      // Equals.
      if (selectedPlate_ != null) hash ^= SelectedPlate.GetHashCode();
      if (HasLaserPower) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(LaserPower);
      if (HasAttenuationLevel) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(AttenuationLevel);
      if (WellSealing != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant.NoSealant) hash ^= WellSealing.GetHashCode();
      if (CaptureImage != false) hash ^= CaptureImage.GetHashCode();
      hash ^= plates_.GetHashCode();
      hash ^= samples_.GetHashCode();
      hash ^= userSolvents_.GetHashCode();
      if (HasMeasurementsLabel) hash ^= MeasurementsLabel.GetHashCode();
      if (N2PurgeAlwaysOn != false) hash ^= N2PurgeAlwaysOn.GetHashCode();
      hash ^= userDefinedParameters_.GetHashCode();
      // Unknown fields add to the hash only if any were read.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the library's JSON diagnostic text of the message, intended for logs and
      // debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands this message to the stream, which calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1 with wire type 0 (1 * 8 + 0), a varint. Fields are written in
      // field-number order and only when non-default.
      if (NumberOfMeasurements != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(NumberOfMeasurements);
      }
      if (NumberOfAcquisitions != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(NumberOfAcquisitions);
      }
      if (NumberOfScans != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(NumberOfScans);
      }
      if (AcquisitionTime != 0D) {
        // Tag 33 is field 4 with wire type 1 (4 * 8 + 1), a fixed 8-byte double.
        output.WriteRawTag(33);
        output.WriteDouble(AcquisitionTime);
      }
      // Enums are compared against the value treated as their default and sent as varints of their
      // integer value.
      if (Workflow != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow.Size) {
        output.WriteRawTag(40);
        output.WriteEnum((int) Workflow);
      }
      if (TemperatureRamp != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp.FixedTemp) {
        output.WriteRawTag(48);
        output.WriteEnum((int) TemperatureRamp);
      }
      if (StartTemperature != 0D) {
        output.WriteRawTag(57);
        output.WriteDouble(StartTemperature);
      }
      // Presence-tracked doubles are written whenever their bit is set, even when the value is 0.
      if (HasEndTemperature) {
        output.WriteRawTag(65);
        output.WriteDouble(EndTemperature);
      }
      if (HasDeltaTPerScan) {
        output.WriteRawTag(73);
        output.WriteDouble(DeltaTPerScan);
      }
      if (WaitForInitialTemperatureLock != false) {
        output.WriteRawTag(80);
        output.WriteBool(WaitForInitialTemperatureLock);
      }
      if (TimeBetweenMeasurements != 0D) {
        output.WriteRawTag(89);
        output.WriteDouble(TimeBetweenMeasurements);
      }
      if (TimeBetweenScans != 0D) {
        output.WriteRawTag(97);
        output.WriteDouble(TimeBetweenScans);
      }
      if (HasPostCollectionSetpoint) {
        output.WriteRawTag(105);
        output.WriteDouble(PostCollectionSetpoint);
      }
      if (DisableLaser != false) {
        output.WriteRawTag(112);
        output.WriteBool(DisableLaser);
      }
      if (AutoAttenuationEnable != false) {
        output.WriteRawTag(120);
        output.WriteBool(AutoAttenuationEnable);
      }
      // Writes one tag-130 entry per Position; an empty list writes nothing.
      selectedWells_.WriteTo(ref output, _repeated_selectedWells_codec);
      if (HasPlateTemplateCsv) {
        // Field 17 gives tag 17 * 8 + 2 = 138, which needs two varint bytes: 138 (low seven bits
        // plus continuation) then 1.
        output.WriteRawTag(138, 1);
        output.WriteString(PlateTemplateCsv);
      }
      if (WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) {
        output.WriteRawTag(144, 1);
        output.WriteEnum((int) WavelengthClass);
      }
      if (NumberOfWells != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount.Unknown) {
        output.WriteRawTag(152, 1);
        output.WriteEnum((int) NumberOfWells);
      }
      if (selectedPlate_ != null) {
        // Field 20 as length-delimited is 162; the message is written as its length followed by
        // its bytes.
        output.WriteRawTag(162, 1);
        output.WriteMessage(SelectedPlate);
      }
      if (HasLaserPower) {
        output.WriteRawTag(169, 1);
        output.WriteDouble(LaserPower);
      }
      if (HasAttenuationLevel) {
        output.WriteRawTag(177, 1);
        output.WriteDouble(AttenuationLevel);
      }
      if (WellSealing != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant.NoSealant) {
        output.WriteRawTag(184, 1);
        output.WriteEnum((int) WellSealing);
      }
      if (CaptureImage != false) {
        // Field 25 as a varint bool gives tag 200, sent as the two bytes 200 and 1.
        output.WriteRawTag(200, 1);
        output.WriteBool(CaptureImage);
      }
      // The three repeated lists are written in field order 26, 27 and 28, one tag per element.
      plates_.WriteTo(ref output, _repeated_plates_codec);
      samples_.WriteTo(ref output, _repeated_samples_codec);
      userSolvents_.WriteTo(ref output, _repeated_userSolvents_codec);
      if (HasMeasurementsLabel) {
        output.WriteRawTag(234, 1);
        output.WriteString(MeasurementsLabel);
      }
      if (N2PurgeAlwaysOn != false) {
        output.WriteRawTag(240, 1);
        output.WriteBool(N2PurgeAlwaysOn);
      }
      userDefinedParameters_.WriteTo(ref output, _repeated_userDefinedParameters_codec);
      // Unknown fields go last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror InternalWriteTo field by field: same conditions, same tags, same encodings, or
      // the stream is sized wrongly.
      int size = 0;
      if (NumberOfMeasurements != 0) {
        // One tag byte for fields 1 to 15 plus the varint length of the value; a negative int32
        // takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfMeasurements);
      }
      if (NumberOfAcquisitions != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfAcquisitions);
      }
      if (NumberOfScans != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumberOfScans);
      }
      if (AcquisitionTime != 0D) {
        // One tag byte plus a fixed 8-byte double, e.g. 9 bytes whenever AcquisitionTime is
        // non-zero.
        size += 1 + 8;
      }
      if (Workflow != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow.Size) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Workflow);
      }
      if (TemperatureRamp != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp.FixedTemp) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TemperatureRamp);
      }
      if (StartTemperature != 0D) {
        size += 1 + 8;
      }
      if (HasEndTemperature) {
        size += 1 + 8;
      }
      if (HasDeltaTPerScan) {
        size += 1 + 8;
      }
      if (WaitForInitialTemperatureLock != false) {
        // One tag byte plus one byte for the bool.
        size += 1 + 1;
      }
      if (TimeBetweenMeasurements != 0D) {
        size += 1 + 8;
      }
      if (TimeBetweenScans != 0D) {
        size += 1 + 8;
      }
      if (HasPostCollectionSetpoint) {
        size += 1 + 8;
      }
      if (DisableLaser != false) {
        size += 1 + 1;
      }
      if (AutoAttenuationEnable != false) {
        size += 1 + 1;
      }
      // The codec adds the tag, length prefix and body size for each Position.
      size += selectedWells_.CalculateSize(_repeated_selectedWells_codec);
      if (HasPlateTemplateCsv) {
        // Two tag bytes for field 17, plus the string's length prefix and UTF-8 byte count.
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PlateTemplateCsv);
      }
      if (WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) WavelengthClass);
      }
      if (NumberOfWells != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount.Unknown) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) NumberOfWells);
      }
      if (selectedPlate_ != null) {
        // Two tag bytes plus the nested plate's length prefix and its own size.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SelectedPlate);
      }
      if (HasLaserPower) {
        // Two tag bytes for field 21 plus 8 for the double, i.e. 10 bytes whenever the presence
        // bit is set.
        size += 2 + 8;
      }
      if (HasAttenuationLevel) {
        size += 2 + 8;
      }
      if (WellSealing != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant.NoSealant) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) WellSealing);
      }
      if (CaptureImage != false) {
        size += 2 + 1;
      }
      size += plates_.CalculateSize(_repeated_plates_codec);
      size += samples_.CalculateSize(_repeated_samples_codec);
      size += userSolvents_.CalculateSize(_repeated_userSolvents_codec);
      if (HasMeasurementsLabel) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MeasurementsLabel);
      }
      if (N2PurgeAlwaysOn != false) {
        size += 2 + 1;
      }
      size += userDefinedParameters_.CalculateSize(_repeated_userDefinedParameters_codec);
      // Unknown fields are counted here too, matching the last step of InternalWriteTo.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PlateUserParameters other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // A plain scalar overwrites this message only when the other's value is non-default; a
      // default in other never clears a value here.
      if (other.NumberOfMeasurements != 0) {
        NumberOfMeasurements = other.NumberOfMeasurements;
      }
      if (other.NumberOfAcquisitions != 0) {
        NumberOfAcquisitions = other.NumberOfAcquisitions;
      }
      if (other.NumberOfScans != 0) {
        NumberOfScans = other.NumberOfScans;
      }
      if (other.AcquisitionTime != 0D) {
        AcquisitionTime = other.AcquisitionTime;
      }
      if (other.Workflow != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow.Size) {
        Workflow = other.Workflow;
      }
      if (other.TemperatureRamp != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp.FixedTemp) {
        TemperatureRamp = other.TemperatureRamp;
      }
      if (other.StartTemperature != 0D) {
        StartTemperature = other.StartTemperature;
      }
      // Presence-tracked fields copy whenever other has the bit set, so an explicit 0 in other
      // does overwrite this message and sets the bit here.
      if (other.HasEndTemperature) {
        EndTemperature = other.EndTemperature;
      }
      if (other.HasDeltaTPerScan) {
        DeltaTPerScan = other.DeltaTPerScan;
      }
      if (other.WaitForInitialTemperatureLock != false) {
        WaitForInitialTemperatureLock = other.WaitForInitialTemperatureLock;
      }
      if (other.TimeBetweenMeasurements != 0D) {
        TimeBetweenMeasurements = other.TimeBetweenMeasurements;
      }
      if (other.TimeBetweenScans != 0D) {
        TimeBetweenScans = other.TimeBetweenScans;
      }
      if (other.HasPostCollectionSetpoint) {
        PostCollectionSetpoint = other.PostCollectionSetpoint;
      }
      if (other.DisableLaser != false) {
        DisableLaser = other.DisableLaser;
      }
      if (other.AutoAttenuationEnable != false) {
        AutoAttenuationEnable = other.AutoAttenuationEnable;
      }
      // Repeated fields append other's items after the existing ones rather than replacing them.
      selectedWells_.Add(other.selectedWells_);
      if (other.HasPlateTemplateCsv) {
        PlateTemplateCsv = other.PlateTemplateCsv;
      }
      if (other.WavelengthClass != global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass.NanostarDefault) {
        WavelengthClass = other.WavelengthClass;
      }
      if (other.NumberOfWells != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount.Unknown) {
        NumberOfWells = other.NumberOfWells;
      }
      // A present nested plate is merged field by field into this plate, creating an empty one
      // first if none exists.
      if (other.selectedPlate_ != null) {
        if (selectedPlate_ == null) {
          SelectedPlate = new global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate();
        }
        SelectedPlate.MergeFrom(other.SelectedPlate);
      }
      if (other.HasLaserPower) {
        LaserPower = other.LaserPower;
      }
      if (other.HasAttenuationLevel) {
        AttenuationLevel = other.AttenuationLevel;
      }
      if (other.WellSealing != global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant.NoSealant) {
        WellSealing = other.WellSealing;
      }
      if (other.CaptureImage != false) {
        CaptureImage = other.CaptureImage;
      }
      plates_.Add(other.plates_);
      samples_.Add(other.samples_);
      userSolvents_.Add(other.userSolvents_);
      if (other.HasMeasurementsLabel) {
        MeasurementsLabel = other.MeasurementsLabel;
      }
      if (other.N2PurgeAlwaysOn != false) {
        N2PurgeAlwaysOn = other.N2PurgeAlwaysOn;
      }
      userDefinedParameters_.Add(other.userDefinedParameters_);
      // Unknown fields from both messages are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads from the stream, which calls back into InternalMergeFrom below; existing values are
      // merged into, not reset.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 marks the end of the input, ending the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags with no case below, including unrecognised field numbers or wire types, are
            // stored in _unknownFields rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Scalar cases assign through the setters, so a field that appears twice keeps the last
          // value read.
          case 8: {
            NumberOfMeasurements = input.ReadInt32();
            break;
          }
          case 16: {
            NumberOfAcquisitions = input.ReadInt32();
            break;
          }
          case 24: {
            NumberOfScans = input.ReadInt32();
            break;
          }
          // Tag 33 reads a fixed 8-byte double for field 4.
          case 33: {
            AcquisitionTime = input.ReadDouble();
            break;
          }
          case 40: {
            Workflow = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.Workflow) input.ReadEnum();
            break;
          }
          case 48: {
            TemperatureRamp = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureRamp) input.ReadEnum();
            break;
          }
          case 57: {
            StartTemperature = input.ReadDouble();
            break;
          }
          case 65: {
            EndTemperature = input.ReadDouble();
            break;
          }
          case 73: {
            DeltaTPerScan = input.ReadDouble();
            break;
          }
          case 80: {
            WaitForInitialTemperatureLock = input.ReadBool();
            break;
          }
          case 89: {
            TimeBetweenMeasurements = input.ReadDouble();
            break;
          }
          case 97: {
            TimeBetweenScans = input.ReadDouble();
            break;
          }
          case 105: {
            PostCollectionSetpoint = input.ReadDouble();
            break;
          }
          case 112: {
            DisableLaser = input.ReadBool();
            break;
          }
          case 120: {
            AutoAttenuationEnable = input.ReadBool();
            break;
          }
          // Each tag-130 occurrence reads one Position and appends it, so the list grows across
          // repeated occurrences.
          case 130: {
            selectedWells_.AddEntriesFrom(ref input, _repeated_selectedWells_codec);
            break;
          }
          // Tag 138 is field 17, the first two-byte tag; ReadTag returns it as a single value.
          case 138: {
            PlateTemplateCsv = input.ReadString();
            break;
          }
          case 144: {
            WavelengthClass = (global::TORRETO.Dynamo.ProtocolBuffers.Parameters.WavelengthClass) input.ReadEnum();
            break;
          }
          case 152: {
            NumberOfWells = (global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellCount) input.ReadEnum();
            break;
          }
          // A repeated occurrence of field 20 merges into the existing plate instead of replacing
          // it.
          case 162: {
            if (selectedPlate_ == null) {
              SelectedPlate = new global::TORRETO.Dynamo.ProtocolBuffers.Plate.Plate();
            }
            input.ReadMessage(SelectedPlate);
            break;
          }
          case 169: {
            LaserPower = input.ReadDouble();
            break;
          }
          case 177: {
            AttenuationLevel = input.ReadDouble();
            break;
          }
          case 184: {
            WellSealing = (global::TORRETO.Dynamo.ProtocolBuffers.Plate.WellSealant) input.ReadEnum();
            break;
          }
          case 200: {
            CaptureImage = input.ReadBool();
            break;
          }
          case 210: {
            plates_.AddEntriesFrom(ref input, _repeated_plates_codec);
            break;
          }
          case 218: {
            samples_.AddEntriesFrom(ref input, _repeated_samples_codec);
            break;
          }
          case 226: {
            userSolvents_.AddEntriesFrom(ref input, _repeated_userSolvents_codec);
            break;
          }
          case 234: {
            MeasurementsLabel = input.ReadString();
            break;
          }
          case 240: {
            N2PurgeAlwaysOn = input.ReadBool();
            break;
          }
          // Tag 250 appends one UserDefinedParam per occurrence, the last known field number, 31.
          case 250: {
            userDefinedParameters_.AddEntriesFrom(ref input, _repeated_userDefinedParameters_codec);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
