/*
 * Defines two value types for stored experiments: Workflow, a closed set of five cases identified
 * by an integer tag, and Experiment, an immutable record of id, name, date, instrument type and a
 * workflow value. Both types use value semantics instead of reference identity: Equals,
 * GetHashCode and CompareTo look only at tags or field contents. Workflow cases are shared
 * singletons read through static properties, and Experiment orders its fields in a fixed sequence
 * so lists of experiments sort deterministically.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using Microsoft.FSharp.Core.CompilerServices;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;
using UserParametersWorkflow = TORRETO.DynamoCore.Common.UserParameters.Workflow;

namespace TORRETO.Dynamo.Management.Storage
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Experiments
    {
        /// <summary>
        /// Each case is one shared instance holding only an integer tag, so two Workflow values are
        /// equal exactly when their tags match, and ordering follows tag order from Size (0) to
        /// ElsAndParticleConcentration (4).
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Workflow : IEquatable<Workflow>, IStructuralEquatable, IComparable<Workflow>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These constants match the tag values passed to the constructor below and tested by
            /// the Is* properties; changing one without the others breaks case checks.
            /// </summary>
            public static class Tags { public const int Size = 0; public const int MolarMass = 1; public const int ParticleConcentration = 2; public const int Els = 3; public const int ElsAndParticleConcentration = 4; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// One cached instance per case; the public static properties return these, so reading
            /// Size twice gives the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_Size = new Workflow(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_MolarMass = new Workflow(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_ParticleConcentration = new Workflow(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_Els = new Workflow(3);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Workflow _unique_ElsAndParticleConcentration = new Workflow(4);


            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static Workflow Size => _unique_Size;

            /// <summary>
            /// Each Is* property tests the tag, not reference identity, so it also holds for any
            /// separately built instance carrying the same tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSize
            {
                [DebuggerNonUserCode]
                get => Tag == 0;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static Workflow MolarMass => _unique_MolarMass;

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMolarMass
            {
                [DebuggerNonUserCode]
                get => Tag == 1;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static Workflow ParticleConcentration => _unique_ParticleConcentration;

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsParticleConcentration
            {
                [DebuggerNonUserCode]
                get => Tag == 2;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static Workflow Els => _unique_Els;

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEls
            {
                [DebuggerNonUserCode]
                get => Tag == 3;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static Workflow ElsAndParticleConcentration => _unique_ElsAndParticleConcentration;

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsElsAndParticleConcentration
            {
                [DebuggerNonUserCode]
                get => Tag == 4;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get => _tag;
            }

            /// <summary>
            /// The constructor is internal and checks nothing, so a tag outside 0..4 would produce
            /// a value that matches no Is* property but still compares by tag.
            /// </summary>
            [DebuggerNonUserCode]
            internal Workflow(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Feeds the DebuggerDisplay attribute on the class, using FSharp.Core structured
            /// formatting to render the case in the debugger.
            /// </summary>
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Workflow, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses FSharp.Core's "%+A" structured formatting, which prints the case by name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Workflow, string>, Unit, string, string, Workflow>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A null argument sorts before any case, so a non-null value compared with null
            /// returns 1.
            /// </summary>
            public int CompareTo(Workflow obj)
            {
                if (this == null)
                {
                    if (obj != null)
                    {
                        return -1;
                    }

                    return 0;
                }

                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    // Tags run from 0 to 4, so the difference cannot overflow; for example Size
                    // against Els gives 0 - 3 = -3, placing Size first.
                    return tag - tag2;
                }

                return 1;
            }

            /// <summary>
            /// A non-Workflow argument makes the cast throw InvalidCastException; null casts to
            /// null and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Workflow)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, with null sorting first and equal tags
            /// returning 0.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Workflow obj2 = (Workflow)obj;
                if (this == null)
                {
                    if ((Workflow)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                if ((Workflow)obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj2._tag;
                    if (tag == tag2)
                    {
                        return 0;
                    }

                    return tag - tag2;
                }

                return 1;
            }

            /// <summary>
            /// The hash is the tag itself, so Els hashes to 3 for any comparer, which keeps it
            /// consistent with the tag-based Equals.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }

                return _tag;
            }

            /// <summary>
            /// Routes through the comparer overload so both hash paths give the same value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Any object that is not a Workflow, including null, is unequal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return (object)null == obj;
                }

                if (obj is Workflow workflow)
                {
                    int tag = _tag;
                    int tag2 = workflow._tag;
                    return tag == tag2;
                }

                return false;
            }

            public bool Equals(Workflow obj)
            {
                if (this == null)
                {
                    return (object)null == obj;
                }

                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }

                return false;
            }

            /// <summary>
            /// Delegates to the typed Equals, so equality depends only on the tag.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is Workflow other)
                {
                    return Equals(other);
                }

                return false;
            }
        }

        /// <summary>
        /// Immutable experiment record; all five fields are set once in the constructor and take
        /// part in Equals and CompareTo.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Experiment : IEquatable<Experiment>, IStructuralEquatable, IComparable<Experiment>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields: xo holds Id, xp name, xq date, xr workflow and xs instrumentType;
            /// note that xr and xs are not in constructor argument order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int xo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string xp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal long xq;

            /// <summary>
            /// Holds the workflow of the UserParameters type, not the Workflow union declared
            /// above.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UserParametersWorkflow xr;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentType xs;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int Id => xo;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string name => xp;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public long date => xq;

            /// <summary>
            /// The mapping indices set the record's field order: Id, name, date, instrumentType,
            /// workflow.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public InstrumentType instrumentType => xs;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public UserParametersWorkflow workflow => xr;

            /// <summary>
            /// Copies arguments without validation; a null name is stored as is and handled by the
            /// string comparisons and equality below.
            /// </summary>
            public Experiment(int id, string name, long date, InstrumentType instrumentType, UserParametersWorkflow workflow)
            {
                xo = id;
                xp = name;
                xq = date;
                xs = instrumentType;
                xr = workflow;
            }

            /// <summary>
            /// Renders all record fields via FSharp.Core's "%+A" structured formatting.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Experiment, string>, Unit, string, string, Experiment>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares field by field and returns the first nonzero result, so Id dominates, then
            /// name, date, instrument type and workflow.
            /// </summary>
            public int CompareTo(Experiment obj)
            {
                if (this == null)
                {
                    if (obj != null)
                    {
                        return -1;
                    }

                    return 0;
                }

                if (obj != null)
                {
                    // Two experiments with Ids 3 and 7 are ordered by Id alone; later fields are
                    // consulted only when Ids tie.
                    int num = Operators.Compare<int>(xo, obj.xo);
                    if (num != 0)
                    {
                        return num;
                    }

                    // FSharp.Core generic comparison orders strings ordinally, so uppercase
                    // letters sort before lowercase ones.
                    num = Operators.Compare<string>(xp, obj.xp);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = Operators.Compare<long>(xq, obj.xq);
                    if (num != 0)
                    {
                        return num;
                    }

                    // Instrument type uses its own CompareTo, which is why xs sits fourth in the
                    // chain although its backing field is declared last.
                    num = xs.CompareTo(obj.xs);
                    if (num != 0)
                    {
                        return num;
                    }

                    // Last tiebreaker; a zero here means all five fields compare equal.
                    return Operators.Compare<UserParametersWorkflow>(xr, obj.xr);
                }

                // A null argument sorts first, so a non-null experiment compared with null returns
                // 1.
                return 1;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Experiment)obj);
            }

            /// <summary>
            /// Applies the same five-step field order as the typed overload.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Experiment obj2 = (Experiment)obj;
                if (this == null)
                {
                    if ((Experiment)obj != null)
                    {
                        return -1;
                    }

                    return 0;
                }

                if ((Experiment)obj != null)
                {
                    int num = Operators.Compare<int>(xo, obj2.xo);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = Operators.Compare<string>(xp, obj2.xp);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = Operators.Compare<long>(xq, obj2.xq);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = xs.CompareTo(obj2.xs);
                    if (num != 0)
                    {
                        return num;
                    }

                    return Operators.Compare<UserParametersWorkflow>(xr, obj2.xr);
                }

                return 1;
            }

            /// <summary>
            /// Folds fields in the order workflow, date, name, Id, each step mixing the running
            /// value by shifts before adding the next field's hash. Instrument type is not folded
            /// in; equal records still get equal hashes because they agree on every field that is.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }

                // Starting from zero, the first step reduces to the constant plus the workflow
                // hash, since both shift terms are 0.
                int num = 0;
                num = -1640531527 + comp.GetHashCode(xr) + ((num << 6) + (num >> 2));
                long num2 = xq;
                // The 64-bit date is folded into 32 bits by XORing its high half onto its low
                // half: a date of 1L << 32 gives 0x1_0000_0001, which truncates to 1.
                num = -1640531527 + (int)(num2 ^ (num2 >> 32)) + ((num << 6) + (num >> 2));
                num = -1640531527 + comp.GetHashCode(xp) + ((num << 6) + (num >> 2));
                // Id is mixed last; the result is allowed to wrap around in unchecked integer
                // arithmetic.
                return -1640531527 + comp.GetHashCode(xo) + ((num << 6) + (num >> 2));
            }

            /// <summary>
            /// Uses FSharp.Core's generic equality comparer so that this hash agrees with the
            /// structural comparer overload.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares Id, name and date directly, then routes instrument type and workflow
            /// through the supplied comparer, stopping at the first mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return (object)null == obj;
                }

                if (obj is Experiment experiment)
                {
                    // string.Equals is ordinal and treats two null names as equal.
                    if (xo == experiment.xo && string.Equals(xp, experiment.xp) && xq == experiment.xq && comp.Equals(xs, experiment.xs))
                    {
                        return comp.Equals(xr, experiment.xr);
                    }

                    return false;
                }

                return false;
            }

            /// <summary>
            /// Same field checks as the comparer overload, but instrument type and workflow use
            /// object.Equals, which defers to those types' own Equals overrides.
            /// </summary>
            public bool Equals(Experiment obj)
            {
                if (this == null)
                {
                    return (object)null == obj;
                }

                if (obj != null)
                {
                    if (xo == obj.xo && string.Equals(xp, obj.xp) && xq == obj.xq && object.Equals(xs, obj.xs))
                    {
                        return object.Equals(xr, obj.xr);
                    }

                    return false;
                }

                return false;
            }

            /// <summary>
            /// Anything that is not an Experiment, including null, is unequal; otherwise it falls
            /// through to the field-by-field typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is Experiment other)
                {
                    return Equals(other);
                }

                return false;
            }
        }
    }
}
