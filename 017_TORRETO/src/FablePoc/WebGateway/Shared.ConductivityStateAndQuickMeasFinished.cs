/*
 * Gives two message types value semantics: a tagged state union whose payload cases hold a
 * conductivity error, a finished conductivity reading, or a reading plus a warning, and a
 * two-field record pairing a measurement with its data quality. Each type orders, hashes, compares
 * for equality and prints itself. The typed CompareTo and Equals use F#'s GenericComparer or each
 * field's own Equals, while the IStructuralComparable and IStructuralEquatable overloads pass a
 * caller-supplied comparer down to the fields. Union values compare first by case tag and only
 * then by payload, and the record compares field by field, measurement first. Each case class has
 * an internal constructor that passes its tag to the base constructor, and a third union type
 * declares just its tag field here.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Numerics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared {
        public partial class ConductivityState : System.IEquatable<ConductivityState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ConductivityState>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            /// <summary>
            /// Exposes the case tag that the comparison, hash and equality switches below branch
            /// on. The payload cases use 3 (error), 4 (finished reading) and 5 (reading with
            /// warning), and any other tag falls into default branches that look at nothing beyond
            /// the tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag {
            [global::System.Diagnostics.DebuggerNonUserCode]
                get { return _tag; }
            }
        
            /// <summary>
            /// Formats the value with F# structured printing using the %+0.8A specifier; each case
            /// class's DebuggerDisplay attribute calls this, and the nq option stops the debugger
            /// from wrapping the text in quotes.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ConductivityState, System.String>, global::Microsoft.FSharp.Core.Unit, System.String, System.String, ConductivityState>("%+0.8A")).Invoke(this);
            }
        
            /// <summary>
            /// Renders the case and its payload through F# structured printing with the %+A
            /// specifier instead of the default .NET type name.
            /// </summary>
            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ConductivityState, System.String>, global::Microsoft.FSharp.Core.Unit, System.String, System.String, ConductivityState>("%+A")).Invoke(this);
            }
        
            /// <summary>
            /// Orders two states. Reference-identical values are equal and a null argument sorts
            /// below this. Different cases order by tag, and equal tags compare payloads using F#'s
            /// GenericComparer. Example: a ConductivityError (tag 3) against a ConductivityFinished
            /// (tag 4) returns a negative number without reading either payload.
            /// </summary>
            public int CompareTo(ConductivityState obj) {
                if(object.ReferenceEquals(this, obj)) { return 0; }
                if(object.ReferenceEquals(this, null)) { return -1; }
                if(object.ReferenceEquals(obj, null)) { return 1; }
                int tag1 = this._tag;
                int tag2 = obj._tag;
                if(tag1 == tag2) {
                    switch(this.Tag) {
                        // Error payloads delegate to ConductivityError's own structural CompareTo
                        // with the generic comparer, so the ordering of errors is decided by that
                        // type.
                        case 3: {
                            var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)this;
                            var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)obj;
                            var _unique_comparer0 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            return tmp0.item.CompareTo(tmp1.item, _unique_comparer0);
                        }
                         case 4: {
                            var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)this;
                            var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)obj;
                            var _unique_comparer0 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            // Plain double tests settle ordinary pairs, e.g. 1.5 against 2.0
                            // returns -1. Only when none of <, > or == holds, which happens when
                            // either side is NaN, does the call fall through to F#'s intrinsic
                            // comparison with the generic comparer.
                            var x = tmp0.item;
                            var y = tmp1.item;
                            if(x < y) { return -1; }
                            if(x > y) { return 1; }
                            if(x == y) { return 0; }
                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare
                                .GenericComparisonWithComparerIntrinsic<System.Double>(_unique_comparer0, x, y);
                        }
                         case 5: {
                            var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)this;
                            var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)obj;
                            var _unique_comparer0 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            // Conductivity is the primary key here; the warning decides the order
                            // only when the readings tie.
                            var x0 = tmp0._conductivity;
                            var y0 = tmp1._conductivity;
                            var res0 = x0 < y0 
                                ? -1 
                                : (x0 > y0 
                                   ? 1 
                                   : (x0 == y0 
                                      ? 0 
                                      : global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<System.Double>(
                                          _unique_comparer0, 
                                          x0, 
                                          y0)));
                            // A nonzero conductivity result is returned as is, so for readings 2.0
                            // and 3.0 the warnings are never read. Only a 0, meaning equal
                            // readings, moves on to compare the warnings.
                            var x1 = res0;
                            var y1 = (int) 0;
                            if(x1 < y1) { return x1; }
                            if(x1 > y1) { return x1; }
                            var _unique_comparer1 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            return tmp0._warning.CompareTo(tmp1._warning, _unique_comparer1);
                        }
                        // Tags without a handled payload have nothing more to compare, so two
                        // values with the same such tag are equal.
                        default: {
                            return 0;
                        }
                    }
                }
                else {
                    // Different cases order by tag number alone, so any tag-3 value sorts before
                    // any tag-5 value whatever their contents.
                    return global::System.Collections.Generic.Comparer<
                        global::System.Int32>.Default.Compare(tag1, tag2);
                }
            }
        
            /// <summary>
            /// The cast throws InvalidCastException for an argument of another type. A null
            /// argument casts to null, so the typed overload returns 1.
            /// </summary>
            public int CompareTo(object obj) {
                return CompareTo((ConductivityState) obj);
            }
        
            /// <summary>
            /// Applies the same tag-then-payload rules as the typed overload. The difference is
            /// that the supplied comparer, rather than GenericComparer, is passed to the error
            /// payload, the NaN fallback and the warning, so callers choose how nested values
            /// compare.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                if(object.ReferenceEquals(this, obj))
                    return 0;
                else if(object.ReferenceEquals(this, null))
                    return -1;
                else {
                    // A non-ConductivityState argument throws InvalidCastException here; a null
                    // argument passes the cast and yields 1 below.
                    var tmp = (ConductivityState) obj;
                    if(object.ReferenceEquals(tmp, null))
                        return 1;
                    else {
                        var tag1 = this._tag;
                        var tag2 = tmp._tag;
                        if(tag1 == tag2)
                            switch(this.Tag) {
                                case 3: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)tmp;
                                    return tmp0.item.CompareTo(tmp1.item, comp);
                                }
                                 case 4: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)tmp;
                                    var x = tmp0.item;
                                    var y = tmp1.item;
                                    // As in the typed overload, ordinary doubles are decided
                                    // directly and only a NaN on either side reaches the
                                    // comparer-driven fallback.
                                    if(x < y)
                                        return -1;
                                    else if(x > y)
                                        return 1;
                                    else if(x == y)
                                        return 0;
                                    else
                                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare
                                            .GenericComparisonWithComparerIntrinsic<
                                              global::System.Double>(comp, x, y);
                                }
                                 case 5: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)tmp;
                                    var x0 = tmp0._conductivity;
                                    var y0 = tmp1._conductivity;

                                    var res0 = x0 < y0 
                                        ? -1 
                                        : (x0 > y0 
                                           ? 1 
                                           : (x0 == y0 
                                              ? 0 
                                              : global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Double>(
                                                  comp, 
                                                  x0, 
                                                  y0)));
                                    // Returns at once on a nonzero conductivity result; equal
                                    // readings fall through to comparing the warnings with the
                                    // same comparer.
                                    var x1 = res0;
                                    var y1 = (int) 0;
                                    if(x1 < y1) { return x1; }
                                    if(x1 > y1) { return x1; }
                                    return tmp0._warning.CompareTo(tmp1._warning, comp);
                                }
                                default: {
                                    return 0;
                                }
                            }
                        else
                            return global::System.Collections.Generic.Comparer<global::System.Int32>.Default.Compare(tag1, tag2);
                    }
                }
            }
        
            /// <summary>
            /// Hashes with a supplied comparer. The hash is seeded with the case tag, and each
            /// payload field is folded in as hash = -1640531527 + fieldHash + (hash &lt;&lt; 6) +
            /// (hash &gt;&gt; 2). For tag 3 the seed adds (3 &lt;&lt; 6) + (3 &gt;&gt; 2) = 192 + 0
            /// = 192, so the tag shifts the result for each case.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                if(object.ReferenceEquals(this, null))
                    return 0;
                else {
                    var hash = (int) 0;
                    switch(this.Tag) {
                        case 3: {
                            var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)this;
                            hash = 3;
                            hash = -1640531527 + (tmp0.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            return hash;
                        }
                         case 4: {
                            var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)this;
                            // For tag 4 the seed adds (4 << 6) + (4 >> 2) = 256 + 1 = 257 to the
                            // reading's hash from F#'s intrinsic double hashing with comp.
                            hash = 4;
                            hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare
                                .GenericHashWithComparerIntrinsic<
                                  global::System.Double>(comp, tmp0.item) + ((hash << 6) + (hash >> 2)));
                            return hash;
                        }
                         case 5: {
                            var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)this;
                            hash = 5;
                            // Mixes the warning first and the conductivity second, the reverse of
                            // the comparison order. The seed step adds (5 << 6) + (5 >> 2) = 320 +
                            // 1 = 321. Swapping the two lines would change the hash values of this
                            // case, but equal values would still hash alike.
                            hash = -1640531527 + (tmp0._warning.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare
                                .GenericHashWithComparerIntrinsic<
                                  global::System.Double>(comp, tmp0._conductivity) + ((hash << 6) + (hash >> 2)));
                            return hash;
                        }
                        // Tags without a handled payload hash to the tag number itself and skip
                        // the mixing step.
                        default: {
                            return this._tag;
                        }
                    }
                }
            }
        
            /// <summary>
            /// The parameterless hash routes through the comparer-based overload with F#'s
            /// GenericEqualityComparer.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
        
            /// <summary>
            /// Structural equality with a supplied comparer. It returns false for null or
            /// non-ConductivityState arguments and for differing tags. Equal tags compare payloads,
            /// passing comp into the error and warning fields.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                if(!object.ReferenceEquals(this, null)) {
                    var tmp = obj as ConductivityState;
                    if(tmp != null) {
                        var tag1 = this._tag;
                        var tag2 = tmp._tag;
                        if(tag1 == tag2) {
                            switch(this.Tag) {
                                case 3: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)tmp;
                                    return tmp0.item.Equals(tmp1.item, comp);
                                }
                                case 4: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)tmp;
                                    // Uses plain double ==, so two NaN readings are unequal here,
                                    // unlike the typed Equals below, which counts NaN as equal to
                                    // NaN.
                                    return tmp0.item == tmp1.item;
                                }
                                case 5: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)tmp;
                                    // Conductivity is checked first with ==, and the warnings are
                                    // compared only when the readings match.
                                    if(tmp0._conductivity == tmp1._conductivity) {
                                        return tmp0._warning.Equals(tmp1._warning, comp);
                                    } else {
                                        return false;
                                    }
                                }
                                // Same-tag values without a handled payload are equal.
                                default: {
                                    return true;
                                }
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return object.ReferenceEquals(obj, null);
                }
            }
        
            /// <summary>
            /// Typed equality behind IEquatable and Equals(object). A null argument or differing
            /// tags give false, and payloads are compared through each field's own Equals without a
            /// comparer.
            /// </summary>
            public bool Equals(ConductivityState obj) {
                if(!object.ReferenceEquals(this, null)) {
                    if(!object.ReferenceEquals(obj, null)) {
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        if(tag1 == tag2) {
                            switch(this.Tag) {
                                case 3: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError)obj;
                                    return tmp0.item.Equals(tmp1.item);
                                }
                                case 4: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished)obj;
                                    var x = tmp0.item;
                                    var y = tmp1.item;
                                    // For x = y = NaN the first test fails, x != x is true and y
                                    // == y is false, so the result is true. For x = NaN and y =
                                    // 1.0 the result is false. NaN readings therefore count as
                                    // equal in this overload.
                                    if(x == y) { return true; }
                                    if(x != x) { return !(y == y); }
                                    return false;
                                }
                                case 5: {
                                    var tmp0 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)this;
                                    var tmp1 = (global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning)obj;
                                    var x0 = tmp0._conductivity;
                                    var y0 = tmp1._conductivity;
                                    bool res0;
                                    // Applies the same NaN rule to the conductivity; the warnings
                                    // decide only if the readings matched.
                                    if(x0 == y0) {
                                        res0 = true;
                                    } else if(x0 != x0) {
                                        res0 = !(y0 == y0);
                                    } else {
                                        res0 = false;
                                    }
                                    if(res0) {
                                        return tmp0._warning.Equals(tmp1._warning);
                                    } else {
                                        return false;
                                    }
                                }
                                default: {
                                    return true;
                                }
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return object.ReferenceEquals(obj, null);
                }
            }
        
            /// <summary>
            /// Returns false for null or any other type rather than throwing, then defers to the
            /// typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj) {
                var tmp = obj as ConductivityState;
                if(tmp != null) {
                    return Equals(tmp);
                } else {
                    return false;
                }
            }
        
            /// <summary>
            /// Debugger proxy for the error case. DebuggerTypeProxy on ConductivityError makes
            /// debuggers show this class's Item instead of the hidden field.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ConductivityErrorDebugView {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError _obj;
        
                [global::System.Diagnostics.DebuggerNonUserCode]
                public ConductivityErrorDebugView(global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityError obj) {
                    this._obj = obj;
                }
            
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this._obj.item; }
                }
            }
        
            /// <summary>
            /// Case with tag 3, carrying a ConductivityError value. Its constructor passes 3 to the
            /// base so the shared switches pick the error branch.
            /// </summary>
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityErrorDebugView))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            public class ConductivityError : global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState {
                /// <summary>
                /// Read directly by the base class's comparison, hash and equality members, which
                /// cast to this class after matching the tag.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError item;
            
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ConductivityError(global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError item) : base(3) {
                    this.item = item;
                }
            
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
        
            /// <summary>
            /// Debugger proxy that shows the finished reading as Item in place of the hidden field.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ConductivityFinishedDebugView {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished _obj;
        
                [global::System.Diagnostics.DebuggerNonUserCode]
                public ConductivityFinishedDebugView(global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinished obj) {
                    this._obj = obj;
                }
            
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::System.Double Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this._obj.item; }
                }
            }
        
            /// <summary>
            /// Case with tag 4, holding a single double reading that the base members compare, hash
            /// and test for equality.
            /// </summary>
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedDebugView))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            public class ConductivityFinished : global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly System.Double item;
            
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ConductivityFinished(System.Double item) : base(4) {
                    this.item = item;
                }
            
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public System.Double Item {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this.item; }
                }
            }
        
            /// <summary>
            /// Debugger proxy that exposes the reading and the warning as two named properties.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ConductivityFinishedWithWarningDebugView {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning _obj;
        
                [global::System.Diagnostics.DebuggerNonUserCode]
                public ConductivityFinishedWithWarningDebugView(global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarning obj) {
                    this._obj = obj;
                }
            
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::System.Double conductivity {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this._obj._conductivity; }
                }
            
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::TORRETO.FablePoc.WebGateway.Shared.ConductivityWarning warning {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this._obj._warning; }
                }
            }
        
            /// <summary>
            /// Case with tag 5, holding a reading and a warning. Comparison treats the reading as
            /// the primary key and the warning as the tiebreak.
            /// </summary>
            [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState.ConductivityFinishedWithWarningDebugView))]
            [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            public class ConductivityFinishedWithWarning : global::TORRETO.FablePoc.WebGateway.Shared.ConductivityState {
                /// <summary>
                /// The base class's comparison, hash and equality members read these backing fields
                /// directly; the lowercase properties below expose them.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::System.Double _conductivity;
            
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityWarning _warning;
            
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ConductivityFinishedWithWarning(System.Double _conductivity, global::TORRETO.FablePoc.WebGateway.Shared.ConductivityWarning _warning) : base(5) {
                    this._conductivity = _conductivity;
                    this._warning = _warning;
                }
            
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public System.Double conductivity {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this._conductivity; }
                }
            
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public global::TORRETO.FablePoc.WebGateway.Shared.ConductivityWarning warning {
                [global::System.Diagnostics.DebuggerNonUserCode]
                    get { return this._warning; }
                }
            }
        }

        /// <summary>
        /// Immutable record pairing a measurement with its data quality. Both fields are readonly
        /// and set once by the public constructor, and comparison, equality and hashing each
        /// combine both fields.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class PlateQuickMeasurementFinished : System.IEquatable<PlateQuickMeasurementFinished>, global::System.Collections.IStructuralEquatable, global::System.IComparable<PlateQuickMeasurementFinished>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::TORRETO.FablePoc.WebGateway.Shared.Measurement _measurement;
        
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::TORRETO.FablePoc.WebGateway.Shared.DataQuality _dataQuality;
        
            public PlateQuickMeasurementFinished(global::TORRETO.FablePoc.WebGateway.Shared.Measurement measurement, global::TORRETO.FablePoc.WebGateway.Shared.DataQuality dataQuality) {
                this._measurement = measurement;
                this._dataQuality = dataQuality;
            }
        
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public global::TORRETO.FablePoc.WebGateway.Shared.Measurement measurement { get { return this._measurement; } }
        
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public global::TORRETO.FablePoc.WebGateway.Shared.DataQuality dataQuality { get { return this._dataQuality; } }
        
            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<PlateQuickMeasurementFinished, string>, global::Microsoft.FSharp.Core.Unit, string, string, PlateQuickMeasurementFinished>("%+A")).Invoke(this);
            }
        
            /// <summary>
            /// Orders records lexicographically. Reference identity gives 0 and a null argument
            /// gives 1; otherwise both fields are compared with F#'s GenericComparer.
            /// </summary>
            public int CompareTo(PlateQuickMeasurementFinished obj) {
                if(object.ReferenceEquals(this, obj)) { return 0; }
                if(object.ReferenceEquals(this, null)) { return -1; }
                if(object.ReferenceEquals(obj, null)) { return 1; }
                {
                    // Measurement is the primary sort key; a nonzero result, negative or positive,
                    // is returned directly.
                    var res0 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this._measurement, obj._measurement);
                    var x = (int) res0;
                    var y = (int) 0;
                    if(x < y) { return x; }
                    if(x > y) { return x; }
                }
            
                // Data quality breaks ties only when the measurements compare equal.
                return global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this._dataQuality, obj._dataQuality);
            }
        
            /// <summary>
            /// The cast throws InvalidCastException for another type; null becomes null, and the
            /// typed overload then returns 1.
            /// </summary>
            public int CompareTo(object obj) {
                return CompareTo((PlateQuickMeasurementFinished) obj);
            }
        
            /// <summary>
            /// Structural ordering that uses the caller's comparer for both fields, in the same
            /// measurement-then-quality order as the typed overload.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                if(object.ReferenceEquals(this, obj)) {
                    return 0;
                } else {
                    if(object.ReferenceEquals(this, null)) {
                        return -1;
                    } else {
                        var tmp = (PlateQuickMeasurementFinished) obj;
                        if(object.ReferenceEquals(tmp, null)) {
                            return 1;
                        } else {
                            {
                                var res0 = comp.Compare(this._measurement, tmp._measurement);
                                var x = (int) res0;
                                var y = (int) 0;
                                if(x < y) { return x; }
                                if(x > y) { return x; }
                            }
                        
                            return comp.Compare(this._dataQuality, tmp._dataQuality);
                        }
                    }
                }
            }
        
            /// <summary>
            /// Folds data quality first and measurement second into the same mix formula. Starting
            /// from 0, the first step adds (0 &lt;&lt; 6) + (0 &gt;&gt; 2) = 0, so the first
            /// partial hash is -1640531527 plus the data quality's hash.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                if(object.ReferenceEquals(this, null)) { return 0; } else {
                    var hash = (int) 0;
                    hash = -1640531527 + (comp.GetHashCode(this._dataQuality) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (comp.GetHashCode(this._measurement) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }
        
            /// <summary>
            /// The parameterless hash delegates to the comparer-based overload with F#'s
            /// GenericEqualityComparer.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
        
            /// <summary>
            /// The as-cast makes a foreign type or null give false. Otherwise measurement and then
            /// data quality are compared with comp, stopping at the first mismatch.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                if(!object.ReferenceEquals(this, null)) {
                    var tmp = obj as PlateQuickMeasurementFinished;
                    if(tmp != null) {
                        var tmp0 = (PlateQuickMeasurementFinished) tmp;
                        if(comp.Equals(this._measurement, tmp0._measurement)) {
                            return comp.Equals(this._dataQuality, tmp0._dataQuality);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return object.ReferenceEquals(obj, null);
                }
            }
        
            /// <summary>
            /// Uses each field's own Equals; the data quality is checked only once the measurements
            /// match.
            /// </summary>
            public bool Equals(PlateQuickMeasurementFinished obj) {
                if(!object.ReferenceEquals(this, null)) {
                    if(obj != null) {
                        if(this._measurement.Equals(obj._measurement)) {
                            return this._dataQuality.Equals(obj._dataQuality);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return object.ReferenceEquals(obj, null);
                }
            }
        
            /// <summary>
            /// Returns false for null or a foreign type, otherwise defers to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj) {
                var tmp = obj as PlateQuickMeasurementFinished;
                if(tmp != null) {
                    return Equals((PlateQuickMeasurementFinished) tmp);
                } else {
                    return false;
                }
            }
        }

        [global::System.Serializable]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, 
            CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public partial class PlateQuickMeasurementError : System.IEquatable<PlateQuickMeasurementError>, global::System.Collections.IStructuralEquatable, global::System.IComparable<PlateQuickMeasurementError>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            /// <summary>
            /// Case tag of this union. It is readonly, so an instance keeps the case it was built
            /// with.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;
        }
    }
}
