/*
 * Describes the measurement store. Crud gives binary-backed create, read, update and delete of
 * measurement protocol-buffer messages keyed by tagged object ids. The extra methods count
 * records, read a first one as an option, and fetch parsed messages for an F# list of ids, each
 * reporting failure as an exception inside an F# result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MeasurementMessage = TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class Measurement
    {
        /// <summary>
        /// Type tag that keeps Measurement ids apart from other ids.
        /// </summary>
        public sealed class MeasurementIdTag
        {
        }

        public interface IDatabaseMeasurement
        {
            IDatabaseCrud.IDatabaseWithBinaryCrud<MeasurementMessage, ObjectId.Tag<MeasurementIdTag>> Crud { get; }

            Task<FSharpResult<int, Exception>> GetMeasurementCount(CancellationToken cancel);
            Task<FSharpResult<FSharpOption<MeasurementMessage>, Exception>> GetFirst(CancellationToken cancel);
            Task<FSharpResult<FSharpList<MeasurementMessage>, Exception>> FetchOrderedMeasurements(FSharpList<ObjectId.Tag<MeasurementIdTag>> measurementIds, CancellationToken cancel);
        }
    }
}
