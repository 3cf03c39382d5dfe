/*
 * Defines three immutable value types used inside ExperimentSavingActor's private section.
 * RequestSavingMeasurementData pairs one MeasurementData with a list of queued ones and an
 * optional image id. SnapshotState holds six fields: a saving flag, an optional
 * SavingInProgressState, queued measurements, an all-done flag, and finished and total counts. Evt
 * is a tagged union of ten cases, some of which carry a SnapshotState, a measurement, an image id,
 * a count or an exception. The two records share the same pattern: equality walks fields in
 * declaration order and stops at the first mismatch, ordering is lexicographic in that order, and
 * hashing folds the fields in reverse order.
 */
namespace TORRETO.Dynamo.Management.Storage;

public static partial class ExperimentSavingActor
{
    internal static partial class Private
    {
        /// <summary>
        /// Record with three read-only fields that are set only by the constructor. Equality,
        /// ordering and hashing are structural over all three fields, so two separately built
        /// instances with equal contents compare as equal and hash alike.
        /// </summary>
        [System.Serializable, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class RequestSavingMeasurementData : System.IEquatable<RequestSavingMeasurementData>, System.Collections.IStructuralEquatable, System.IComparable<RequestSavingMeasurementData>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for meas. It is hidden from the debugger view so that only the
            /// property shows.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal ExperimentSavingActor.MeasurementData measValue;
            /// <summary>
            /// Backing field for queuedMeas, an immutable F# list. Equality and ordering treat it
            /// element by element.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> queuedMeasValue;
            /// <summary>
            /// Backing field for imageId. An F# option holds None as null, which is why the members
            /// below use the generic intrinsic helpers for this field rather than calling instance
            /// methods on it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>> imageIdValue;
            /// <summary>
            /// Field index 0 marks meas as the first record field. Indices 0, 1 and 2 give the
            /// order in which CompareTo and Equals visit the fields.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            internal ExperimentSavingActor.MeasurementData meas
            {
                get
                {
                    return this.measValue;
                }
            }

            /// <summary>
            /// Second record field. It is consulted in ordering only when the two meas values
            /// compare equal.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            internal Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> queuedMeas
            {
                get
                {
                    return this.queuedMeasValue;
                }
            }

            /// <summary>
            /// Third and last record field. It decides ordering only when both earlier fields tie.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            internal Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>> imageId
            {
                get
                {
                    return this.imageIdValue;
                }
            }

            /// <summary>
            /// Stores the three arguments unchanged, with no copying or checks.
            /// </summary>
            internal RequestSavingMeasurementData(ExperimentSavingActor.MeasurementData meas, Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> queuedMeas, Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>> imageId)
            {
                this.measValue = meas;
                this.queuedMeasValue = queuedMeas;
                this.imageIdValue = imageId;
            }

            public sealed override string ToString()
            {
                // The %+A format prints the record with its field names and recursively formats
                // the nested list and option.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<RequestSavingMeasurementData, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<RequestSavingMeasurementData, string>, Microsoft.FSharp.Core.Unit, string, string, RequestSavingMeasurementData>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders lexicographically: meas first, then queuedMeas, then imageId, returning the
            /// first nonzero result. For example, with equal meas, a queue [m1] against [m1; m2]
            /// gives a negative result, because a list that is a proper prefix sorts first, and
            /// imageId is never looked at.
            /// </summary>
            public int CompareTo(RequestSavingMeasurementData obj)
            {
                // A null side sorts before any instance: two nulls give 0, a null this gives -1,
                // and a null obj gives 1.
                if (!(this != null))
                {
                    if (!(obj != null))
                    {
                        return 0;
                    }

                    return -1;
                }

                if (!(obj != null))
                {
                    return 1;
                }

                int num;
                // The typed overload has no comparer argument, so it supplies F#'s generic
                // comparer to the nested comparisons.
                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                ExperimentSavingActor.MeasurementData measurementData = measValue;
                ExperimentSavingActor.MeasurementData measurementData2 = obj.measValue;
                num = measurementData.CompareTo((object)measurementData2, genericComparer);
                // Any nonzero result ends the comparison here. Both signs return the same num, so
                // only a tie moves on to the next field.
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // The same generic comparer is fetched again for the list comparison, so both
                // fields are ordered under identical rules.
                genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                int num2;
                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> fSharpList = queuedMeasValue;
                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> other = obj.queuedMeasValue;
                num2 = fSharpList.CompareTo((object)other, genericComparer);
                if (num2 < 0)
                {
                    return num2;
                }

                if (num2 > 0)
                {
                    return num2;
                }

                // Last tie-breaker. Under F# generic comparison None sorts before any Some, and
                // two Some values compare by their contained id.
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, imageIdValue, obj.imageIdValue);
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is of another type. A null obj becomes
            /// a null record and takes the null branch of the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RequestSavingMeasurementData)obj);
            }

            /// <summary>
            /// Same lexicographic walk as the typed CompareTo, but it threads the caller's comparer
            /// into every nested comparison so that a custom comparer reaches inside meas, the list
            /// and the option.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                RequestSavingMeasurementData requestSavingMeasurementData = (RequestSavingMeasurementData)obj;
                // Null handling matches the typed overload: null sorts first and two nulls tie.
                if (!(this != null))
                {
                    if (!((RequestSavingMeasurementData)obj != null))
                    {
                        return 0;
                    }

                    return -1;
                }

                if (!((RequestSavingMeasurementData)obj != null))
                {
                    return 1;
                }

                int num;
                ExperimentSavingActor.MeasurementData measurementData = measValue;
                ExperimentSavingActor.MeasurementData measurementData2 = requestSavingMeasurementData.measValue;
                num = measurementData.CompareTo((object)measurementData2, comp);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                int num2;
                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> fSharpList = queuedMeasValue;
                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> other = requestSavingMeasurementData.queuedMeasValue;
                num2 = fSharpList.CompareTo((object)other, comp);
                if (num2 < 0)
                {
                    return num2;
                }

                if (num2 > 0)
                {
                    return num2;
                }

                // With meas and the queue tied, the option decides under the supplied comparer.
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>>(comp, imageIdValue, requestSavingMeasurementData.imageIdValue);
            }

            /// <summary>
            /// Folds the field hashes in reverse declaration order (imageId, queuedMeas, meas).
            /// Each step computes num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt;
            /// 2)), so earlier values are shifted into later ones and field order affects the
            /// result.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (!(this != null))
                {
                    return 0;
                }

                int num = 0;
                // num starts at 0, so both shift terms are 0 and this step yields -1640531527 plus
                // the option's hash. Using the intrinsic means a null (None) option hashes without
                // an instance call.
                num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>>(comp, imageIdValue) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (queuedMeasValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // meas is folded last, and this final value is returned directly rather than
                // stored.
                return -1640531527 + (measValue.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }

            public sealed override int GetHashCode()
            {
                // Uses F#'s generic equality comparer, so records that are equal under Equals also
                // produce the same hash.
                return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the type first and then compares fields in declaration order under the given
            /// comparer, returning false at the first field that differs.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }

                // The is-test is false for null, so a null obj gives false when this is an
                // instance.
                if (!(obj is RequestSavingMeasurementData))
                {
                    return false;
                }

                RequestSavingMeasurementData requestSavingMeasurementData = (RequestSavingMeasurementData)obj;
                ExperimentSavingActor.MeasurementData measurementData = measValue;
                ExperimentSavingActor.MeasurementData measurementData2 = requestSavingMeasurementData.measValue;
                if (!measurementData.Equals((object)measurementData2, comp))
                {
                    return false;
                }

                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> fSharpList = queuedMeasValue;
                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> other = requestSavingMeasurementData.queuedMeasValue;
                if (!fSharpList.Equals((object)other, comp))
                {
                    return false;
                }

                // Reached only when meas and the queue already match, so imageId alone decides the
                // result.
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>>(comp, imageIdValue, requestSavingMeasurementData.imageIdValue);
            }

            /// <summary>
            /// Typed equality uses the ER (equivalence-relation) intrinsics, under which NaN equals
            /// NaN inside nested values. This keeps Equals reflexive, which dictionary keys and
            /// sets rely on.
            /// </summary>
            public bool Equals(RequestSavingMeasurementData obj)
            {
                if (this == null)
                {
                    return !(obj != null);
                }

                // A null argument never equals an instance.
                if (obj == null)
                {
                    return false;
                }

                // meas is checked first, and a mismatch there skips the list and option
                // comparisons.
                if (!measValue.Equals(obj.measValue))
                {
                    return false;
                }

                // The list comparison runs element by element, so its cost grows with queue
                // length. That is why it runs after the cheaper meas check.
                if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData>>(queuedMeasValue, obj.queuedMeasValue))
                {
                    return false;
                }

                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>>(imageIdValue, obj.imageIdValue);
            }

            /// <summary>
            /// Any non-record object, including null, returns false. Records are passed on to the
            /// typed Equals, so both entry points agree.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (!(obj is RequestSavingMeasurementData))
                {
                    return false;
                }

                return Equals((RequestSavingMeasurementData)obj);
            }
        }

        internal sealed partial class SnapshotState : System.IEquatable<SnapshotState>, System.Collections.IStructuralEquatable, System.IComparable<SnapshotState>, System.IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Field index 3 places allDoneReceived after the three constructor fields stored in
            /// qp, qq and qr. It reads the qs value that the constructor assigned.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            internal bool allDoneReceived
            {
                get
                {
                    return this.qs;
                }
            }

            /// <summary>
            /// Returns the count the constructor stored in qt. Nothing in this code ties it to
            /// totalMeasCount.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            internal int finishedMeasCount
            {
                get
                {
                    return this.qt;
                }
            }

            /// <summary>
            /// Returns the count the constructor stored in qu. It is the last field in equality and
            /// ordering and the first one folded into the hash.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            internal int totalMeasCount
            {
                get
                {
                    return this.qu;
                }
            }

            /// <summary>
            /// Stores the six arguments, in parameter order, into qp, qq, qr, qs, qt and qu,
            /// without copying or validation.
            /// </summary>
            internal SnapshotState(bool expInfoSavingDone, Microsoft.FSharp.Core.FSharpOption<ExperimentSavingActor.Private.SavingInProgressState> savingInProgress, Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> queuedMeasurements, bool allDoneReceived, int finishedMeasCount, int totalMeasCount)
            {
                this.qp = expInfoSavingDone;
                this.qq = savingInProgress;
                this.qr = queuedMeasurements;
                this.qs = allDoneReceived;
                this.qt = finishedMeasCount;
                this.qu = totalMeasCount;
            }

            public sealed override string ToString()
            {
                // Prints all six fields with their record names using F# structured formatting.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<SnapshotState, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<SnapshotState, string>, Microsoft.FSharp.Core.Unit, string, string, SnapshotState>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares qp first and then the optional SavingInProgressState. A nonzero result from
            /// either is returned at once, and a tie on both is passed on to qn with both records.
            /// </summary>
            public int CompareTo(SnapshotState obj)
            {
                // As in the other record, null sorts first and two nulls compare as 0.
                if (!(this != null))
                {
                    if (!(obj != null))
                    {
                        return 0;
                    }

                    return -1;
                }

                if (!(obj != null))
                {
                    return 1;
                }

                int num;
                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                bool y = qp;
                bool y2 = obj.qp;
                // Booleans are ordered by converting them to 0 or 1 and subtracting, so false
                // sorts before true. For example, true against false gives 1 - 0 = 1.
                num = (y ? 1 : 0) - (y2 ? 1 : 0);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // A None in-progress state sorts before any Some.
                num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ExperimentSavingActor.Private.SavingInProgressState>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, qq, obj.qq);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                return ExperimentSavingActor.Private.qn(this, obj, null);
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((SnapshotState)obj);
            }

            /// <summary>
            /// Comparer-threading counterpart of CompareTo. It applies the same bool rule to qp and
            /// passes comp to the option comparison.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast throws InvalidCastException for a non-SnapshotState obj. A null obj
                // goes to the null branches.
                SnapshotState snapshotState = (SnapshotState)obj;
                if (!(this != null))
                {
                    if (!((SnapshotState)obj != null))
                    {
                        return 0;
                    }

                    return -1;
                }

                if (!((SnapshotState)obj != null))
                {
                    return 1;
                }

                int num;
                bool y = qp;
                bool y2 = snapshotState.qp;
                num = (y ? 1 : 0) - (y2 ? 1 : 0);
                if (num < 0)
                {
                    return num;
                }

                if (num > 0)
                {
                    return num;
                }

                // The option comparison uses the caller's comparer rather than the generic one.
                num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ExperimentSavingActor.Private.SavingInProgressState>>(comp, qq, snapshotState.qq);
                if (num < 0)
                {
                    return num;
                }

                // Only a negative option result returns early here. Otherwise num, together with
                // comp and both records, is passed on to qo.
                return ExperimentSavingActor.Private.qo(comp, this, snapshotState, num, null);
            }

            /// <summary>
            /// Folds the six fields from last to first (qu, qt, qs, qr, qq, qp) with the same
            /// shift-and-add step as the other record. Booleans contribute 1 or 0.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (!(this != null))
                {
                    return 0;
                }

                int num = 0;
                // Starting from num = 0, this yields -1640531527 + qu. For example, qu = 5 gives
                // -1640531522 as the seed for the next step.
                num = -1640531527 + (qu + ((num << 6) + (num >> 2)));
                num = -1640531527 + (qt + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((qs ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (qr.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // The option hash goes through the intrinsic so that a None held as null still
                // hashes.
                num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ExperimentSavingActor.Private.SavingInProgressState>>(comp, qq) + ((num << 6) + (num >> 2)));
                // qp is folded last, and its value is returned directly.
                return -1640531527 + ((qp ? 1 : 0) + ((num << 6) + (num >> 2)));
            }

            public sealed override int GetHashCode()
            {
                // Uses F#'s generic equality comparer so the hash agrees with Equals.
                return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tests fields in constructor order (qp, qq, qr, qs, qt, qu) and returns false at the
            /// first mismatch, so the cheap bool check runs before the option and list comparisons.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }

                if (!(obj is SnapshotState))
                {
                    return false;
                }

                SnapshotState snapshotState = (SnapshotState)obj;
                if (qp != snapshotState.qp)
                {
                    return false;
                }

                if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<ExperimentSavingActor.Private.SavingInProgressState>>(comp, qq, snapshotState.qq))
                {
                    return false;
                }

                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> fSharpList = qr;
                Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData> other = snapshotState.qr;
                // The queued-measurement list is compared element by element under comp.
                if (!fSharpList.Equals((object)other, comp))
                {
                    return false;
                }

                if (qs != snapshotState.qs)
                {
                    return false;
                }

                if (qt != snapshotState.qt)
                {
                    return false;
                }

                // All earlier fields matched, so equality now rests on the last count.
                return qu == snapshotState.qu;
            }

            /// <summary>
            /// Typed equality over the same six fields in the same order, using the ER intrinsics
            /// for the option and the list.
            /// </summary>
            public bool Equals(SnapshotState obj)
            {
                if (this == null)
                {
                    return !(obj != null);
                }

                if (obj == null)
                {
                    return false;
                }

                if (qp != obj.qp)
                {
                    return false;
                }

                // The ER variant treats NaN as equal to itself within the in-progress state,
                // keeping Equals reflexive.
                if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<ExperimentSavingActor.Private.SavingInProgressState>>(qq, obj.qq))
                {
                    return false;
                }

                if (!Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<ExperimentSavingActor.MeasurementData>>(qr, obj.qr))
                {
                    return false;
                }

                if (qs != obj.qs)
                {
                    return false;
                }

                if (qt != obj.qt)
                {
                    return false;
                }

                return qu == obj.qu;
            }

            /// <summary>
            /// Non-SnapshotState objects and null give false. Instances go to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (!(obj is SnapshotState))
                {
                    return false;
                }

                return Equals((SnapshotState)obj);
            }
        }

        [System.Serializable, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
        internal partial class Evt : System.IEquatable<Evt>, System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// The case number, 0 through 9, fixed at construction. Every Is property tests Tag
            /// against a single number.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Cases without data are created once, as shared instances with tags 0, 6, 8 and 9,
            /// and their properties hand back the same object on every access.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ExperimentSavingActor.Private.Evt _unique_MeasurementInfoSaved = new ExperimentSavingActor.Private.Evt(0);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ExperimentSavingActor.Private.Evt _unique_AllDoneReceived = new ExperimentSavingActor.Private.Evt(6);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ExperimentSavingActor.Private.Evt _unique_DoneWithEverything = new ExperimentSavingActor.Private.Evt(8);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ExperimentSavingActor.Private.Evt _unique_StopReceived = new ExperimentSavingActor.Private.Evt(9);

            /// <summary>
            /// Case 0 carries no data, so this returns the shared tag-0 instance instead of
            /// allocating.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static ExperimentSavingActor.Private.Evt MeasurementInfoSaved
            {
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return ExperimentSavingActor.Private.Evt._unique_MeasurementInfoSaved;
                }
            }

            /// <summary>
            /// True only for the tag-0 case.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsMeasurementInfoSaved
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            /// <summary>
            /// Case 1 carries a MeasurementData. Each call builds a new nested-subclass instance
            /// holding it.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            internal static ExperimentSavingActor.Private.Evt NewGotNewMeasurement(ExperimentSavingActor.MeasurementData _meas)
            {
                return new ExperimentSavingActor.Private.Evt.GotNewMeasurement(_meas);
            }

            /// <summary>
            /// True only for tag 1, the case carrying a single measurement.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsGotNewMeasurement
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            /// <summary>
            /// Case 2 carries a whole SnapshotState rather than a change to apply.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            internal static ExperimentSavingActor.Private.Evt NewStartedSavingImage(ExperimentSavingActor.Private.SnapshotState _newState)
            {
                return new ExperimentSavingActor.Private.Evt.StartedSavingImage(_newState);
            }

            /// <summary>
            /// True only for tag 2.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsStartedSavingImage
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// Case 3 also carries a SnapshotState, built fresh on each call like case 2.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            internal static ExperimentSavingActor.Private.Evt NewStartedSavingMeasurement(ExperimentSavingActor.Private.SnapshotState _newState)
            {
                return new ExperimentSavingActor.Private.Evt.StartedSavingMeasurement(_newState);
            }

            /// <summary>
            /// True only for tag 3.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsStartedSavingMeasurement
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            /// <summary>
            /// Case 4 is the only case carrying two values: an image id and the MeasurementData it
            /// belongs to.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            internal static ExperimentSavingActor.Private.Evt NewImageSaved(TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag> _id, ExperimentSavingActor.MeasurementData _meas)
            {
                return new ExperimentSavingActor.Private.Evt.ImageSaved(_id, _meas);
            }

            /// <summary>
            /// True only for tag 4.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsImageSaved
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            /// <summary>
            /// Case 5 carries only an int count, with no measurement attached.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            internal static ExperimentSavingActor.Private.Evt NewMeasurementSaved(int _finishedMeasCount)
            {
                return new ExperimentSavingActor.Private.Evt.MeasurementSaved(_finishedMeasCount);
            }

            /// <summary>
            /// True only for tag 5.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsMeasurementSaved
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            /// <summary>
            /// Case 6 carries no data and returns its shared instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static ExperimentSavingActor.Private.Evt AllDoneReceived
            {
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
                get
                {
                    return ExperimentSavingActor.Private.Evt._unique_AllDoneReceived;
                }
            }

            /// <summary>
            /// True only for tag 6.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsAllDoneReceived
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            /// <summary>
            /// Case 7 wraps the exception that is passed in.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
            internal static ExperimentSavingActor.Private.Evt NewFailedToSave(System.Exception item)
            {
                return new ExperimentSavingActor.Private.Evt.FailedToSave(item);
            }

            /// <summary>
            /// True only for tag 7.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsFailedToSave
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            /// <summary>
            /// Case 8 returns the shared tag-8 instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static ExperimentSavingActor.Private.Evt DoneWithEverything
            {
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
                get
                {
                    return ExperimentSavingActor.Private.Evt._unique_DoneWithEverything;
                }
            }

            /// <summary>
            /// True only for tag 8.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool IsDoneWithEverything
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 8;
                }
            }

            /// <summary>
            /// Case 9 returns the shared tag-9 instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static ExperimentSavingActor.Private.Evt StopReceived
            {
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
                get
                {
                    return ExperimentSavingActor.Private.Evt._unique_StopReceived;
                }
            }

            /// <summary>
            /// Stores the case number. Here it is called only by the static initializers, with 0,
            /// 6, 8 and 9.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal Evt(int _tag)
            {
                this._tag = _tag;
            }
        }
    }
}
