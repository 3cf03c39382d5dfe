/*
 * Holds the immutable inputs and outputs of electrophoretic light scattering analysis: instrument
 * geometry (InstParams), sample properties (SampleParams), one spectral peak (Peak) and the
 * mobility result (MobilityCalcResult). It also holds two small views, ay and az, over the
 * ConstantCurrent and ConstantVoltage cases of EFieldParams. Each of the four sealed records
 * receives all of its values through its constructor, keeps them in internal fields and exposes
 * them through read-only properties, so only code inside the assembly can write them afterwards.
 * InstParams, SampleParams and Peak define equality and a structural hash over their fields, and
 * all four records define ordering in which null ranks below any instance. For ordering and for
 * SampleParams equality, the leading fields are compared inline and the pair is then passed to
 * static members of Els, whose return value becomes the result.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace TORRETO.Analysis
{
    /// <summary>
    /// Electrophoretic Light Scattering
    /// </summary>
    public static partial class Els
    {
        /// <summary>
        /// Parameters relating to the electric field.
        /// Much be constant current or constant voltage.
        /// </summary>
        public abstract partial class EFieldParams : System.IEquatable<Els.EFieldParams>, IStructuralEquatable, IComparable<Els.EFieldParams>, IComparable, IStructuralComparable
        {
            internal partial class ay
            {
                /// <summary>
                /// Holds the ConstantCurrent case this view reads from; it is set once by the
                /// constructor and hidden from the debugger's variable display.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Els.EFieldParams.ConstantCurrent _obj;
                /// <summary>
                /// Keeps a reference to the given case, so Item reads through to it on each access;
                /// a null obj is stored as given, and Item then throws NullReferenceException.
                /// </summary>
                [DebuggerNonUserCode]
                public ay(Els.EFieldParams.ConstantCurrent obj)
                {
                    _obj = obj;
                }
                /// <summary>
                /// The attribute arguments tag Item as field 0 of case 0 of the union.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public ConstantCurrentParams Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Returns the ConstantCurrentParams held in the wrapped case's item field.
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Same pattern as ay, but for the ConstantVoltage case: it keeps a reference to that
            /// case and exposes its payload as Item.
            /// </summary>
            [SpecialName]
            internal class az
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Els.EFieldParams.ConstantVoltage _obj;
                [DebuggerNonUserCode]
                public az(Els.EFieldParams.ConstantVoltage obj)
                {
                    _obj = obj;
                }
                /// <summary>
                /// Tagged as field 0 of case 1, the counterpart of ay's case 0 mapping.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public ConstantVoltageParams Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Parameters relating to the physical/optical configuration of the instrument.
        /// </summary>
        [System.Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class InstParams : System.IEquatable<Els.InstParams>, IStructuralEquatable, IComparable<Els.InstParams>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing field for wavelength; like ng and nh, it is written by the constructor and
            /// read by its property, by both Equals overloads and by the hash.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nf;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double ng;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nh;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double wavelength
            {
                get
                {
                    return this.nf;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double yaw
            {
                get
                {
                    return this.ng;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double pitch
            {
                get
                {
                    return this.nh;
                }
            }

            /// <summary>
            /// Stores the three values as given, with no range or NaN checks, so a NaN or negative
            /// value is kept and later affects equality and hashing.
            /// </summary>
            public InstParams(double wavelength, double yaw, double pitch)
            {
                this.nf = wavelength;
                this.ng = yaw;
                this.nh = pitch;
            }

            /// <summary>
            /// Formats the record with F#'s "%+A" structured printing; a new format object is built
            /// on every call.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Els.InstParams, string>>(new PrintfFormat<FSharpFunc<Els.InstParams, string>, Unit, string, string, Els.InstParams>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Null ranks below any instance and two nulls compare equal; when both are present the
            /// result is whatever Els.jo returns for the pair, called with a null third argument.
            /// </summary>
            public int CompareTo(Els.InstParams obj)
            {
                return (this == null) ?
                                ((obj == null) ? 0 : -1) :
                                     ((obj == null) ? 1 : Els.jo(this, obj, null));
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is some other type; a null obj casts
            /// to null, and the typed overload then returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Els.InstParams)obj);
            }

            /// <summary>
            /// Same null ranking as CompareTo(InstParams), but the caller's comp is passed to
            /// Els.jp together with both records; the cast throws InvalidCastException for a
            /// non-InstParams obj.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Els.InstParams instance = (Els.InstParams)obj;
                return (this == null) ?
                                            ((instance == null) ? 0 : -1) :
                                            ((instance == null) ? 1 : Els.jp(comp, this, instance, null));
            }

            /// <summary>
            /// A null this hashes to 0; otherwise the three fields are folded into one int, each
            /// field's hash taken from comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                else
                {
                    // The fold starts at 0 and runs in reverse declaration order: pitch, then yaw,
                    // then wavelength.
                    int num = 0;
                    // Each step adds the field's hash to the running value shifted left by 6 plus
                    // shifted right by 2, then adds the constant; starting from 0, this first step
                    // is just the constant plus the hash of pitch. Sums wrap on overflow in the
                    // default unchecked context, and >> on int keeps the sign bit.
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nh) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.ng) + ((num << 6) + (num >> 2)));
                    // Wavelength is mixed in last, and the result of this step is returned
                    // directly.
                    return -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nf) + ((num << 6) + (num >> 2)));
                }
            }

            /// <summary>
            /// Goes through the structural overload with
            /// LanguagePrimitives.GenericEqualityComparer, so Dictionary and HashSet see the same
            /// value that structural hashing with that comparer gives.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// comp is not used here: the fields are compared with ==, so a NaN field never
            /// matches, and an obj that is null or of another type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }
                else
                {
                    Els.InstParams x = obj as Els.InstParams;
                    // The && chain compares wavelength, yaw and pitch in that order and stops at
                    // the first mismatch.
                    return (x != null) && (this.nf == x.nf) && (this.ng == x.ng) && (this.nh == x.nh);
                }
            }

            /// <summary>
            /// Compares all three fields with ==, stopping at the first difference; under == a NaN
            /// field fails to match even the same record's own value.
            /// </summary>
            public bool Equals(Els.InstParams obj)
            {
                return (this == null) ?
                                    obj == null :
                                         ((obj != null) && (this.nf == obj.nf) && (this.ng == obj.ng) && (this.nh == obj.nh));
            }

            /// <summary>
            /// Returns false for null or a non-InstParams obj before the typed Equals is reached.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Els.InstParams x = obj as Els.InstParams;
                return (x != null) && Equals(x);
            }
        }

        /// <summary>
        /// Parameters relating to the sample.
        /// </summary>
        [System.Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class SampleParams : System.IEquatable<Els.SampleParams>, IStructuralEquatable, IComparable<Els.SampleParams>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields ni through no hold the seven constructor values in order:
            /// temperature, n, viscosity, rh, solventDielectricConstant, ionicStrength and
            /// zetaPotentialModel.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double ni;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nj;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nk;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nl;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nm;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nn;

            /// <summary>
            /// The only field that is not a double; the hash converts it with an int cast instead
            /// of hashing it through comp, and Equals compares it with ==.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Els.ZetaModel no;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double temperature
            {
                get
                {
                    return this.ni;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double n
            {
                get
                {
                    return this.nj;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double viscosity
            {
                get
                {
                    return this.nk;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double rh
            {
                get
                {
                    return this.nl;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double solventDielectricConstant
            {
                get
                {
                    return this.nm;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double ionicStrength
            {
                get
                {
                    return this.nn;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public Els.ZetaModel zetaPotentialModel
            {
                get
                {
                    return this.no;
                }
            }

            // The other pieces of Els read the fields under these names.
            internal double refractiveIndex => this.nj;
            /// <summary>
            /// These add no data and only alias existing backing fields: refractiveIndex reads the
            /// same field as n, nRelPerm the same as viscosity, hydrodynamicRadius the same as rh,
            /// dispersantRelPerm the same as solventDielectricConstant, ionConcentration the same
            /// as ionicStrength and zetaModel the same as zetaPotentialModel. Moving a constructor
            /// argument to another field therefore changes both names at once.
            /// </summary>
            internal double nRelPerm => this.nk;
            internal double hydrodynamicRadius => this.nl;
            internal double dispersantRelPerm => this.nm;
            internal double ionConcentration => this.nn;
            internal Els.ZetaModel zetaModel => this.no;

            /// <summary>
            /// Assigns the arguments to ni through no in parameter order with no validation; six
            /// arguments share the type double, so two swapped arguments still compile.
            /// </summary>
            public SampleParams(double temperature, double n, double viscosity, double rh, double solventDielectricConstant, double ionicStrength, Els.ZetaModel zetaPotentialModel)
            {
                this.ni = temperature;
                this.nj = n;
                this.nk = viscosity;
                this.nl = rh;
                this.nm = solventDielectricConstant;
                this.nn = ionicStrength;
                this.no = zetaPotentialModel;
            }

            /// <summary>
            /// Uses the same "%+A" structured formatting as InstParams, so all seven properties
            /// appear in the text.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Els.SampleParams, string>>(new PrintfFormat<FSharpFunc<Els.SampleParams, string>, Unit, string, string, Els.SampleParams>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by temperature first; n is compared only when the temperatures tie, and when
            /// n is not lower the pair and that n result go to Els.jr, whose value is returned.
            /// </summary>
            public int CompareTo(Els.SampleParams obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Used only in the NaN fallback below; plain <, > and == settle every
                        // comparison between two ordinary doubles.
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        double num = this.ni;
                        double y = obj.ni;
                        // Example: temperatures 20 and 25 give -1 at the first test, and the
                        // method returns at once; 25 against 20 gives 1. The last branch runs only
                        // when none of <, > or == holds, which for doubles means at least one
                        // value is NaN, and the generic comparer then decides.
                        int num2 = (num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(genericComparer, num, y)));
                        int res = num2;
                        if (res < 0)
                        {
                            return res;
                        }
                        else
                        {
                            if (res > 0)
                            {
                                return res;
                            }
                            else
                            {
                                // The comparer is read again from the same property before the
                                // second field is compared.
                                genericComparer = LanguagePrimitives.GenericComparer;
                                num = this.nj;
                                y = obj.nj;
                                num2 = ((num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(genericComparer, num, y))));
                                int num3 = num2;
                                // Only a negative result returns here; a result of 0 or 1 is
                                // passed on to Els.jr, so a greater n does not end the comparison
                                // inside this method.
                                if (num3 < 0)
                                {
                                    return num3;
                                }
                                else
                                {
                                    return Els.jr(this, obj, num3, null);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-null record ranks above a null obj.
                        return 1;
                    }
                }
                else
                {
                    // A null this ranks below any record and ties with a null obj.
                    return (obj == null) ? 0 : -1;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Els.SampleParams)obj);
            }

            /// <summary>
            /// Same cascade as CompareTo(SampleParams), but both NaN fallbacks and the call to
            /// Els.jt use the caller's comp instead of the generic comparer; the cast throws
            /// InvalidCastException for a non-SampleParams obj.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Els.SampleParams instance = (Els.SampleParams)obj;
                if (this != null)
                {
                    if (instance != null)
                    {
                        double num = this.ni;
                        double y = instance.ni;
                        int num2 = (num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(comp, num, y)));
                        int res = num2;
                        if (res < 0)
                        {
                            return res;
                        }
                        else
                        {
                            if (res > 0)
                            {
                                return res;
                            }
                            else
                            {
                                num = this.nj;
                                y = instance.nj;
                                num2 = (num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(comp, num, y)));
                                int num3 = num2;
                                if (num3 < 0)
                                {
                                    return num3;
                                }
                                else
                                {
                                    return Els.jt(comp, this, instance, num3, null);
                                }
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
                    return (instance == null) ? 0 : -1;
                }
            }

            /// <summary>
            /// A null this hashes to 0; otherwise the seven fields are folded from 0 in reverse
            /// declaration order, zetaPotentialModel first and temperature last.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    // Same shift-and-add step as InstParams; starting from 0, this step gives the
                    // constant plus (int)no, and comp plays no part in hashing the model.
                    num = -1640531527 + (((int)this.no) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nn) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nm) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nl) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nk) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nj) + ((num << 6) + (num >> 2)));
                    // Each double's hash comes from comp, and temperature is mixed in last.
                    return -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.ni) + ((num << 6) + (num >> 2)));
                }
            }

            public sealed override int GetHashCode()
            {
                // Routes through the structural overload with F#'s generic equality comparer, like
                // the other records here.
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares all seven fields with == and ignores comp; the &amp;&amp; chain checks
            /// temperature first and stops at the first field that differs, and any NaN field makes
            /// the records unequal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }
                else
                {
                    Els.SampleParams x = obj as Els.SampleParams;
                    return (x != null) &&
                           (this.ni == x.ni) &&
                           (this.nj == x.nj) &&
                           (this.nk == x.nk) &&
                           (this.nl == x.nl) &&
                           (this.nm == x.nm) &&
                           (this.nn == x.nn) &&
                           (this.no == x.no);
                }
            }

            /// <summary>
            /// Unlike the comparer overload, this treats two NaNs as equal for temperature and n.
            /// num != num holds only for NaN, so each test passes when the values are equal or both
            /// are NaN.
            /// </summary>
            public bool Equals(Els.SampleParams obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        double num = this.ni;
                        double y = obj.ni;
                        // Example: NaN on both sides passes this test; NaN against 20 fails it,
                        // and the method falls through to return false.
                        if ((num == y) ? true : ((num != num) && (y != y)))
                        {
                            num = this.nj;
                            y = obj.nj;
                            if ((num == y) ? true : ((num != num) && (y != y)))
                            {
                                // Both leading fields matched, so the answer is whatever Els.ju
                                // returns for the pair.
                                return Els.ju(this, obj, null);
                            }
                        }
                    }
                    // Reached when obj is null or when temperature or n differs.
                    return false;
                }
                else
                {
                    // A null this equals only a null obj.
                    return obj == null;
                }
            }

            /// <summary>
            /// A null or non-SampleParams obj gives false without reaching the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Els.SampleParams x = obj as Els.SampleParams;
                return (x != null) && Equals(x);
            }
        }

        /// <summary>
        /// Record of one peak's shift, width and amplitude; its equality and hashing follow the
        /// same per-field pattern as InstParams.
        /// </summary>
        [System.Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Peak : System.IEquatable<Els.Peak>, IStructuralEquatable, IComparable<Els.Peak>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double np;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nq;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nr;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double shift
            {
                get
                {
                    return this.np;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double width
            {
                get
                {
                    return this.nq;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double amplitude
            {
                get
                {
                    return this.nr;
                }
            }

            /// <summary>
            /// Stores the arguments unchecked, so a zero or negative width or amplitude is kept as
            /// given.
            /// </summary>
            public Peak(double shift, double width, double amplitude)
            {
                this.np = shift;
                this.nq = width;
                this.nr = amplitude;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Els.Peak, string>>(new PrintfFormat<FSharpFunc<Els.Peak, string>, Unit, string, string, Els.Peak>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Null ranks below any peak and two nulls tie; otherwise the result is whatever Els.jw
            /// returns for the pair, called with a null third argument.
            /// </summary>
            public int CompareTo(Els.Peak obj)
            {
                return (this == null) ?
                                ((obj == null) ? 0 : -1) :
                                     ((obj == null) ? 1 : Els.jw(this, obj, null));
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-Peak obj; a null obj yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Els.Peak)obj);
            }

            /// <summary>
            /// Same null ranking, with the caller's comp passed to Els.jx alongside both peaks.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Els.Peak instance = (Els.Peak)obj;
                return (this == null) ?
                                            ((instance == null) ? 0 : -1) :
                                            ((instance == null) ? 1 : Els.jx(comp, this, instance, null));
            }

            /// <summary>
            /// Folds amplitude, then width, then shift from a start of 0 with the same
            /// shift-and-add step as InstParams; each field's hash comes from comp, and a null this
            /// hashes to 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nr) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.nq) + ((num << 6) + (num >> 2)));
                    return -1640531527 + (GenericHashWithComparerIntrinsic(comp, this.np) + ((num << 6) + (num >> 2)));
                }
            }

            public sealed override int GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Ignores comp and compares the three fields with ==, so a NaN field never matches; a
            /// null or non-Peak obj gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                {
                    return obj == null;
                }
                else
                {
                    Els.Peak x = obj as Els.Peak;
                    return (x != null) && (this.np == x.np) && (this.nq == x.nq) && (this.nr == x.nr);
                }
            }

            /// <summary>
            /// Compares shift, width and amplitude in that order with ==, stopping at the first
            /// difference.
            /// </summary>
            public bool Equals(Els.Peak obj)
            {
                return (this == null) ?
                                    obj == null :
                                         ((obj != null) && (this.np == obj.np) && (this.nq == obj.nq) && (this.nr == obj.nr));
            }

            /// <summary>
            /// A null or non-Peak obj gives false before the typed Equals runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Els.Peak x = obj as Els.Peak;
                return (x != null) && Equals(x);
            }
        }

        [System.Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class MobilityCalcResult : System.IEquatable<Els.MobilityCalcResult>, IStructuralEquatable, IComparable<Els.MobilityCalcResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields ns through ny hold mobility, zetaPotential, kappa, henrys, netCharge,
            /// effectiveCharge and eFieldStrength, in constructor order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double ns;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nt;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nu;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nv;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nw;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double nx;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double ny;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double mobility
            {
                get
                {
                    return this.ns;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double zetaPotential
            {
                get
                {
                    return this.nt;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double kappa
            {
                get
                {
                    return this.nu;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double henrys
            {
                get
                {
                    return this.nv;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double netCharge
            {
                get
                {
                    return this.nw;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double effectiveCharge
            {
                get
                {
                    return this.nx;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double eFieldStrength
            {
                get
                {
                    return this.ny;
                }
            }

            /// <summary>
            /// Computes nothing: every value, including zetaPotential and the two charges, is
            /// stored exactly as passed.
            /// </summary>
            public MobilityCalcResult(double mobility, double zetaPotential, double kappa, double henrys, double netCharge, double effectiveCharge, double eFieldStrength)
            {
                this.ns = mobility;
                this.nt = zetaPotential;
                this.nu = kappa;
                this.nv = henrys;
                this.nw = netCharge;
                this.nx = effectiveCharge;
                this.ny = eFieldStrength;
            }

            /// <summary>
            /// Produces F# "%+A" structured text listing all seven properties.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Els.MobilityCalcResult, string>>(new PrintfFormat<FSharpFunc<Els.MobilityCalcResult, string>, Unit, string, string, Els.MobilityCalcResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by mobility, then by zetaPotential; when zetaPotential is not lower, the pair
            /// and that result go to Els.jz, whose value is returned.
            /// </summary>
            public int CompareTo(Els.MobilityCalcResult obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        double num = this.ns;
                        double y = obj.ns;
                        // Example: mobilities 1.5 and 1.5 tie with 0, so zetaPotential is compared
                        // next; -20 against -30 gives 1, which is then passed to Els.jz rather
                        // than returned. The final branch runs only when a NaN is involved.
                        int num2 = (num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(genericComparer, num, y)));
                        int res = num2;
                        if (res < 0)
                        {
                            return res;
                        }
                        else
                        {
                            if (res > 0)
                            {
                                return res;
                            }
                            else
                            {
                                genericComparer = LanguagePrimitives.GenericComparer;
                                num = this.nt;
                                y = obj.nt;
                                num2 = ((num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(genericComparer, num, y))));
                                int num3 = num2;
                                // Only a negative zetaPotential result returns here; 0 and 1 both
                                // continue to Els.jz.
                                if (num3 < 0)
                                {
                                    return num3;
                                }
                                else
                                {
                                    return Els.jz(this, obj, num3, null);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-null result ranks above a null obj.
                        return 1;
                    }
                }
                else
                {
                    // A null this ranks below any result and ties with a null obj.
                    return (obj == null) ? 0 : -1;
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for an obj of another type; a null obj yields
            /// 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Els.MobilityCalcResult)obj);
            }

            /// <summary>
            /// Same mobility-then-zetaPotential cascade, but both NaN fallbacks and the call to
            /// Els.kb use the caller's comp.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Els.MobilityCalcResult instance = (Els.MobilityCalcResult)obj;
                if (this != null)
                {
                    if (instance != null)
                    {
                        double num = this.ns;
                        double y = instance.ns;
                        int num2 = (num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(comp, num, y)));
                        int res = num2;
                        if (res < 0)
                        {
                            return res;
                        }
                        else
                        {
                            if (res > 0)
                            {
                                return res;
                            }
                            else
                            {
                                num = this.nt;
                                y = instance.nt;
                                num2 = (num < y) ?
                                                            -1 :
                                                            ((num > y) ?
                                                                     1 :
                                                                     ((num == y) ?
                                                                                  0 :
                                                                                  GenericComparisonWithComparerIntrinsic(comp, num, y)));
                                int num3 = num2;
                                if (num3 < 0)
                                {
                                    return num3;
                                }
                                else
                                {
                                    // The pair, the caller's comparer and the zetaPotential result
                                    // of 0 or 1 go to Els.kb, and its return value is the result.
                                    return Els.kb(comp, this, instance, num3, null);
                                }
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
                    return (instance == null) ? 0 : -1;
                }
            }
        }
    }
}
