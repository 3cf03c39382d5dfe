/*
 * Defines a closed set of plate trait kinds as subclasses of the abstract Trait, plus a WellTraits
 * record that pairs a Shared.Position with an F# list of these traits. Each trait case carries one
 * string, double or bool payload, except OtherTrait, which carries a name and a value. Each case
 * passes its own integer tag, 0 through 10, to the Trait base constructor. The same number appears
 * as the case index in that case's CompilationMapping attributes, so the tag, the subclass and the
 * F# reflection view line up. Payloads are readonly fields set once in internal constructors, and
 * nested proxy classes give the debugger a view that shows only those payloads.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using System;
using System.Collections;
using System.Diagnostics;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.FablePoc.WebGateway {
    public static partial class Shared {

        public static partial class PlateTraitTemplate {
            public abstract partial class Trait : IEquatable<Shared.PlateTraitTemplate.Trait>, IComparable<Shared.PlateTraitTemplate.Trait>, IComparable, IStructuralEquatable, IStructuralComparable {
                /// <summary>
                /// Sealed, so no case subclass can replace this untyped entry point, and any
                /// equality rule lives in the typed Equals(Trait) it forwards to. Calls through
                /// object.Equals and hash-based collections arrive here first.
                /// </summary>
                public sealed override bool Equals(object obj) {
                    // The as cast yields null both for a null argument and for any object that is
                    // not a Trait, such as a string or a WellTraits, so neither reaches the typed
                    // overload.
                    Shared.PlateTraitTemplate.Trait trait = obj as Shared.PlateTraitTemplate.Trait;
                    // Any Trait subclass passes this check, so comparing two different cases is
                    // left to the typed overload to decide.
                    if (trait != null) {
                        return Equals(trait);
                    }
                    // A Trait is reported unequal to null and to foreign types without throwing.
                    return false;
                }

                /// <summary>
                /// Serializable allows runtime serialization of the case, and its only field is a
                /// string. DebuggerDisplay evaluates __DebugDisplay() on the instance, and nq shows
                /// the text without surrounding quotes.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.SolventTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SolventTrait : Shared.PlateTraitTemplate.Trait {
                    /// <summary>
                    /// Hidden from the debugger so the value is shown once, through the proxy's
                    /// Item, rather than again as a raw field.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string item;

                    /// <summary>
                    /// Case index 0, field index 0: F# reflection reads the payload through this
                    /// property by those two numbers.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 0 passed to the base has to match case index 0 on Item, or tag-based
                    /// dispatch and reflection disagree about which case this is. The constructor
                    /// is internal, so code outside the assembly cannot call it, and the string is
                    /// stored as given, null or empty included.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SolventTrait(string item) : base(0) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Same layout as SolventTrait but with a double payload and tag 1.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.DnDcTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class DnDcTrait : Shared.PlateTraitTemplate.Trait {
                    /// <summary>
                    /// Hidden for the same reason as the other payload fields: the proxy already
                    /// shows it as Item.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly double item;

                    /// <summary>
                    /// Case index 1, field index 0; as a double, NaN and infinities are stored
                    /// without any check.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 1, matching the case index on Item.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal DnDcTrait(double item) : base(1) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 2 case with a double payload.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.ConcentrationTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class ConcentrationTrait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly double item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// No range check is made, so a negative or zero value is kept as given. Tags 0
                    /// through 10 are each used by exactly one case, and this one must stay 2 to
                    /// match Item.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal ConcentrationTrait(double item) : base(2) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 3 case holding a double.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.A2TraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class A2Trait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly double item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 3, matching case index 3 on Item.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal A2Trait(double item) : base(3) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 4 case holding free text rather than a fixed set of values, so any string is
                /// accepted.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.ParticleShapeTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class ParticleShapeTrait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 4; the string is kept unchanged, with no trimming or case folding.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal ParticleShapeTrait(string item) : base(4) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 5 case with a string payload. SolventTrait, ParticleShapeTrait and
                /// SampleTrait hold strings too, so only the subclass or its tag tells these cases
                /// apart, not the payload type.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.MaterialNameTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class MaterialNameTrait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 5, matching case index 5 on Item.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal MaterialNameTrait(string item) : base(5) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 6 case with a double payload. ImaginaryRiTrait is a separate case, so a
                /// trait list may hold one of the two without the other.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.RealRiTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class RealRiTrait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly double item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 6, matching case index 6 on Item.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal RealRiTrait(double item) : base(6) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 7 case with a double payload, not linked in code to RealRiTrait.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.ImaginaryRiTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class ImaginaryRiTrait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly double item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 7, matching case index 7 on Item.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal ImaginaryRiTrait(double item) : base(7) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 8 case with a string payload.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.SampleTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class SampleTrait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 8, matching case index 8 on Item.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal SampleTrait(string item) : base(8) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 9 case whose payload is a bool.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.PcCalculationTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class PcCalculationTrait : Shared.PlateTraitTemplate.Trait {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly bool item;

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                    public bool Item {
                        [DebuggerNonUserCode]
                        get {
                            return item;
                        }
                    }

                    /// <summary>
                    /// Tag 9; both true and false are valid payloads, so the case's presence and
                    /// its value are two separate facts.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal PcCalculationTrait(bool item) : base(9) {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Tag 10, and the only case with two payload fields, a name and a value, both
                /// strings.
                /// </summary>
                [Serializable]
                [DebuggerTypeProxy(typeof(Shared.PlateTraitTemplate.Trait.OtherTraitDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class OtherTrait : Shared.PlateTraitTemplate.Trait {
                    /// <summary>
                    /// Backing field for name, hidden so the debugger shows it once through the
                    /// proxy.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _name;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _value;

                    /// <summary>
                    /// Field index 0 of case 10, so F# reflection reports name before value.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                    public string name {
                        [DebuggerNonUserCode]
                        get {
                            return _name;
                        }
                    }

                    /// <summary>
                    /// Field index 1; swapping the two indexes would swap the order in which
                    /// reflection reports name and value.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 10, 1)]
                    public string value {
                        [DebuggerNonUserCode]
                        get {
                            return _value;
                        }
                    }

                    /// <summary>
                    /// Arguments are taken in name, value order, matching field indexes 0 and 1,
                    /// with tag 10 for the base.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal OtherTrait(string _name, string _value) : base(10) {
                        // Neither string is checked, so an empty name or a null value is kept as
                        // given.
                        this._name = _name;
                        this._value = _value;
                    }
                }

                /// <summary>
                /// Debugger view for SolventTrait. The DebuggerTypeProxy attribute on the case
                /// makes the debugger build this with the inspected object and show this class's
                /// public properties instead of the object's own members.
                /// </summary>
                internal class SolventTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.SolventTrait _obj;

                    /// <summary>
                    /// Stores the inspected case by reference, so the view shows its field as it
                    /// currently is.
                    /// </summary>
                    [DebuggerNonUserCode]
                    public SolventTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.SolventTrait obj) {
                        _obj = obj;
                    }

                    /// <summary>
                    /// Carries the same case and field indexes as SolventTrait.Item, so the view
                    /// and the case describe the payload the same way.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            // Reads the internal field directly, which the proxy can do because it
                            // is in the same assembly.
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Same proxy pattern for the tag 1 case, exposing its double.
                /// </summary>
                internal class DnDcTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.DnDcTrait _obj;

                    [DebuggerNonUserCode]
                    public DnDcTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.DnDcTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 2 case, showing its double as Item.
                /// </summary>
                internal class ConcentrationTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.ConcentrationTrait _obj;

                    [DebuggerNonUserCode]
                    public ConcentrationTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.ConcentrationTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 3 case, showing its double as Item.
                /// </summary>
                internal class A2TraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.A2Trait _obj;

                    [DebuggerNonUserCode]
                    public A2TraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.A2Trait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 4 case, showing its string as Item.
                /// </summary>
                internal class ParticleShapeTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.ParticleShapeTrait _obj;

                    [DebuggerNonUserCode]
                    public ParticleShapeTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.ParticleShapeTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 5 case, showing its string as Item.
                /// </summary>
                internal class MaterialNameTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.MaterialNameTrait _obj;

                    [DebuggerNonUserCode]
                    public MaterialNameTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.MaterialNameTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 6 case, showing its double as Item.
                /// </summary>
                internal class RealRiTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.RealRiTrait _obj;

                    [DebuggerNonUserCode]
                    public RealRiTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.RealRiTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 7 case, showing its double as Item.
                /// </summary>
                internal class ImaginaryRiTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.ImaginaryRiTrait _obj;

                    [DebuggerNonUserCode]
                    public ImaginaryRiTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.ImaginaryRiTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                    public double Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 8 case, showing its string as Item.
                /// </summary>
                internal class SampleTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.SampleTrait _obj;

                    [DebuggerNonUserCode]
                    public SampleTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.SampleTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the tag 9 case, showing its bool as Item.
                /// </summary>
                internal class PcCalculationTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.PcCalculationTrait _obj;

                    [DebuggerNonUserCode]
                    public PcCalculationTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.PcCalculationTrait obj) {
                        _obj = obj;
                    }

                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                    public bool Item {
                        [DebuggerNonUserCode]
                        get {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// Proxy for the two-field case. It exposes both name and value, with the same
                /// field indexes that OtherTrait uses.
                /// </summary>
                internal class OtherTraitDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Shared.PlateTraitTemplate.Trait.OtherTrait _obj;

                    [DebuggerNonUserCode]
                    public OtherTraitDebugTypeProxy(Shared.PlateTraitTemplate.Trait.OtherTrait obj) {
                        _obj = obj;
                    }

                    /// <summary>
                    /// Reads _name directly from the wrapped case.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                    public string name {
                        [DebuggerNonUserCode]
                        get {
                            return _obj._name;
                        }
                    }

                    /// <summary>
                    /// Reads _value directly from the wrapped case.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 10, 1)]
                    public string value {
                        [DebuggerNonUserCode]
                        get {
                            return _obj._value;
                        }
                    }
                }
            }


            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed partial class WellTraits : IEquatable<Shared.PlateTraitTemplate.WellTraits>, IComparable<Shared.PlateTraitTemplate.WellTraits>, IComparable, IStructuralEquatable, IStructuralComparable {

                /// <summary>
                /// Backing field for well, named as it stands. Unlike the trait payloads it is not
                /// readonly, so code in the assembly can reassign it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Shared.Position cbm;

                /// <summary>
                /// F# immutable list of this well's traits, in list order. An empty list is a valid
                /// value, and nothing in this type stops the same case from appearing twice.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FSharpList<Shared.PlateTraitTemplate.Trait> cbn;

                /// <summary>
                /// Record field 0, so F# reflection lists well first among the record's fields. The
                /// getter returns cbm exactly as stored.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public Shared.Position well {
                    get {
                        return cbm;
                    }
                }
            }
        }
    }
}
