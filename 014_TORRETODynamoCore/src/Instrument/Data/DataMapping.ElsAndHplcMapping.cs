/*
 * Holds two record types, ElsMapping and HplcMapping, that each pair a DaemonType with six value
 * mappings passed once to an internal constructor and read back through read-only properties. Both
 * give value semantics through FSharp.Core. Equality tests the fields in declaration order and
 * stops at the first mismatch, ordering compares the same fields lexicographically, and hashing
 * folds every field into one int, starting from the last field. The overloads that take an
 * IEqualityComparer or IComparer pass that comparer down to every field, while the parameterless
 * ones use LanguagePrimitives.GenericComparer, GenericEqualityComparer or each field's own Equals.
 * ToString prints the whole record with FSharp.Core's %+A structured formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
namespace TORRETO.DynamoCore.Instrument.Data
{
    using Microsoft.FSharp.Core;

    public static partial class DataMapping
    {
        internal static partial class Internal
        {
            internal sealed partial class ElsMapping : IEquatable<ElsMapping>, IStructuralEquatable, IComparable<ElsMapping>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// DynamicDependency keeps every public and non-public field and property of
                /// ElsMapping when trimming, as long as this constructor is kept. Reflection-based
                /// readers, such as the %A printer used by ToString, can then still see them.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ElsMapping))]
                internal ElsMapping(DaemonType daemon, SingleValueMapping intervalIndex, SingleValueMapping temperature, SingleValueMapping elsDetector, SingleValueMapping fieldCurrent, SingleValueMapping fieldVoltage, SingleValueMapping palsAmplitude)
                {
                    // Each argument goes into its own field: daemon to dgc, intervalIndex to dgd,
                    // and so on down to palsAmplitude in dgi. Nothing is validated here.
                    // CompareTo, GetHashCode and Equals below read exactly these seven fields and
                    // nothing else, so adding a field means extending all of them.
                    dgc = daemon;
                    dgd = intervalIndex;
                    dge = temperature;
                    dgf = elsDetector;
                    dgg = fieldCurrent;
                    dgh = fieldVoltage;
                    dgi = palsAmplitude;
                }

                /// <summary>
                /// Returns the intervalIndex argument held in dgd. CompilationMapping marks it as
                /// record field 1 for FSharp.Core reflection, and DebuggerNonUserCode lets the
                /// debugger step over the getter.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal SingleValueMapping intervalIndex {
                    get { return dgd; }
                }

                /// <summary>
                /// Returns dge, the temperature argument, tagged as record field 2.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal SingleValueMapping temperature {
                    get { return dge; }
                }

                /// <summary>
                /// Returns dgf, the elsDetector argument, tagged as record field 3.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal SingleValueMapping elsDetector {
                    get { return dgf; }
                }

                /// <summary>
                /// Returns dgg, the fieldCurrent argument, tagged as record field 4.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal SingleValueMapping fieldCurrent {
                    get { return dgg; }
                }

                /// <summary>
                /// Returns dgh, the fieldVoltage argument, tagged as record field 5.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                internal SingleValueMapping fieldVoltage {
                    get { return dgh; }
                }

                /// <summary>
                /// Returns dgi, the palsAmplitude argument, tagged as record field 6. It is the
                /// last field compared and the first field hashed.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 6)]
                internal SingleValueMapping palsAmplitude {
                    get { return dgi; }
                }

                /// <summary>
                /// Builds a PrintfFormat for "%+A" and applies the resulting function to this
                /// instance, so the text lists the record's fields through FSharp.Core's structured
                /// printing. A new format object is built on every call.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsMapping, string>>(new PrintfFormat<FSharpFunc<ElsMapping, string>, Unit, string, string, ElsMapping>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders two mappings lexicographically over dgc, dgd, dge, dgf, dgg, dgh and dgi,
                /// comparing each pair with LanguagePrimitives.GenericComparer. The first nonzero
                /// field result is returned unchanged, so callers should test only its sign and not
                /// expect exactly -1 or 1.
                /// </summary>
                public int CompareTo(ElsMapping obj)
                {
                    if (this == null) {
                        if (obj == null) {
                            return 0;
                        } else {
                            return -1;
                        }
                    } else {
                        // A non-null receiver sorts after a null argument, so comparing with null
                        // yields 1.
                        if (obj == null) {
                            return 1;
                        } else {
                            int res0;
                            // The daemon is the primary key. A later field is consulted only when
                            // every earlier one compared equal.
                            var comp = LanguagePrimitives.GenericComparer;
                            var this0 = dgc;
                            var obj0 = obj.dgc;
                            // Example: if this daemon sorts before the other one with a result of
                            // -1, that -1 is returned at once and none of the six value mappings
                            // are compared.
                            res0 = this0.CompareTo(obj0, comp);
                            if (res0 < 0) {
                                return res0;
                            } else {
                                if (res0 > 0) {
                                    return res0;
                                } else {
                                    comp = LanguagePrimitives.GenericComparer;
                                    {
                                        var this1 = dgd;
                                        var obj1 = obj.dgd;
                                        // Reached only when the daemons tie; the interval index
                                        // mapping is the second key.
                                        int r1 = this1.CompareTo(obj1, comp);
                                        if (r1 < 0) {
                                            return r1;
                                        } else {
                                            if (r1 > 0) {
                                                return r1;
                                            } else {
                                                comp = LanguagePrimitives.GenericComparer;
                                                {
                                                    var this2 = dge;
                                                    var obj2 = obj.dge;
                                                    // Example: with equal daemons, equal dgd values and
                                                    // a dge result of 3, the method returns 3 and never
                                                    // reads dgf, dgg, dgh or dgi.
                                                    int r2 = this2.CompareTo(obj2, comp);
                                                    if (r2 < 0) {
                                                        return r2;
                                                    } else {
                                                        if (r2 > 0) {
                                                            return r2;
                                                        } else {
                                                            comp = LanguagePrimitives.GenericComparer;
                                                            {
                                                                var this3 = dgf;
                                                                var obj3 = obj.dgf;
                                                                // Fourth key, the ELS detector mapping, is checked
                                                                // only after three ties.
                                                                int r3 = this3.CompareTo(obj3, comp);
                                                                if (r3 < 0) {
                                                                    return r3;
                                                                } else {
                                                                    if (r3 > 0) {
                                                                        return r3;
                                                                    } else {
                                                                        comp = LanguagePrimitives.GenericComparer;
                                                                        {
                                                                            var this4 = dgg;
                                                                            var obj4 = obj.dgg;
                                                                            // Fifth key, the field current mapping.
                                                                            int r4 = this4.CompareTo(obj4, comp);
                                                                            if (r4 < 0) {
                                                                                return r4;
                                                                            } else {
                                                                                if (r4 > 0) {
                                                                                    return r4;
                                                                                } else {
                                                                                    comp = LanguagePrimitives.GenericComparer;
                                                                                    {
                                                                                        var this5 = dgh;
                                                                                        var obj5 = obj.dgh;
                                                                                        // Sixth key, the field voltage mapping.
                                                                                        int r5 = this5.CompareTo(obj5, comp);
                                                                                        if (r5 < 0) {
                                                                                            return r5;
                                                                                        } else {
                                                                                            if (r5 > 0) {
                                                                                                return r5;
                                                                                            } else {
                                                                                                comp = LanguagePrimitives.GenericComparer;
                                                                                                {
                                                                                                    var this6 = dgi;
                                                                                                    var obj6 = obj.dgi;
                                                                                                    // The last field's result is returned as is, so the
                                                                                                    // method returns 0 only when all seven fields
                                                                                                    // compare equal.
                                                                                                    return this6.CompareTo(obj6, comp);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Casts without a type test. An argument of another type throws
                /// InvalidCastException, while null casts to null and the typed overload then
                /// returns 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((ElsMapping)obj);
                }

                /// <summary>
                /// Uses the same field order and early exit as the typed overload, but hands the
                /// caller's comparer to every field instead of GenericComparer. An outer structural
                /// comparison can therefore apply one comparer all the way into the nested
                /// mappings.
                /// </summary>
                public int CompareTo(object obj, System.Collections.IComparer comp)
                {
                    // The cast runs before any null test, so a wrong type fails here before
                    // anything else.
                    var obj0 = (ElsMapping)obj;
                    if (this == null) {
                        if (((ElsMapping)obj) == null) {
                            return 0;
                        } else {
                            return -1;
                        }
                    } else {
                        // A null argument places this instance after it.
                        if (((ElsMapping)obj) == null) {
                            return 1;
                        } else {
                            int res0;
                            var this0 = dgc;
                            var obj1 = obj0.dgc;
                            // comp is passed through unchanged to the daemon and then to each
                            // value mapping in turn.
                            res0 = this0.CompareTo(obj1, comp);
                            if (res0 < 0) {
                                return res0;
                            } else {
                                if (res0 > 0) {
                                    return res0;
                                } else {
                                    {
                                        var this1 = dgd;
                                        var obj2 = obj0.dgd;
                                        // Second key under the supplied comparer; reached only on
                                        // a daemon tie.
                                        int r1 = this1.CompareTo(obj2, comp);
                                        if (r1 < 0) {
                                            return r1;
                                        } else {
                                            if (r1 > 0) {
                                                return r1;
                                            } else {
                                                {
                                                    var this2 = dge;
                                                    var obj3 = obj0.dge;
                                                    int r2 = this2.CompareTo(obj3, comp);
                                                    if (r2 < 0) {
                                                        return r2;
                                                    } else {
                                                        if (r2 > 0) {
                                                            return r2;
                                                        } else {
                                                            {
                                                                var this3 = dgf;
                                                                var obj4 = obj0.dgf;
                                                                int r3 = this3.CompareTo(obj4, comp);
                                                                if (r3 < 0) {
                                                                    return r3;
                                                                } else {
                                                                    if (r3 > 0) {
                                                                        return r3;
                                                                    } else {
                                                                        {
                                                                            var this4 = dgg;
                                                                            var obj5 = obj0.dgg;
                                                                            int r4 = this4.CompareTo(obj5, comp);
                                                                            if (r4 < 0) {
                                                                                return r4;
                                                                            } else {
                                                                                if (r4 > 0) {
                                                                                    return r4;
                                                                                } else {
                                                                                    {
                                                                                        var this5 = dgh;
                                                                                        var obj6 = obj0.dgh;
                                                                                        int r5 = this5.CompareTo(obj6, comp);
                                                                                        if (r5 < 0) {
                                                                                            return r5;
                                                                                        } else {
                                                                                            if (r5 > 0) {
                                                                                                return r5;
                                                                                            } else {
                                                                                                var this6 = dgi;
                                                                                                var obj7 = obj0.dgi;
                                                                                                // The final field decides when all six earlier
                                                                                                // fields tie, and its result is returned directly.
                                                                                                return this6.CompareTo(obj7, comp);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Folds the seven field hashes in reverse declaration order, dgi first and dgc
                /// last. Each step computes num = C + (h + ((num &lt;&lt; 6) + (num &gt;&gt; 2))),
                /// where C is the fixed constant -1640531527 and h is that field's hash under comp.
                /// </summary>
                public int GetHashCode(System.Collections.IEqualityComparer comp)
                {
                    if (this == null) {
                        return 0;
                    } else {
                        int num;
                        // Example: starting from 0, the first step reduces to C + h, so a dgi hash
                        // of 5 gives -1640531527 + 5 = -1640531522.
                        num = 0;
                        {
                            var structuralObj = dgi;
                            int num2 = -1640531527;
                            var num3 = structuralObj.GetHashCode(comp);
                            // The shifts feed the running value into every later step, so moving a
                            // value from one field to another generally changes the hash. Sums
                            // that exceed the int range wrap around in the default unchecked
                            // context.
                            num = num2 + (num3 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj2 = dgh;
                            int num4 = -1640531527;
                            var num5 = structuralObj2.GetHashCode(comp);
                            // Example of the mixing term: with a running num of 4, (4 << 6) + (4
                            // >> 2) = 256 + 1 = 257, so the step yields C + h + 257. For a
                            // negative num, >> keeps the sign.
                            num = num4 + (num5 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj3 = dgg;
                            int num6 = -1640531527;
                            var num7 = structuralObj3.GetHashCode(comp);
                            // The field current mapping is the third value folded in.
                            num = num6 + (num7 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj4 = dgf;
                            int num8 = -1640531527;
                            var num9 = structuralObj4.GetHashCode(comp);
                            num = num8 + (num9 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj5 = dge;
                            int num10 = -1640531527;
                            var num11 = structuralObj5.GetHashCode(comp);
                            // The temperature mapping is folded in fifth.
                            num = num10 + (num11 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj6 = dgd;
                            int num12 = -1640531527;
                            var num13 = structuralObj6.GetHashCode(comp);
                            // The interval index mapping is folded in sixth.
                            num = num12 + (num13 + ((num << 6) + (num >> 2)));
                        } {
                            int num15;
                            // The daemon is folded in last, so its hash is mixed least by the
                            // shifts.
                            var structuralObj7 = dgc;
                            int num16 = -1640531527;
                            int num17 = structuralObj7.GetHashCode(comp);
                            num15 = num16 + (num17 + ((num << 6) + (num >> 2)));
                            num = num15;
                        }

                        // Equal mappings give equal hashes only when each field's GetHashCode
                        // under comp agrees with its Equals under the same comp.
                        return num;
                    }
                }

                /// <summary>
                /// Hashes with GenericEqualityComparer, so each field is hashed by FSharp.Core's
                /// structural rules.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Tests the fields in declaration order with the supplied comparer and returns
                /// false at the first field that differs.
                /// </summary>
                internal bool Equals(ElsMapping obj, System.Collections.IEqualityComparer comp)
                {
                    if (this == null) {
                        return obj == null;
                    } else {
                        // A null argument is never equal to an instance.
                        if (obj != null) {
                            var this0 = dgc;
                            var obj0 = obj.dgc;
                            // The daemon is tested first; a mismatch here returns false without
                            // reading any value mapping.
                            if (this0.Equals(obj0, comp)) {
                                {
                                    var this1 = dgd;
                                    var obj1 = obj.dgd;
                                    if (this1.Equals(obj1, comp)) {
                                        {
                                            var this2 = dge;
                                            var obj2 = obj.dge;
                                            if (this2.Equals(obj2, comp)) {
                                                {
                                                    var this3 = dgf;
                                                    var obj3 = obj.dgf;
                                                    if (this3.Equals(obj3, comp)) {
                                                        {
                                                            var this4 = dgg;
                                                            var obj4 = obj.dgg;
                                                            if (this4.Equals(obj4, comp)) {
                                                                {
                                                                    var this5 = dgh;
                                                                    var obj5 = obj.dgh;
                                                                    if (this5.Equals(obj5, comp)) {
                                                                        var this6 = dgi;
                                                                        var obj6 = obj.dgi;
                                                                        // Reaching the last field means the first six
                                                                        // matched, so its result alone decides.
                                                                        return this6.Equals(obj6, comp);
                                                                    } else {
                                                                        return false;
                                                                    }
                                                                }
                                                            } else {
                                                                return false;
                                                            }
                                                        }
                                                    } else {
                                                        return false;
                                                    }
                                                }
                                            } else {
                                                return false;
                                            }
                                        }
                                    } else {
                                        return false;
                                    }
                                }
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    }
                }

                /// <summary>
                /// `obj as ElsMapping` yields null both for null and for any other type. Either
                /// case answers false without touching the fields.
                /// </summary>
                public bool Equals(object obj, System.Collections.IEqualityComparer comp)
                {
                    var tmp0 = this;
                    var tmp1 = obj as ElsMapping;
                    if (tmp1 == null) {
                        return false;
                    } else {
                        // Defers to the internal typed overload with the same comparer.
                        return tmp0.Equals(tmp1, comp);
                    }
                }

                /// <summary>
                /// Compares each field with its own Equals rather than a supplied comparer, in
                /// declaration order, and stops at the first mismatch.
                /// </summary>
                public bool Equals(ElsMapping obj)
                {
                    if (this == null) {
                        return obj == null;
                    } else {
                        if (obj != null) {
                            // The daemon decides first; the remaining nested ifs run only while
                            // every earlier field matched.
                            if (dgc.Equals(obj.dgc)) {
                                if (dgd.Equals(obj.dgd)) {
                                    if (dge.Equals(obj.dge)) {
                                        if (dgf.Equals(obj.dgf)) {
                                            if (dgg.Equals(obj.dgg)) {
                                                if (dgh.Equals(obj.dgh)) {
                                                    // When all six earlier fields match, the
                                                    // palsAmplitude mapping's equality is the answer.
                                                    return dgi.Equals(obj.dgi);
                                                } else {
                                                    return false;
                                                }
                                            } else {
                                                return false;
                                            }
                                        } else {
                                            return false;
                                        }
                                    } else {
                                        return false;
                                    }
                                } else {
                                    return false;
                                }
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    }
                }

                /// <summary>
                /// Overrides object.Equals by delegating to the typed overload; any argument that
                /// is not an ElsMapping, including null, is unequal.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var tmp0 = obj as ElsMapping;
                    if (tmp0 == null) {
                        return false;
                    } else {
                        return Equals(tmp0);
                    }
                }
            }

            /// <summary>
            /// Serializable marks the fields for runtime serialization. CompilationMapping flags
            /// the type to FSharp.Core reflection as a record whose representation is not public.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class HplcMapping : IEquatable<HplcMapping>, IStructuralEquatable, IComparable<HplcMapping>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// DebuggerBrowsable.Never hides the backing fields in debugger views; the same
                /// values stay visible through the properties below.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DaemonType _daemon;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SingleValueMapping _pumpPower;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SingleValueMapping _pumpInitialized;

                /// <summary>
                /// Unlike the other six fields, the flow ratios use a MultiValueMapping.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal MultiValueMapping _flowRatios;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SingleValueMapping _flowRate;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SingleValueMapping _highPressureLimit;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal SingleValueMapping _lowPressureLimit;

                /// <summary>
                /// As with ElsMapping, this keeps all fields and properties of HplcMapping when
                /// trimming, so the %A printer and other reflection users still find them.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcMapping))]
                internal HplcMapping(DaemonType daemon, SingleValueMapping pumpPower, SingleValueMapping pumpInitialized, MultiValueMapping flowRatios, SingleValueMapping flowRate, SingleValueMapping highPressureLimit, SingleValueMapping lowPressureLimit)
                {
                    // Stores each argument in the field of the same name, in parameter order. The
                    // equality, ordering and hashing members read exactly these seven fields.
                    _daemon = daemon;
                    _pumpPower = pumpPower;
                    _pumpInitialized = pumpInitialized;
                    _flowRatios = flowRatios;
                    _flowRate = flowRate;
                    _highPressureLimit = highPressureLimit;
                    _lowPressureLimit = lowPressureLimit;
                }

                /// <summary>
                /// Returns _daemon as record field 0, the primary key for ordering and the first
                /// field tested for equality.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal DaemonType daemon {
                    get { return _daemon; }
                }

                /// <summary>
                /// Returns _pumpPower as record field 1.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal SingleValueMapping pumpPower {
                    get { return _pumpPower; }
                }

                /// <summary>
                /// Returns _pumpInitialized as record field 2.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal SingleValueMapping pumpInitialized {
                    get { return _pumpInitialized; }
                }

                /// <summary>
                /// Returns _flowRatios as record field 3, the one multi-value field.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal MultiValueMapping flowRatios {
                    get { return _flowRatios; }
                }

                /// <summary>
                /// Returns _flowRate as record field 4.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal SingleValueMapping flowRate {
                    get { return _flowRate; }
                }

                /// <summary>
                /// Returns _highPressureLimit as record field 5.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                internal SingleValueMapping highPressureLimit {
                    get { return _highPressureLimit; }
                }

                /// <summary>
                /// Returns _lowPressureLimit as record field 6, the last key compared and the first
                /// field hashed.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 6)]
                internal SingleValueMapping lowPressureLimit {
                    get { return _lowPressureLimit; }
                }

                /// <summary>
                /// Prints the record with FSharp.Core's "%+A" structured formatter, building the
                /// format object on each call.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HplcMapping, string>>(new PrintfFormat<FSharpFunc<HplcMapping, string>, Unit, string, string, HplcMapping>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders lexicographically over daemon, pump power, pump initialized, flow ratios,
                /// flow rate, high and then low pressure limit, each compared with GenericComparer.
                /// The first nonzero result is returned unchanged.
                /// </summary>
                public int CompareTo(HplcMapping obj)
                {
                    if (this == null) {
                        if (obj == null) {
                            return 0;
                        } else {
                            return -1;
                        }
                    } else {
                        // A non-null receiver sorts after null and returns 1.
                        if (obj == null) {
                            return 1;
                        } else {
                            int res0;
                            var comp = LanguagePrimitives.GenericComparer;
                            var this0 = _daemon;
                            var obj0 = obj._daemon;
                            // Example: two mappings with different daemons are ordered by the
                            // daemons alone, whatever their pump and pressure values.
                            res0 = this0.CompareTo(obj0, comp);
                            if (res0 < 0) {
                                return res0;
                            } else {
                                if (res0 > 0) {
                                    return res0;
                                } else {
                                    comp = LanguagePrimitives.GenericComparer;
                                    {
                                        var this1 = _pumpPower;
                                        var obj1 = obj._pumpPower;
                                        // Reached only on a daemon tie; pump power is the second
                                        // key.
                                        int r1 = this1.CompareTo(obj1, comp);
                                        if (r1 < 0) {
                                            return r1;
                                        } else {
                                            if (r1 > 0) {
                                                return r1;
                                            } else {
                                                comp = LanguagePrimitives.GenericComparer;
                                                {
                                                    var this2 = _pumpInitialized;
                                                    var obj2 = obj._pumpInitialized;
                                                    // Third key, checked once daemon and pump power both
                                                    // tie.
                                                    int r2 = this2.CompareTo(obj2, comp);
                                                    if (r2 < 0) {
                                                        return r2;
                                                    } else {
                                                        if (r2 > 0) {
                                                            return r2;
                                                        } else {
                                                            comp = LanguagePrimitives.GenericComparer;
                                                            {
                                                                var this3 = _flowRatios;
                                                                var obj3 = obj._flowRatios;
                                                                // Flow ratios are compared as a whole through their
                                                                // own CompareTo. Only a full tie here moves on to
                                                                // the flow rate.
                                                                int r3 = this3.CompareTo(obj3, comp);
                                                                if (r3 < 0) {
                                                                    return r3;
                                                                } else {
                                                                    if (r3 > 0) {
                                                                        return r3;
                                                                    } else {
                                                                        comp = LanguagePrimitives.GenericComparer;
                                                                        {
                                                                            var this4 = _flowRate;
                                                                            var obj4 = obj._flowRate;
                                                                            // Fifth key, the flow rate.
                                                                            int r4 = this4.CompareTo(obj4, comp);
                                                                            if (r4 < 0) {
                                                                                return r4;
                                                                            } else {
                                                                                if (r4 > 0) {
                                                                                    return r4;
                                                                                } else {
                                                                                    comp = LanguagePrimitives.GenericComparer;
                                                                                    {
                                                                                        var this5 = _highPressureLimit;
                                                                                        var obj5 = obj._highPressureLimit;
                                                                                        // Sixth key, the high pressure limit.
                                                                                        int r5 = this5.CompareTo(obj5, comp);
                                                                                        if (r5 < 0) {
                                                                                            return r5;
                                                                                        } else {
                                                                                            if (r5 > 0) {
                                                                                                return r5;
                                                                                            } else {
                                                                                                comp = LanguagePrimitives.GenericComparer;
                                                                                                {
                                                                                                    var this6 = _lowPressureLimit;
                                                                                                    var obj6 = obj._lowPressureLimit;
                                                                                                    // Example: two mappings that differ only in the low
                                                                                                    // pressure limit are ordered by that field alone,
                                                                                                    // and its result is returned directly.
                                                                                                    return this6.CompareTo(obj6, comp);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Casts without a type test. Another type throws InvalidCastException, and null
                /// reaches the typed overload and returns 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((HplcMapping)obj);
                }

                /// <summary>
                /// Same order and early exit as the typed overload, but every field is compared
                /// with the caller's comparer.
                /// </summary>
                public int CompareTo(object obj, System.Collections.IComparer comp)
                {
                    // The cast comes first, so a wrong argument type fails before any field is
                    // read.
                    var obj0 = (HplcMapping)obj;
                    if (this == null) {
                        if (((HplcMapping)obj) == null) {
                            return 0;
                        } else {
                            return -1;
                        }
                    } else {
                        if (((HplcMapping)obj) == null) {
                            return 1;
                        } else {
                            int res0;
                            var this0 = _daemon;
                            var obj1 = obj0._daemon;
                            // comp reaches the daemon first and then each of the six mappings in
                            // turn.
                            res0 = this0.CompareTo(obj1, comp);
                            if (res0 < 0) {
                                return res0;
                            } else {
                                if (res0 > 0) {
                                    return res0;
                                } else {
                                    {
                                        var this1 = _pumpPower;
                                        var obj2 = obj0._pumpPower;
                                        int r1 = this1.CompareTo(obj2, comp);
                                        if (r1 < 0) {
                                            return r1;
                                        } else {
                                            if (r1 > 0) {
                                                return r1;
                                            } else {
                                                {
                                                    var this2 = _pumpInitialized;
                                                    var obj3 = obj0._pumpInitialized;
                                                    int r2 = this2.CompareTo(obj3, comp);
                                                    if (r2 < 0) {
                                                        return r2;
                                                    } else {
                                                        if (r2 > 0) {
                                                            return r2;
                                                        } else {
                                                            {
                                                                var this3 = _flowRatios;
                                                                var obj4 = obj0._flowRatios;
                                                                // The supplied comparer is also what the multi-value
                                                                // flow ratios are compared with.
                                                                int r3 = this3.CompareTo(obj4, comp);
                                                                if (r3 < 0) {
                                                                    return r3;
                                                                } else {
                                                                    if (r3 > 0) {
                                                                        return r3;
                                                                    } else {
                                                                        {
                                                                            var this4 = _flowRate;
                                                                            var obj5 = obj0._flowRate;
                                                                            int r4 = this4.CompareTo(obj5, comp);
                                                                            if (r4 < 0) {
                                                                                return r4;
                                                                            } else {
                                                                                if (r4 > 0) {
                                                                                    return r4;
                                                                                } else {
                                                                                    {
                                                                                        var this5 = _highPressureLimit;
                                                                                        var obj6 = obj0._highPressureLimit;
                                                                                        int r5 = this5.CompareTo(obj6, comp);
                                                                                        if (r5 < 0) {
                                                                                            return r5;
                                                                                        } else {
                                                                                            if (r5 > 0) {
                                                                                                return r5;
                                                                                            } else {
                                                                                                var this6 = _lowPressureLimit;
                                                                                                var obj7 = obj0._lowPressureLimit;
                                                                                                // The low pressure limit decides only after all six
                                                                                                // earlier keys tie.
                                                                                                return this6.CompareTo(obj7, comp);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Uses the same fold as ElsMapping, num = C + (h + ((num &lt;&lt; 6) + (num
                /// &gt;&gt; 2))) with C = -1640531527. Here the fields run from _lowPressureLimit
                /// first to _daemon last.
                /// </summary>
                public int GetHashCode(System.Collections.IEqualityComparer comp)
                {
                    if (this == null) {
                        return 0;
                    } else {
                        int num;
                        // Example: a _lowPressureLimit hash of 10 makes the first step -1640531527
                        // + 10 = -1640531517.
                        num = 0;
                        {
                            var structuralObj = _lowPressureLimit;
                            int num2 = -1640531527;
                            var num3 = structuralObj.GetHashCode(comp);
                            // Later steps shift this running value, so the low pressure limit's
                            // hash is mixed the most.
                            num = num2 + (num3 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj2 = _highPressureLimit;
                            int num4 = -1640531527;
                            var num5 = structuralObj2.GetHashCode(comp);
                            // The high pressure limit is folded in second.
                            num = num4 + (num5 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj3 = _flowRate;
                            int num6 = -1640531527;
                            var num7 = structuralObj3.GetHashCode(comp);
                            num = num6 + (num7 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj4 = _flowRatios;
                            int num8 = -1640531527;
                            var num9 = structuralObj4.GetHashCode(comp);
                            // The flow ratios contribute one hash for the whole MultiValueMapping,
                            // taken under the same comparer.
                            num = num8 + (num9 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj5 = _pumpInitialized;
                            int num10 = -1640531527;
                            var num11 = structuralObj5.GetHashCode(comp);
                            // Pump initialized is folded in fifth.
                            num = num10 + (num11 + ((num << 6) + (num >> 2)));
                        }

                        {
                            var structuralObj6 = _pumpPower;
                            int num12 = -1640531527;
                            var num13 = structuralObj6.GetHashCode(comp);
                            // Pump power is folded in sixth.
                            num = num12 + (num13 + ((num << 6) + (num >> 2)));
                        } {
                            int num15;
                            // The daemon is folded in last, so its hash passes through no further
                            // shifts.
                            var structuralObj7 = _daemon;
                            int num16 = -1640531527;
                            int num17 = structuralObj7.GetHashCode(comp);
                            num15 = num16 + (num17 + ((num << 6) + (num >> 2)));
                            num = num15;
                        }

                        // Any sum that exceeds the int range wraps, so the returned value can be
                        // any int, negative values included.
                        return num;
                    }
                }

                /// <summary>
                /// Hashes with GenericEqualityComparer, so each field is hashed by FSharp.Core's
                /// structural rules.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Tests the fields in declaration order with the supplied comparer and returns
                /// false at the first difference.
                /// </summary>
                internal bool Equals(HplcMapping obj, System.Collections.IEqualityComparer comp)
                {
                    if (this == null) {
                        return obj == null;
                    } else {
                        // A null argument is never equal to an instance.
                        if (obj != null) {
                            var this0 = _daemon;
                            var obj0 = obj._daemon;
                            // A daemon mismatch returns false before any pump, flow or pressure
                            // field is read.
                            if (this0.Equals(obj0, comp)) {
                                {
                                    var this1 = _pumpPower;
                                    var obj1 = obj._pumpPower;
                                    if (this1.Equals(obj1, comp)) {
                                        {
                                            var this2 = _pumpInitialized;
                                            var obj2 = obj._pumpInitialized;
                                            if (this2.Equals(obj2, comp)) {
                                                {
                                                    var this3 = _flowRatios;
                                                    var obj3 = obj._flowRatios;
                                                    // The flow ratios are matched as a whole through
                                                    // their own Equals with the same comparer.
                                                    if (this3.Equals(obj3, comp)) {
                                                        {
                                                            var this4 = _flowRate;
                                                            var obj4 = obj._flowRate;
                                                            if (this4.Equals(obj4, comp)) {
                                                                {
                                                                    var this5 = _highPressureLimit;
                                                                    var obj5 = obj._highPressureLimit;
                                                                    if (this5.Equals(obj5, comp)) {
                                                                        var this6 = _lowPressureLimit;
                                                                        var obj6 = obj._lowPressureLimit;
                                                                        // Only after the six earlier fields match does the
                                                                        // low pressure limit decide the result.
                                                                        return this6.Equals(obj6, comp);
                                                                    } else {
                                                                        return false;
                                                                    }
                                                                }
                                                            } else {
                                                                return false;
                                                            }
                                                        }
                                                    } else {
                                                        return false;
                                                    }
                                                }
                                            } else {
                                                return false;
                                            }
                                        }
                                    } else {
                                        return false;
                                    }
                                }
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    }
                }

                /// <summary>
                /// Anything that is not an HplcMapping, null included, answers false without
                /// reading the fields.
                /// </summary>
                public bool Equals(object obj, System.Collections.IEqualityComparer comp)
                {
                    var tmp0 = this;
                    // `as` returns null for null as well as for a different type, so both cases
                    // take the false branch.
                    var tmp1 = obj as HplcMapping;
                    if (tmp1 == null) {
                        return false;
                    } else {
                        return tmp0.Equals(tmp1, comp);
                    }
                }

                /// <summary>
                /// Compares each field with its own Equals, without a comparer, in declaration
                /// order, and stops at the first mismatch.
                /// </summary>
                public bool Equals(HplcMapping obj)
                {
                    if (this == null) {
                        return obj == null;
                    } else {
                        if (obj != null) {
                            if (_daemon.Equals(obj._daemon)) {
                                if (_pumpPower.Equals(obj._pumpPower)) {
                                    if (_pumpInitialized.Equals(obj._pumpInitialized)) {
                                        // Flow ratios are compared through
                                        // MultiValueMapping.Equals, the only multi-value field in
                                        // the chain.
                                        if (_flowRatios.Equals(obj._flowRatios)) {
                                            if (_flowRate.Equals(obj._flowRate)) {
                                                if (_highPressureLimit.Equals(obj._highPressureLimit)) {
                                                    // When all six earlier fields match, the low
                                                    // pressure limit's equality is the answer.
                                                    return _lowPressureLimit.Equals(obj._lowPressureLimit);
                                                } else {
                                                    return false;
                                                }
                                            } else {
                                                return false;
                                            }
                                        } else {
                                            return false;
                                        }
                                    } else {
                                        return false;
                                    }
                                } else {
                                    return false;
                                }
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    }
                }

                /// <summary>
                /// Overrides object.Equals through the typed overload, so hashing via GetHashCode
                /// and equality both work over the same seven fields.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var tmp0 = obj as HplcMapping;
                    if (tmp0 == null) {
                        return false;
                    } else {
                        return Equals(tmp0);
                    }
                }
            }
        }
    }
}
