/*
 * Resolves the slice-element positions that a DLS mapping reads, along one of two paths, and
 * builds the mapping from them. In the single-daemon path, MapSingleDaemonAcf finds the ACF
 * element and MapSingleDaemonAcfFlags finds the flags mapping, and both go on to MapTemperature.
 * In the multi-daemon path, MapMultiDaemonSls starts a chain in which each method resolves one
 * optional mapping from dlsInfo.daw and passes everything found so far, plus the new value, to the
 * next method. The last method in that chain, MapMultiDaemonLaserDriveCurrent, hands the full set
 * to BuildMultiDaemonDlsMapping. Each lookup step reads the same sliceElements map and stops at
 * the first Error, returning its message unchanged, so later lookups are not tried once one fails.
 */
using Microsoft.FSharp.Core;

using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;

namespace TORRETO.DynamoCore.Instrument.Data;

public static partial class DataMapping
{
    internal static partial class Internal
    {
        /// <summary>
        /// Second step of the single-daemon path. It resolves the ACF flags mapping and forwards it
        /// to MapTemperature, together with the ACF element that MapSingleDaemonAcf resolved and
        /// passes in as acfElem.
        /// </summary>
        internal static FSharpResult<DataMapping.Internal.DlsMapping, string> MapSingleDaemonAcfFlags(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, DataMapping.Internal.SingleValueMapping>> single, DataMapping.DlsMappingSingleDaemon dlsInfo, DataMapping.Internal.SingleValueMapping integrationTimeIndex, SliceElement acfElem)
        {
            // The lookup combines dlsInfo.daq with dlsInfo.dar.dae, the sibling of the dar.dad
            // field used for the ACF element, and the curried single function, which turns a
            // string and then an int into a SingleValueMapping.
            FSharpResult<DataMapping.Internal.SingleValueMapping, string> fSharpResult = DataMapping.Internal.dcr<DataMapping.Internal.SingleValueMapping>(sliceElements, dlsInfo.daq, dlsInfo.dar.dae, single);
            FSharpResult<DataMapping.Internal.SingleValueMapping, string> fSharpResult2 = fSharpResult;
            // Tag 1 is the Error case of FSharpResult. The message is rewrapped in a result of the
            // DlsMapping type so it reaches the caller unchanged, and MapTemperature is never
            // called.
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewError(fSharpResult2.ErrorValue);
            }
            // On success the flags mapping is added as the last argument, after acfElem and
            // integrationTimeIndex, so MapTemperature receives everything resolved so far in this
            // path.
            return DataMapping.Internal.MapTemperature(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, fSharpResult2.ResultValue);
        }

        /// <summary>
        /// Entry of the single-daemon path. It resolves the ACF slice element from dlsInfo.daq and
        /// dlsInfo.dar.dad, then continues in MapSingleDaemonAcfFlags. integrationTimeIndex is only
        /// carried through here and is not read.
        /// </summary>
        internal static FSharpResult<DataMapping.Internal.DlsMapping, string> MapSingleDaemonAcf(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, DataMapping.Internal.SingleValueMapping>> single, DataMapping.DlsMappingSingleDaemon dlsInfo, DataMapping.Internal.SingleValueMapping integrationTimeIndex)
        {
            // dcp returns a raw SliceElement rather than a mapping, and that element is handed on
            // unchanged as acfElem.
            FSharpResult<SliceElement, string> fSharpResult = DataMapping.Internal.dcp(sliceElements, dlsInfo.daq, dlsInfo.dar.dad);
            FSharpResult<SliceElement, string> fSharpResult2 = fSharpResult;
            // An Error here ends the path before the flags lookup is attempted; only the message
            // string is kept.
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewError(fSharpResult2.ErrorValue);
            }
            // The arguments received are passed on as they are, with the resolved element added as
            // the final acfElem.
            return DataMapping.Internal.MapSingleDaemonAcfFlags(sliceElements, single, dlsInfo, integrationTimeIndex, fSharpResult2.ResultValue);
        }

        /// <summary>
        /// Final SLS step. It resolves the mapping for slsInfo.dab and packs all three SLS mappings
        /// into Some of an aia triple. This method never returns None; a None for SLS only comes
        /// from MapMultiDaemonSls, when dlsInfo.daw.dak is null.
        /// </summary>
        internal static FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string> CompleteSlsMapping(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, DataMapping.SlsMappingInfo<DataMapping.MultiDaemonMappingInfo> slsInfo, DataMapping.Internal.SingleValueMappingWithDaemon slsIntensityMapping, DataMapping.Internal.SingleValueMappingWithDaemon forwardMonitorMapping)
        {
            // Looks up dab. On Error, the two mappings already resolved are dropped and only the
            // message is returned.
            FSharpResult<DataMapping.Internal.SingleValueMappingWithDaemon, string> fSharpResult = DataMapping.Internal.ddj(sliceElements, slsInfo.dab);
            FSharpResult<DataMapping.Internal.SingleValueMappingWithDaemon, string> fSharpResult2 = fSharpResult;
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string>.NewError(fSharpResult2.ErrorValue);
            }
            DataMapping.Internal.SingleValueMappingWithDaemon resultValue = fSharpResult2.ResultValue;
            // The triple's order is forwardMonitorMapping, then the dab mapping, then
            // slsIntensityMapping. Intensity was resolved first but sits third, so code reading
            // the aia must go by position: for example, the intensity is the third item, not the
            // first.
            return FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string>.NewOk(new FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>(new aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>(forwardMonitorMapping, resultValue, slsIntensityMapping)));
        }

        /// <summary>
        /// Middle SLS step. It resolves the slsInfo.daa mapping, taken here as the forward monitor,
        /// and hands it to CompleteSlsMapping together with the intensity mapping.
        /// </summary>
        internal static FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string> MapSlsForwardMonitor(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, DataMapping.SlsMappingInfo<DataMapping.MultiDaemonMappingInfo> slsInfo, DataMapping.Internal.SingleValueMappingWithDaemon slsIntensityMapping)
        {
            // Uses the same ddj lookup as the intensity and dab mappings, so all three come back
            // as SingleValueMappingWithDaemon.
            FSharpResult<DataMapping.Internal.SingleValueMappingWithDaemon, string> fSharpResult = DataMapping.Internal.ddj(sliceElements, slsInfo.daa);
            FSharpResult<DataMapping.Internal.SingleValueMappingWithDaemon, string> fSharpResult2 = fSharpResult;
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string>.NewError(fSharpResult2.ErrorValue);
            }
            // The new mapping goes in as forwardMonitorMapping, after the slsIntensityMapping
            // received from MapMultiDaemonSls.
            return DataMapping.Internal.CompleteSlsMapping(sliceElements, slsInfo, slsIntensityMapping, fSharpResult2.ResultValue);
        }

        /// <summary>
        /// Last step of the multi-daemon chain. It only assembles and has no lookups and no failure
        /// case, so it returns a DlsMapping directly instead of a result.
        /// </summary>
        internal static DataMapping.Internal.DlsMapping BuildMultiDaemonDlsMapping(DataMapping.DlsMappingMultiDaemonAggregation dlsInfo, DataMapping.DlsMappingInfo<DataMapping.MultiDaemonMappingInfo> dlsElems, DataMapping.Internal.SingleValueMapping integrationTimeIndex, SliceElement acfElem, DataMapping.Internal.SingleValueMapping acfFlagsMapping, DataMapping.Internal.SingleValueMapping dlsIntensityMapping, DataMapping.Internal.SingleValueMappingWithDaemon temperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> benchTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> palsAmplitudeMapping, DataMapping.Internal.SingleValueMappingWithDaemon n2PressureMapping, FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>> slsMapping, FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon> fanSpeedMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldCurrentMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldVoltageMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> laserDriveCurrentMapping)
        {
            // The constructor's argument order differs from this method's parameters: here
            // laserDriveCurrentMapping comes before eFieldCurrentMapping and eFieldVoltageMapping,
            // so changing either list means checking the other. The ACF data becomes
            // MultiValueMapping(dlsElems.dad, acfElem.index, acfElem.count); for example, an
            // element with index 12 and count 256 gives MultiValueMapping(dlsElems.dad, 12, 256).
            // dau and dav are copied from dlsInfo as they are.
            return DataMapping.Internal.DlsMapping.NewMultiDaemon(new DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping(dlsInfo.dau, dlsInfo.dav, integrationTimeIndex, new DataMapping.Internal.MultiValueMapping(dlsElems.dad, acfElem.index, acfElem.count), acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, n2PressureMapping, slsMapping, fanSpeedMapping, laserDriveCurrentMapping, eFieldCurrentMapping, eFieldVoltageMapping));
        }

        /// <summary>
        /// Fifth and last lookup of the multi-daemon chain. It resolves the optional laser drive
        /// current mapping from dlsInfo.daw.dam and then builds the final DlsMapping.
        /// </summary>
        internal static FSharpResult<DataMapping.Internal.DlsMapping, string> MapMultiDaemonLaserDriveCurrent(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, DataMapping.DlsMappingMultiDaemonAggregation dlsInfo, DataMapping.DlsMappingInfo<DataMapping.MultiDaemonMappingInfo> dlsElems, DataMapping.Internal.SingleValueMapping integrationTimeIndex, SliceElement acfElem, DataMapping.Internal.SingleValueMapping acfFlagsMapping, DataMapping.Internal.SingleValueMapping dlsIntensityMapping, DataMapping.Internal.SingleValueMappingWithDaemon temperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> benchTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> palsAmplitudeMapping, DataMapping.Internal.SingleValueMappingWithDaemon n2PressureMapping, FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>> slsMapping, FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon> fanSpeedMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldCurrentMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldVoltageMapping)
        {
            // A null dam is F# None: the mapping is absent and the result is Ok with a null
            // option. A present value is looked up with ddj and wrapped in Some. A lookup Error
            // fails the whole mapping rather than being treated as absent.
            FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string> fSharpResult = dlsInfo.daw.dam switch
            {
                var laserInfo when laserInfo != null =>
                    DataMapping.Internal.ddj(sliceElements, laserInfo.Value) is var laserResult && laserResult.Tag != 1 ?
                        FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewOk(FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>.Some(laserResult.ResultValue)) :
                        FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewError(laserResult.ErrorValue),
                _ => FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewOk((FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>)null)
            };

            FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string> fSharpResult2 = fSharpResult;
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewError(fSharpResult2.ErrorValue);
            }
            FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> resultValue = fSharpResult2.ResultValue;
            // eFieldCurrentMapping, eFieldVoltageMapping and the new laser result are passed in
            // that order to match BuildMultiDaemonDlsMapping's parameters, which then reorders
            // them for the constructor.
            return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewOk(DataMapping.Internal.BuildMultiDaemonDlsMapping(dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, n2PressureMapping, slsMapping, fanSpeedMapping, eFieldCurrentMapping, eFieldVoltageMapping, resultValue));
        }

        /// <summary>
        /// Fourth step. It resolves the optional E-field voltage mapping from dlsInfo.daw.dap,
        /// using the same present-or-absent rule as the other optional steps, then calls
        /// MapMultiDaemonLaserDriveCurrent.
        /// </summary>
        internal static FSharpResult<DataMapping.Internal.DlsMapping, string> MapMultiDaemonEFieldVoltage(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, DataMapping.DlsMappingMultiDaemonAggregation dlsInfo, DataMapping.DlsMappingInfo<DataMapping.MultiDaemonMappingInfo> dlsElems, DataMapping.Internal.SingleValueMapping integrationTimeIndex, SliceElement acfElem, DataMapping.Internal.SingleValueMapping acfFlagsMapping, DataMapping.Internal.SingleValueMapping dlsIntensityMapping, DataMapping.Internal.SingleValueMappingWithDaemon temperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> benchTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> palsAmplitudeMapping, DataMapping.Internal.SingleValueMappingWithDaemon n2PressureMapping, FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>> slsMapping, FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon> fanSpeedMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldCurrentMapping)
        {
            // Same pattern as the laser step: a null entry gives Ok(None), and a present entry
            // gives Some or the ddj error.
            FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string> fSharpResult = dlsInfo.daw.dap switch
            {
                var voltageInfo when voltageInfo != null =>
                    DataMapping.Internal.ddj(sliceElements, voltageInfo.Value) is var voltageResult && voltageResult.Tag != 1 ?
                        FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewOk(FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>.Some(voltageResult.ResultValue)) :
                        FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewError(voltageResult.ErrorValue),
                _ => FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewOk((FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>)null)
            };

            FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string> fSharpResult2 = fSharpResult;
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewError(fSharpResult2.ErrorValue);
            }
            // The voltage option is appended after eFieldCurrentMapping, as the last parameter the
            // next method expects.
            return DataMapping.Internal.MapMultiDaemonLaserDriveCurrent(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, n2PressureMapping, slsMapping, fanSpeedMapping, eFieldCurrentMapping, fSharpResult2.ResultValue);
        }

        /// <summary>
        /// Third step. It resolves the optional E-field current mapping from dlsInfo.daw.dao, then
        /// continues with MapMultiDaemonEFieldVoltage.
        /// </summary>
        internal static FSharpResult<DataMapping.Internal.DlsMapping, string> MapMultiDaemonEFieldCurrent(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, DataMapping.DlsMappingMultiDaemonAggregation dlsInfo, DataMapping.DlsMappingInfo<DataMapping.MultiDaemonMappingInfo> dlsElems, DataMapping.Internal.SingleValueMapping integrationTimeIndex, SliceElement acfElem, DataMapping.Internal.SingleValueMapping acfFlagsMapping, DataMapping.Internal.SingleValueMapping dlsIntensityMapping, DataMapping.Internal.SingleValueMappingWithDaemon temperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> benchTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> palsAmplitudeMapping, DataMapping.Internal.SingleValueMappingWithDaemon n2PressureMapping, FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>> slsMapping, FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon> fanSpeedMapping)
        {
            // An absent dao does not stop the chain; only a failed ddj lookup for a present entry
            // does.
            FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string> fSharpResult = dlsInfo.daw.dao switch
            {
                var currentInfo when currentInfo != null =>
                    DataMapping.Internal.ddj(sliceElements, currentInfo.Value) is var currentResult && currentResult.Tag != 1 ?
                        FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewOk(FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>.Some(currentResult.ResultValue)) :
                        FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewError(currentResult.ErrorValue),
                _ => FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string>.NewOk((FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>)null)
            };

            FSharpResult<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>, string> fSharpResult2 = fSharpResult;
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewError(fSharpResult2.ErrorValue);
            }
            // Each step's parameter list is the previous step's list plus the value it resolved.
            // Adding a new optional mapping therefore means adding a parameter to every later
            // method in the chain, up to BuildMultiDaemonDlsMapping.
            return DataMapping.Internal.MapMultiDaemonEFieldVoltage(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, n2PressureMapping, slsMapping, fanSpeedMapping, fSharpResult2.ResultValue);
        }

        /// <summary>
        /// Second step. It resolves the optional fan speed mapping from dlsInfo.daw.dal, the only
        /// optional mapping here that is a MultiValueMappingWithDaemon, then calls
        /// MapMultiDaemonEFieldCurrent.
        /// </summary>
        internal static FSharpResult<DataMapping.Internal.DlsMapping, string> MapMultiDaemonFanSpeed(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, DataMapping.DlsMappingMultiDaemonAggregation dlsInfo, DataMapping.DlsMappingInfo<DataMapping.MultiDaemonMappingInfo> dlsElems, DataMapping.Internal.SingleValueMapping integrationTimeIndex, SliceElement acfElem, DataMapping.Internal.SingleValueMapping acfFlagsMapping, DataMapping.Internal.SingleValueMapping dlsIntensityMapping, DataMapping.Internal.SingleValueMappingWithDaemon temperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> benchTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> palsAmplitudeMapping, DataMapping.Internal.SingleValueMappingWithDaemon n2PressureMapping, FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>> slsMapping)
        {
            // For fan speed, dcp first finds the slice element from the entry's dat and das, and
            // ddm then takes the entry and that element and yields the option. That option becomes
            // the Ok value as it is, without the Some wrapping used by the other optional steps.
            FSharpResult<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>, string> fSharpResult = dlsInfo.daw.dal switch
            {
                var fanInfo when fanInfo != null =>
                    DataMapping.Internal.dcp(sliceElements, fanInfo.Value.dat, fanInfo.Value.das) is var fanResult && fanResult.Tag != 1 ?
                        FSharpResult<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>, string>.NewOk(DataMapping.Internal.ddm(fanInfo.Value, fanResult.ResultValue)) :
                        FSharpResult<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>, string>.NewError(fanResult.ErrorValue),
                _ => FSharpResult<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>, string>.NewOk((FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>)null)
            };

            FSharpResult<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>, string> fSharpResult2 = fSharpResult;
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewError(fSharpResult2.ErrorValue);
            }
            // The fan option is appended after slsMapping.
            return DataMapping.Internal.MapMultiDaemonEFieldCurrent(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, n2PressureMapping, slsMapping, fSharpResult2.ResultValue);
        }

        /// <summary>
        /// First step of the multi-daemon chain, called with the mappings its caller has already
        /// resolved. It resolves the optional SLS triple from dlsInfo.daw.dak, then continues with
        /// MapMultiDaemonFanSpeed.
        /// </summary>
        internal static FSharpResult<DataMapping.Internal.DlsMapping, string> MapMultiDaemonSls(Microsoft.FSharp.Collections.FSharpMap<DaemonType, SliceElement[]> sliceElements, DataMapping.DlsMappingMultiDaemonAggregation dlsInfo, DataMapping.DlsMappingInfo<DataMapping.MultiDaemonMappingInfo> dlsElems, DataMapping.Internal.SingleValueMapping integrationTimeIndex, SliceElement acfElem, DataMapping.Internal.SingleValueMapping acfFlagsMapping, DataMapping.Internal.SingleValueMapping dlsIntensityMapping, DataMapping.Internal.SingleValueMappingWithDaemon temperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> benchTemperatureMapping, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> palsAmplitudeMapping, DataMapping.Internal.SingleValueMappingWithDaemon n2PressureMapping)
        {
            // When dak is present, the intensity mapping for czz is resolved first, and only then
            // does MapSlsForwardMonitor run to resolve the other two. A failure at any of the
            // three lookups becomes this step's error. A null dak gives Ok(None) and makes no SLS
            // lookups at all.
            FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string> fSharpResult = dlsInfo.daw.dak switch
            {
                var slsInfo when slsInfo != null =>
                    DataMapping.Internal.ddj(sliceElements, slsInfo.Value.czz) is var intensityResult && intensityResult.Tag != 1 ?
                        DataMapping.Internal.MapSlsForwardMonitor(sliceElements, slsInfo.Value, intensityResult.ResultValue) :
                        FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string>.NewError(intensityResult.ErrorValue),
                _ => FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string>.NewOk((FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>)null)
            };

            FSharpResult<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>, string> fSharpResult2 = fSharpResult;
            if (fSharpResult2.Tag == 1)
            {
                return FSharpResult<DataMapping.Internal.DlsMapping, string>.NewError(fSharpResult2.ErrorValue);
            }
            // The SLS option becomes the last argument of MapMultiDaemonFanSpeed, after
            // n2PressureMapping.
            return DataMapping.Internal.MapMultiDaemonFanSpeed(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, n2PressureMapping, fSharpResult2.ResultValue);
        }
    }
}
