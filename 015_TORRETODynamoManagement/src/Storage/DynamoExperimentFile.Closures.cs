/*
 * Adapts .NET List values to F# functions for loading experiment data. One function object takes
 * the first experiment info record from a query result, or fails with an error it was given. The
 * other turns a list of measurement records into an F# list and hands it to a stored conversion
 * function that yields pairs of id and measurement.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FsToolkit.ErrorHandling;
using ExperimentInfoData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.ExperimentInfo.ExperimentInfoIdTag>>;
using MeasurementData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>;
using MeasurementId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
using Measurement = TORRETO.DynamoCore.Common.Measurements.Measurement;

namespace TORRETO.Dynamo.Management.Storage
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class DynamoExperimentFile
    {
        /// <summary>
        /// Holds the error to return when the list has no first element, so callers can pick the
        /// failure ahead of time.
        /// </summary>
        [Serializable]
        internal sealed class RequireFirstExperimentInfo : FSharpFunc<List<ExperimentInfoData>, FSharpResult<ExperimentInfoData, Exception>>
        {
            internal readonly Exception error;

            [DebuggerNonUserCode]
            internal RequireFirstExperimentInfo(Exception error)
            {
                this.error = error;
            }

            public override FSharpResult<ExperimentInfoData, Exception> Invoke(List<ExperimentInfoData> xs)
            {
                // An empty list gives Error(error). A list of two records gives Ok with the first
                // record, and the second is ignored.
                return Result.requireHead<Exception, IEnumerable<ExperimentInfoData>, ExperimentInfoData>(this.error, (IEnumerable<ExperimentInfoData>)xs);
            }
        }

        /// <summary>
        /// Wraps an F#-list conversion so that it accepts a .NET List.
        /// </summary>
        [Serializable]
        internal sealed class ConvertMeasurementList : FSharpFunc<List<MeasurementData>, FSharpList<Tuple<MeasurementId, Measurement>>>
        {
            internal readonly FSharpFunc<FSharpList<MeasurementData>, FSharpList<Tuple<MeasurementId, Measurement>>> convert;

            [DebuggerNonUserCode]
            internal ConvertMeasurementList(FSharpFunc<FSharpList<MeasurementData>, FSharpList<Tuple<MeasurementId, Measurement>>> convert)
            {
                this.convert = convert;
            }

            public override FSharpList<Tuple<MeasurementId, Measurement>> Invoke(List<MeasurementData> x)
            {
                // The F# list keeps the input order before the conversion runs.
                return this.convert.Invoke(SeqModule.ToList<MeasurementData>((IEnumerable<MeasurementData>)x));
            }
        }
    }
}
