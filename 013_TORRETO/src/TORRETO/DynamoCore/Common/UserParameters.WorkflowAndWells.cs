/*
 * Defines two fixed-choice types and a record that ties a plate position to a solvent and
 * SlsParameters, plus the start of UserDefinedParam. Workflow has the six cases listed in its
 * Tags, and WellSealant has three. Each case is one shared static instance built from an integer
 * tag. IsX checks, equality, hashing and ordering all read only that tag. WellParameters orders
 * its fields in the sequence well, solvent, then SlsParameters, and combines their hashes in the
 * reverse sequence. Display and debug text come from F# core structured printf formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using TORRETO.DynamoCore.Instrument;


namespace TORRETO.DynamoCore.Common
{
    using Microsoft.FSharp.Core;

    public static partial class UserParameters
    {
        public sealed partial class Workflow : IEquatable<Workflow>, IStructuralEquatable, IComparable<Workflow>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag numbers for each case. They must match the integers passed to the constructor
            /// for the cached instances below and the values tested by the IsX properties, because
            /// ordering and hashing use these numbers directly: Size (0) sorts before PlateSls (5).
            /// </summary>
            public static class Tags { public const int Size = 0; public const int MolarMass = 1; public const int ParticleConcentration = 2; public const int Els = 3; public const int ElsAndParticleConcentration = 4; public const int PlateSls = 5; }
            /// <summary>
            /// Internal, so outside code reaches cases through the static properties. The tag is
            /// stored as given, with no range check.
            /// </summary>
            [DebuggerNonUserCode]
            internal Workflow(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// One shared instance for the Size case. The Size property returns it, so every caller
            /// gets the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_Size = new Workflow(0);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Workflow Size => _unique_Size;

            /// <summary>
            /// True only when the tag is 0, the value of Tags.Size.
            /// </summary>
            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSize
            {
                [DebuggerNonUserCode]
                get { return Tag == 0; }
            }

            /// <summary>
            /// MolarMass follows the same pattern as Size: one cached instance, carrying tag 1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_MolarMass = new Workflow(1);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Workflow MolarMass => _unique_MolarMass;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMolarMass
            {
                [DebuggerNonUserCode]
                get { return Tag == 1; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_ParticleConcentration = new Workflow(2);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Workflow ParticleConcentration => _unique_ParticleConcentration;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsParticleConcentration
            {
                [DebuggerNonUserCode]
                get { return Tag == 2; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_Els = new Workflow(3);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Workflow Els => _unique_Els;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEls
            {
                [DebuggerNonUserCode]
                get { return Tag == 3; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_ElsAndParticleConcentration = new Workflow(4);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Workflow ElsAndParticleConcentration => _unique_ElsAndParticleConcentration;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsElsAndParticleConcentration
            {
                [DebuggerNonUserCode]
                get { return Tag == 4; }
            }

            /// <summary>
            /// PlateSls carries the highest tag, so it sorts after every other case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_PlateSls = new Workflow(5);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Workflow PlateSls => _unique_PlateSls;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPlateSls
            {
                [DebuggerNonUserCode]
                get { return Tag == 5; }
            }

            /// <summary>
            /// The tag is the only state the members below use. Comparisons and hashes read the
            /// backing _tag directly.
            /// </summary>
            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return _tag; }
            }

            /// <summary>
            /// Debugger text, produced with a different F# format string from the one ToString
            /// uses.
            /// </summary>
            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Workflow, string>, Unit, string, string, string>("%+0.8A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Builds the F# structured text for the case by invoking PrintFormatToString with the
            /// %+A format.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Workflow, string>, Unit, string, string, Workflow>("%+A")).Invoke(
                    this);

            /// <summary>
            /// Orders cases by tag, with null before any instance. For example, Els (3) compared
            /// with Size (0) returns 1, compared with PlateSls (5) returns -1, and compared with a
            /// null obj returns 1.
            /// </summary>
            public int CompareTo(Workflow? obj)
            {
                if (this is not null)
                {
                    if (obj is not null)
                    {
                        var tag = _tag;
                        var obj2 = obj._tag;
                        if (tag == obj2)
                        {
                            return 0;
                        }

                        // Maps any tag difference to -1 or 1 instead of returning the raw
                        // difference.
                        return tag < obj2 ? -1 : 1;
                    }

                    return 1;
                }

                return obj is not null ? -1 : 0;
            }

            /// <summary>
            /// obj must be a Workflow or null. Any other type makes the cast throw
            /// InvalidCastException instead of producing a result.
            /// </summary>
            public int CompareTo(object? obj) => CompareTo((Workflow?) obj);

            /// <summary>
            /// Same tag ordering as CompareTo(Workflow). comp is not consulted, because comparing
            /// two integers needs no element comparer.
            /// </summary>
            public int CompareTo(object? obj, IComparer comp)
            {
                // The cast runs before any test, so a non-Workflow obj throws InvalidCastException
                // here as well.
                var self = (Workflow?) obj;
                if (this is not null)
                {
                    if ((Workflow?) obj is not null)
                    {
                        var tag = _tag;
                        var obj2 = self!._tag;
                        if (tag == obj2)
                        {
                            return 0;
                        }

                        return tag < obj2 ? -1 : 1;
                    }

                    return 1;
                }

                return (Workflow?) obj is not null ? -1 : 0;
            }

            /// <summary>
            /// The hash is the tag itself, so ElsAndParticleConcentration hashes to 4. This matches
            /// Equals, which also compares tags only.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return this is not null ? _tag : 0;
            }

            /// <summary>
            /// Routes through the structural overload with the F# generic equality comparer, which
            /// gives the same tag value.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// True only for another Workflow with the same tag. A null obj or any other type gives
            /// false.
            /// </summary>
            public bool Equals(object? obj, IEqualityComparer comp)
            {
                if (this is not null)
                {
                    return obj is Workflow workflow && _tag == workflow._tag;
                }

                return obj is null;
            }

            /// <summary>
            /// Compares tags rather than references, so an instance made through the internal
            /// constructor equals the cached case that has the same tag.
            /// </summary>
            public bool Equals(Workflow? obj)
            {
                if (this is not null)
                {
                    return obj is not null && _tag == obj._tag;
                }

                return obj is null;
            }

            /// <summary>
            /// A null or non-Workflow argument gives false before the typed Equals runs.
            /// </summary>
            public sealed override bool Equals(object? obj)
            {
                return obj is Workflow workflow ? Equals(workflow) : false;
            }
        }

        /// <summary>
        /// A three-case choice type built the same way as Workflow: cached instances per tag, IsX
        /// checks, and ordering, hashing and equality by tag alone. The debugger shows the output
        /// of __DebugDisplay without quotes.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class WellSealant : IEquatable<WellSealant>, IStructuralEquatable, IComparable<WellSealant>,
            IComparable, IStructuralComparable
        {
            /// <summary>
            /// Tag values are NoSealant 0, SealingTape 1 and Oil 2. They must stay in step with the
            /// constructor arguments of the cached instances and the IsX checks. They also set the
            /// sort order, so NoSealant sorts first.
            /// </summary>
            public static class Tags { public const int NoSealant = 0; public const int SealingTape = 1; public const int Oil = 2; }
            /// <summary>
            /// The only state. It is readonly, so a case never changes after construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            [DebuggerNonUserCode]
            internal WellSealant(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// One shared instance per case. The public properties return these instead of creating
            /// new objects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellSealant _unique_NoSealant = new WellSealant(0);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WellSealant NoSealant => _unique_NoSealant;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNoSealant
            {
                [DebuggerNonUserCode]
                get { return Tag == 0; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellSealant _unique_SealingTape = new WellSealant(1);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WellSealant SealingTape => _unique_SealingTape;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSealingTape
            {
                [DebuggerNonUserCode]
                get { return Tag == 1; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellSealant _unique_Oil = new WellSealant(2);

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WellSealant Oil => _unique_Oil;

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOil
            {
                [DebuggerNonUserCode]
                get { return Tag == 2; }
            }

            [SpecialName, DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return _tag; }
            }

            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<WellSealant, string>, Unit, string,
                        string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<WellSealant, string>, Unit, string, string,
                        WellSealant>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by tag with null first. For example, Oil compared with SealingTape returns 1
            /// because 2 &gt; 1.
            /// </summary>
            public int CompareTo(WellSealant? obj)
            {
                if (this is not null)
                {
                    if (obj is not null)
                    {
                        var tag = _tag;
                        var obj2 = obj._tag;
                        if (tag == obj2)
                        {
                            return 0;
                        }

                        return tag < obj2 ? -1 : 1;
                    }

                    return 1;
                }

                return obj is not null ? -1 : 0;
            }

            /// <summary>
            /// Requires a WellSealant or null. Any other type makes the cast throw
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object? obj) => CompareTo((WellSealant?) obj);

            public int CompareTo(object? obj, IComparer comp)
            {
                // The cast runs before the null checks, so a wrong-typed obj throws before any
                // comparison.
                var self = (WellSealant?) obj;
                if (this is not null)
                {
                    if ((WellSealant?) obj is not null)
                    {
                        var tag = _tag;
                        var obj2 = self!._tag;
                        if (tag == obj2)
                        {
                            return 0;
                        }

                        return tag < obj2 ? -1 : 1;
                    }

                    return 1;
                }

                return (WellSealant?) obj is not null ? -1 : 0;
            }

            /// <summary>
            /// The hash equals the tag, so Oil hashes to 2, consistent with tag-only equality.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                return this is not null ? _tag : 0;
            }

            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Equal only to another WellSealant with the same tag. Other types and null give
            /// false.
            /// </summary>
            public bool Equals(object? obj, IEqualityComparer comp)
            {
                if (this is not null)
                {
                    return obj is WellSealant workflow && _tag == workflow._tag;
                }

                return obj is null;
            }

            public bool Equals(WellSealant? obj)
            {
                if (this is not null)
                {
                    return obj is not null && _tag == obj._tag;
                }

                return obj is null;
            }

            public sealed override bool Equals(object? obj)
            {
                return obj is WellSealant workflow ? Equals(workflow) : false;
            }
        }


        /// <summary>
        /// Record of a plate position, a solvent and SlsParameters. Equality, hashing and ordering
        /// cover all three fields.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class WellParameters : IEquatable<WellParameters>, IStructuralEquatable, IComparable<WellParameters>,
            IComparable, IStructuralComparable
        {
            /// <summary>
            /// The constructor sets all three backing fields. The lowercase properties below expose
            /// them as record fields 0, 1 and 2.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PlateTypes.Position _well;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Solvents.Solvent _solvent;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal SlsParameters _slsParameters;

            [SpecialName]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public PlateTypes.Position well => _well;

            [SpecialName]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public Solvents.Solvent solvent => _solvent;

            [SpecialName]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public SlsParameters slsParameters => _slsParameters;

            /// <summary>
            /// Stores the arguments without checks. Equals and the structural CompareTo and
            /// GetHashCode call methods on each field, so those members need non-null fields.
            /// </summary>
            public WellParameters(PlateTypes.Position well, Solvents.Solvent solvent, SlsParameters slsParameters)
            {
                _well = well;
                _solvent = solvent;
                _slsParameters = slsParameters;
            }

            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<WellParameters, string>, Unit, string, string,
                        WellParameters>("%+A")).Invoke(this);

            /// <summary>
            /// Ordering is field by field. The well decides first, the solvent decides only when
            /// the wells tie, and SlsParameters decides only when both tie. A nonzero field result
            /// is returned unchanged. Null sorts before any instance.
            /// </summary>
            public int CompareTo(WellParameters? obj)
            {
                if (this is not null)
                {
                    if (obj is not null)
                    {
                        // Uses F# generic comparison on the positions. Any nonzero result ends the
                        // comparison.
                        int num = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(_well, obj._well);
                        if (num < 0)
                        {
                            return num;
                        }

                        if (num > 0)
                        {
                            return num;
                        }

                        int num2 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(_solvent, obj._solvent);
                        if (num2 < 0)
                        {
                            return num2;
                        }

                        if (num2 > 0)
                        {
                            return num2;
                        }

                        return
                            Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(_slsParameters, obj._slsParameters);
                    }

                    return 1;
                }

                return obj is not null ? -1 : 0;
            }

            /// <summary>
            /// Requires a WellParameters or null. Any other type makes the cast throw.
            /// </summary>
            public int CompareTo(object? obj) => CompareTo((WellParameters?) obj);

            /// <summary>
            /// Same field order as the typed overload, but passes comp down to each field's
            /// structural CompareTo instead of using the generic comparer.
            /// </summary>
            public int CompareTo(object? obj, IComparer comp)
            {
                var self = (WellParameters?) obj;
                if (this is not null)
                {
                    if ((WellParameters?) obj is not null)
                    {
                        int num = _well.CompareTo(self!._well!, comp);
                        if (num < 0)
                        {
                            return num;
                        }

                        if (num > 0)
                        {
                            return num;
                        }

                        int num2 = _solvent.CompareTo(self._solvent!, comp);
                        if (num2 < 0)
                        {
                            return num2;
                        }

                        if (num2 > 0)
                        {
                            return num2;
                        }

                        // The last field's result is the final answer, including 0 when all three
                        // fields tie.
                        return _slsParameters.CompareTo(self._slsParameters!, comp);
                    }

                    return 1;
                }

                return (WellParameters?) obj is not null ? -1 : 0;
            }

            /// <summary>
            /// Folds the field hashes in reverse order, SlsParameters first and well last. Each
            /// step computes the constant plus the field hash plus num*64 plus num/4. For example,
            /// a running num of 8 contributes 512 + 2 = 514 to the next step. num/4 truncates
            /// toward zero, and int overflow wraps unless checked arithmetic is enabled.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is not null)
                {
                    // The first step starts from 0, so the shift terms add nothing and num becomes
                    // the constant plus the SlsParameters hash.
                    var num = -1640531527 + _slsParameters.GetHashCode(comp) + 0 * 64 + 0 / 4;
                    num = -1640531527 + _solvent.GetHashCode(comp) + num * 64 + num / 4;
                    return -1640531527 + _well.GetHashCode(comp) + num * 64 + num / 4;
                }

                return 0;
            }

            /// <summary>
            /// Uses the F# generic equality comparer so the parameterless hash matches the
            /// structural one.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Fields are compared with their own Equals, not through comp. The first field that
            /// differs, checked in the order well, solvent, SlsParameters, makes the result false.
            /// </summary>
            public bool Equals(object? obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }

                if (!(obj is WellParameters wellParameters))
                {
                    return false;
                }

                if (!_well.Equals(wellParameters._well))
                {
                    return false;
                }

                if (!_solvent.Equals(wellParameters._solvent))
                {
                    return false;
                }

                return _slsParameters.Equals(wellParameters._slsParameters);
            }

            /// <summary>
            /// Same field-by-field check as the structural overload. A null obj is unequal to any
            /// instance.
            /// </summary>
            public bool Equals(WellParameters? obj)
            {
                if (this == null)
                {
                    return obj == null;
                }

                if (obj == null)
                {
                    return false;
                }

                if (!_well.Equals(obj._well))
                {
                    return false;
                }

                if (!_solvent.Equals(obj._solvent))
                {
                    return false;
                }

                return _slsParameters.Equals(obj._slsParameters);
            }

            /// <summary>
            /// A null or different-typed argument gives false without reaching the field checks.
            /// </summary>
            public sealed override bool Equals(object? obj)
            {
                return obj is WellParameters wellParameters && Equals(wellParameters);
            }
        }


        [Serializable]
        public sealed partial class UserDefinedParam : IEquatable<UserDefinedParam>, IStructuralEquatable, IComparable<UserDefinedParam>,
            IComparable, IStructuralComparable
        {
            /// <summary>
            /// mr, ms and mt are the backing fields. Only mr is read here, through name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string mr;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string ms;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string mt;

            /// <summary>
            /// name returns mr, and the CompilationMapping attribute marks it as record field 0.
            /// </summary>
            [SpecialName]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string name => mr;
        }
    }    
}
