/*
 * Defines the cuvette data used when measuring samples: a three-case volume type and a record that
 * bundles a cuvette's id, name, optional calibration constant, solvent offset list, cuvette type
 * id, volume, optional turbidity calibration and optional serial number. CuvetteVolume values are
 * told apart only by an integer tag, so equality, ordering and hashing all reduce to comparing
 * that tag. Cuvette compares field by field in declaration order and hashes all eight fields.
 * Cuvette also serves as an ISampleContainer, handing its stored calibration, turbidity and serial
 * number to callers and routing solvent offset lookups through Common.interpolateSolventOffset.
 * Module-level properties expose the default cuvettes read from b.k.DynamoCore.Common.Cuvettes.
 */
namespace TORRETO.DynamoCore.Common {
    using DynamoCore.Instrument.State;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Cuvette types and the default cuvettes.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Cuvettes {
        
        /// <summary>
        /// The volume of a cuvette
        /// </summary>
        [CompilationMapping(SourceConstructFlags.SumType)]
        [Serializable()]
        [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class CuvetteVolume : IEquatable<Cuvettes.CuvetteVolume>, System.Collections.IStructuralEquatable, IComparable<Cuvettes.CuvetteVolume>, IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// Case discriminant: 0 is TwoMicroLiters, 1 is FourtyFiveMicroLiters and 2 is Unknown.
            /// Every Is* test, comparison, equality check and hash in this class reads only this
            /// value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            
            /// <summary>
            /// One shared instance per case, built once when the type initializes. The static case
            /// properties always return these same objects. Other instances with equal tags still
            /// count as equal, because equality never checks references.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Cuvettes.CuvetteVolume _unique_TwoMicroLiters = new Cuvettes.CuvetteVolume(0);
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Cuvettes.CuvetteVolume _unique_FourtyFiveMicroLiters = new Cuvettes.CuvetteVolume(1);
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Cuvettes.CuvetteVolume _unique_Unknown = new Cuvettes.CuvetteVolume(2);
            
            /// <summary>
            /// Internal, so only code in this assembly can build a value. The tag is stored without
            /// a range check, and any tag other than 0, 1 or 2 would fail every Is* test.
            /// </summary>
            [DebuggerNonUserCode()]
            internal CuvetteVolume(int _tag) {
                this._tag = _tag;
            }
            
            /// <summary>
            /// The TwoMicroLiters case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public static Cuvettes.CuvetteVolume TwoMicroLiters {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get {
                    return Cuvettes.CuvetteVolume._unique_TwoMicroLiters;
                }
            }
            
            /// <summary>
            /// Is this union case TwoMicroLiters?
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public bool IsTwoMicroLiters {
                [DebuggerNonUserCode()]
                get {
                    // Tests the tag, not the reference, so it also holds for any other instance
                    // built with tag 0.
                    return (this._tag == 0);
                }
            }
            
            /// <summary>
            /// The FourtyFiveMicroLiters case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public static Cuvettes.CuvetteVolume FourtyFiveMicroLiters {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get {
                    return Cuvettes.CuvetteVolume._unique_FourtyFiveMicroLiters;
                }
            }
            
            /// <summary>
            /// Is this union case FourtyFiveMicroLiters?
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public bool IsFourtyFiveMicroLiters {
                [DebuggerNonUserCode()]
                get {
                    return (this._tag == 1);
                }
            }
            
            /// <summary>
            /// The Unknown case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public static Cuvettes.CuvetteVolume Unknown {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get {
                    return Cuvettes.CuvetteVolume._unique_Unknown;
                }
            }
            
            /// <summary>
            /// Is this union case Unknown?
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public bool IsUnknown {
                [DebuggerNonUserCode()]
                get {
                    return (this._tag == 2);
                }
            }
            
            /// <summary>
            /// Returns the value of the discriminant field that represents which union case this value has.
            /// 
            /// This member may be unstable across implementation versions and should not be used where this is the case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode()]
            public int Tag {
                [DebuggerNonUserCode()]
                get {
                    return this._tag;
                }
            }
            
            /// <summary>
            /// Called by the DebuggerDisplay attribute on the class, whose nq specifier drops the
            /// surrounding quotes. The F# "%+0.8A" structured format prints the case name.
            /// </summary>
            [SpecialName()]
            [DebuggerNonUserCode()]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Cuvettes.CuvetteVolume, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Cuvettes.CuvetteVolume, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// Uses the F# "%+A" structured format, so the text is the case name, such as
            /// TwoMicroLiters, and not a number.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Cuvettes.CuvetteVolume, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Cuvettes.CuvetteVolume, string>, Microsoft.FSharp.Core.Unit, string, string, Cuvettes.CuvetteVolume>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Orders cases by tag, and any instance sorts after null. The result is the raw tag
            /// difference, not a value clamped to -1, 0 or 1. For example, Unknown compared with
            /// TwoMicroLiters gives 2 - 0 = 2, and FourtyFiveMicroLiters compared with Unknown
            /// gives 1 - 2 = -1. With tags limited to 0..2, the difference stays in -2..2.
            /// </summary>
            public int CompareTo(Cuvettes.CuvetteVolume obj) {
                if (obj == null) {
                    return 1;
                }
                else {
                    return (this._tag - obj._tag);
                }
            }
            
            /// <summary>
            /// The cast throws InvalidCastException if obj is some other type. A null obj passes
            /// the cast and yields 1 from the typed overload.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo(((Cuvettes.CuvetteVolume)(obj)));
            }
            
            /// <summary>
            /// The comparer argument is ignored, because ordering depends only on the tag. The null
            /// check and the tag subtraction match the typed overload.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                Cuvettes.CuvetteVolume objTyped = ((Cuvettes.CuvetteVolume)(obj));
                if (((Cuvettes.CuvetteVolume)(obj)) == null) {
                    return 1;
                }
                else {
                    return (this._tag - objTyped._tag);
                }
            }
            
            /// <summary>
            /// The hash is the tag itself (0, 1 or 2) and the comparer is unused. Equal tags
            /// therefore always give equal hashes, which keeps hashing consistent with Equals.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                return this._tag;
            }
            
            /// <summary>
            /// Delegates to the comparer overload, which returns the tag whatever comparer is
            /// passed.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Uses a type test instead of a cast, so a null or foreign object returns false rather
            /// than throwing. The comparer is not consulted.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                Cuvettes.CuvetteVolume objTyped = obj as Cuvettes.CuvetteVolume;
                if (objTyped == null) {
                    return false;
                }
                else {
                    return (this._tag == objTyped._tag);
                }
            }
            
            /// <summary>
            /// Null is never equal to a case. Otherwise, two values are equal exactly when their
            /// tags match.
            /// </summary>
            public bool Equals(Cuvettes.CuvetteVolume obj) {
                if (obj == null) {
                    return false;
                }
                else {
                    return (this._tag == obj._tag);
                }
            }
            
            /// <summary>
            /// Routes through the typed Equals after a safe type test, so object-based and typed
            /// equality always agree.
            /// </summary>
            public sealed override bool Equals(object obj) {
                Cuvettes.CuvetteVolume objTyped = obj as Cuvettes.CuvetteVolume;
                if (objTyped == null) {
                    return false;
                }
                else {
                    return this.Equals(objTyped);
                }
            }
        }
        
        /// <summary>
        /// Identifies a single cuvette and specifies which solvent offset(s) should be
        /// applied when used to measure a sample.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable()]
        public sealed class Cuvette : IEquatable<Cuvettes.Cuvette>, System.Collections.IStructuralEquatable, IComparable<Cuvettes.Cuvette>, IComparable, System.Collections.IStructuralComparable, Common.ISampleContainer {
            /// <summary>
            /// Backing fields for the eight record fields, read by the properties below and by
            /// every comparison, equality and hash member. Their declaration order is the order
            /// CompareTo checks them in.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _id;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _name;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _calibrationConstant;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpList<Common.SolventOffset> _solventOffsets;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CuvetteId.yz _cuvetteId;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Cuvettes.CuvetteVolume _cuvetteVolume;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<Common.TurbidityCalibration> _turbidity;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<string> _serialNumber;
            
            /// <summary>
            /// Stores each argument as given, without checks. Option-typed arguments use null for
            /// F# None, and the solvent offset list and the other references are stored without
            /// copying.
            /// </summary>
            public Cuvette(int id, string name, FSharpOption<double> calibrationConstant, FSharpList<Common.SolventOffset> solventOffsets, CuvetteId.yz cuvetteId, Cuvettes.CuvetteVolume cuvetteVolume, FSharpOption<Common.TurbidityCalibration> turbidity, FSharpOption<string> serialNumber) {
                this._id = id;
                this._name = name;
                this._calibrationConstant = calibrationConstant;
                this._solventOffsets = solventOffsets;
                this._cuvetteId = cuvetteId;
                this._cuvetteVolume = cuvetteVolume;
                this._turbidity = turbidity;
                this._serialNumber = serialNumber;
            }
            
            /// <summary>
            /// Identifies the cuvette
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int Id {
                get {
                    return this._id;
                }
            }
            
            /// <summary>
            /// Human readable name for cuvette
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string name {
                get {
                    return this._name;
                }
            }
            
            /// <summary>
            /// Optional calibration constant
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpOption<double> calibrationConstant {
                get {
                    return this._calibrationConstant;
                }
            }
            
            /// <summary>
            /// List of solvents and their corresponding offsets to be applied
            /// when measuring a sample with this cuvette.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpList<Common.SolventOffset> solventOffsets {
                // This list is what the ISampleContainer offset lookup passes to
                // Common.interpolateSolventOffset.
                get {
                    return this._solventOffsets;
                }
            }
            
            /// <summary>
            /// Identifier of the cuvette type
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public CuvetteId.yz cuvetteId {
                get {
                    return this._cuvetteId;
                }
            }
            
            /// <summary>
            /// Volume of the cuvette
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public Cuvettes.CuvetteVolume cuvetteVolume {
                get {
                    return this._cuvetteVolume;
                }
            }
            
            /// <summary>
            /// Optional turbidity calibration
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpOption<Common.TurbidityCalibration> turbidity {
                get {
                    return this._turbidity;
                }
            }
            
            /// <summary>
            /// Optional serial number
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpOption<string> serialNumber {
                get {
                    return this._serialNumber;
                }
            }
            
            /// <summary>
            /// Uses the F# "%+A" structured format, which prints the record with its field names
            /// and values.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Cuvettes.Cuvette, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Cuvettes.Cuvette, string>, Microsoft.FSharp.Core.Unit, string, string, Cuvettes.Cuvette>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Orders cuvettes lexicographically: id first, then name, calibration constant,
            /// solvent offsets, cuvette type id, volume, turbidity and serial number. The first
            /// field that differs decides the result. A non-null cuvette sorts after null. Nested
            /// values use F# generic comparison, so an option that is None sorts before any Some
            /// value.
            /// </summary>
            public int CompareTo(Cuvettes.Cuvette obj) {
                if (obj == null) {
                    return 1;
                }
                else {
                    // Produces -1, 0 or 1 without subtracting the ids, so extreme values cannot
                    // overflow. For example, id 3 against id 7 gives (0) - (1) = -1, and 7 against
                    // 3 gives 1 - 0 = 1.
                    int num = System.Math.Sign(((this._id > obj._id)? 1 : 0) - ((this._id < obj._id)? 1 : 0));
                    if (num != 0) {
                        return num;
                    }
                    else {
                        // Ordinal comparison ranks names by UTF-16 code units, ignoring culture.
                        // "Zeta" therefore sorts before "dipcell", because 'Z' (90) comes before
                        // 'd' (100).
                        num = string.CompareOrdinal(this._name, obj._name);
                        if (num != 0) {
                            return num;
                        }
                        else {
                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(LanguagePrimitives.GenericComparer, this._calibrationConstant, obj._calibrationConstant);
                            if (num != 0) {
                                return num;
                            }
                            else {
                                // F# lists compare element by element, and a shorter list that is
                                // a prefix of a longer one sorts first.
                                num = this._solventOffsets.CompareTo(obj._solventOffsets, LanguagePrimitives.GenericComparer);
                                if (num != 0) {
                                    return num;
                                }
                                else {
                                    num = this._cuvetteId.CompareTo(obj._cuvetteId, LanguagePrimitives.GenericComparer);
                                    if (num != 0) {
                                        return num;
                                    }
                                    else {
                                        // Falls back to the tag difference in CuvetteVolume, so
                                        // this step can return values such as 2 rather than only
                                        // 1.
                                        num = this._cuvetteVolume.CompareTo(obj._cuvetteVolume, LanguagePrimitives.GenericComparer);
                                        if (num != 0) {
                                            return num;
                                        }
                                        else {
                                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Common.TurbidityCalibration>>(LanguagePrimitives.GenericComparer, this._turbidity, obj._turbidity);
                                            if (num != 0) {
                                                return num;
                                            }
                                            else {
                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, this._serialNumber, obj._serialNumber);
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
            /// The cast throws InvalidCastException for a non-Cuvette argument. A null argument
            /// reaches the typed overload and gives 1.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo(((Cuvettes.Cuvette)(obj)));
            }
            
            /// <summary>
            /// Same field order as the typed overload, but the caller's comparer is passed to every
            /// nested comparison. The id and name steps ignore it, and so does the volume step,
            /// since CuvetteVolume discards it.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                Cuvettes.Cuvette objTyped = ((Cuvettes.Cuvette)(obj));
                if (((Cuvettes.Cuvette)(obj)) == null) {
                    return 1;
                }
                else {
                    int num = System.Math.Sign(((this._id > objTyped._id)? 1 : 0) - ((this._id < objTyped._id)? 1 : 0));
                    if (num != 0) {
                        return num;
                    }
                    else {
                        num = string.CompareOrdinal(this._name, objTyped._name);
                        if (num != 0) {
                            return num;
                        }
                        else {
                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this._calibrationConstant, objTyped._calibrationConstant);
                            if (num != 0) {
                                return num;
                            }
                            else {
                                num = this._solventOffsets.CompareTo(objTyped._solventOffsets, comp);
                                if (num != 0) {
                                    return num;
                                }
                                else {
                                    num = this._cuvetteId.CompareTo(objTyped._cuvetteId, comp);
                                    if (num != 0) {
                                        return num;
                                    }
                                    else {
                                        num = this._cuvetteVolume.CompareTo(objTyped._cuvetteVolume, comp);
                                        if (num != 0) {
                                            return num;
                                        }
                                        else {
                                            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Common.TurbidityCalibration>>(comp, this._turbidity, objTyped._turbidity);
                                            if (num != 0) {
                                                return num;
                                            }
                                            else {
                                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this._serialNumber, objTyped._serialNumber);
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
            /// Folds the fields into one value in reverse declaration order, from the serial number
            /// through to the id. Each step adds a fixed constant, the field's hash and a shifted
            /// mix of the running total, so the result depends on field order as well as content.
            /// The comparer is passed to the nested option, list, type id and volume hashes, so
            /// equal records under that comparer get equal hashes.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                int tmp = 0;
                // With tmp still 0, the shift term is (0 << 6) + (0 >> 2) = 0, so this step is
                // just the constant plus the serial number's hash. On a later step, a running
                // total of 8 would add (8 << 6) + (8 >> 2) = 512 + 2 = 514.
                tmp = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, this._serialNumber) + ((tmp << 6) + (tmp >> 2)));
                tmp = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Common.TurbidityCalibration>>(comp, this._turbidity) + ((tmp << 6) + (tmp >> 2)));
                tmp = -1640531527 + (this._cuvetteVolume.GetHashCode(comp) + ((tmp << 6) + (tmp >> 2)));
                tmp = -1640531527 + (this._cuvetteId.GetHashCode(comp) + ((tmp << 6) + (tmp >> 2)));
                tmp = -1640531527 + (this._solventOffsets.GetHashCode(comp) + ((tmp << 6) + (tmp >> 2)));
                tmp = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, this._calibrationConstant) + ((tmp << 6) + (tmp >> 2)));
                // A null name counts as 0. The name hash uses string.GetHashCode directly, not the
                // comparer, and string equality is ordinal, so equal names always hash alike.
                tmp = -1640531527 + (((this._name == null) ? 0 : this._name.GetHashCode()) + ((tmp << 6) + (tmp >> 2)));
                // The id joins the fold as its own integer value, mixed in last.
                tmp = -1640531527 + (this._id + ((tmp << 6) + (tmp >> 2)));
                return tmp;
            }
            
            /// <summary>
            /// Uses the F# generic equality comparer, which matches how the typed Equals treats
            /// nested values.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Checks fields in declaration order and returns false at the first one that differs.
            /// Nested values are compared with the supplied comparer, so the comparer decides cases
            /// such as floating-point NaN inside the calibration option.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                Cuvettes.Cuvette objTyped = obj as Cuvettes.Cuvette;
                if (objTyped == null) {
                    return false;
                }
                else if ((this._id != objTyped._id)) {
                    return false;
                }
                else if ((this._name != objTyped._name)) {
                    return false;
                }
                else if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._calibrationConstant, objTyped._calibrationConstant)) {
                    return false;
                }
                else if (!this._solventOffsets.Equals(objTyped._solventOffsets, comp)) {
                    return false;
                }
                else if (!this._cuvetteId.Equals(objTyped._cuvetteId, comp)) {
                    return false;
                }
                else if (!this._cuvetteVolume.Equals(objTyped._cuvetteVolume, comp)) {
                    return false;
                }
                else if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Common.TurbidityCalibration>>(comp, this._turbidity, objTyped._turbidity)) {
                    return false;
                }
                else {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this._serialNumber, objTyped._serialNumber);
                }
            }
            
            /// <summary>
            /// The argument is ignored, so the container always reports the stored calibration
            /// constant, which is None when none was given.
            /// </summary>
            FSharpOption<double> Common.ISampleContainer.CalibrationConstant(double ignored) {
                return this._calibrationConstant;
            }
            
            /// <summary>
            /// Marks the F# curried form of this member, in which the solvent name and the
            /// temperature are separate argument groups.
            /// </summary>
            [CompilationArgumentCounts(new int[] {1, 1})]
            FSharpOption<double> Common.ISampleContainer.InterpolateSolventOffset(string solventName, double temperature) {
                // Finds the offset for the given solvent and temperature from this cuvette's
                // offset list. How the lookup matches names and interpolates is defined by
                // Common.interpolateSolventOffset.
                return Common.interpolateSolventOffset(solventName, temperature, this._solventOffsets);
            }
            
            /// <summary>
            /// Exposes the stored turbidity calibration to ISampleContainer callers without change.
            /// </summary>
            FSharpOption<Common.TurbidityCalibration> Common.ISampleContainer.Turbidity {
                get {
                    return this._turbidity;
                }
            }
            
            /// <summary>
            /// Exposes the stored optional serial number to ISampleContainer callers without
            /// change.
            /// </summary>
            FSharpOption<string> Common.ISampleContainer.SerialNumber {
                get {
                    return this._serialNumber;
                }
            }
            
            /// <summary>
            /// Same field order and early exits as the comparer overload, but nested values use F#
            /// equivalence-relation equality. Under that equality, a NaN calibration constant
            /// equals another NaN, which keeps Equals consistent with hashing when records are used
            /// as dictionary keys.
            /// </summary>
            public bool Equals(Cuvettes.Cuvette obj) {
                if (obj == null) {
                    return false;
                }
                else if ((this._id != obj._id)) {
                    return false;
                }
                else if ((this._name != obj._name)) {
                    return false;
                }
                else if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this._calibrationConstant, obj._calibrationConstant)) {
                    return false;
                }
                else if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Common.SolventOffset>>(this._solventOffsets, obj._solventOffsets)) {
                    return false;
                }
                else if (!this._cuvetteId.Equals(obj._cuvetteId)) {
                    return false;
                }
                else if (!this._cuvetteVolume.Equals(obj._cuvetteVolume)) {
                    return false;
                }
                else if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Common.TurbidityCalibration>>(this._turbidity, obj._turbidity)) {
                    return false;
                }
                else {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this._serialNumber, obj._serialNumber);
                }
            }
            
            /// <summary>
            /// A safe type test, so null or a foreign object gives false. Otherwise it gives the
            /// same result as the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj) {
                Cuvettes.Cuvette objTyped = obj as Cuvettes.Cuvette;
                if (objTyped == null) {
                    return false;
                }
                else {
                    return this.Equals(objTyped);
                }
            }
        }
        
        /// <summary>
        /// Each default cuvette property reads its value from the same-named member of
        /// b.k.DynamoCore.Common.Cuvettes on every access and adds no logic of its own.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Cuvettes.Cuvette defaultDisposable {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultDisposable;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Cuvettes.Cuvette defaultQuartz {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultQuartz;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Cuvettes.Cuvette defaultPeekZeta {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultPeekZeta;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Cuvettes.Cuvette defaultZetaDisposable {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultZetaDisposable;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Cuvettes.Cuvette defaultDipcell {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultDipcell;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Cuvettes.Cuvette defaultGenericDlsOnly {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultGenericDlsOnly;
            }
        }
        
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Cuvettes.Cuvette defaultGenericDlsEls {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultGenericDlsEls;
            }
        }
        
        /// <summary>
        /// The default cuvette collection is an immutable F# list, so callers cannot add or remove
        /// entries through it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpList<Cuvettes.Cuvette> defaultCuvettes {
            get {
                return b.k.DynamoCore.Common.Cuvettes.defaultCuvettes;
            }
        }
    }
}
