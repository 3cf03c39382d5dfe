/*
 * Defines two value types for a web gateway: WellPosition, which says where a well is (load/eject,
 * out of bound, an error, or at a given Position), and UserCuvetteParameters, an immutable bundle
 * of fourteen cuvette measurement settings. Both types get structural equality, hashing and
 * ordering, and F# "%A" text output. Two small closure classes, yg and yf, take a curried function
 * of char, int, char and int one argument at a time. Each stage passes its argument to the
 * function it holds and wraps the partial result in the next stage's wrapper.
 */
namespace TORRETO.FablePoc.WebGateway
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Core;

    public static partial class Shared
    {
        internal sealed partial class yf : FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>>
        {
            /// <summary>
            /// Keeps the function still waiting for its int, char and int arguments. Invoke passes
            /// one argument to it at a time.
            /// </summary>
            [DebuggerNonUserCode]
            internal yf(FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>> clo2)
            {
                this.clo2 = clo2;
            }

            /// <summary>
            /// Supplies the int argument to the held function, then wraps the remaining
            /// char-then-int function in a new ye, so the chain goes on one argument per call.
            /// </summary>
            public override FSharpFunc<char, FSharpFunc<int, string>> Invoke(int arg20)
            {
                FSharpFunc<char, FSharpFunc<int, string>> result = clo2.Invoke(arg20);
                return new ye(result);
            }
        }

        /// <summary>
        /// The first stage of the chain: it takes the leading char argument of a function of char,
        /// int, char and int that builds a string.
        /// </summary>
        [Serializable]
        internal sealed class yg : FSharpFunc<char, FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>>>
        {
            /// <summary>
            /// The full curried function before any argument has been applied. Only Invoke reads
            /// it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<char, FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>>> clo1;

            [DebuggerNonUserCode]
            internal yg(FSharpFunc<char, FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>>> clo1)
            {
                this.clo1 = clo1;
            }

            /// <summary>
            /// Applies the char argument, then hands the function that is still waiting for int,
            /// char and int to a new yf. Nothing runs until the last argument arrives.
            /// </summary>
            public override FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>> Invoke(char arg10)
            {
                FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>> result = clo1.Invoke(arg10);
                return new yf(result);
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class WellPosition : IEquatable<WellPosition>, IStructuralEquatable, IComparable<WellPosition>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The case number: 0 is LoadEject, 1 is OutOfBound, 2 is WellPositionError and 3 is
            /// AtPosition. Every comparison, hash and ToString branch reads this first.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The three cases that carry no data are shared single instances. Every use of
            /// LoadEject, OutOfBound or WellPositionError returns the same object, and only
            /// AtPosition allocates.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellPosition _unique_LoadEject = new WellPosition(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellPosition _unique_OutOfBound = new WellPosition(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellPosition _unique_WellPositionError = new WellPosition(2);

            /// <summary>
            /// Internal, so outside code gets instances only through the static properties or
            /// NewAtPosition. The tag can't be set to an unknown value from outside.
            /// </summary>
            [DebuggerNonUserCode]
            internal WellPosition(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WellPosition LoadEject
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_LoadEject;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLoadEject
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WellPosition OutOfBound
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_OutOfBound;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOutOfBound
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WellPosition WellPositionError
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_WellPositionError;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsWellPositionError
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// Builds the only case that carries data. A new AtPosition subclass instance is
            /// created on each call, with tag 3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static WellPosition NewAtPosition(Position item)
            {
                return new AtPosition(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAtPosition
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            /// <summary>
            /// The case tests IsLoadEject, IsOutOfBound, IsWellPositionError and IsAtPosition all
            /// compare this value against 0 to 3.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute. It formats the value with the F# "%+0.8A"
            /// printf pattern, so the debugger shows the case name and its data.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WellPosition, string>>(new PrintfFormat<FSharpFunc<WellPosition, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses F# structural "%+A" formatting, so the text names the case and any Position it
            /// holds. Use ToString(WellCount) for the text shown to users.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WellPosition, string>>(new PrintfFormat<FSharpFunc<WellPosition, string>, Unit, string, string, WellPosition>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders values by case first, so LoadEject &lt; OutOfBound &lt; WellPositionError
            /// &lt; AtPosition. Two AtPosition values are ordered by their Position using the F#
            /// generic comparer.
            /// </summary>
            public int CompareTo(WellPosition obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        int num3;
                        // Returns the raw tag difference rather than -1 or 1. For example,
                        // LoadEject (0) against AtPosition (3) gives -3, so callers must test only
                        // the sign.
                        if ((num3 = num - num2) != 0)
                        {
                            return num3;
                        }

                        // Equal tags of 3 mean both objects are AtPosition, so both casts are
                        // certain to succeed.
                        if (Tag == 3)
                        {
                            AtPosition atPosition = (AtPosition)this;
                            AtPosition atPosition2 = (AtPosition)obj;
                            return atPosition.item.CompareTo(atPosition2.item, LanguagePrimitives.GenericComparer);
                        }

                        return 0;
                    }

                    // A non-null value sorts after null.
                    return 1;
                }

                // Both-null gives 0; null against a value gives -1. This mirrors the
                // value-against-null branch above.
                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is some other, non-null type. A null
            /// obj passes through and sorts before this value.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((WellPosition)obj);
            }

            /// <summary>
            /// The same ordering as CompareTo(WellPosition), except the Position comparison uses
            /// the comparer passed in, so structural comparison of an enclosing type reaches the
            /// nested Position.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                WellPosition wellPosition = (WellPosition)obj;
                if (this != null)
                {
                    if ((object)wellPosition != null)
                    {
                        int num = _tag;
                        int num2 = wellPosition._tag;
                        int num3;
                        if ((num3 = num - num2) != 0)
                        {
                            return num3;
                        }

                        if (Tag == 3)
                        {
                            AtPosition atPosition = (AtPosition)this;
                            AtPosition atPosition2 = (AtPosition)(object)wellPosition;
                            return atPosition.item.CompareTo(atPosition2.item, comp);
                        }

                        return 0;
                    }

                    return 1;
                }

                if ((object)wellPosition != null)
                {
                    return -1;
                }

                return 0;
            }


            /// <summary>
            /// The three cases without data hash to their tag (0, 1 or 2). AtPosition mixes the
            /// Position hash with its tag, so equal values always hash alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    if (Tag == 3)
                    {
                        AtPosition atPosition = (AtPosition)this;
                        num = 3;
                        // Traced: num is 3, 3<<6 is 192 and 3>>2 is 0, so the result is
                        // -1640531527 + itemHash + 192. Overflow wraps silently because C#
                        // arithmetic here is unchecked.
                        num = -1640531527 + (atPosition.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }

                    // Values of the same data-free case are one shared instance, so a constant
                    // hash per case is enough.
                    return _tag;
                }

                return 0;
            }

            /// <summary>
            /// Delegates to the comparer form with the F# generic equality comparer. Hashing
            /// therefore agrees with Equals(WellPosition) when used as a dictionary key.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Non-WellPosition objects are never equal. Matching tags decide equality for the
            /// data-free cases, and AtPosition values compare their Positions with the given
            /// comparer.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    WellPosition wellPosition = obj as WellPosition;
                    if (wellPosition != null)
                    {
                        int num = _tag;
                        int num2 = wellPosition._tag;
                        if (num == num2)
                        {
                            if (Tag == 3)
                            {
                                AtPosition atPosition = (AtPosition)this;
                                AtPosition atPosition2 = (AtPosition)(object)wellPosition;
                                return atPosition.item.Equals(atPosition2.item, comp);
                            }

                            return true;
                        }

                        return false;
                    }

                    return false;
                }

                // Only reached when this is null. Null then equals only null.
                return (object)obj == null;
            }

            /// <summary>
            /// Gives display text for a well position. The three data-free cases become fixed
            /// labels, and AtPosition defers to Position.ToString with the same well count, which
            /// may change how the position is written.
            /// </summary>
            public string ToString(WellCount wellCount)
            {
                switch (Tag)
                {
                    case 1:
                        return "N/A";
                    case 2:
                        return "Error";
                    case 3:
                        AtPosition atPosition = (AtPosition)this;
                        return atPosition.item.ToString(wellCount);
                    // Tag 0, LoadEject, falls to default. Any tag outside 0 to 3 would also print
                    // "Load/Eject".
                    default:
                        return "Load/Eject";
                }
            }

            /// <summary>
            /// The typed equality. For AtPosition it compares positions with Position.Equals and no
            /// comparer. A null argument gives false.
            /// </summary>
            public bool Equals(WellPosition obj)
            {

                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        if (num == num2)
                        {
                            if (Tag == 3)
                            {
                                AtPosition atPosition = (AtPosition)this;
                                AtPosition atPosition2 = (AtPosition)(object)obj;
                                return atPosition.item.Equals(atPosition2.item);
                            }

                            return true;
                        }

                        return false;
                    }

                    return false;
                }

                return (object)obj == null;
            }

            /// <summary>
            /// Any non-WellPosition argument, null included, gives false before the typed Equals is
            /// reached.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                WellPosition wellPosition = obj as WellPosition;
                if (wellPosition != null)
                {
                    return Equals(wellPosition);
                }

                return false;
            }

            /// <summary>
            /// The one case that carries data: a WellPosition with tag 3 that wraps a Position. The
            /// base comparison, hashing and equality methods reach its item by casting after
            /// checking the tag.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(AtPositionDebugTypeProxy))]
            public class AtPosition : WellPosition
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Position item;

                /// <summary>
                /// Chains to the base with tag 3. Every Tag == 3 check relies on this value, so it
                /// must stay in step with those branches.
                /// </summary>
                [DebuggerNonUserCode]
                internal AtPosition(Position item)
                    : base(3)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public Position Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Shown by the debugger in place of AtPosition so that the wrapped Position appears as
            /// a plain Item property.
            /// </summary>
            [SpecialName]
            internal class AtPositionDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal AtPosition _obj;

                [DebuggerNonUserCode]
                public AtPositionDebugTypeProxy(AtPosition obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public Position Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class UserCuvetteParameters : IEquatable<UserCuvetteParameters>, IStructuralEquatable, IComparable<UserCuvetteParameters>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The backing fields are internal and only the constructor sets them, so an instance
            /// can't change after it is built.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _numMeasurements;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _numAcqs;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _acqTime;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _temperature;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TemperatureLock _temperatureLock;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _pressurize;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _equilibrationTime;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _solvent;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _cuvette;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SLSParameters _slsParameters;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _postCollectionSetPoint;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _disableLaser;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _resultName;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ELSParameters _elsParameters;

            /// <summary>
            /// Every property only returns its field, and the Field index in each attribute runs 0
            /// to 13 in the same order as the constructor arguments and the CompareTo chain.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int numMeasurements
            {
                get
                {
                    return _numMeasurements;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int numAcqs
            {
                get
                {
                    return _numAcqs;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double acqTime
            {
                get
                {
                    return _acqTime;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double temperature
            {
                get
                {
                    return _temperature;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public TemperatureLock temperatureLock
            {
                get
                {
                    return _temperatureLock;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public bool pressurize
            {
                get
                {
                    return _pressurize;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double equilibrationTime
            {
                get
                {
                    return _equilibrationTime;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public string solvent
            {
                get
                {
                    return _solvent;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public string cuvette
            {
                get
                {
                    return _cuvette;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public SLSParameters slsParameters
            {
                get
                {
                    return _slsParameters;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpOption<double> postCollectionSetPoint
            {
                get
                {
                    return _postCollectionSetPoint;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public bool disableLaser
            {
                get
                {
                    return _disableLaser;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public string resultName
            {
                get
                {
                    return _resultName;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public ELSParameters elsParameters
            {
                get
                {
                    return _elsParameters;
                }
            }

            /// <summary>
            /// Stores each argument unchanged, with no checks. Null strings, null option (None) and
            /// out-of-range numbers are all accepted as given.
            /// </summary>
            public UserCuvetteParameters(int numMeasurements, int numAcqs, double acqTime, double temperature, TemperatureLock temperatureLock, bool pressurize, double equilibrationTime, string solvent, string cuvette, SLSParameters slsParameters, FSharpOption<double> postCollectionSetPoint, bool disableLaser, string resultName, ELSParameters elsParameters)
            {
                _numMeasurements = numMeasurements;
                _numAcqs = numAcqs;
                _acqTime = acqTime;
                _temperature = temperature;
                _temperatureLock = temperatureLock;
                _pressurize = pressurize;
                _equilibrationTime = equilibrationTime;
                _solvent = solvent;
                _cuvette = cuvette;
                _slsParameters = slsParameters;
                _postCollectionSetPoint = postCollectionSetPoint;
                _disableLaser = disableLaser;
                _resultName = resultName;
                _elsParameters = elsParameters;
            }

            /// <summary>
            /// Prints every field with F# structural "%+A" formatting, so nested parameter objects
            /// and the option show in full.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserCuvetteParameters, string>>(new PrintfFormat<FSharpFunc<UserCuvetteParameters, string>, Unit, string, string, UserCuvetteParameters>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A lexicographic comparison in field order: numMeasurements, numAcqs, acqTime,
            /// temperature, temperatureLock, pressurize, equilibrationTime, solvent, cuvette,
            /// slsParameters, postCollectionSetPoint, disableLaser, resultName, elsParameters. The
            /// first unequal field decides. For example, if only numAcqs differs, 5 against 3, the
            /// result is 1 and later fields are never read.
            /// </summary>
            public int CompareTo(UserCuvetteParameters obj)
            {
                if (this != null)
                {
                    if ((object)obj != null)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        int num = _numMeasurements;
                        int num2 = obj._numMeasurements;
                        int num3;
                        // (a>b) minus (a<b) gives exactly -1, 0 or 1. Unlike subtracting the two
                        // ints, it can't overflow on extreme values.
                        if ((num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0)) != 0)
                        {
                            return num3;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        num = _numAcqs;
                        num2 = obj._numAcqs;
                        int num4;
                        if ((num4 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0)) != 0)
                        {
                            return num4;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num5;
                        // Doubles go through F# generic comparison rather than a plain less-than,
                        // so the ordering follows F# comparison rules for floating-point values.
                        if ((num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, _acqTime, obj._acqTime)) != 0)
                        {
                            return num5;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num6;
                        if ((num6 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, _temperature, obj._temperature)) != 0)
                        {
                            return num6;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num7;
                        // A nested comparison with the generic comparer. It throws if this
                        // record's temperatureLock is null, and the same holds for slsParameters
                        // and elsParameters below.
                        if ((num7 = _temperatureLock.CompareTo(obj._temperatureLock, genericComparer)) != 0)
                        {
                            return num7;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        bool flag = _pressurize;
                        bool flag2 = obj._pressurize;
                        int num8;
                        // Booleans compare as 0 or 1, so false sorts before true.
                        if ((num8 = (flag ? 1 : 0) - (flag2 ? 1 : 0)) != 0)
                        {
                            return num8;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num9;
                        if ((num9 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, _equilibrationTime, obj._equilibrationTime)) != 0)
                        {
                            return num9;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num10;
                        // Ordinal, culture-free comparison of the character codes. A null string
                        // sorts before any non-null one.
                        if ((num10 = string.CompareOrdinal(_solvent, obj._solvent)) != 0)
                        {
                            return num10;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num11;
                        if ((num11 = string.CompareOrdinal(_cuvette, obj._cuvette)) != 0)
                        {
                            return num11;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num12;
                        if ((num12 = _slsParameters.CompareTo(obj._slsParameters, genericComparer)) != 0)
                        {
                            return num12;
                        }

                        int num13;
                        // F# option comparison: None sorts before any Some, and two Some values
                        // compare their doubles.
                        if ((num13 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(LanguagePrimitives.GenericComparer, _postCollectionSetPoint, obj._postCollectionSetPoint)) != 0)
                        {
                            return num13;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        flag = _disableLaser;
                        flag2 = obj._disableLaser;
                        int num14;
                        if ((num14 = (flag ? 1 : 0) - (flag2 ? 1 : 0)) != 0)
                        {
                            return num14;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num15;
                        if ((num15 = string.CompareOrdinal(_resultName, obj._resultName)) != 0)
                        {
                            return num15;
                        }

                        genericComparer = LanguagePrimitives.GenericComparer;
                        // The last field's result is returned directly, so records that match in
                        // all fourteen fields compare as 0.
                        return _elsParameters.CompareTo(obj._elsParameters, genericComparer);
                    }

                    // A non-null record sorts after null. Both-null gives 0 and null against a
                    // record gives -1.
                    return 1;
                }

                if ((object)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Casts and delegates. A different non-null type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((UserCuvetteParameters)obj);
            }
        }
    }
}
