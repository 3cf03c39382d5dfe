/*
 * Defines how an ELS electric field is driven, as a two-case F# union: constant current or
 * constant voltage, each carrying one amplitude. The union supports equality, hashing, ordering
 * and %A printing. ElsMeasurementParameters is a record that bundles that mode with timing
 * settings and two typed Akkling actor refs, one for CollectionError messages and one for Reading
 * messages. The DitherState part adds the Item accessor of the Measurements case and small
 * debugger view classes. A caller builds a mode with NewConstantCurrent or NewConstantVoltage,
 * places it in the record, and tells the cases apart by Tag, the Is properties or a type test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentActions
    {
        public abstract partial class DitherState
        {
            public partial class Measurements : DitherState
            {
                /// <summary>
                /// The mapping attribute numbers this case 2 and marks Item as its first field. F#
                /// reflection and the %A printer use those numbers to identify the case and its
                /// field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public FSharpList<MeasurementType> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            // Debugger views named by the DebuggerTypeProxy attributes of the three cases (written
            // from those attributes).
            internal class zb
            {
                /// <summary>
                /// Holds the _Enable instance the debugger passes in. It exposes no members of that
                /// instance.
                /// </summary>
                internal _Enable _obj;
                public zb(_Enable obj) { _obj = obj; }
            }

            internal class zc
            {
                /// <summary>
                /// Holds the _Disable instance the debugger passes in. Like zb, it exposes nothing
                /// further.
                /// </summary>
                internal _Disable _obj;
                public zc(_Disable obj) { _obj = obj; }
            }

            internal class zd
            {
                internal Measurements _obj;
                public zd(Measurements obj) { _obj = obj; }

                /// <summary>
                /// Reads the Measurements instance's item field directly, so the debugger shows the
                /// MeasurementType list as a member of this view.
                /// </summary>
                public FSharpList<MeasurementType> Item => _obj.item;
            }
        }

        /// <summary>
        /// The base type is abstract and its constructor is internal, so outside code cannot add
        /// cases. Values come only from the two New factory methods. Equals and GetHashCode are
        /// sealed here, so every case shares one equality and hashing rule.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ElsFieldMode : IEquatable<ElsFieldMode>, IStructuralEquatable, IComparable<ElsFieldMode>, IComparable, IStructuralComparable
        {
            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable]
            public class ConstantCurrent : ElsFieldMode
            {
                /// <summary>
                /// This field is readonly and set once by the constructor. It is hidden from the
                /// debugger so that only the public currentAmplitude property shows.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _currentAmplitude;

                /// <summary>
                /// The constructor is internal, so code outside the assembly goes through
                /// NewConstantCurrent and receives the value typed as ElsFieldMode.
                /// </summary>
                [DebuggerNonUserCode]
                internal ConstantCurrent(double _currentAmplitude)
                {
                    this._currentAmplitude = _currentAmplitude;
                }

                /// <summary>
                /// The mapping marks this as case 0, field 0, which matches Tag returning 0 for
                /// ConstantCurrent.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public double currentAmplitude
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _currentAmplitude;
                    }
                }
            }

            [CompilerGenerated]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [Serializable]
            public class ConstantVoltage : ElsFieldMode
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _voltageAmplitude;

                [DebuggerNonUserCode]
                internal ConstantVoltage(double _voltageAmplitude)
                {
                    this._voltageAmplitude = _voltageAmplitude;
                }

                /// <summary>
                /// The mapping marks this as case 1, field 0, which matches Tag returning 1 for
                /// ConstantVoltage.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public double voltageAmplitude
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _voltageAmplitude;
                    }
                }
            }

            /// <summary>
            /// The amplitude is stored exactly as given. Negative, infinite and NaN values are all
            /// accepted without a check.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            public static ElsFieldMode NewConstantCurrent(double _currentAmplitude)
            {
                return new ConstantCurrent(_currentAmplitude);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsConstantCurrent
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is ConstantCurrent;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            public static ElsFieldMode NewConstantVoltage(double _voltageAmplitude)
            {
                return new ConstantVoltage(_voltageAmplitude);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsConstantVoltage
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is ConstantVoltage;
                }
            }

            /// <summary>
            /// Any instance that is not ConstantVoltage reports 0. ConstantCurrent therefore gets 0
            /// and ConstantVoltage gets 1, the same numbers as the case indices in the mapping
            /// attributes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int result;
                    if (this is ConstantVoltage)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            /// <summary>
            /// Keeping the constructor internal is what restricts subclasses to this assembly.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            internal ElsFieldMode()
            {
            }
            
            /// <summary>
            /// Both DebuggerDisplay attributes call this method. It renders the value with the F#
            /// structured "%+0.8A" format, so the debugger shows the case name and its amplitude.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsFieldMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses the F# structured "%+A" printer, so the text shows the case name followed by
            /// its amplitude.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsFieldMode, string>, Unit, string, string, ElsFieldMode>("%+A")).Invoke(this);
            }

            /// <summary>
            /// For a non-null receiver, ordering is handed to
            /// InstrumentActions.CompareElsFieldModes with a null third argument. The two later
            /// branches apply only when the receiver reference is null.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            public int CompareTo(ElsFieldMode obj)
            {
                if (this != null)
                {
                    return InstrumentActions.CompareElsFieldModes(this, obj, null);
                }

                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            public int CompareTo(object obj)
            {
                // A null argument casts to a null ElsFieldMode and takes the typed path. Any other
                // non-ElsFieldMode argument throws InvalidCastException at the cast.
                return CompareTo((ElsFieldMode)obj);
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast throws InvalidCastException for a non-ElsFieldMode argument. Both the
                // raw object and the cast value are passed to CompareElsFieldModesWithComparer
                // together with comp.
                ElsFieldMode elsFieldMode = (ElsFieldMode)obj;
                if (this != null)
                {
                    return InstrumentActions.CompareElsFieldModesWithComparer(comp, this, obj, elsFieldMode, null);
                }

                if ((ElsFieldMode)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The hash mixes the amplitude's hash under comp with the case number num. For
            /// ConstantCurrent num is 0, so nothing is added. For ConstantVoltage num is 1, which
            /// adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 = 64. The same amplitude in the two
            /// cases therefore hashes 64 apart, while equal values in the same case hash alike.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    if (this is ConstantCurrent)
                    {
                        ConstantCurrent constantCurrent = (ConstantCurrent)this;
                        num = 0;
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, constantCurrent._currentAmplitude) + (num << 6) + (num >> 2));
                    }

                    ConstantVoltage constantVoltage = (ConstantVoltage)this;
                    num = 1;
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, constantVoltage._voltageAmplitude) + (num << 6) + (num >> 2));
                }

                return 0;
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            public sealed override int GetHashCode()
            {
                // Uses F#'s GenericEqualityComparer, so GetHashCode() and GetHashCode(comp) agree
                // whenever that comparer is passed.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks that both values are the same case before casting, so the casts cannot fail.
            /// For example, ConstantCurrent 2.0 against ConstantVoltage 2.0 gives num 1 and num2 0,
            /// so the result is false. Amplitudes are then compared with == and comp is not
            /// consulted, so in this overload a NaN amplitude equals nothing, itself included.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            public bool Equals(ElsFieldMode obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // num is 1 for any non-voltage case and 0 for ConstantVoltage. num2
                        // applies the same rule to obj.
                        int num = ((!(this is ConstantVoltage)) ? 1 : 0);
                        int num2 = ((!(obj is ConstantVoltage)) ? 1 : 0);
                        if (num == num2)
                        {
                            if (this is ConstantCurrent)
                            {
                                ConstantCurrent constantCurrent = (ConstantCurrent)this;
                                ConstantCurrent constantCurrent2 = (ConstantCurrent)obj;
                                return constantCurrent._currentAmplitude == constantCurrent2._currentAmplitude;
                            }

                            ConstantVoltage constantVoltage = (ConstantVoltage)this;
                            ConstantVoltage constantVoltage2 = (ConstantVoltage)obj;
                            return constantVoltage._voltageAmplitude == constantVoltage2._voltageAmplitude;
                        }

                        return false;
                    }

                    return false;
                }

                // This branch is reached only through a null receiver reference. There, two nulls
                // compare equal and null against a value does not.
                if (obj != null)
                {
                    return false;
                }

                return true;
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            public bool Equals(object obj, IEqualityComparer comp)
            {
                ElsFieldMode obj2 = this;
                // The as-cast turns null or any non-ElsFieldMode argument into null, and the
                // method then returns false without calling the typed overload.
                ElsFieldMode elsFieldMode = obj as ElsFieldMode;
                if (elsFieldMode != null)
                {
                    return obj2.Equals(elsFieldMode, comp);
                }

                return false;
            }

            /// <summary>
            /// Requires the same case, then the same amplitude. Unlike the comparer overload, this
            /// one treats NaN as equal to NaN, which keeps it consistent with GetHashCode, where
            /// NaN amplitudes hash alike.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            public bool Equals(ElsFieldMode obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = ((!(this is ConstantVoltage)) ? 1 : 0);
                        int num2 = ((!(obj is ConstantVoltage)) ? 1 : 0);
                        if (num == num2)
                        {
                            if (this is ConstantCurrent)
                            {
                                ConstantCurrent constantCurrent = (ConstantCurrent)this;
                                ConstantCurrent constantCurrent2 = (ConstantCurrent)obj;
                                double currentAmplitude = constantCurrent._currentAmplitude;
                                double currentAmplitude2 = constantCurrent2._currentAmplitude;
                                if (currentAmplitude == currentAmplitude2)
                                {
                                    return true;
                                }

                                // The test x != x is true only for NaN, so this branch returns
                                // true only when the other amplitude is also NaN. NaN against NaN
                                // gives true. NaN against 1.0 gives false. 1.0 against NaN fails
                                // here and falls through to false.
                                if (currentAmplitude != currentAmplitude)
                                {
                                    return !(currentAmplitude2 == currentAmplitude2);
                                }

                                return false;
                            }

                            ConstantVoltage constantVoltage = (ConstantVoltage)this;
                            ConstantVoltage constantVoltage2 = (ConstantVoltage)obj;
                            double voltageAmplitude = constantVoltage._voltageAmplitude;
                            double voltageAmplitude2 = constantVoltage2._voltageAmplitude;
                            if (voltageAmplitude == voltageAmplitude2)
                            {
                                return true;
                            }

                            // Applies the same NaN rule to voltage amplitudes as the current
                            // branch above.
                            if (voltageAmplitude != voltageAmplitude)
                            {
                                return !(voltageAmplitude2 == voltageAmplitude2);
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                if (obj != null)
                {
                    return false;
                }

                return true;
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            public sealed override bool Equals(object obj)
            {
                ElsFieldMode elsFieldMode = obj as ElsFieldMode;
                if (elsFieldMode != null)
                {
                    return Equals(elsFieldMode);
                }

                return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class ElsMeasurementParameters : IEquatable<ElsMeasurementParameters>, IStructuralEquatable, IComparable<ElsMeasurementParameters>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These seven fields are assigned only by the constructor in this code and are read
            /// through get-only properties. The record holds a name, an interval length and count,
            /// a field frequency and mode, and two actor refs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _name;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _intervalLength;

            /// <summary>
            /// Because the type is uint, the count cannot be negative. Zero is still accepted,
            /// since nothing here checks it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal uint _numIntervals;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _eFieldFrequency;

            /// <summary>
            /// This holds one ElsFieldMode case. Its amplitude stays inside the case value, so
            /// reading it needs a Tag check or a type test first.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ElsFieldMode _eFieldMode;

            /// <summary>
            /// A typed Akkling ref that accepts only Els.CollectionError messages. dataRecv below
            /// is the matching ref for Readings.Reading messages.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Els.CollectionError> _errorRecv;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> _dataRecv;

            /// <summary>
            /// The Field numbers 0 through 6 follow the constructor's parameter order. F#
            /// reflection and the %A printer use them to list the fields in that order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string name
            {
                [DebuggerNonUserCode]
                get
                {
                    return _name;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double intervalLength
            {
                [DebuggerNonUserCode]
                get
                {
                    return _intervalLength;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public uint numIntervals
            {
                [DebuggerNonUserCode]
                get
                {
                    return _numIntervals;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double eFieldFrequency
            {
                [DebuggerNonUserCode]
                get
                {
                    return _eFieldFrequency;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public ElsFieldMode eFieldMode
            {
                [DebuggerNonUserCode]
                get
                {
                    return _eFieldMode;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Els.CollectionError> errorRecv
            {
                [DebuggerNonUserCode]
                get
                {
                    return _errorRecv;
                }
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataRecv
            {
                [DebuggerNonUserCode]
                get
                {
                    return _dataRecv;
                }
            }

            /// <summary>
            /// Stores each argument as given, with no null or range checks. A null name, mode or
            /// actor ref is kept as null, and NaN or infinite doubles are kept unchanged.
            /// </summary>
            [CompilerGenerated]
            public ElsMeasurementParameters(string name, double intervalLength, uint numIntervals, double eFieldFrequency, ElsFieldMode eFieldMode, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Els.CollectionError> errorRecv, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataRecv)
            {
                _name = name;
                _intervalLength = intervalLength;
                _numIntervals = numIntervals;
                _eFieldFrequency = eFieldFrequency;
                _eFieldMode = eFieldMode;
                _errorRecv = errorRecv;
                _dataRecv = dataRecv;
            }

            /// <summary>
            /// Prints all seven fields through the F# "%+A" printer. That includes the mode, whose
            /// own ToString shows its case and amplitude, and the two actor refs.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsMeasurementParameters, string>, Unit, string, string, ElsMeasurementParameters>("%+A")).Invoke(this);
            }
        }
    }
}
