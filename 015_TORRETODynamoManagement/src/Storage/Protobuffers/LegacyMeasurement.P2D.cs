/*
 * Immutable F# record holding the pieces rebuilt from a legacy measurement: the DLS acquisitions,
 * optional ELS data and optional pressurization data. Equality, ordering and hashing are
 * structural over these three fields, using F#'s generic comparison helpers so nested F# lists and
 * options compare by content. Ordering looks at the fields in declaration order and stops at the
 * first that differs. Hashing folds in the same fields in reverse order.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DlsAcquisitionData = TORRETO.DynamoCore.Common.Measurements.DlsAcquisition;
using PressurizationData = TORRETO.DynamoCore.Common.Measurements.PressurizationData;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class LegacyMeasurement
    {
        public static partial class P2D
        {
            /// <summary>
            /// The RecordType mapping lets F# reflection and %A printing treat this class as an F#
            /// record.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class RehydrationLegacyMeasurement :
                IEquatable<RehydrationLegacyMeasurement>,
                IStructuralEquatable,
                IComparable<RehydrationLegacyMeasurement>,
                IComparable,
                IStructuralComparable
            {
                public RehydrationLegacyMeasurement(
                    FSharpList<DlsAcquisitionData> acqs,
                    FSharpOption<LegacyReading.P2D.RehydrationLegacyElsData> elsData,
                    FSharpOption<PressurizationData> pressurizationData)
                {
                    this.acqs = acqs;
                    this.elsData = elsData;
                    this.pressurizationData = pressurizationData;
                }

                /// <summary>
                /// Index 0 marks acqs as the record's first field in F# reflection and printing.
                /// elsData and pressurizationData are indexes 1 and 2.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public FSharpList<DlsAcquisitionData> acqs { get; }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public FSharpOption<LegacyReading.P2D.RehydrationLegacyElsData> elsData { get; }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public FSharpOption<PressurizationData> pressurizationData { get; }

                public override string ToString()
                {
                    // "%+A" is F#'s structured format, so the text shows every field's contents
                    // and not only the type name.
                    var format = new PrintfFormat<FSharpFunc<RehydrationLegacyMeasurement, string>, Unit, string, string, RehydrationLegacyMeasurement>("%+A");
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RehydrationLegacyMeasurement, string>>(format).Invoke(this);
                }

                public int CompareTo(RehydrationLegacyMeasurement obj)
                {
                    return CompareWith(obj, LanguagePrimitives.GenericComparer);
                }

                public int CompareTo(object obj)
                {
                    // A non-null argument of another type throws InvalidCastException. A null
                    // casts to null, and CompareWith then returns 1.
                    return CompareTo((RehydrationLegacyMeasurement)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    return CompareWith((RehydrationLegacyMeasurement)obj, comp);
                }

                /// <summary>
                /// Lexicographic comparison: a null other ranks below this instance, and each later
                /// field breaks a tie left by the ones before it.
                /// </summary>
                private int CompareWith(RehydrationLegacyMeasurement other, IComparer comp)
                {
                    if (other == null)
                    {
                        return 1;
                    }

                    // If the acquisition lists differ, the result comes from them alone and the
                    // ELS and pressurization fields are never compared.
                    int result = LanguagePrimitives.GenericComparisonWithComparer(comp, acqs, other.acqs);
                    if (result != 0)
                    {
                        return result;
                    }

                    result = LanguagePrimitives.GenericComparisonWithComparer(comp, elsData, other.elsData);
                    if (result != 0)
                    {
                        return result;
                    }

                    return LanguagePrimitives.GenericComparisonWithComparer(comp, pressurizationData, other.pressurizationData);
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    int hash = 0;
                    // The hash starts at 0, so this first step reduces to -1640531527 plus the
                    // hash of pressurizationData. Each later step mixes the running value with
                    // (hash << 6) + (hash >> 2) before adding the next field. Overflow wraps
                    // around, because C# arithmetic is unchecked by default.
                    hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, pressurizationData) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, elsData) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, acqs) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                public override int GetHashCode()
                {
                    // Uses F#'s default generic equality comparer, so values that Equals treats as
                    // equal get the same hash.
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// The overload used when a structural comparer is passed in. An argument that is
                /// null or of another type is unequal. The &amp;&amp; chain stops at the first
                /// field that differs.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    var other = obj as RehydrationLegacyMeasurement;
                    if (other == null)
                    {
                        return false;
                    }

                    return LanguagePrimitives.GenericEqualityWithComparer(comp, acqs, other.acqs)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, elsData, other.elsData)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, pressurizationData, other.pressurizationData);
                }

                public bool Equals(RehydrationLegacyMeasurement obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    // GenericEqualityER treats NaN as equal to NaN, so records holding NaN still
                    // equal themselves. This keeps Equals consistent with GetHashCode.
                    return LanguagePrimitives.GenericEqualityER(acqs, obj.acqs)
                        && LanguagePrimitives.GenericEqualityER(elsData, obj.elsData)
                        && LanguagePrimitives.GenericEqualityER(pressurizationData, obj.pressurizationData);
                }

                public override bool Equals(object obj)
                {
                    // Sends typed arguments to the typed Equals. Null and other types give false.
                    var other = obj as RehydrationLegacyMeasurement;
                    if (other != null)
                    {
                        return Equals(other);
                    }

                    return false;
                }
            }
        }
    }
}
