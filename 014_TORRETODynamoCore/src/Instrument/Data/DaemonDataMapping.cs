/*
 * Builds the DLS, MALS and ELS mappings from a map of slice elements keyed by daemon type,
 * resolving one element or mapping per step and passing it forward. Each stage looks up one value
 * through dcp, dcr, ddj or dcq, then calls the next stage with everything resolved so far plus the
 * new value, so the parameter list grows by one at each hop. The DLS chain starts at dea and ends
 * in MapMultiDaemonSls, the MALS chain starts at deh and ends in deb, and the ELS stage dej hands
 * off to dei. Apart from the MALS aux input mapping, an Error stops the chain and is returned with
 * its message unchanged, so the first failing lookup in chain order decides the message. The
 * methods keep no fields of their own; data moves only through arguments and return values.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FsToolkit.ErrorHandling;

using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;

namespace TORRETO.DynamoCore.Instrument.Data
{
    public static partial class DataMapping
    {
    internal static partial class Internal
        {
         /// <summary>
         /// Last DLS stage: resolves the integration-time mapping from dlsElems.daj through ddj,
         /// then hands the full set of resolved values to MapMultiDaemonSls. An Error from ddj is
         /// rewrapped with DlsMapping as the Ok type, keeping the message.
         /// </summary>
         internal static FSharpResult<DlsMapping,string> ddt(FSharpMap<DaemonType, SliceElement[]> sliceElements, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlagsMapping, SingleValueMapping dlsIntensityMapping, SingleValueMappingWithDaemon temperatureMapping, FSharpOption<SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<SingleValueMappingWithDaemon> benchTemperatureMapping, FSharpOption<SingleValueMappingWithDaemon> palsAmplitudeMapping)
            {
                // ddj yields a SingleValueMappingWithDaemon, the same type that the optional
                // stages build through dcs, whereas dcr yields a plain SingleValueMapping.
                FSharpResult<SingleValueMappingWithDaemon,string> dls_int_time_result = ddj(sliceElements, dlsElems.daj);
                // In FSharp.Core a Result's Tag is 0 for Ok and 1 for Error, so Tag != 1 selects
                // the Ok branch; every stage in this file uses the same test.
                if (dls_int_time_result.Tag != 1)
                {
                    // MapMultiDaemonSls receives the integration-time mapping as its last
                    // argument, after the three optional values resolved by ddw, ddv and ddu.
                    return MapMultiDaemonSls(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, dls_int_time_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(dls_int_time_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves the optional PALS amplitude mapping described by dlsInfo.daw.dan, then
        /// continues to ddt. Missing info is not an error and yields Ok None, but info that is
        /// present and whose index lookup fails makes the whole DLS mapping fail.
        /// </summary>
        internal static FSharpResult<DlsMapping,string> ddu(FSharpMap<DaemonType, SliceElement[]> sliceElements, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlagsMapping, SingleValueMapping dlsIntensityMapping, SingleValueMappingWithDaemon temperatureMapping, FSharpOption<SingleValueMappingWithDaemon> systemTemperatureMapping, FSharpOption<SingleValueMappingWithDaemon> benchTemperatureMapping)
            {
                FSharpOption<MultiDaemonMappingInfo> palsAmpliInfo = dlsInfo.daw.dan;
                FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string> pals_ampli_mapping_result;
                // An F# option None is represented as null in .NET, so this null check is the None
                // case.
                if (palsAmpliInfo == null)
                {
                    pals_ampli_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewOk(FSharpOption<SingleValueMappingWithDaemon>.None);
                }
                else
                {
                    MultiDaemonMappingInfo mappingInfo = palsAmpliInfo.Value;
                    // dcq finds an int index for the element named by mappingInfo.dat and
                    // mappingInfo.das within sliceElements; its outcome decides between Some
                    // mapping and Error.
                    FSharpResult<int,string> index_result = dcq(sliceElements, mappingInfo.dat, mappingInfo.das);
                    if (index_result.Tag != 1)
                    {
                        // dcs(mappingInfo.dat) yields a curried function taking a string and then
                        // an int; InvokeFast applies both at once, das first and the found index
                        // second, producing the SingleValueMappingWithDaemon that is wrapped as
                        // Some.
                        pals_ampli_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewOk(FSharpOption<SingleValueMappingWithDaemon>.Some(FSharpFunc<string, int>.InvokeFast(dcs(mappingInfo.dat), mappingInfo.das, index_result.ResultValue)));
                    }
                    else
                    {
                        // The Ok type differs from dcq's, so only the error string is carried over
                        // into a Result of the option type.
                        pals_ampli_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewError(index_result.ErrorValue);
                    }//end_if,else
                }//end_if,else

                // Ok None still counts as success here and passes None to ddt as the PALS
                // amplitude.
                if (pals_ampli_mapping_result.Tag != 1)
                {
                    return ddt(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, pals_ampli_mapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(pals_ampli_mapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Same pattern as ddu, applied to the bench temperature read from dlsInfo.daw.dai: missing
        /// info gives None, a failed index lookup gives Error, otherwise Some mapping. Control then
        /// moves to ddu with this option as benchTemperatureMapping.
        /// </summary>
        internal static FSharpResult<DlsMapping,string> ddv(FSharpMap<DaemonType, SliceElement[]> sliceElements, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlagsMapping, SingleValueMapping dlsIntensityMapping, SingleValueMappingWithDaemon temperatureMapping, FSharpOption<SingleValueMappingWithDaemon> systemTemperatureMapping)
            {
                FSharpOption<MultiDaemonMappingInfo> benchTempInfo = dlsInfo.daw.dai;
                FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string> bench_temp_mapping_result;
                if (benchTempInfo == null)
                {
                    bench_temp_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewOk(FSharpOption<SingleValueMappingWithDaemon>.None);
                }
                else
                {
                    MultiDaemonMappingInfo mappingInfo = benchTempInfo.Value;
                    FSharpResult<int,string> index_result = dcq(sliceElements, mappingInfo.dat, mappingInfo.das);
                    if (index_result.Tag != 1)
                    {
                        bench_temp_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewOk(FSharpOption<SingleValueMappingWithDaemon>.Some(FSharpFunc<string, int>.InvokeFast(dcs(mappingInfo.dat), mappingInfo.das, index_result.ResultValue)));
                    }
                    else
                    {
                        bench_temp_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewError(index_result.ErrorValue);
                    }//end_if,else
                }//end_if,else

                if (bench_temp_mapping_result.Tag != 1)
                {
                    return ddu(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, systemTemperatureMapping, bench_temp_mapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(bench_temp_mapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves the optional system temperature from dlsInfo.daw.dah in the same way and passes
        /// it to ddv as systemTemperatureMapping.
        /// </summary>
        internal static FSharpResult<DlsMapping,string> ddw(FSharpMap<DaemonType, SliceElement[]> sliceElements, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlagsMapping, SingleValueMapping dlsIntensityMapping, SingleValueMappingWithDaemon temperatureMapping)
            {
                FSharpOption<MultiDaemonMappingInfo> systemTempInfo = dlsInfo.daw.dah;
                FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string> system_temp_mapping_result;
                if (systemTempInfo == null)
                {
                    system_temp_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewOk(FSharpOption<SingleValueMappingWithDaemon>.None);
                }
                else
                {
                    MultiDaemonMappingInfo mappingInfo = systemTempInfo.Value;
                    FSharpResult<int,string> index_result = dcq(sliceElements, mappingInfo.dat, mappingInfo.das);
                    if (index_result.Tag != 1)
                    {
                        system_temp_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewOk(FSharpOption<SingleValueMappingWithDaemon>.Some(FSharpFunc<string, int>.InvokeFast(dcs(mappingInfo.dat), mappingInfo.das, index_result.ResultValue)));
                    }
                    else
                    {
                        system_temp_mapping_result = FSharpResult<FSharpOption<SingleValueMappingWithDaemon>,string>.NewError(index_result.ErrorValue);
                    }//end_if,else
                }//end_if,else

                if (system_temp_mapping_result.Tag != 1)
                {
                    return ddv(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperatureMapping, system_temp_mapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(system_temp_mapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves the required DLS temperature mapping from dlsElems.dag via ddj. Unlike the
        /// three optional values that follow, there is no None case here: a failed lookup ends the
        /// chain.
        /// </summary>
        internal static FSharpResult<DlsMapping,string> ddx(FSharpMap<DaemonType, SliceElement[]> sliceElements, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlagsMapping, SingleValueMapping dlsIntensityMapping)
            {
                FSharpResult<SingleValueMappingWithDaemon,string> temperature_mapping_result = ddj(sliceElements, dlsElems.dag);
                if (temperature_mapping_result.Tag != 1)
                {
                    return ddw(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, dlsIntensityMapping, temperature_mapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(temperature_mapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves a SingleValueMapping from dlsElems.daf using dlsInfo.dav and the single
        /// factory, then continues to ddx.
        /// </summary>
        internal static FSharpResult<DlsMapping,string> ddy(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlagsMapping)
            {
                // dcr is called with SingleValueMapping as its type argument and single as the
                // curried string-then-int function passed into the lookup.
                var acfMapping_result = dcr<SingleValueMapping>(sliceElements, dlsInfo.dav, dlsElems.daf, single);

                if (acfMapping_result.Tag != 1)
                {
                    // The value resolved here fills the dlsIntensityMapping position of ddx.
                    // single is not forwarded past this stage, because the later stages use ddj
                    // and dcq instead of dcr.
                    return ddx(sliceElements, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping, acfMapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(acfMapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves acfFlagsMapping from dlsElems.dae through dcr with dlsInfo.dav. single is
        /// passed along because ddy needs it for its own dcr call.
        /// </summary>
        internal static FSharpResult<DlsMapping,string> ddz(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex, SliceElement acfElem)
            {
                var acfFlagsMapping_result = dcr<SingleValueMapping>(sliceElements, dlsInfo.dav, dlsElems.dae, single);

                if (acfFlagsMapping_result.Tag != 1)
                {
                    return ddy(sliceElements, single, dlsInfo, dlsElems, integrationTimeIndex, acfElem, acfFlagsMapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(acfFlagsMapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Entry point of the DLS chain. Given the slice elements, the single factory, the
        /// aggregation info and an already resolved integration-time index, it first finds the ACF
        /// slice element through dcp from dlsElems.dad. Entering at a later stage would require
        /// supplying the values that the earlier stages resolve.
        /// </summary>
        internal static FSharpResult<DlsMapping,string> dea(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingMultiDaemonAggregation dlsInfo, DlsMappingInfo<MultiDaemonMappingInfo> dlsElems, SingleValueMapping integrationTimeIndex)
            {
                // dcp yields a SliceElement rather than a mapping; it becomes acfElem and is
                // passed unchanged through every later DLS stage.
                var acf_result = dcp(sliceElements, dlsInfo.dav, dlsElems.dad);

                if (acf_result.Tag != 1)
                {
                    return ddz(sliceElements, single, dlsInfo, dlsElems, integrationTimeIndex, acf_result.ResultValue);
                }
                else
                {
                    return FSharpResult<DlsMapping, string>.NewError(acf_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Last MALS stage: tries to resolve the aux input mapping from mals.dbd, then builds the
        /// result with deb. deb already returns an option, so Ok wraps an option of MalsMapping.
        /// </summary>
        internal static FSharpResult<FSharpOption<MalsMapping>,string> dec(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, MalsMappingInfo mals, SingleValueMapping temperatureMapping, SliceElement lsDetectorsElem, SingleValueMapping laserMonitorMapping, SingleValueMapping forwardMonitorMapping, SliceElement auxInputsElem)
            {
                var result_auxInMapping = dcr<SingleValueMapping>(sliceElements, mals.dax, mals.dbd, single);
                // Lifts the dcr result into a Result holding an option, so that success and the
                // None fallback below share one type: Ok x becomes Ok (Some x), and an Error keeps
                // its message.
                var auxInputsMap_result = result_auxInMapping.Tag == 1 ? (FSharpResult<FSharpOption<SingleValueMapping>,string>.NewError(result_auxInMapping.ErrorValue))
                                        : FSharpResult<FSharpOption<SingleValueMapping>,string>.NewOk(FSharpOption<SingleValueMapping>.Some(result_auxInMapping.ResultValue));
                var noAuxInputMapping = FSharpResult<FSharpOption<SingleValueMapping>,string>.NewOk(FSharpOption<SingleValueMapping>.None);
                // Result.either applies its first function to an Ok value and its second to an
                // Error message. Here Ok passes through and any Error is replaced by Ok None, so a
                // failed aux lookup does not fail the MALS mapping and its message is dropped. For
                // example, Error "e" from dcr becomes Ok None, while Ok m becomes Ok (Some m).
                var auxInputMapping_result = FsToolkit.ErrorHandling.Result.either<FSharpOption<SingleValueMapping>,FSharpResult<FSharpOption<SingleValueMapping>,string>,string>(FuncConvert.FromFunc((FSharpOption<SingleValueMapping> x) => FSharpResult<FSharpOption<SingleValueMapping>,string>.NewOk(x)), FuncConvert.FromFunc((string x_1) => 
                noAuxInputMapping), auxInputsMap_result);

                
                if (auxInputMapping_result.Tag != 1)
                {
                    var auxInputMapping = auxInputMapping_result.ResultValue;

                    // deb gets the aux input mapping as an option, None when its lookup failed,
                    // along with the auxInputsElem that ded resolved.
                    return FSharpResult<FSharpOption<MalsMapping>,string>.NewOk(deb(mals, temperatureMapping, lsDetectorsElem, laserMonitorMapping, forwardMonitorMapping, auxInputsElem, auxInputMapping));
                }//end_if
                else
                {
                    return FSharpResult<FSharpOption<MalsMapping>, string>.NewError(auxInputMapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves the aux inputs slice element from mals.dbc through dcp. A failure here ends the
        /// MALS chain with an Error, unlike a failure of the aux input mapping in dec.
        /// </summary>
        internal static FSharpResult<FSharpOption<MalsMapping>,string> ded(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, MalsMappingInfo mals, SingleValueMapping temperatureMapping, SliceElement lsDetectorsElem, SingleValueMapping laserMonitorMapping, SingleValueMapping forwardMonitorMapping)
            {
                var result_auxInputsElem = dcp(sliceElements, mals.dax, mals.dbc);

                if (result_auxInputsElem.Tag != 1)
                {
                    return dec(sliceElements, single, mals, temperatureMapping, lsDetectorsElem, laserMonitorMapping, forwardMonitorMapping, result_auxInputsElem.ResultValue);
                }
                else
                {
                    return FSharpResult<FSharpOption<MalsMapping>, string>.NewError(result_auxInputsElem.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves forwardMonitorMapping from mals.dbb through dcr with mals.dax and single, then
        /// continues to ded.
        /// </summary>
        internal static FSharpResult<FSharpOption<MalsMapping>,string> dee(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, MalsMappingInfo mals, SingleValueMapping temperatureMapping, SliceElement lsDetectorsElem, SingleValueMapping laserMonitorMapping)
            {
                var forwardMonitorMapping_result = dcr<SingleValueMapping>(sliceElements, mals.dax, mals.dbb, single);

                if (forwardMonitorMapping_result.Tag != 1)
                {
                    return ded(sliceElements, single, mals, temperatureMapping, lsDetectorsElem, laserMonitorMapping, forwardMonitorMapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<FSharpOption<MalsMapping>, string>.NewError(forwardMonitorMapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Resolves laserMonitorMapping from mals.dba through dcr and continues to dee. Its Error,
        /// like those of the other required MALS lookups, stops the chain.
        /// </summary>
        internal static FSharpResult<FSharpOption<MalsMapping>,string> deg(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, MalsMappingInfo mals, SingleValueMapping temperatureMapping, SliceElement lsDetectorsElem)
            {
                var laserMonitorMapping_result = dcr<SingleValueMapping>(sliceElements, mals.dax, mals.dba, single);

                if (laserMonitorMapping_result.Tag != 1)
                {
                    return dee(sliceElements, single, mals, temperatureMapping, lsDetectorsElem, laserMonitorMapping_result.ResultValue);
                }
                else
                {
                    return FSharpResult<FSharpOption<MalsMapping>, string>.NewError(laserMonitorMapping_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Entry point of the MALS chain. It takes an already resolved temperature mapping, finds
        /// the LS detectors slice element from mals.daz via dcp, then runs deg, dee, ded and dec in
        /// that order. Every MALS lookup passes mals.dax as its second argument.
        /// </summary>
        internal static FSharpResult<FSharpOption<MalsMapping>,string> deh(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, MalsMappingInfo mals, SingleValueMapping temperatureMapping)
            {
                var lsDetectorsElem_result = dcp(sliceElements, mals.dax, mals.daz);

                if (lsDetectorsElem_result.Tag != 1)
                {
                    return deg(sliceElements, single, mals, temperatureMapping, lsDetectorsElem_result.ResultValue);
                }
                else
                {
                    return FSharpResult<FSharpOption<MalsMapping>, string>.NewError(lsDetectorsElem_result.ErrorValue);
                }//end_if,else
            }
        /// <summary>
        /// Final ELS stage. With the interval index, temperature, detector, field current and field
        /// voltage mappings already resolved, it looks up one more mapping from els.dbl through dcr
        /// with els.dbf and single, then builds the result with dei.
        /// </summary>
        internal static FSharpResult<FSharpOption<ElsMapping>,string> dej(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, ElsMappingInfo els, SingleValueMapping intervalIndexMapping, SingleValueMapping temperatureMapping, SingleValueMapping elsDetectorMapping, SingleValueMapping fieldCurrentMapping, SingleValueMapping fieldVoltageMapping)
            {
                FSharpResult<SingleValueMapping,string> result_flowElem = dcr<SingleValueMapping>(sliceElements, els.dbf, els.dbl, single);
                if (result_flowElem.Tag != 1)
                {
                    // dei returns an option of ElsMapping, which Ok wraps directly; the mapping
                    // resolved just above is dei's last argument.
                    return FSharpResult<FSharpOption<ElsMapping>,string>.NewOk(dei(els, intervalIndexMapping, temperatureMapping, elsDetectorMapping, fieldCurrentMapping, fieldVoltageMapping, result_flowElem.ResultValue));
                }
                else
                {
                    return FSharpResult<FSharpOption<ElsMapping>, string>.NewError(result_flowElem.ErrorValue);
                }//end_if,else
            }
        }
    }
}
