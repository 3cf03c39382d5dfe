/*
 * Defines data types for ELS measurements nested in the Measurements class, each with structural
 * equality, hashing and ordering built from its fields. ElsData pairs a list of readings with
 * frequencies, ElectrodeInfo holds three doubles, ElsEFieldMode is a two-case union (current or
 * voltage amplitude), and ElsDataForDataQuality gets its comparison members here. Equality and
 * ordering walk the fields in declaration order and stop at the first difference. Hashes fold
 * field hashes from the last field to the first with a shift-and-add mix. Overloads that take an
 * IEqualityComparer or IComparer pass it down to nested fields, while the parameterless ones fall
 * back to FSharp.Core's generic comparers.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Measurements
    {
        /// <summary>
        /// Record pairing readings with frequencies. Equality, ordering and hashing all use both
        /// fields, with readings checked first for equality and ordering. Because it is
        /// Serializable, both backing fields are part of its serialized form.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ElsData : IEquatable<ElsData>, IStructuralEquatable, IComparable<ElsData>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing store for readings, hidden from the debugger so that only the property
            /// shows. It is not readonly, but in this type it is assigned only by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> _readings;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ElsFrequencies _frequencies;
            
            /// <summary>
            /// Index 0 marks readings as the first record field, and frequencies below carries
            /// index 1; the comparison and equality members follow this order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> readings
            {
                get
                {
                    return this._readings;
                }
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public ElsFrequencies frequencies
            {
                get
                {
                    return this._frequencies;
                }
            }
            
            /// <summary>
            /// Stores both arguments as given, with no null or content checks. GetHashCode and the
            /// comparer-taking CompareTo call instance methods on _readings, so a null list there
            /// raises NullReferenceException.
            /// </summary>
            public ElsData(FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> readings, ElsFrequencies frequencies)
            {
                this._readings = readings;
                this._frequencies = frequencies;
            }
            
            /// <summary>
            /// Uses F#'s structured "%+A" printer, which lists the record's fields by name, so the
            /// output changes whenever a field's own printed form changes.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsData, string>>(new PrintfFormat<FSharpFunc<ElsData, string>, Unit, string, string, ElsData>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Orders lexicographically. Readings are compared with F# generic comparison, where
            /// lists go element by element and a list that is a prefix of another sorts first;
            /// frequencies only break a tie. A null argument sorts below any instance, so
            /// x.CompareTo(null) returns 1.
            /// </summary>
            public int CompareTo(ElsData obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // A nonzero result is returned as is, not scaled to -1 or 1, so callers
                        // should test only its sign.
                        int num = LanguagePrimitives.GenericComparison<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading>>(this._readings, obj._readings);
                        if (num < 0)
                        {
                            return num;
                        }
                        else
                        {
                            if (num > 0)
                            {
                                return num;
                            }
                            else
                            {
                                // Reached only when the readings compare equal, so the frequencies
                                // alone decide the result.
                                return LanguagePrimitives.GenericComparison<ElsFrequencies>(this._frequencies, obj._frequencies);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }
            
            /// <summary>
            /// The explicit cast throws InvalidCastException when obj is of another type. A null
            /// obj casts to a null ElsData, and the typed overload then returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((ElsData)obj);
            }
            
            /// <summary>
            /// Follows the same readings-then-frequencies order as the typed overload, but hands
            /// comp to each field's structural comparison so the caller's comparer governs nested
            /// elements. The cast throws InvalidCastException for other types.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ElsData elsData = (ElsData)obj;
                if (this != null)
                {
                    if ((ElsData)obj != null)
                    {
                        // Calls the list's own structural CompareTo, so comp is applied to each
                        // pair of readings.
                        int num = this._readings.CompareTo(elsData._readings, comp);
                        if (num < 0)
                        {
                            return num;
                        }
                        else
                        {
                            if (num > 0)
                            {
                                return num;
                            }
                            else
                            {
                                return this._frequencies.CompareTo(elsData._frequencies, comp);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((ElsData)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }
            
            /// <summary>
            /// Mixes the frequencies hash first and the readings hash second. Each step computes
            /// num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). Starting from
            /// num = 0, the first step gives -1640531527 + hashOfFrequencies, and the second step
            /// adds hashOfReadings plus two shifted copies of that value. Both fields feed the
            /// result, so values that are equal under comp hash alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (this._frequencies.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (this._readings.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }
            
            /// <summary>
            /// Uses FSharp.Core's generic equality comparer, so the default hash is computed with
            /// the same structural rules the comparer-taking overload uses.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Returns true only when both fields are equal under comp. Readings are tested first,
            /// so frequencies are never examined after a readings mismatch. An obj that is null or
            /// of another type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ElsData elsData = obj as ElsData;
                    if (elsData != null)
                    {
                        FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> left = this._readings;
                        FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> right = elsData._readings;
                        // Structural list equality: the lists must have the same length, and their
                        // readings must match pairwise under comp.
                        if (left.Equals(right, comp))
                        {
                            ElsFrequencies left2 = this._frequencies;
                            ElsFrequencies right2 = elsData._frequencies;
                            return left2.Equals(right2, comp);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// Readings use F#'s equivalence-relation equality (ER mode), in which NaN equals NaN
            /// wherever it appears inside nested values. Frequencies are then checked with their
            /// own Equals. A null argument gives false.
            /// </summary>
            public bool Equals(ElsData obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading>>(this._readings, obj._readings))
                        {
                            return this._frequencies.Equals(obj._frequencies);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// Uses an as-cast, so an argument that is null or of another type returns false
            /// instead of throwing, unlike CompareTo(object).
            /// </summary>
            public override bool Equals(object obj)
            {
                ElsData elsData = obj as ElsData;
                if (elsData != null)
                {
                    return this.Equals(elsData);
                }
                else
                {
                    return false;
                }
            }
        }
        
        public sealed partial class ElsDataForDataQuality : IEquatable<ElsDataForDataQuality>, IStructuralEquatable, IComparable<ElsDataForDataQuality>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Orders by hb first and then by hc. Both are F# options compared with the generic
            /// comparer, under which an empty option (None) sorts before any Some. When hb values
            /// tie, hc's result is returned unchanged.
            /// </summary>
            public int CompareTo(ElsDataForDataQuality obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        FSharpOption<ElsResults> left = this.hb;
                        FSharpOption<ElsResults> right = obj.hb;
                        // A nonzero result here decides the order, and hc is not looked at.
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ElsResults>>(genericComparer, left, right);
                        if (num < 0)
                        {
                            return num;
                        }
                        else
                        {
                            if (num > 0)
                            {
                                return num;
                            }
                            else
                            {
                                IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                                FSharpOption<ElsAveragedResults> left2 = this.hc;
                                FSharpOption<ElsAveragedResults> right2 = obj.hc;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ElsAveragedResults>>(genericComparer2, left2, right2);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }
            
            /// <summary>
            /// The explicit cast throws InvalidCastException for another type, while null becomes a
            /// null argument that the typed overload ranks below this instance.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((ElsDataForDataQuality)obj);
            }
            
            /// <summary>
            /// Same hb-then-hc order as the typed overload, but both option comparisons use the
            /// caller's comp instead of the generic comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ElsDataForDataQuality elsDataForDataQuality = (ElsDataForDataQuality)obj;
                if (this != null)
                {
                    if ((ElsDataForDataQuality)obj != null)
                    {
                        FSharpOption<ElsResults> left = this.hb;
                        FSharpOption<ElsResults> right = elsDataForDataQuality.hb;
                        int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ElsResults>>(comp, left, right);
                        if (num < 0)
                        {
                            return num;
                        }
                        else
                        {
                            if (num > 0)
                            {
                                return num;
                            }
                            else
                            {
                                FSharpOption<ElsAveragedResults> left2 = this.hc;
                                FSharpOption<ElsAveragedResults> right2 = elsDataForDataQuality.hc;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ElsAveragedResults>>(comp, left2, right2);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((ElsDataForDataQuality)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }
            
            /// <summary>
            /// Folds hc first and hb second, using the same shift-and-add step as the other types.
            /// Starting from num = 0, the first step yields -1640531527 + hash(hc), and that value
            /// is then mixed with hash(hb).
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ElsAveragedResults>>(comp, this.hc) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ElsResults>>(comp, this.hb) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }
            
            /// <summary>
            /// Default hash that goes through FSharp.Core's generic equality comparer.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Both options must be equal under comp, with hb tested first. An obj that is null or
            /// not this type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ElsDataForDataQuality elsDataForDataQuality = obj as ElsDataForDataQuality;
                    if (elsDataForDataQuality != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ElsResults>>(comp, this.hb, elsDataForDataQuality.hb))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ElsAveragedResults>>(comp, this.hc, elsDataForDataQuality.hc);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// Uses ER-mode equality for both options, so NaN values nested inside them count as
            /// equal to NaN. A null argument gives false.
            /// </summary>
            public bool Equals(ElsDataForDataQuality obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<ElsResults>>(this.hb, obj.hb))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<ElsAveragedResults>>(this.hc, obj.hc);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// The as-cast turns a null or foreign argument into false and does not throw.
            /// </summary>
            public override bool Equals(object obj)
            {
                ElsDataForDataQuality elsDataForDataQuality = obj as ElsDataForDataQuality;
                if (elsDataForDataQuality != null)
                {
                    return this.Equals(elsDataForDataQuality);
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Record of three doubles: distance, area and phaseFactor. Ordering is delegated to
        /// Measurements helpers. Equality and hashing are written out below and use all three
        /// fields.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ElectrodeInfo : IEquatable<ElectrodeInfo>, IStructuralEquatable, IComparable<ElectrodeInfo>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields, hidden from the debugger. They are not readonly, but they are
            /// assigned only in the constructor shown.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _distance;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _area;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _phaseFactor;
            
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double distance
            {
                get
                {
                    return this._distance;
                }
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double area
            {
                get
                {
                    return this._area;
                }
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double phaseFactor
            {
                get
                {
                    return this._phaseFactor;
                }
            }
            
            /// <summary>
            /// Stores the three values without validation, so zero, negative, infinite or NaN
            /// values are all accepted.
            /// </summary>
            public ElectrodeInfo(double distance, double area, double phaseFactor)
            {
                this._distance = distance;
                this._area = area;
                this._phaseFactor = phaseFactor;
            }
            
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElectrodeInfo, string>>(new PrintfFormat<FSharpFunc<ElectrodeInfo, string>, Unit, string, string, ElectrodeInfo>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// A non-null pair is passed to Measurements.ec with a null third argument, and that
            /// result is returned. A null argument ranks below this instance and gives 1.
            /// </summary>
            public int CompareTo(ElectrodeInfo obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return Measurements.ec(this, obj, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }
            
            public int CompareTo(object obj)
            {
                return this.CompareTo((ElectrodeInfo)obj);
            }
            
            /// <summary>
            /// The cast throws InvalidCastException for a foreign type. A non-null pair goes to
            /// Measurements.ed together with the caller's comp.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ElectrodeInfo elLeft = (ElectrodeInfo)obj;
                if (this != null)
                {
                    if ((ElectrodeInfo)obj != null)
                    {
                        return Measurements.ed(comp, this, elLeft, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((ElectrodeInfo)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }
            
            /// <summary>
            /// Hashes the fields in reverse declaration order: phaseFactor, then area, then
            /// distance. Each step computes num = -1640531527 + (h + (num &lt;&lt; 6) + (num
            /// &gt;&gt; 2)). From num = 0, the first step gives -1640531527 + hash(phaseFactor),
            /// and each later step shifts that running value and folds in the next field's hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._phaseFactor) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._area) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._distance) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }
            
            /// <summary>
            /// Default hash that goes through FSharp.Core's generic equality comparer.
            /// </summary>
            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Compares the doubles with plain ==, and comp is not consulted for them. A NaN field
            /// therefore never matches, even when compared with itself, and 0.0 matches -0.0. The
            /// fields are checked distance, then area, then phaseFactor, stopping at the first
            /// mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ElectrodeInfo elLeft = obj as ElectrodeInfo;
                    if (elLeft != null)
                    {
                        if (this._distance == elLeft._distance)
                        {
                            if (this._area == elLeft._area)
                            {
                                return this._phaseFactor == elLeft._phaseFactor;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// Uses ER-mode double equality, in which NaN equals NaN. An instance holding a NaN
            /// therefore equals itself here, while the comparer-taking overload above returns false
            /// for it.
            /// </summary>
            public bool Equals(ElectrodeInfo obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this._distance, obj._distance))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this._area, obj._area))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double>(this._phaseFactor, obj._phaseFactor);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }
            
            /// <summary>
            /// The as-cast gives false for a null argument or one of another type.
            /// </summary>
            public override bool Equals(object obj)
            {
                ElectrodeInfo elLeft = obj as ElectrodeInfo;
                if (elLeft != null)
                {
                    return this.Equals(elLeft);
                }
                else
                {
                    return false;
                }
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class ElsEFieldMode : IEquatable<ElsEFieldMode>, IStructuralEquatable, IComparable<ElsEFieldMode>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal constructor, so no type outside this assembly can derive from the union.
            /// Callers build values through the New* factory methods.
            /// </summary>
            [DebuggerNonUserCode]
            internal ElsEFieldMode()
            { }

            /// <summary>
            /// Creates the ConstantCurrent case, which Tag reports as 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ElsEFieldMode NewConstantCurrent(double _currentAmplitude)
            {
                return new ElsEFieldMode.ConstantCurrent(_currentAmplitude);
            }

            /// <summary>
            /// Plain type test against the nested case class.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstantCurrent
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is ElsEFieldMode.ConstantCurrent;
                }
            }

            /// <summary>
            /// Union case that carries a current amplitude. Tag returns 0 for it, and hashing seeds
            /// the mix with 0.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(ConstantCurrentDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ConstantCurrent : ElsEFieldMode
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _currentAmplitude;

                /// <summary>
                /// Internal, so code outside the assembly must go through NewConstantCurrent.
                /// </summary>
                [DebuggerNonUserCode]
                internal ConstantCurrent(double _currentAmplitude)
                {
                    this._currentAmplitude = _currentAmplitude;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public double currentAmplitude
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._currentAmplitude;
                    }
                }
            }

            /// <summary>
            /// Creates the ConstantVoltage case, which Tag reports as 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static ElsEFieldMode NewConstantVoltage(double _voltageAmplitude)
            {
                return new ElsEFieldMode.ConstantVoltage(_voltageAmplitude);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstantVoltage
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is ElsEFieldMode.ConstantVoltage;
                }
            }

            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(ConstantVoltageDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public partial class ConstantVoltage : ElsEFieldMode
            {
                /// <summary>
                /// Voltage amplitude carried by this case. GetHashCode and both Equals overloads
                /// read this field directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _voltageAmplitude;
            }

            /// <summary>
            /// Returns 1 for ConstantVoltage and 0 for every other instance, which includes
            /// ConstantCurrent. The Equals overloads rely on the same 0/1 split to reject different
            /// cases before they look at amplitudes.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    if (this is ElsEFieldMode.ConstantVoltage)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Used by the DebuggerDisplay attribute. It formats with "%+0.8A", a different format
            /// string from the "%+A" used by ToString.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsEFieldMode, string>>(new PrintfFormat<FSharpFunc<ElsEFieldMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsEFieldMode, string>>(new PrintfFormat<FSharpFunc<ElsEFieldMode, string>, Unit, string, string, ElsEFieldMode>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A non-null receiver hands both itself and obj to Measurements.CompareElsEFieldMode
            /// without checking obj, so handling a null obj is left to that helper.
            /// </summary>
            public int CompareTo(ElsEFieldMode obj)
            {
                if (this != null)
                {
                    return Measurements.CompareElsEFieldMode(this, obj, null);
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            public int CompareTo(object obj)
            {
                // The explicit cast throws InvalidCastException when obj is not an ElsEFieldMode.
                return this.CompareTo((ElsEFieldMode)obj);
            }

            /// <summary>
            /// The cast runs first and throws for a foreign type. CompareElsEFieldModeWith then
            /// receives the caller's comparer, the raw obj and its cast form.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ElsEFieldMode eEFIELDMODE = (ElsEFieldMode)obj;
                if (this != null)
                {
                    return Measurements.CompareElsEFieldModeWith(comp, this, obj, eEFIELDMODE, null);
                }
                else
                {
                    if ((ElsEFieldMode)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Seeds the mix with the case tag before folding in the amplitude, so equal amplitudes
            /// in different cases usually hash differently. For ConstantCurrent, num goes from 0 to
            /// -1640531527 + h. For ConstantVoltage, the seed of 1 adds (1 &lt;&lt; 6) + (1
            /// &gt;&gt; 2) = 64, giving -1640531527 + h + 64.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    if (this is ElsEFieldMode.ConstantCurrent)
                    {
                        ElsEFieldMode.ConstantCurrent constantCurrent = (ElsEFieldMode.ConstantCurrent)this;
                        num = 0;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, constantCurrent._currentAmplitude) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    else
                    {
                        // Any instance that is not ConstantCurrent is cast to ConstantVoltage,
                        // which relies on these two being the only cases.
                        ElsEFieldMode.ConstantVoltage constantVoltage = (ElsEFieldMode.ConstantVoltage)this;
                        num = 1;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, constantVoltage._voltageAmplitude) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }
                return 0;
            }

            /// <summary>
            /// Sealed, so neither case class can replace the union's hashing. The default hash uses
            /// FSharp.Core's generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Derives a 0/1 tag for both sides and returns false when they differ. Otherwise it
            /// compares the matching amplitude with plain ==, so a NaN amplitude never equals
            /// anything here, and comp is not used for the double.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    ElsEFieldMode eEFIELDMODE = obj as ElsEFieldMode;
                    if (eEFIELDMODE != null)
                    {
                        ElsEFieldMode eFIELDMODE = eEFIELDMODE;
                        int num;
                        if (eFIELDMODE is ElsEFieldMode.ConstantVoltage)
                        {
                            num = 1;
                        }
                        else
                        {
                            num = 0;
                        }

                        ElsEFieldMode eFIELDMODE2 = this;
                        int num2;
                        if (eFIELDMODE2 is ElsEFieldMode.ConstantVoltage)
                        {
                            num2 = 1;
                        }
                        else
                        {
                            num2 = 0;
                        }

                        // With equal tags, both sides are the same case, so the casts below
                        // succeed.
                        if (num == num2)
                        {
                            ElsEFieldMode eFIELDMODE3 = this as ElsEFieldMode.ConstantCurrent;
                            ElsEFieldMode eFIELDMODE4 = eFIELDMODE;
                            if (eFIELDMODE3 != null)
                            {
                                ElsEFieldMode.ConstantCurrent constantCurrent = (ElsEFieldMode.ConstantCurrent)eFIELDMODE3;
                                ElsEFieldMode.ConstantCurrent constantCurrent2 = (ElsEFieldMode.ConstantCurrent)eFIELDMODE4;
                                return constantCurrent._currentAmplitude == constantCurrent2._currentAmplitude;
                            }
                            else
                            {
                                ElsEFieldMode.ConstantVoltage constantVoltage = (ElsEFieldMode.ConstantVoltage)this;
                                ElsEFieldMode.ConstantVoltage constantVoltage2 = (ElsEFieldMode.ConstantVoltage)eFIELDMODE;
                                return constantVoltage._voltageAmplitude == constantVoltage2._voltageAmplitude;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Checks the case tags first, as the comparer-taking overload does, and then compares
            /// amplitudes in a NaN-aware way. Two NaN amplitudes count as equal, where plain ==
            /// would say they differ.
            /// </summary>
            public bool Equals(ElsEFieldMode obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        ElsEFieldMode eFIELDMODE = this;
                        int num;
                        if (eFIELDMODE is ElsEFieldMode.ConstantVoltage)
                        {
                            num = 1;
                        }
                        else
                        {
                            num = 0;
                        }

                        ElsEFieldMode eFIELDMODE2 = obj;
                        int num2;
                        if (eFIELDMODE2 is ElsEFieldMode.ConstantVoltage)
                        {
                            num2 = 1;
                        }
                        else
                        {
                            num2 = 0;
                        }
                        if (num == num2)
                        {
                            ElsEFieldMode eFIELDMODE3 = this as ElsEFieldMode.ConstantCurrent;
                            ElsEFieldMode eFIELDMODE4 = obj as ElsEFieldMode.ConstantCurrent;
                            if (eFIELDMODE3 != null)
                            {                                
                                ElsEFieldMode.ConstantCurrent constantCurrent = (ElsEFieldMode.ConstantCurrent)eFIELDMODE3;
                                ElsEFieldMode.ConstantCurrent constantCurrent2 = (ElsEFieldMode.ConstantCurrent)eFIELDMODE4;
                                double x = constantCurrent._currentAmplitude;
                                double y = constantCurrent2._currentAmplitude;
                                // Worked cases for the NaN handling: x = 2.0 and y = 2.0 returns
                                // true here. x = NaN and y = NaN fails ==, but x != x holds and y
                                // == y fails, so the result is true. x = NaN and y = 1.0 gives
                                // false. x = 1.0 and y = NaN reaches the final false.
                                if (x == y)
                                {
                                    return true;
                                }
                                else
                                {
                                    // The test x != x holds only when x is NaN.
                                    if (x != x)
                                    {
                                        return !(y == y);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                ElsEFieldMode.ConstantVoltage constantVoltage = (ElsEFieldMode.ConstantVoltage)this;
                                ElsEFieldMode.ConstantVoltage constantVoltage2 = (ElsEFieldMode.ConstantVoltage)obj;
                                double x = constantVoltage._voltageAmplitude;
                                double y = constantVoltage2._voltageAmplitude;
                                if (x == y)
                                {
                                    return true;
                                }
                                else
                                {
                                    if (x != x)
                                    {
                                        return !(y == y);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Sealed, and uses an as-cast, so null or a foreign object returns false; matching
            /// objects go to the NaN-aware typed overload.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ElsEFieldMode eEFIELDMODE = obj as ElsEFieldMode;
                if (eEFIELDMODE != null)
                {
                    return this.Equals(eEFIELDMODE);
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
