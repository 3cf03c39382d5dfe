/*
 * Lazy iterators that read repeated fields from protocol-buffer experiment, measurement and
 * instrument messages and yield core types, passing raw numbers through MeasurementUnits.addUnits
 * and single items to extractAcquisition, extractElsReading or Els. Because they use yield, no
 * field is read until the caller enumerates the sequence.
 */
using Google.Protobuf.Collections;
using System.Collections.Generic;
using TORRETO.DynamoCore.Common.Measurements;
using TORRETO.DynamoCore.Instrument.Data.Readings;
using TORRETO.FsUtilities;
using Measurement = TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement;
using Instrument = TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument;
using InstrumentState = TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ProtocolBuffers
    {
        static IEnumerable<InstrumentState> extractInstState(TORRETO.Dynamo.ProtocolBuffers.Experiment.LegacyExperiment experiment)
        {
            foreach (var instState in experiment.InstrumentStates)
                yield return instState;  
        }

        /// <summary>
        /// Every acquisition is converted with the same instrument-state list, which is passed
        /// through unchanged.
        /// </summary>
        static IEnumerable<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> extractDlsAcquisition(Measurement measurement, FSharpList<InstrumentState> instStates)
        {
            foreach(var a in measurement.DlsAcquisitions)
            {
                yield return extractAcquisition(a, instStates);
            }
        }

        /// <summary>
        /// Expects Pressurization to be non-null; extractRehydrationMeasurement checks that before
        /// calling.
        /// </summary>
        static IEnumerable<double> extractPressurizationData(Measurement measurement)
        {
            foreach (var p in measurement.Pressurization.Pressure)
            {
                yield return MeasurementUnits.addUnits(p);
            }

            yield break;
        }

        /// <summary>
        /// Yields one RehydrationMeasurement per measurement; acquisitions and pressures are copied
        /// into F# lists at once, so each item is complete when yielded.
        /// </summary>
        static IEnumerable<RehydrationMeasurement> extractRehydrationMeasurement(RepeatedField<Measurement> measurements, FSharpList<InstrumentState> instStates)
        {
            foreach (var measurement in measurements)
            {
                yield return new RehydrationMeasurement(
                        SeqModule.ToList(extractDlsAcquisition(measurement, instStates)),
                        measurement.Els != null ? Els(measurement, null) : null,
                        measurement.Pressurization == null ?
                            null : FSharpOption<PressurizationData>.Some(new PressurizationData(SeqModule.ToList(extractPressurizationData(measurement))))
                    );
            }

            yield break;
        }

        /// <summary>
        /// Each raw delay time goes through the same unit conversion as pressures.
        /// </summary>
        static IEnumerable<double> extractRawDelayTimes(Instrument instrument)
        {
            foreach (var p in instrument.DelayTimes)
            {
                yield return MeasurementUnits.addUnits(p);
            }

            yield break;
        }

        static IEnumerable<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> extractEls(Measurement measurement)
        {
            foreach (var r in measurement.Els.Readings)
            {
                yield return extractElsReading(r);
            }
        }

        /// <summary>
        /// Same conversion as extractEls, but over ElsRadiusReadings.
        /// </summary>
        static IEnumerable<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> extractElsRadius(Measurement measurement)
        {
            foreach (var r in measurement.Els.ElsRadiusReadings)
            {
                yield return extractElsReading(r);
            }
        }
    }
}
