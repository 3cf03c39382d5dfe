/*
 * Turns experiment-info protocol buffer records into rehydration info. P2D.extractExperimentInfo
 * reports failures as strings, and these methods wrap that text in an Exception so callers get
 * FSharpResult values with Exception errors. The required variant first turns a missing option
 * into an error, and the with-id variant pairs a successful result with the record's id.
 * findFirstAvailableName is separate: it probes the file system for an experiment name whose
 * archive file does not exist yet.
 */
using System;
using System.Globalization;
using System.IO;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.Dynamo.Management.Storage.Protobuffers.Experiment;
using TORRETO.Dynamo.ProtocolBuffers.Experiment;
using static TORRETO.TouchPersistence.Persistence.ExperimentInfo;
using static TORRETO.TouchPersistence.Persistence.ObjectId;

namespace TORRETO.Dynamo.Management.Storage
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class DynamoExperimentFile {
        internal static FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception> extractExperimentInfo(ExperimentInfo pbExpInfo)
        {
            var result = P2D.extractExperimentInfo(pbExpInfo);
            if (result.IsError) {
                // The string error from P2D becomes the Exception message unchanged; a success
                // value passes through as is.
                string msg = result.ErrorValue;
                return FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception>.NewError(new Exception(msg));
            }
            else {
                return FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception>.NewOk(result.ResultValue);
            }
        }

        internal static FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception> extractRequiredExperimentInfo(FSharpOption<ExperimentInfo> resultOption)
        {
            // A None input turns into an error with the message "No Experiment Info found", and no
            // parsing is attempted.
            var protocolBufferOption = Result.requireSome(new Exception("No Experiment Info found"), resultOption);
            if (protocolBufferOption.IsError) {
                return FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception>.NewError(protocolBufferOption.ErrorValue);
            }
            return extractExperimentInfo(protocolBufferOption.ResultValue);
        }

        internal static FSharpResult<Tuple<P2D.ExperimentInfoRehydrationInfo, Tag<ExperimentInfoIdTag>>, Exception> extractExperimentInfoWithId(TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<ExperimentInfo, Tag<ExperimentInfoIdTag>> fetchData)
        {
            // This repeats the error wrapping in extractExperimentInfo, applied to the fetched
            // data's payload.
            var result0 = P2D.extractExperimentInfo(fetchData.data);
            FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception> result1;
            if (result0.IsError) {
                var msg = result0.ErrorValue;
                result1 = FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception>.NewError(new Exception(msg));
            }
            else {
                result1 = FSharpResult<P2D.ExperimentInfoRehydrationInfo, Exception>.NewOk(result0.ResultValue);
            }
            var result = result1;
            if (result.IsError) {
                return FSharpResult<Tuple<P2D.ExperimentInfoRehydrationInfo, Tag<ExperimentInfoIdTag>>, Exception>.NewError(result.ErrorValue);
            }
            var expInfo = result.ResultValue;
            // The id is taken from fetchData unchanged and is attached only when extraction
            // succeeds.
            return FSharpResult<Tuple<P2D.ExperimentInfoRehydrationInfo, Tag<ExperimentInfoIdTag>>, Exception>.NewOk(new Tuple<P2D.ExperimentInfoRehydrationInfo, Tag<ExperimentInfoIdTag>>(expInfo, fetchData.id));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static string findFirstAvailableName(FSharpFunc<string, string> archiveFilePath, string experimentName, int index)
        {
            string proposedExpName;
            while (true)
            {
                // Index 0 proposes the bare name; any other index appends it in parentheses. For
                // example, with "Run" and index 0, if "Run" maps to an existing file and "Run (1)"
                // does not, the result is "Run (1)".
                if (index == 0) {
                    proposedExpName = experimentName;
                }
                else { proposedExpName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", experimentName, index); }
                // archiveFilePath maps each proposed name to a path, and the first name whose path
                // has no file ends the loop.
                if (!File.Exists(archiveFilePath.Invoke(proposedExpName))) { break; }
                index = index + 1;
            }
            return proposedExpName;
        }
    }
}
