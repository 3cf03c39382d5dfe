/*
 * Defines message types shared by the web gateway: a UserFlow case of AnalyticsStoreResponseMsg
 * that carries an array of SankeyBranch, and ServerRequest, a tagged union whose integer tag
 * selects one of fourteen cases. New* factories build the case subclasses, and IgnoredRequest
 * hands out one cached instance. The Is* properties and CompareTo both read the same tag, so the
 * Tags constants fix both case identity and sort order. ToString relies on FSharp.Core structured
 * printing.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway;

public static partial class Shared
{
    public abstract partial class AnalyticsStoreResponseMsg
    {
        /// <summary>
        /// UserFlow keeps the array reference it is given without copying it, so changes made
        /// through Item or by the caller are visible on both sides.
        /// </summary>
        [Serializable]
        public class UserFlow : AnalyticsStoreResponseMsg
        {
            internal readonly SankeyBranch[] item;

            internal UserFlow(SankeyBranch[] item)
            {
                this.item = item;
            }

            /// <summary>
            /// The mapping marks Item as field 0 of union case 2 of AnalyticsStoreResponseMsg,
            /// which FSharp.Core reflection and printing use to find the payload.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public SankeyBranch[] Item => item;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class ServerRequest : IEquatable<ServerRequest>, IStructuralEquatable, IComparable<ServerRequest>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These values must match the numbers tested by the Is* properties and the CompareTo
        /// switch. Because CompareTo subtracts tags, this order is also the order in which cases
        /// sort.
        /// </summary>
        public static class Tags { public const int ChallengeResponse = 0; public const int Pong = 1; public const int AdvancedSettingsStoreRequest = 2; public const int AlarmStoreRequest = 3; public const int AnalyticsStoreRequest = 4; public const int ExperimentStoreRequest = 5; public const int ExportStoreRequest = 6; public const int InstrumentStoreRequest = 7; public const int PresetStoreRequest = 8; public const int ResultStoreRequest = 9; public const int TemperatureSettingsRequest = 10; public const int WorkflowStoreRequest = 11; public const int TestRequest = 12; public const int IgnoredRequest = 13; }
        /// <summary>
        /// Set once by the constructor and never changed, so a value's case is fixed for its
        /// lifetime.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// IgnoredRequest has no payload, so one shared instance with tag 13 serves every use.
        /// </summary>
        internal static readonly ServerRequest _unique_IgnoredRequest = new ServerRequest(13);

        /// <summary>
        /// Internal, so code outside the assembly must go through the New* factories or
        /// IgnoredRequest.
        /// </summary>
        internal ServerRequest(int _tag)
        {
            this._tag = _tag;
        }

        public static ServerRequest NewChallengeResponse(int item) => new ChallengeResponse(item);

        public bool IsChallengeResponse => Tag == 0;

        public static ServerRequest NewPong(int item) => new Pong(item);

        public bool IsPong => Tag == 1;

        public static ServerRequest NewAdvancedSettingsStoreRequest(AdvancedSettingsStoreRequestMsg item) => new AdvancedSettingsStoreRequest(item);

        public bool IsAdvancedSettingsStoreRequest => Tag == 2;

        public static ServerRequest NewAlarmStoreRequest(AlarmStoreRequestMsg item) => new AlarmStoreRequest(item);

        public bool IsAlarmStoreRequest => Tag == 3;

        public static ServerRequest NewAnalyticsStoreRequest(AnalyticsStoreRequestMsg item) => new AnalyticsStoreRequest(item);

        public bool IsAnalyticsStoreRequest => Tag == 4;

        public static ServerRequest NewExperimentStoreRequest(ExperimentStoreRequestMsg item) => new ExperimentStoreRequest(item);

        public bool IsExperimentStoreRequest => Tag == 5;

        public static ServerRequest NewExportStoreRequest(ExportStoreRequestMsg item) => new ExportStoreRequest(item);

        public bool IsExportStoreRequest => Tag == 6;

        public static ServerRequest NewInstrumentStoreRequest(InstrumentStoreRequestMsg item) => new InstrumentStoreRequest(item);

        public bool IsInstrumentStoreRequest => Tag == 7;

        public static ServerRequest NewPresetStoreRequest(PresetStoreRequestMsg item) => new PresetStoreRequest(item);

        public bool IsPresetStoreRequest => Tag == 8;

        public static ServerRequest NewResultStoreRequest(ResultStoreRequestMsg item) => new ResultStoreRequest(item);

        public bool IsResultStoreRequest => Tag == 9;

        public static ServerRequest NewTemperatureSettingsRequest(TemperatureSettingsRequestMsg item) => new TemperatureSettingsRequest(item);

        public bool IsTemperatureSettingsRequest => Tag == 10;

        public static ServerRequest NewWorkflowStoreRequest(WorkflowStoreRequestMsg item) => new WorkflowStoreRequest(item);

        public bool IsWorkflowStoreRequest => Tag == 11;

        public static ServerRequest NewTestRequest(Tuple<string, int, bool> item) => new TestRequest(item);

        public bool IsTestRequest => Tag == 12;

        /// <summary>
        /// Returns the cached instance each time, so all IgnoredRequest values are the same
        /// reference.
        /// </summary>
        public static ServerRequest IgnoredRequest => _unique_IgnoredRequest;

        public bool IsIgnoredRequest => Tag == 13;

        public int Tag => _tag;

        public override string ToString()
        {
            // "%+A" prints the case name and its payload fields, and the format is rebuilt on
            // every call.
            var format = new PrintfFormat<FSharpFunc<ServerRequest, string>, Unit, string, string, ServerRequest>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
        }

        /// <summary>
        /// Orders first by case, then by payload within the same case.
        /// </summary>
        public int CompareTo(ServerRequest obj)
        {
            if (obj == null)
            {
                // A null argument sorts before any instance.
                return 1;
            }
            if (_tag != obj._tag)
            {
                // Tag difference gives the sign, e.g. Pong (1) against AlarmStoreRequest (3)
                // returns -2, so Pong sorts first.
                return _tag - obj._tag;
            }
            // The generic comparer is passed to the payload comparisons of the message cases so
            // nested values are compared structurally.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            switch (Tag)
            {
                case 0:
                    // Integer payloads compare numerically via Int32.CompareTo.
                    return ((ChallengeResponse)this).item.CompareTo(((ChallengeResponse)obj).item);
                case 1:
                    return ((Pong)this).item.CompareTo(((Pong)obj).item);
                case 2:
                    return ((AdvancedSettingsStoreRequest)this).item.CompareTo((object)((AdvancedSettingsStoreRequest)obj).item, comparer);
                case 3:
                    return ((AlarmStoreRequest)this).item.CompareTo((object)((AlarmStoreRequest)obj).item, comparer);
                case 4:
                    return ((AnalyticsStoreRequest)this).item.CompareTo((object)((AnalyticsStoreRequest)obj).item, comparer);
                case 5:
                    return ((ExperimentStoreRequest)this).item.CompareTo((object)((ExperimentStoreRequest)obj).item, comparer);
                case 6:
                    return ((ExportStoreRequest)this).item.CompareTo((object)((ExportStoreRequest)obj).item, comparer);
                case 7:
                    return ((InstrumentStoreRequest)this).item.CompareTo((object)((InstrumentStoreRequest)obj).item, comparer);
                case 8:
                    return ((PresetStoreRequest)this).item.CompareTo((object)((PresetStoreRequest)obj).item, comparer);
                case 9:
                    return ((ResultStoreRequest)this).item.CompareTo((object)((ResultStoreRequest)obj).item, comparer);
                case 10:
                    return ((TemperatureSettingsRequest)this).item.CompareTo((object)((TemperatureSettingsRequest)obj).item, comparer);
                case 11:
                    return ((WorkflowStoreRequest)this).item.CompareTo((object)((WorkflowStoreRequest)obj).item, comparer);
                case 12:
                    // The string, int, bool tuple is compared element by element in that order,
                    // with the first difference deciding.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                        comparer, ((TestRequest)this).item, ((TestRequest)obj).item);
                default:
                    // Only IgnoredRequest (tag 13) reaches here, and since it has no payload any
                    // two are equal.
                    return 0;
            }
        }

        public int CompareTo(object obj)
        {
            // A null argument becomes a null ServerRequest and returns 1, while an object of
            // another type makes the cast throw InvalidCastException.
            return CompareTo((ServerRequest)obj);
        }
    }
}
