/*
 * Describes the store for experiment info protocol-buffer messages. Crud gives binary-backed
 * create, read, update and delete keyed by tagged object ids, while the helper methods read the
 * record as raw bytes or as a parsed message. The getters take no id, so they address the record
 * without naming it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using ExperimentInfoMessage = TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class ExperimentInfo
    {
        /// <summary>
        /// Type tag that keeps ExperimentInfo ids apart from other ids.
        /// </summary>
        public sealed class ExperimentInfoIdTag
        {
        }

        public interface IDatabaseExperimentInfo
        {
            IDatabaseCrud.IDatabaseWithBinaryCrud<ExperimentInfoMessage, ObjectId.Tag<ExperimentInfoIdTag>> Crud { get; }

            Task<FSharpResult<FSharpOption<byte[]>, Exception>> GetExperimentInfoBinary(CancellationToken cancel);
            Task<FSharpResult<FSharpOption<ExperimentInfoMessage>, Exception>> GetExperimentInfo(CancellationToken cancel);
            /// <summary>
            /// Writes through update-or-new, so the same call serves a first save and later
            /// changes.
            /// </summary>
            Task<IDatabaseCrud.UpdateOrNewWithBinaryResult<ExperimentInfoMessage, ObjectId.Tag<ExperimentInfoIdTag>>> UpdateExperimentInfo(ExperimentInfoMessage experimentInfo, CancellationToken cancel);
        }
    }
}
