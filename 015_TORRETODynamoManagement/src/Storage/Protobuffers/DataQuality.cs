/*
 * Translates data quality between its protobuf message and the measured form used in code: P2D
 * reads stored violation codes back into violation records, and D2P writes a measured quality out
 * as codes. Only violation identities cross the boundary, so severities are not stored. On read
 * they are rebuilt by looking each violation up in the shared violation table and taking the
 * highest one.
 */
using System;
using System.Linq;
using static TORRETO.DataQuality.Types;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Violation = TORRETO.Dynamo.ProtocolBuffers.DataQuality.Violation;
using DqViolation = TORRETO.DataQuality.Types.Violation;
using ProtoDataQuality = TORRETO.Dynamo.ProtocolBuffers.DataQuality.DataQuality;
using MeasuredDataQuality = TORRETO.DynamoCore.Common.Measurements.DataQuality;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static class DataQuality
    {
        // Protobuf values are shifted by one against data-quality values, as zero stands for no violation
        private const int ViolationCount = 34;

        public static class P2D
        {
            public static FSharpOption<DqViolation> extractViolation(Violation violation)
            {
                // Codes outside 1..ViolationCount, such as 0 or a code beyond the known range,
                // yield None (null) and are later dropped rather than raising. For example, code 5
                // gives violation 4.
                var index = (int)violation;
                return index >= 1 && index <= ViolationCount
                    ? FSharpOption<DqViolation>.Some((DqViolation)(index - 1))
                    : null;
            }

            public static MeasuredDataQuality extractDataQuality(ProtoDataQuality dataQuality)
            {
                // Returns the first table entry whose result matches, and None when the violation
                // has no entry, so such violations are silently left out.
                static FSharpOption<ViolationInfo> lookup(DqViolation v) =>
                    ArrayModule.TryFind(FuncConvert.FromFunc<ViolationInfo, bool>(info => info.result == v), TORRETO.DataQuality.Main.violationInfo);

                ViolationInfo[] violations = dataQuality.Violations
                    .Select(extractViolation)
                    .Where(violation => violation is not null)
                    .Select(violation => lookup(violation.Value))
                    .Where(info => info is not null)
                    .Select(info => info.Value)
                    .ToArray();

                if (violations.Length == 0) 
                    return new(Severity.NotApplicable, Array.Empty<ViolationInfo>());

                // The overall severity is the worst among the kept violations, and duplicates stay
                // in the array.
                var violation = violations.MaxBy(x => x.severity);
                return new(violation.severity, violations);
            }
        }

        public static class D2P
        {
            public static Violation makeViolation(DqViolation violation)
            {
                var index = (int)violation;
                // Violation 0 becomes code 1, and anything outside 0..ViolationCount-1 is written
                // as Unknown, which reads back as None.
                return index >= 0 && index < ViolationCount
                    ? (Violation)(index + 1)
                    : Violation.Unknown;
            }

            public static ProtoDataQuality makeDataQuality(MeasuredDataQuality dataQuality)
            {
                // Only each entry's result is written, so the severity is recomputed by
                // extractDataQuality on read.
                var violations = Array.ConvertAll(dataQuality.violations, x => makeViolation(x.result));
                return new() { Violations = {violations} };
            }
        }
    }
}
