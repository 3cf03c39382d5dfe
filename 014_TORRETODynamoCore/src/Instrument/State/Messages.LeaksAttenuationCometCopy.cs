/*
 * Defines three value types that carry instrument state: a record of four leak flags, a four-state
 * setting for automatic attenuation, and a three-case union for a comet in which every case holds
 * one boolean. Each type compares, hashes and orders by content rather than by reference, so equal
 * values can stand in for one another in sets, dictionary keys and sorted collections. In every
 * type, equality and hashing read the same data: all four flags, the tag, or the case plus its
 * boolean. Text for ToString and the debugger is built by the F# core library's printf with
 * structured "%A" formatting, so the output follows that library's layout for records and unions.
 */
namespace TORRETO.DynamoCore.Instrument.State {
    [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)7)]
    public static partial class Messages {
        /// <summary>
        /// Four independent leak flags, one for each location named by its fields. Two instances
        /// are equal only when all four flags match. Default gives the all-false value, which
        /// reports no leak anywhere. There are no setters, but the backing fields are internal and
        /// not readonly, so code in the same assembly can still change them after construction.
        /// </summary>
        [System.Serializable]
        [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)2)]
        public sealed class LeaksDetected : System.IEquatable<TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>, System.Collections.IStructuralEquatable, System.IComparable<TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>, System.IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// Backing store for chassis. It is read directly, not through the property, by Equals,
            /// GetHashCode and the constructor, so renaming it means updating every one of those.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _chassis;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _front;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _bench;
            
            /// <summary>
            /// Fourth flag, and the first one folded into the hash. GetHashCode mixes the flags in
            /// reverse declaration order: flowPath, bench, front, chassis.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _flowPath;
            
            /// <summary>
            /// Read-only view of _chassis. The attribute's second argument, 0, is this field's
            /// position, and it matches the constructor's parameter order: chassis 0, front 1,
            /// bench 2, flowPath 3.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)4, 0)]
            public bool chassis {
                get { return this._chassis; }
            }
            
            [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)4, 1)]
            public bool front {
                get { return this._front; }
            }
            
            [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)4, 2)]
            public bool bench {
                get { return this._bench; }
            }
            
            [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)4, 3)]
            public bool flowPath {
                get { return this._flowPath; }
            }
            
            /// <summary>
            /// Copies the four flags as given, with no validation; every combination of true and
            /// false is a valid value.
            /// </summary>
            public LeaksDetected(bool chassis, bool front, bool bench, bool flowPath) {
                this._chassis = chassis;
                this._front = front;
                this._bench = bench;
                this._flowPath = flowPath;
            }
            /// <summary>
            /// Produces text through F# sprintf "%+A", which prints the record with its field names
            /// and values, and includes private data because of the "+" flag.
            /// </summary>
            public override string ToString() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Typed ordering. A null argument sorts before any instance, which is why a non-null
            /// this against null returns 1.
            /// </summary>
            public int CompareTo(TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected obj) {
                if (this != null) {
                    if (obj != null) {
                        // For two non-null values the result comes entirely from Messages.cpv,
                        // called with both values and a null third argument; this class adds no
                        // ordering logic of its own.
                        return TORRETO.DynamoCore.Instrument.State.Messages.cpv(this, obj, null);
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    } 
                }
            }
            /// <summary>
            /// Uses a hard cast rather than "as", so a non-null object of another type throws
            /// InvalidCastException instead of returning a value. A null casts to null, and the
            /// typed overload then returns 1.
            /// </summary>
            public int CompareTo(object obj) {
                TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected obj_cast = ((TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected) (obj));
                return this.CompareTo(obj_cast);
            }
            
            /// <summary>
            /// Structural ordering. The comp argument is not passed on; the result for two non-null
            /// values comes from Messages.cpw with a null third argument. The hard cast throws on a
            /// foreign type, the same as the single-argument overload.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected obj_cast = ((TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected) (obj));
                if (this != null) {
                    if (obj_cast != null) {
                        return TORRETO.DynamoCore.Instrument.State.Messages.cpw(this, obj_cast, null);
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj_cast != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    } 
                }
            }
            
            /// <summary>
            /// Folds each flag, as 0 or 1, into a running value, starting from 0. Each step adds a
            /// fixed offset, the flag, and the previous value shifted left by 6 and right by 2. The
            /// comp argument is ignored, so every comparer produces the same hash. Any two
            /// instances that Equals reports as equal therefore hash the same.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    // Worked example: with num at 0, the shifts add nothing, so flowPath true
                    // gives -1640531527 + 1 = -1640531526 and false gives -1640531527. Later lines
                    // shift this result before adding their own flag, so the same flag values in
                    // different fields give different hashes.
                    num = -1640531527 + ((this._flowPath ? 1 : 0) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((this._bench ? 1 : 0) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((this._front ? 1 : 0) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((this._chassis ? 1 : 0) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else {
                    return 0;
                }
            }
            /// <summary>
            /// Uses the F# generic equality comparer only to satisfy the structural overload, which
            /// ignores it. Changing a flag field after the instance is stored in a hash set or used
            /// as a dictionary key changes this value and breaks lookup of that entry.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Structural equality. An argument that is not a LeaksDetected, including null, gives
            /// false through the "as" cast, and comp is never used. The flags are checked in
            /// declaration order, and the check stops at the first mismatch.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected obj_cast = obj as TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected;
                    if (obj_cast != null) {
                        if (this._chassis == obj_cast._chassis) {
                            if (this._front == obj_cast._front) {
                                if (this._bench == obj_cast._bench) {
                                    return this._flowPath == obj_cast._flowPath;
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }
            /// <summary>
            /// Builds a new all-false instance on every read, so callers do not share one instance,
            /// although any two results are equal by value.
            /// </summary>
            public static TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected Default {
                get {
                    return new TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected(false, false, false, false);
                }
            }
            /// <summary>
            /// Typed equality. It checks the same four flags in the same order as the structural
            /// overload, so the two overloads always agree.
            /// </summary>
            public bool Equals(TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected obj) {
                if (this != null) {
                    if (obj != null) {
                        if (this._chassis == obj._chassis) {
                            if (this._front == obj._front) {
                                if (this._bench == obj._bench) {
                                    return this._flowPath == obj._flowPath;
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }
            /// <summary>
            /// Routes any object through an "as" cast. Null or another type gives false, and a
            /// LeaksDetected goes to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj) {
                TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected obj_cast = obj as TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected;
                if (obj_cast != null) {
                    return this.Equals(obj_cast);
                }
                else {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Four-state setting in which each state is a single shared instance, chosen by the static
        /// properties Disabled, NotRunning, Running and Failed. The whole value is the integer tag:
        /// equality, hashing and ordering read only _tag, so two instances with the same tag behave
        /// as the same state.
        /// </summary>
        [System.Serializable]
        [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)1)]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class AutoAttenuationState : System.IEquatable<TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState>, System.Collections.IStructuralEquatable, System.IComparable<TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState>, System.IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// The only data an instance holds: 0 Disabled, 1 NotRunning, 2 Running, 3 Failed. It
            /// is set once in the constructor and never changed, which keeps hashes stable.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            
            /// <summary>
            /// Shared instances are created when the type initialises, one per state. The public
            /// properties return these, so comparing two of them by reference also works, but
            /// Equals compares tags and does not depend on that.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState _unique_Disabled = new TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState(0);
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState _unique_NotRunning = new TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState(1);
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState _unique_Running = new TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState(2);
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState _unique_Failed = new TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState(3);
            
            /// <summary>
            /// Internal, so code outside this assembly can reach a state only through the four
            /// static properties. The constructor accepts any int and does not check it against 0
            /// to 3.
            /// </summary>
            internal AutoAttenuationState(int _tag) {
                this._tag = _tag;
            }
            
            /// <summary>
            /// Returns the shared instance with tag 0. This is the lowest state in the ordering,
            /// below NotRunning, Running and Failed.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState Disabled {
                [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)8, 0)]
                get {
                    return TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState._unique_Disabled;
                }
            }
            
            /// <summary>
            /// Tests the tag rather than reference identity, so an instance with tag 0 built
            /// through the internal constructor also reports true.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDisabled {
                get {
                    return this.Tag == 0;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState NotRunning {
                [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)8, 1)]
                get {
                    return TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState._unique_NotRunning;
                }
            }
            
            /// <summary>
            /// True for tag 1. As with the other Is properties, each tag matches exactly one of
            /// these checks.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsNotRunning {
                get {
                    return this.Tag == 1;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState Running {
                [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)8, 2)]
                get {
                    return TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState._unique_Running;
                }
            }
            
            /// <summary>
            /// True for tag 2, the Running state.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsRunning {
                get {
                    return this.Tag == 2;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState Failed {
                [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)8, 3)]
                get {
                    return TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState._unique_Failed;
                }
            }
            
            /// <summary>
            /// True for tag 3, the highest tag, so Failed sorts after every other state.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsFailed {
                get {
                    return this.Tag == 3;
                }
            }
            
            /// <summary>
            /// Public copy of _tag. The Is properties go through it, while CompareTo, Equals and
            /// GetHashCode read _tag directly; both give the same value.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag {
                get {
                    return this._tag;
                }
            }
            
            /// <summary>
            /// Backs the class's DebuggerDisplay attribute. It formats with "%+0.8A", and the ",nq"
            /// in that attribute shows the resulting string without surrounding quotes.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal object __DebugDisplay() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// Uses the same F# structured formatting as the debugger display, but without the
            /// width and precision settings.
            /// </summary>
            public override string ToString() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Orders by tag, so the order is Disabled &lt; NotRunning &lt; Running &lt; Failed. A
            /// null argument sorts lower, which gives 1.
            /// </summary>
            public int CompareTo(TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState obj) {
                if (this != null) {
                    if (obj != null) {
                        int num = this._tag;
                        int tag = obj._tag;
                        if (num == tag) {
                            return 0;
                        }
                        else {
                            // Returns the raw difference, not just the sign. For example, Failed
                            // (3) against NotRunning (1) gives 2, and Disabled (0) against Running
                            // (2) gives -2. Callers should test only the sign.
                            return num - tag;
                        }
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    } 
                }
            }
            /// <summary>
            /// Hard cast: a non-null object that is not an AutoAttenuationState throws
            /// InvalidCastException, while null reaches the typed overload and gives 1.
            /// </summary>
            public int CompareTo(object obj) {
                TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState obj_cast = ((TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState) (obj));
                return this.CompareTo(obj_cast);
            }
            
            /// <summary>
            /// Same tag ordering as the typed overload. The comp argument is not used because an
            /// integer tag needs no comparer.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState obj_cast = ((TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState) (obj));
                if (this != null) {
                    if (obj_cast != null) {
                        int num = this._tag;
                        int tag = obj_cast._tag;
                        if (num == tag) {
                            return 0;
                        }
                        else {
                            return num - tag;
                        }
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj_cast != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    } 
                }
            }
            
            /// <summary>
            /// The hash is the tag itself, 0 to 3, so each state has a distinct and predictable
            /// hash, and equal tags always hash equal.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    return this._tag;
                }
                else {
                    return 0;
                }
            }
            public sealed override int GetHashCode() {
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Equality by tag alone. A null or foreign argument fails the "as" cast and gives
            /// false, and comp is not consulted.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState obj_cast = obj as TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState;
                    if (obj_cast != null) {
                        int num = this._tag;
                        int tag = obj_cast._tag;
                        return num == tag;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }
            /// <summary>
            /// Typed form of the same tag comparison. It returns false for a null argument.
            /// </summary>
            public bool Equals(TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState obj) {
                if (this != null) {
                    if (obj != null) {
                        int num = this._tag;
                        int tag = obj._tag;
                        return num == tag;
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }
            /// <summary>
            /// An "as" cast sends any AutoAttenuationState to the typed Equals. Every other object,
            /// including null, gives false.
            /// </summary>
            public sealed override bool Equals(object obj) {
                TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState obj_cast = obj as TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState;
                if (obj_cast != null) {
                    return this.Equals(obj_cast);
                }
                else {
                    return false;
                }
            }
        }
        
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)1)]
        public abstract partial class Comet : System.IEquatable<TORRETO.DynamoCore.Instrument.State.Messages.Comet>, System.Collections.IStructuralEquatable, System.IComparable<TORRETO.DynamoCore.Instrument.State.Messages.Comet>, System.IComparable, System.Collections.IStructuralComparable {
            /// <summary>
            /// Three-case union. The cases IsPresent, BadConnection and NotSonicating each carry
            /// one boolean, and these New* factories are the way to create them. The case is
            /// recovered from the runtime type, not from a stored tag: Tag, CompareTo, GetHashCode
            /// and Equals all test "this is" against the nested case types. This factory wraps the
            /// given flag in an IsPresent case.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)8, 0)]
            public static TORRETO.DynamoCore.Instrument.State.Messages.Comet NewIsPresent(bool _present) {
                return new TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent(_present);
            }
            
            /// <summary>
            /// Type test against the IsPresent case. Exactly one of IsIsPresent, IsBadConnection
            /// and IsNotSonicating is true for a given instance.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsIsPresent {
                get {
                    return this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent;
                }
            }
            
            /// <summary>
            /// Wraps the flag in a BadConnection case, which has rank 1 in Tag and in the ordering.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)8, 1)]
            public static TORRETO.DynamoCore.Instrument.State.Messages.Comet NewBadConnection(bool _badConnection) {
                return new TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection(_badConnection);
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsBadConnection {
                get {
                    return this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection;
                }
            }
            
            /// <summary>
            /// Wraps the flag in a NotSonicating case, which has the highest rank, 2.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)8, 2)]
            public static TORRETO.DynamoCore.Instrument.State.Messages.Comet NewNotSonicating(bool _notSonicating) {
                return new TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating(_notSonicating);
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsNotSonicating {
                get {
                    return this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating;
                }
            }
            
            /// <summary>
            /// Derives the case index from the runtime type: NotSonicating 2, BadConnection 1, and
            /// anything else 0. Only IsPresent reaches the last branch, so adding a new case
            /// without changing this check would also report 0.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag {
                get {
                    int result;
                    if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) {
                        result = 2;
                    }
                    else if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) {
                        result = 1;
                    }
                    else {
                        result = 0;
                    }
                    return result;
                }
            }
            
            /// <summary>
            /// Internal constructor, so no type outside this assembly can derive from the union and
            /// add a case that the type tests here would not recognise.
            /// </summary>
            internal Comet() {
            }
            
            /// <summary>
            /// Debugger text for the DebuggerDisplay attribute on this class, formatted with
            /// "%+0.8A", the same formatting AutoAttenuationState uses.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal object __DebugDisplay() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.Comet, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.Comet, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            /// <summary>
            /// Prints the case name and its boolean through F# sprintf "%+A".
            /// </summary>
            public override string ToString() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.Comet, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.Messages.Comet, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Instrument.State.Messages.Comet>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// Orders first by case rank (IsPresent 0, BadConnection 1, NotSonicating 2), then by
            /// the carried boolean, with false before true. Null sorts before any instance.
            /// </summary>
            public int CompareTo(TORRETO.DynamoCore.Instrument.State.Messages.Comet obj) {
                if (this != null) {
                    if (obj != null) {
                        // Rank of this value, found by the same type tests Tag uses. Both operands
                        // are ranked before any cast, because the casts below are only valid once
                        // the ranks match.
                        int num = this switch {
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating _ => 2,
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection _ => 1,
                            _ => 0,
                        };
                        int num2 = obj switch {
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating _ => 2,
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection _ => 1,
                            _ => 0,
                        };
                        // Equal ranks mean both operands are the same case, so casting obj to this
                        // value's case type cannot fail.
                        if (num == num2) {
                            if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent isPresent = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent isPresent2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) (obj);
                                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                bool present = isPresent._present;
                                bool present2 = isPresent2._present;
                                // Compares the booleans as 0 and 1. For example, IsPresent(false)
                                // against IsPresent(true) gives -1, and equal flags give 0.
                                if ((present ? 1 : 0) < (present2 ? 1 : 0)) {
                                    return -1;
                                }
                                else if ((present ? 1 : 0) > (present2 ? 1 : 0)) {
                                    return 1;
                                }
                                else {
                                    return 0;
                                }
                            }
                            else if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection badConnection = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection badConnection2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) (obj);
                                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                bool present = badConnection._badConnection;
                                bool present2 = badConnection2._badConnection;
                                if ((present ? 1 : 0) < (present2 ? 1 : 0)) {
                                    return -1;
                                }
                                else if ((present ? 1 : 0) > (present2 ? 1 : 0)) {
                                    return 1;
                                }
                                else {
                                    return 0;
                                }
                            }
                            else {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating notSonicating = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating notSonicating2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) (obj);
                                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                bool present = notSonicating._notSonicating;
                                bool present2 = notSonicating2._notSonicating;
                                if ((present ? 1 : 0) < (present2 ? 1 : 0)) {
                                    return -1;
                                }
                                else if ((present ? 1 : 0) > (present2 ? 1 : 0)) {
                                    return 1;
                                }
                                else {
                                    return 0;
                                }
                            }
                        }
                        else {
                            // Different cases are ordered by rank difference alone, and the
                            // booleans are ignored. For example, BadConnection(true) against
                            // NotSonicating(false) gives 1 - 2 = -1.
                            return num - num2;
                        }
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    } 
                }
            }
            /// <summary>
            /// Hard cast to Comet: a non-null foreign object throws InvalidCastException, and null
            /// reaches the typed overload, which returns 1.
            /// </summary>
            public int CompareTo(object obj) {
                TORRETO.DynamoCore.Instrument.State.Messages.Comet obj_cast = ((TORRETO.DynamoCore.Instrument.State.Messages.Comet) (obj));
                return this.CompareTo(obj_cast);
            }
            
            /// <summary>
            /// Structural ordering with the same rank-then-flag rules as the typed overload. The
            /// comp argument is never used, because each payload is a plain boolean compared as 0
            /// or 1.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                TORRETO.DynamoCore.Instrument.State.Messages.Comet obj_cast = ((TORRETO.DynamoCore.Instrument.State.Messages.Comet) (obj));
                if (this != null) {
                    if (obj_cast != null) {
                        int num = this switch {
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating _ => 2,
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection _ => 1,
                            _ => 0,
                        };
                        int num2 = ((object) obj_cast) switch {
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating _ => 2,
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection _ => 1,
                            _ => 0,
                        };
                        // Same case on both sides, so each branch below casts both operands to
                        // that one case type before comparing their flags.
                        if (num == num2) {
                            if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent isPresent = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent isPresent2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) (obj_cast);
                                bool present = isPresent._present;
                                bool present2 = isPresent2._present;
                                if ((present ? 1 : 0) < (present2 ? 1 : 0)) {
                                    return -1;
                                }
                                else if ((present ? 1 : 0) > (present2 ? 1 : 0)) {
                                    return 1;
                                }
                                else {
                                    return 0;
                                }
                            }
                            else if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection badConnection = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection badConnection2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) (obj_cast);
                                bool present = badConnection._badConnection;
                                bool present2 = badConnection2._badConnection;
                                if ((present ? 1 : 0) < (present2 ? 1 : 0)) {
                                    return -1;
                                }
                                else if ((present ? 1 : 0) > (present2 ? 1 : 0)) {
                                    return 1;
                                }
                                else {
                                    return 0;
                                }
                            }
                            else {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating notSonicating = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating notSonicating2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) (obj_cast);
                                bool present = notSonicating._notSonicating;
                                bool present2 = notSonicating2._notSonicating;
                                if ((present ? 1 : 0) < (present2 ? 1 : 0)) {
                                    return -1;
                                }
                                else if ((present ? 1 : 0) > (present2 ? 1 : 0)) {
                                    return 1;
                                }
                                else {
                                    return 0;
                                }
                            }
                        }
                        else {
                            // Cases differ, so the rank difference decides the result, ranging
                            // from -2 to 2.
                            return num - num2;
                        }
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj_cast != null) {
                        return -1;
                    }
                    else {
                        return 0;
                    } 
                }
            }
            
            /// <summary>
            /// Seeds num with the case rank, then folds the boolean in with the same shift-and-add
            /// step that LeaksDetected uses. Equal cases with equal flags therefore always hash the
            /// same, and comp is ignored.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) {
                        TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent isPresent = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) (this);
                        // IsPresent seeds with 0. For example, IsPresent(true) gives -1640531527 +
                        // 1 + 0 = -1640531526.
                        num = 0;
                        num = -1640531527 + ((isPresent._present ? 1 : 0) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    else if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) {
                        TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection badConnection = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) (this);
                        num = 1;
                        // With a seed of 1, the shifts give 64 + 0. So BadConnection(false) gives
                        // -1640531527 + 0 + 64 = -1640531463, which differs from IsPresent(false)
                        // only because of the seed.
                        num = -1640531527 + ((badConnection._badConnection ? 1 : 0) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    else {
                        TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating notSonicating = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) (this);
                        num = 2;
                        // With a seed of 2, the shifts give 128, so NotSonicating(true) gives
                        // -1640531527 + 1 + 128 = -1640531398.
                        num = -1640531527 + ((notSonicating._notSonicating ? 1 : 0) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }
                else {
                    return 0;
                }
            }
            /// <summary>
            /// Defers to the structural overload, which ignores the comparer it is given.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            
            /// <summary>
            /// Structural equality. A null or non-Comet argument gives false. Otherwise both
            /// operands are ranked, and only values of the same case go on to compare their flags.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    TORRETO.DynamoCore.Instrument.State.Messages.Comet obj_cast = obj as TORRETO.DynamoCore.Instrument.State.Messages.Comet;
                    if (obj_cast != null) {
                        int num = this switch {
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating _ => 2,
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection _ => 1,
                            _ => 0,
                        };
                        int num2 = ((object) obj_cast) switch {
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating _ => 2,
                            TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection _ => 1,
                            _ => 0,
                        };
                        // Ranks match, so the casts below cannot fail, and the result depends only
                        // on whether the two booleans are equal.
                        if (num == num2) {
                            if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent isPresent = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent isPresent2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.IsPresent) (obj_cast);
                                return isPresent._present == isPresent2._present;
                            }
                            else if (this is TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection badConnection = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection badConnection2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.BadConnection) (obj_cast);
                                return badConnection._badConnection == badConnection2._badConnection;
                            }
                            else {
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating notSonicating = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) (this);
                                TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating notSonicating2 = (TORRETO.DynamoCore.Instrument.State.Messages.Comet.NotSonicating) (obj_cast);
                                return notSonicating._notSonicating == notSonicating2._notSonicating;
                            }
                        }
                        else {
                            // Different cases are never equal, even when their booleans match. For
                            // example, IsPresent(true) is not equal to BadConnection(true).
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }
        }
    }
}
