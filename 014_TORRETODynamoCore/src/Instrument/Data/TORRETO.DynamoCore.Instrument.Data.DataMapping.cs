/*
 * Builds a slice mapping from slice elements keyed by DaemonType, obtaining one field at a time
 * and stopping at the first Error. Each method gets one field from dcr, or from dcp for fields
 * kept as a raw SliceElement. It then hands every value obtained so far, with the shared
 * sliceElements map and the curried single factory, to the next method in its chain. Four chains
 * appear: ELS ending in dej, HPLC ending in deo, HPLC-connect ending in deu, and pressurization
 * ending in dey. dff and then dfe add the optional HPLC-connect and pressurization parts to the
 * already built DLS, MALS, ELS and HPLC parts to form a SliceMapping.
 */
#pragma warning disable 1204

namespace TORRETO.DynamoCore.Instrument.Data
{
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    
    public static partial class DataMapping
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Last ELS step before dej. It gets the field named by els.dbk from dcr, using els.dbf
            /// as the first argument like every ELS call here. On Ok it forwards the four ELS
            /// mappings from earlier steps plus this one to dej. dej's own Result is returned
            /// unchanged, so dej alone decides whether the ELS part ends as Some, None or an Error
            /// string; this method only adds the chance of an Error from its own dcr call.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> dek(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.ElsMappingInfo els, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping intervalIndexMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping temperatureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping elsDetectorMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping fieldCurrentMapping)
            {
                // Same call shape as every single-value field in this file: the map, the section's
                // shared first field, one field selector and the single factory, with
                // SingleValueMapping as the type argument.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> mappingResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, els.dbf, els.dbk, single);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> result;
                
                // In an F# Result, Tag 0 is the Ok case and any other tag is Error; every branch
                // test in this file relies on that encoding.
                if (mappingResult.Tag == 0)
                {
                    var mapping = mappingResult.ResultValue;
                    
                    // Argument order carries the meaning. dej gets intervalIndexMapping,
                    // temperatureMapping, elsDetectorMapping, fieldCurrentMapping and mapping, in
                    // the order the chain obtained them. All five share one type, so swapping two
                    // would still compile but would attach values to the wrong fields.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dej(sliceElements, single, els, intervalIndexMapping, temperatureMapping, elsDetectorMapping, fieldCurrentMapping, mapping);
                }
                else
                {
                    // The error is re-wrapped, not returned, because the incoming Result holds a
                    // SingleValueMapping while this method returns an optional ElsMapping. The
                    // string itself is passed on unchanged.
                    var error = mappingResult.ErrorValue;
                    
                    // The new Error keeps dcr's message as is, so the caller at the top of the
                    // chain sees exactly what the failing call reported.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string>.NewError(error);
                }
                
                // Both branches assign result, so it is definitely assigned at this single exit.
                return result;
            }
            
            /// <summary>
            /// Fourth ELS step: gets els.dbj from dcr as the field current, then calls dek. If this
            /// call returns Error, dek, its els.dbk call and dej never run. For example, an Error
            /// for dbj comes back from del to dem and den without any later ELS field being
            /// requested.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> del(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.ElsMappingInfo els, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping intervalIndexMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping temperatureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping elsDetectorMapping)
            {
                // Only the selector differs from the other ELS calls: dbj here, with the same dbf
                // first argument.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> fieldCurrentResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, els.dbf, els.dbj, single);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> result;
                
                // Ok continues the chain; Error ends it here.
                if (fieldCurrentResult.Tag == 0)
                {
                    var fieldCurrentMapping = fieldCurrentResult.ResultValue;
                    
                    // fieldCurrentMapping becomes the last accumulated argument of dek, which adds
                    // its own dbk result after it.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dek(sliceElements, single, els, intervalIndexMapping, temperatureMapping, elsDetectorMapping, fieldCurrentMapping);
                }
                else
                {
                    // Error path: the chain stops and the string from dcr is passed up.
                    var error = fieldCurrentResult.ErrorValue;
                    
                    // Same re-wrapping as in dek: the message stays the same and only the Result's
                    // Ok type changes to an optional ElsMapping.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string>.NewError(error);
                }
                
                return result;
            }
            
            /// <summary>
            /// Third ELS step: gets els.dbi from dcr as the detector mapping and forwards it, after
            /// the interval-index and temperature mappings, to del.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> dem(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.ElsMappingInfo els, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping intervalIndexMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping temperatureMapping)
            {
                // The dbi call runs only after den's dbh call returned Ok, so ELS errors always
                // refer to the earliest failing field.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> elsDetectorResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, els.dbf, els.dbi, single);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> result;
                
                // Tag 0 means the detector mapping was obtained.
                if (elsDetectorResult.Tag == 0)
                {
                    var elsDetectorMapping = elsDetectorResult.ResultValue;
                    
                    // elsDetectorMapping is appended after the two mappings received as
                    // parameters, keeping the chain's fixed argument order.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.del(sliceElements, single, els, intervalIndexMapping, temperatureMapping, elsDetectorMapping);
                }
                else
                {
                    // Error path: del and the later ELS steps are skipped.
                    var error = elsDetectorResult.ErrorValue;
                    
                    // Re-wrapped into the ELS result type with the same error text.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string>.NewError(error);
                }
                
                return result;
            }
            
            /// <summary>
            /// First ELS step in this file. The caller passes intervalIndexMapping already
            /// obtained, and this method gets els.dbh as the temperature mapping. On success
            /// control runs den, dem, del, dek, dej, so dcr is called for dbh, dbi, dbj and dbk in
            /// that order. An Error at any of them ends the chain there and passes back through
            /// each earlier method unchanged.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> den(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.ElsMappingInfo els, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping intervalIndexMapping)
            {
                // els.dbf is the shared first argument and els.dbh the selector for the
                // temperature field.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> temperatureResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, els.dbf, els.dbh, single);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string> result;
                
                // Ok continues to dem; Error returns at once.
                if (temperatureResult.Tag == 0)
                {
                    var temperatureMapping = temperatureResult.ResultValue;
                    
                    // dem receives intervalIndexMapping first and temperatureMapping second; later
                    // steps keep appending in the same way.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dem(sliceElements, single, els, intervalIndexMapping, temperatureMapping);
                }
                else
                {
                    // Error path: no further ELS fields are requested.
                    var error = temperatureResult.ErrorValue;
                    
                    // The string is carried into a Result over an optional ElsMapping.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, string>.NewError(error);
                }
                
                // The result is either dem's Result or this step's Error.
                return result;
            }
            
            /// <summary>
            /// Last HPLC step: gets hplc.dbs from dcr and, on Ok, builds the part with deo. deo
            /// returns the optional HplcMapping itself rather than a Result, so this method wraps
            /// it in Ok. After a successful dbs call, the outcome here is Ok with whatever option
            /// deo produced.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string> dep(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpPowerMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpInitializedMapping, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement flowRatiosMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping flowRateMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping highPressureLimitMapping)
            {
                // hplc.dbm is the shared first argument for every HPLC field, paired here with the
                // dbs selector.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> mappingResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, hplc.dbm, hplc.dbs, single);
                
                // The HPLC methods return from each branch instead of going through a result
                // local; the behaviour matches the ELS methods.
                if (mappingResult.Tag == 0)
                {
                    // The dbs mapping is the last value the HPLC chain obtains.
                    var mapping = mappingResult.ResultValue;
                    
                    // deo takes the info record first, then pumpPowerMapping,
                    // pumpInitializedMapping, flowRatiosMapping (a raw SliceElement),
                    // flowRateMapping, highPressureLimitMapping, and the dbs mapping last.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string>.NewOk(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.deo(hplc, pumpPowerMapping, pumpInitializedMapping, flowRatiosMapping, flowRateMapping, highPressureLimitMapping, mapping));
                }
                else
                {
                    // Error path: deo is not called.
                    var error = mappingResult.ErrorValue;
                    
                    // The message is unchanged; only the Ok type is now an optional HplcMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Fifth HPLC step: gets hplc.dbr from dcr as the high pressure limit and passes it,
            /// after the four earlier values, to dep.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string> deq(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpPowerMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpInitializedMapping, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement flowRatiosMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping flowRateMapping)
            {
                // Runs only after dbo, dbp and dbq have all returned Ok in the earlier steps.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> highPressureLimitResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, hplc.dbm, hplc.dbr, single);
                
                // Ok continues to dep; Error returns at once.
                if (highPressureLimitResult.Tag == 0)
                {
                    var highPressureLimitMapping = highPressureLimitResult.ResultValue;
                    
                    // highPressureLimitMapping is appended last, matching the parameter list of
                    // dep.
                    return global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dep(sliceElements, single, hplc, pumpPowerMapping, pumpInitializedMapping, flowRatiosMapping, flowRateMapping, highPressureLimitMapping);
                }
                else
                {
                    // Error path: dep's dbs call is skipped.
                    var error = highPressureLimitResult.ErrorValue;
                    
                    // Same message, re-wrapped as an Error over an optional HplcMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Fourth HPLC step: gets hplc.dbq from dcr as the flow rate. flowRatiosMapping arrives
            /// as a SliceElement produced by dcp in des and is passed on untouched.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string> der(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpPowerMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpInitializedMapping, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement flowRatiosMapping)
            {
                // Like every HPLC field, the call uses dbm as its first argument; dbq is the
                // selector.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> flowRateResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, hplc.dbm, hplc.dbq, single);
                
                // Ok continues to deq; Error returns at once.
                if (flowRateResult.Tag == 0)
                {
                    var flowRateMapping = flowRateResult.ResultValue;
                    
                    // flowRateMapping is appended after flowRatiosMapping, keeping the chain's
                    // fixed argument order.
                    return global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.deq(sliceElements, single, hplc, pumpPowerMapping, pumpInitializedMapping, flowRatiosMapping, flowRateMapping);
                }
                else
                {
                    // Error path: the dbr and dbs fields are never requested.
                    var error = flowRateResult.ErrorValue;
                    
                    // Message unchanged, Result retyped for the HPLC chain.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Third HPLC step, and the only one in its chain that uses dcp instead of dcr. dcp
            /// takes sliceElements, hplc.dbm and hplc.dbp, with no single factory, and yields a
            /// SliceElement directly. On Ok that element becomes flowRatiosMapping for der, deq,
            /// dep and finally deo.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string> des(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpPowerMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpInitializedMapping)
            {
                // No type argument and no single factory, so the Ok value is the SliceElement
                // itself rather than a SingleValueMapping built from it.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement, string> flowRatiosResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcp(sliceElements, hplc.dbm, hplc.dbp);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string> result;
                
                // Ok continues to der; Error ends the HPLC chain.
                if (flowRatiosResult.Tag == 0)
                {
                    var flowRatiosMapping = flowRatiosResult.ResultValue;
                    
                    // flowRatiosMapping follows the two single-value mappings already obtained.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.der(sliceElements, single, hplc, pumpPowerMapping, pumpInitializedMapping, flowRatiosMapping);
                }
                else
                {
                    // Error path: the dbq, dbr and dbs fields are never requested.
                    var error = flowRatiosResult.ErrorValue;
                    
                    // Re-wrapped with the same message into the HPLC result type.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string>.NewError(error);
                }
                
                // The result is either der's Result or this step's Error.
                return result;
            }
            
            /// <summary>
            /// First HPLC step in this file. pumpPowerMapping comes in already obtained, and this
            /// method gets hplc.dbo as the pump-initialized mapping. On success the fields are
            /// obtained in the order dbo, dbp, dbq, dbr, dbs through det, des, der, deq and dep,
            /// and deo builds the HplcMapping. For example, if dcr returns Error for dbq in der,
            /// dbr and dbs are never requested and that string reaches the caller of det.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string> det(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pumpPowerMapping)
            {
                // The selector dbo picks the pump-initialized field; dbm is again the shared first
                // argument.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> pumpInitializedResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, hplc.dbm, hplc.dbo, single);
                
                // Ok continues to des; Error returns at once.
                if (pumpInitializedResult.Tag == 0)
                {
                    var pumpInitializedMapping = pumpInitializedResult.ResultValue;
                    
                    // pumpInitializedMapping is appended after pumpPowerMapping.
                    return global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.des(sliceElements, single, hplc, pumpPowerMapping, pumpInitializedMapping);
                }
                else
                {
                    // Error path: no later HPLC field is requested.
                    var error = pumpInitializedResult.ErrorValue;
                    
                    // Same message, typed as an Error over an optional HplcMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Last HPLC-connect step, and the only chain method here that takes no single factory,
            /// because its one field comes from dcp. It gets hplc.dbx as a SliceElement. It then
            /// passes the pressure, ripple and flow-rate mappings and that element to deu, wrapping
            /// deu's optional result in Ok.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string> dev(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcConnectMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping rippleMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping flowRateMapping)
            {
                // dcp with the shared first field dbt and the selector dbx; the Ok value is a raw
                // SliceElement.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement, string> elementResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcp(sliceElements, hplc.dbt, hplc.dbx);
                
                // Ok builds the part; Error returns the message.
                if (elementResult.Tag == 0)
                {
                    var element = elementResult.ResultValue;
                    
                    // deu takes the info record, the three single-value mappings in chain order,
                    // and the element last.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string>.NewOk(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.deu(hplc, pressureMapping, rippleMapping, flowRateMapping, element));
                }
                else
                {
                    // Error path: deu is not called.
                    var error = elementResult.ErrorValue;
                    
                    // The message is unchanged, now typed over an optional HplcConnectMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Second HPLC-connect step: gets hplc.dbw from dcr as the flow rate, with dbt as the
            /// shared first argument, then calls dev.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string> dew(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcConnectMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping rippleMapping)
            {
                // Runs only after the dbu and dbv fields have returned Ok.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> flowRateResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, hplc.dbt, hplc.dbw, single);
                
                // Ok continues to dev; Error returns at once.
                if (flowRateResult.Tag == 0)
                {
                    var flowRateMapping = flowRateResult.ResultValue;
                    
                    // single is not forwarded, since dev's remaining field comes from dcp and
                    // needs no factory.
                    return global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dev(sliceElements, hplc, pressureMapping, rippleMapping, flowRateMapping);
                }
                else
                {
                    // Error path: the dbx element is never requested.
                    var error = flowRateResult.ErrorValue;
                    
                    // Re-wrapped with the same message.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// First chained HPLC-connect step, called from dff once the pressure field dbu has
            /// returned Ok. It gets hplc.dbv as the ripple mapping. Fields for this section are
            /// obtained in the order dbu, dbv, dbw, dbx.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string> dex(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcConnectMappingInfo hplc, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping)
            {
                // The selector dbv with the shared dbt first argument.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> rippleResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, hplc.dbt, hplc.dbv, single);
                
                // Ok continues to dew; Error returns at once.
                if (rippleResult.Tag == 0)
                {
                    var rippleMapping = rippleResult.ResultValue;
                    
                    // rippleMapping is appended after pressureMapping.
                    return global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dew(sliceElements, single, hplc, pressureMapping, rippleMapping);
                }
                else
                {
                    // Error path: dbw and dbx are never requested.
                    var error = rippleResult.ErrorValue;
                    
                    // Same message, typed over an optional HplcConnectMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Last pressurization step: gets pressurization.dce from dcr and builds the optional
            /// PressurizationMapping with dey, wrapping it in Ok. dey takes the info record, the
            /// four single-value mappings in chain order, the valve-temperature SliceElement, and
            /// this mapping last.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> dez(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.PressurizationMappingInfo pressurization, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping highResolutionPressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping chassisTemperatureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping electronicsTemperatureMapping, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement valveTemperaturesMapping)
            {
                // pressurization.dby is the shared first argument for every pressurization field;
                // dce is the selector.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> mappingResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, pressurization.dby, pressurization.dce, single);
                
                // Ok builds the part; Error returns the message.
                if (mappingResult.Tag == 0)
                {
                    var mapping = mappingResult.ResultValue;
                    
                    // As with deo and deu, the builder's option is wrapped in Ok, so no Error can
                    // arise from this step once dce has returned Ok.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewOk(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dey(pressurization, pressureMapping, highResolutionPressureMapping, chassisTemperatureMapping, electronicsTemperatureMapping, valveTemperaturesMapping, mapping));
                }
                else
                {
                    // Error path: dey is not called.
                    var error = mappingResult.ErrorValue;
                    
                    // Same message, typed over an optional PressurizationMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Fifth pressurization step: uses dcp on pressurization.dcd to get the valve
            /// temperatures as a raw SliceElement rather than a SingleValueMapping, then continues
            /// to dez.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> dfa(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.PressurizationMappingInfo pressurization, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping highResolutionPressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping chassisTemperatureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping electronicsTemperatureMapping)
            {
                // dcp takes no single factory; the Ok value is the element itself.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement, string> valveTemperaturesResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcp(sliceElements, pressurization.dby, pressurization.dcd);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> result;
                
                // Ok continues to dez; Error ends the pressurization chain.
                if (valveTemperaturesResult.Tag == 0)
                {
                    var valveTemperaturesMapping = valveTemperaturesResult.ResultValue;
                    
                    // valveTemperaturesMapping is appended after the four single-value mappings,
                    // matching dez's parameters.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dez(sliceElements, single, pressurization, pressureMapping, highResolutionPressureMapping, chassisTemperatureMapping, electronicsTemperatureMapping, valveTemperaturesMapping);
                }
                else
                {
                    // Error path: the dce field is never requested.
                    var error = valveTemperaturesResult.ErrorValue;
                    
                    // Re-wrapped with the same message.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewError(error);
                }
                
                // The result is either dez's Result or this step's Error.
                return result;
            }
            
            /// <summary>
            /// Fourth pressurization step: gets pressurization.dcc from dcr as the electronics
            /// temperature, then calls dfa.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> dfb(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.PressurizationMappingInfo pressurization, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping highResolutionPressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping chassisTemperatureMapping)
            {
                // Selector dcc with the shared dby first argument.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> electronicsTemperatureResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, pressurization.dby, pressurization.dcc, single);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> result;
                
                // Ok continues to dfa; Error returns at once.
                if (electronicsTemperatureResult.Tag == 0)
                {
                    var electronicsTemperatureMapping = electronicsTemperatureResult.ResultValue;
                    
                    // electronicsTemperatureMapping follows the chassis temperature in the
                    // accumulated arguments.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dfa(sliceElements, single, pressurization, pressureMapping, highResolutionPressureMapping, chassisTemperatureMapping, electronicsTemperatureMapping);
                }
                else
                {
                    // Error path: dcd and dce are never requested.
                    var error = electronicsTemperatureResult.ErrorValue;
                    
                    // Same message, typed for the pressurization chain.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewError(error);
                }
                
                // The result is either dfa's Result or this step's Error.
                return result;
            }
            
            /// <summary>
            /// Third pressurization step: gets pressurization.dcb from dcr as the chassis
            /// temperature, then calls dfb.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> dfc(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.PressurizationMappingInfo pressurization, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping highResolutionPressureMapping)
            {
                // Selector dcb with the shared dby first argument.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> chassisTemperatureResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, pressurization.dby, pressurization.dcb, single);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> result;
                
                // Ok continues to dfb; Error returns at once.
                if (chassisTemperatureResult.Tag == 0)
                {
                    var chassisTemperatureMapping = chassisTemperatureResult.ResultValue;
                    
                    // chassisTemperatureMapping is appended after the two pressure mappings.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dfb(sliceElements, single, pressurization, pressureMapping, highResolutionPressureMapping, chassisTemperatureMapping);
                }
                else
                {
                    // Error path: the remaining pressurization fields are skipped.
                    var error = chassisTemperatureResult.ErrorValue;
                    
                    // Re-wrapped with the same message.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewError(error);
                }
                
                // The result is either dfb's Result or this step's Error.
                return result;
            }
            
            /// <summary>
            /// First chained pressurization step, called from dfe once the dbz pressure mapping has
            /// returned Ok. It gets pressurization.dca as the high-resolution pressure. The full
            /// order is dbz, dca, dcb, dcc, dcd, dce, across dfe, dfd, dfc, dfb, dfa and dez.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> dfd(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.PressurizationMappingInfo pressurization, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressureMapping)
            {
                // Selector dca with the shared dby first argument.
                global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> highResolutionPressureResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, pressurization.dby, pressurization.dca, single);
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> result;
                
                // Ok continues to dfc; Error returns at once.
                if (highResolutionPressureResult.Tag == 0)
                {
                    var highResolutionPressureMapping = highResolutionPressureResult.ResultValue;
                    
                    // highResolutionPressureMapping follows pressureMapping.
                    result = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dfc(sliceElements, single, pressurization, pressureMapping, highResolutionPressureMapping);
                }
                else
                {
                    // Error path: dcb onward are never requested.
                    var error = highResolutionPressureResult.ErrorValue;
                    
                    // Same message, typed over an optional PressurizationMapping.
                    result = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewError(error);
                }
                
                // The result is either dfc's Result or this step's Error.
                return result;
            }
            
            /// <summary>
            /// Final slice step: optionally builds the pressurization part, then constructs the
            /// SliceMapping. If mappingInfo.dck is None, no pressurization field is requested and
            /// the slice gets a None pressurization part. If it is Some, every pressurization field
            /// must return Ok; otherwise the whole slice fails with that error, even though all
            /// other parts were already built.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string> dfe(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo mappingInfo, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping dlsMapping, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping> malsMapping, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping> elsMapping, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping> hplcMapping, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping> hplcConnectMapping)
            {
                // An F# option; None is represented as null in .NET, which the null test below
                // relies on.
                global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.PressurizationMappingInfo> pressurizationInfo = mappingInfo.dck;
                
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string> pressurizationResult;
                
                // Non-null means Some: pressurization info is present and must be resolved.
                if (pressurizationInfo != null)
                {
                    var pressurization = pressurizationInfo.Value;
                    
                    // The first pressurization field, dbz, is obtained inline here rather than in
                    // its own method; the rest continue through dfd.
                    global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> pressureResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, pressurization.dby, pressurization.dbz, single);
                    
                    // Ok continues the pressurization chain; Error skips it.
                    if (pressureResult.Tag == 0)
                    {
                        var pressureMapping = pressureResult.ResultValue;
                        
                        // dfd's Result, Ok or Error, becomes the pressurization outcome.
                        pressurizationResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dfd(sliceElements, single, pressurization, pressureMapping);
                    }
                    else
                    {
                        // Error for dbz: no other pressurization field is requested.
                        var error = pressureResult.ErrorValue;
                        
                        // Re-wrapped so both branches give the same Result type.
                        pressurizationResult = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewError(error);
                    }
                }
                else
                {
                    // NewOk(null) is Ok None. An absent section is not an error, so a slice
                    // without pressurization info still succeeds.
                    pressurizationResult = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, string>.NewOk(null);
                }
                
                // Present and absent cases meet here; only an Error from the pressurization fields
                // stops the slice.
                if (pressurizationResult.Tag == 0)
                {
                    var pressurizationMapping = pressurizationResult.ResultValue;
                    
                    // The six parts go into the constructor in this order: DLS, MALS, ELS, HPLC,
                    // HPLC-connect, pressurization. dlsMapping is the only part passed without an
                    // option.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>.NewOk(new global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping(dlsMapping, malsMapping, elsMapping, hplcMapping, hplcConnectMapping, pressurizationMapping));
                }
                else
                {
                    // An Error from any pressurization field replaces the whole slice result.
                    var error = pressurizationResult.ErrorValue;
                    
                    // The message is unchanged; the Ok type is now SliceMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>.NewError(error);
                }
            }
            
            /// <summary>
            /// Builds the optional HPLC-connect part, then hands every part to dfe. It receives the
            /// DLS mapping and the optional MALS, ELS and HPLC mappings already built. With dcj
            /// None and dck Some, the result depends only on the pressurization fields in dfe. With
            /// dcj Some and its dbv field returning Error, dfe is never called and pressurization
            /// is not examined.
            /// </summary>
            internal static global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string> dff(global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[]> sliceElements, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo mappingInfo, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>> single, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping dlsMapping, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping> malsMapping, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping> elsMapping, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcMapping> hplcMapping)
            {
                // F# option read from the slice info; null means None.
                global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcConnectMappingInfo> hplcConnectInfo = mappingInfo.dcj;
                
                global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string> hplcConnectResult;
                
                // Some: every HPLC-connect field must resolve for the slice to continue.
                if (hplcConnectInfo != null)
                {
                    var hplcConnect = hplcConnectInfo.Value;
                    
                    // The pressure field dbu, with the shared dbt first argument, is obtained
                    // inline; dex continues with dbv.
                    global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping, string> pressureResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dcr<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping>(sliceElements, hplcConnect.dbt, hplcConnect.dbu, single);
                    
                    // Ok continues the HPLC-connect chain; Error skips it.
                    if (pressureResult.Tag == 0)
                    {
                        var pressureMapping = pressureResult.ResultValue;
                        
                        // dex's Result, Ok or Error, becomes the HPLC-connect outcome.
                        hplcConnectResult = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dex(sliceElements, single, hplcConnect, pressureMapping);
                    }
                    else
                    {
                        // Error for dbu: no other HPLC-connect field is requested.
                        var error = pressureResult.ErrorValue;
                        
                        // Re-wrapped so both branches give the same Result type.
                        hplcConnectResult = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string>.NewError(error);
                    }
                }
                else
                {
                    // Ok None: the section is absent, which is not an error, and dfe receives None
                    // for it.
                    hplcConnectResult = global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, string>.NewOk(null);
                }
                
                // Only an Error from the HPLC-connect fields stops the slice before pressurization
                // is considered.
                if (hplcConnectResult.Tag == 0)
                {
                    var hplcConnectMapping = hplcConnectResult.ResultValue;
                    
                    // dfe receives the HPLC-connect option last, after the four parts passed in,
                    // and may still fail on pressurization.
                    return global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.dfe(sliceElements, mappingInfo, single, dlsMapping, malsMapping, elsMapping, hplcMapping, hplcConnectMapping);
                }
                else
                {
                    // Error path: dfe is skipped, so dck is never read.
                    var error = hplcConnectResult.ErrorValue;
                    
                    // Same message, typed as an Error over SliceMapping.
                    return global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>.NewError(error);
                }
            }
        }
    }
}
