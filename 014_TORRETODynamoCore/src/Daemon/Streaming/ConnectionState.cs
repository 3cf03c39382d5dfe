/*
 * Defines two union types for a streaming connection's state, each built only through static
 * factories or shared instances and read back through Is* flags, Tag, or the case classes' Item
 * properties. LastConnectionResult has five cases: FirstTry, ConnectionTimeout, DataTimeout,
 * ConnectionError (which carries a string) and ActorCrash. avn is either Connecting, which holds a
 * HostPort and the LastConnectionResult that came before it, or Connected, which holds a HostPort.
 * Both types compare, test equality and hash by case tag first and then by payload fields in
 * declaration order. avn delegates its second field to LastConnectionResult's own comparison and
 * hashing. Text output for ToString and the debugger goes through F# structured printf formatting.
 */
namespace TORRETO.DynamoCore.Daemon.Streaming {

    /// <summary>
    /// The module mapping lets F# code and F# reflection see this static class as a module, so its
    /// nested types appear as ordinary F# union types.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class ConnectionState {
      
        /// <summary>
        /// A single concrete class serves every case. The four data-free cases are shared instances
        /// told apart by _tag. Only ConnectionError is a subclass, because it is the only case that
        /// carries data. The class is not abstract, so instances of the base type itself are valid
        /// values.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public class LastConnectionResult : global::System.IEquatable<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult>, global::System.Collections.IStructuralEquatable, global::System.IComparable<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            /// <summary>
            /// Holds the case number: 0 FirstTry, 1 ConnectionTimeout, 2 DataTimeout, 3
            /// ConnectionError, 4 ActorCrash. Only ConnectionError may use tag 3, because
            /// CompareTo, Equals and GetHashCode cast to ConnectionError whenever Tag is 3. A base
            /// instance carrying 3 would throw InvalidCastException there.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// The one shared FirstTry instance, created during static initialisation. The public
            /// FirstTry property hands it out, so reading that property never allocates.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult _unique_FirstTry = new global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult(0);
            /// <summary>
            /// The shared ConnectionTimeout instance, with tag 1. It is handed out by the
            /// ConnectionTimeout property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult _unique_ConnectionTimeout = new global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult(1);
            /// <summary>
            /// The shared DataTimeout instance, with tag 2. It is handed out by the DataTimeout
            /// property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult _unique_DataTimeout = new global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult(2);
            /// <summary>
            /// ActorCrash uses tag 4 and not 3, because 3 belongs to the ConnectionError subclass.
            /// That places ActorCrash last in the ordering CompareTo produces.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult _unique_ActorCrash = new global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult(4);
            /// <summary>
            /// The constructor is internal, so only this assembly can create cases.
            /// DynamicDependency keeps the fields, nested types and properties listed in the
            /// attribute from being removed when the app is trimmed, so reflection-based printing
            /// and F# reflection can still find them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult))]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LastConnectionResult(int _tag) {
                // The tag is stored once and never changed, because the field is readonly.
                this._tag = _tag;
            }
            /// <summary>
            /// Returns the shared instance, so two FirstTry values are the same reference. Equals
            /// does not depend on that, because it compares tags.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult FirstTry {
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get { return global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult._unique_FirstTry; }
            }
            /// <summary>
            /// Checks the tag rather than the reference, so it is also true for any other instance
            /// built with tag 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsFirstTry {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return this._tag == 0; }
            }
            /// <summary>
            /// Returns the shared tag-1 instance, so repeated reads give the same reference.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult ConnectionTimeout {
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                get { return global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult._unique_ConnectionTimeout; }
            }
            /// <summary>
            /// True only for tag 1, whichever instance holds it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsConnectionTimeout {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return this._tag == 1; }
            }
            /// <summary>
            /// Returns the shared tag-2 instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult DataTimeout {
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
                get { return global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult._unique_DataTimeout; }
            }
            /// <summary>
            /// True only for tag 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDataTimeout {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return this._tag == 2; }
            }
            /// <summary>
            /// Unlike the data-free cases, each call allocates a new ConnectionError. The string is
            /// stored as given, null included. Two calls with equal text produce separate objects
            /// that still compare equal under Equals.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            public static global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult NewConnectionError(string item) {
                return new global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError(item);
            }
            /// <summary>
            /// Reads the tag and does not test the runtime type. It relies on tag 3 appearing only
            /// on ConnectionError instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsConnectionError {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return this._tag == 3; }
            }
            /// <summary>
            /// Returns the shared tag-4 instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult ActorCrash {
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
                get { return global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult._unique_ActorCrash; }
            }
            /// <summary>
            /// True only for tag 4.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsActorCrash {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return this._tag == 4; }
            }
            /// <summary>
            /// Exposes the case number 0–4 so callers can switch on it. The numbering also fixes
            /// the order CompareTo produces.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return this._tag; }
            }
            /// <summary>
            /// Used by the DebuggerDisplay attribute on the class; "nq" shows the result without
            /// quotes. It formats this value with F# structured printing (%A) and a size limit, so
            /// large values stay short in the debugger.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal object __DebugDisplay() {
                // A new PrintfFormat is built on every call and then applied to this instance.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Produces F# structured text, for example "FirstTry" or "ConnectionError \"...\"". It
            /// goes through the same printf machinery as __DebugDisplay, without the size limit.
            /// </summary>
            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders values by tag: FirstTry &lt; ConnectionTimeout &lt; DataTimeout &lt;
            /// ConnectionError &lt; ActorCrash. Within ConnectionError it orders by the message
            /// text. A null argument sorts before any value, so a non-null receiver returns 1.
            /// </summary>
            public int CompareTo(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult obj) {
                // The receiver is non-null whenever this is called as an instance method, so the
                // else branch is reached only in unusual call paths. In that branch two nulls
                // compare equal and null sorts before a value.
                if ((object)this != null) {
                    if ((object)obj != null) {
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        // When the tags differ, the result is their difference, in the range -4 to
                        // 4. For example, FirstTry against ActorCrash gives 0 - 4 = -4, and
                        // DataTimeout against ConnectionTimeout gives 2 - 1 = 1.
                        if (tag1 == tag2) {
                            // Only tag 3 carries a payload. Every other pair with the same tag is
                            // equal, so 0 is returned.
                            if (this.Tag == 3) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError thisError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError otherError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)obj;
                                // CompareOrdinal compares UTF-16 code units and ignores culture.
                                // It accepts nulls, sorting a null message before any string and
                                // treating two nulls as equal.
                                return string.CompareOrdinal(thisError.item, otherError.item);
                            }
                            else
                                return 0;
                        }
                        else
                            return tag1 - tag2;
                    }
                    else
                        return 1;
                }
                else if ((object)obj != null)
                    return -1;
                else
                    return 0;
            }
            /// <summary>
            /// The non-generic IComparable entry point. An argument that is not a
            /// LastConnectionResult makes the cast throw InvalidCastException. A null argument
            /// casts to null and then returns 1 through the typed overload.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo((global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult)obj);
            }
            /// <summary>
            /// IStructuralComparable entry point. The logic is the same as the typed CompareTo. The
            /// comp argument is never used: ConnectionError messages are always compared ordinally,
            /// whatever comparer the caller supplies.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                // The cast runs before the null check. A null obj casts without error, but a
                // different type throws InvalidCastException here.
                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult objTemp = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult)obj;
                if ((object)this != null) {
                    if ((object)obj != null) {
                        int num = this._tag;
                        int tag2 = objTemp._tag;
                        if (num == tag2) {
                            if (this.Tag == 3) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError thisError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError otherError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)objTemp;
                                return string.CompareOrdinal(thisError.item, otherError.item);
                            }
                            else
                                return 0;
                        }
                        else
                            return num - tag2;
                    }
                    else
                        return 1;
                }
                else if ((object)obj != null)
                    return -1;
                else
                    return 0;
            }
            /// <summary>
            /// Structural hash. Each data-free case hashes to its tag (FirstTry 0,
            /// ConnectionTimeout 1, DataTimeout 2, ActorCrash 4), which matches Equals treating
            /// same-tag values as equal. ConnectionError mixes its tag with the string's hash. The
            /// comp argument is not used.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    int num = 0;
                    // Tag 3 is the only case with a payload, so it is the only one that needs
                    // mixing.
                    if (this.Tag == 3) {
                        global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError error = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)this;
                        num = 3;
                        // A fixed constant added at each mixing step. It is also used by avn's
                        // hash, so both types mix the same way.
                        int num2 = -1640531527;
                        string item = error.item;
                        int num3;
                        // A null message contributes 0, so NewConnectionError(null) hashes without
                        // throwing.
                        if (item == null)
                            num3 = 0;
                        else
                            num3 = ((object)item).GetHashCode();
                        // With a null message: num = 3, (3 << 6) + (3 >> 2) = 192 + 0 = 192, and
                        // -1640531527 + (0 + 192) = -1640531335. A non-null message adds its
                        // string hash in place of 0. The sum may exceed the int range, and in an
                        // unchecked context it wraps.
                        num = num2 + (num3 + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    else
                        return this._tag;
                }
                else
                    return 0;
            }
            /// <summary>
            /// Sealed, so a subclass cannot make hashing disagree with Equals. It routes through
            /// the F# generic equality comparer, which the comp-taking overload then ignores.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// The equality rule: tags must match, and for ConnectionError the messages must match
            /// as well. A null argument is never equal to a non-null receiver. The comp argument is
            /// not consulted.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult obj, global::System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    if ((object)obj != null) {
                        int num = this._tag;
                        int tag2 = obj._tag;
                        if (num == tag2) {
                            if (this.Tag == 3) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError thisError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError otherError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)obj;
                                // The static string.Equals compares ordinally and accepts nulls,
                                // so two null messages are equal and a null message never equals a
                                // non-null one.
                                return string.Equals(thisError.item, otherError.item);
                            }
                            else
                                return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return (object)obj == null;
            }
            /// <summary>
            /// Unlike CompareTo(object), an argument of another type, or null, returns false and
            /// does not throw.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult objTemp;
                if ((objTemp = obj as global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult) != null)
                    return this.Equals(objTemp, comp);
                else
                    return false;
            }
            /// <summary>
            /// IEquatable entry point, with the same tag and message rule as the comp overload.
            /// Dictionaries and HashSets use it together with GetHashCode.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult obj) {
                if ((object)this != null) {
                    if ((object)obj != null) {
                        int num = this._tag;
                        int tag2 = obj._tag;
                        if (num == tag2) {
                            if (this.Tag == 3) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError thisError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError otherError = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError)(object)obj;
                                return string.Equals(thisError.item, otherError.item);
                            }
                            else
                                return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return (object)obj == null;
            }
            /// <summary>
            /// Sealed object.Equals override. Non-LastConnectionResult arguments, and null, give
            /// false.
            /// </summary>
            public sealed override bool Equals(object obj) {
                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult objTemp;
                if ((objTemp = obj as global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult) != null)
                    return this.Equals(objTemp);
                else
                    return false;
            }
            /// <summary>
            /// The only subclass of LastConnectionResult. It adds the message field and fixes the
            /// base tag to 3, which is the link every cast on Tag == 3 depends on.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionErrorDebugView))]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            public class ConnectionError : global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult {
                /// <summary>
                /// The message text given to NewConnectionError. It may be null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly string item;
                /// <summary>
                /// The constructor is internal, and callers outside this assembly use
                /// NewConnectionError. Passing 3 to the base constructor keeps Tag,
                /// IsConnectionError and the casts in CompareTo, Equals and GetHashCode consistent.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult))]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                internal ConnectionError(string item)
                    : base(3) {
                    this.item = item;
                }
                /// <summary>
                /// The mapping attribute marks this as field 0 of union case 3, so F# pattern
                /// matching and reflection can read the message.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public string Item {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Debugger proxy for ConnectionError, named by the DebuggerTypeProxy attribute on that
            /// class. Because the raw item field is hidden from the debugger, the proxy shows the
            /// message as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ConnectionErrorDebugView {
                /// <summary>
                /// The instance being viewed, hidden so that the debugger lists only Item.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError _obj;
                /// <summary>
                /// The debugger calls this with the ConnectionError it is inspecting. Nothing else
                /// in the shown code creates one.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult))]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public ConnectionErrorDebugView(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult.ConnectionError obj) {
                    this._obj = obj;
                }
                /// <summary>
                /// Reads the viewed instance's message directly. It is null if the case was created
                /// with null.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public string Item {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this._obj.item; }
                }
            }
        }


        /// <summary>
        /// Abstract union with two cases, each a subclass. No tag is stored; the case is worked out
        /// from the runtime type, and anything that is not Connected is treated as Connecting (tag
        /// 0). Adding a third subclass would need changes to Tag, CompareTo, Equals and
        /// GetHashCode, all of which treat any non-Connected value as Connecting.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract class avn : global::System.IEquatable<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn>, global::System.Collections.IStructuralEquatable, global::System.IComparable<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn>, global::System.IComparable, global::System.Collections.IStructuralComparable {
            /// <summary>
            /// The constructor is internal and takes no arguments, so subclasses can only be
            /// created within this assembly. The DynamicDependency keeps members from being
            /// trimmed, so reflection and printing can still reach them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn))]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal avn() {
            }
            /// <summary>
            /// Builds a Connecting case from an endpoint and the result of the previous attempt. A
            /// new object is allocated each time. Neither argument is checked for null.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            public static global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn NewConnecting(global::TORRETO.FsUtilities.EndPoint.HostPort item1, global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult item2) {
                return new global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting(item1, item2);
            }
            /// <summary>
            /// A type test, so it is true only for Connecting instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsConnecting {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return (object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting; }
            }
            /// <summary>
            /// Builds a Connected case around a single endpoint, with a new object each call.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn NewConnected(global::TORRETO.FsUtilities.EndPoint.HostPort item) {
                return new global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected(item);
            }
            /// <summary>
            /// A type test, true only for Connected instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsConnected {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return (object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected; }
            }
            /// <summary>
            /// Worked out on each read rather than stored: 1 for Connected, and 0 otherwise. The
            /// values match the case indexes in the UnionCase attributes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    int num;
                    if ((object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)
                        num = 1;
                    else
                        num = 0;
                    return num;
                }
            }
            /// <summary>
            /// Feeds the DebuggerDisplay attribute: structured %A text of the whole value, nested
            /// LastConnectionResult included, with a size limit.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal object __DebugDisplay() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Structured F# text of the case and its fields. The nested LastConnectionResult is
            /// printed in the same format.
            /// </summary>
            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn, string>, global::Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders Connecting before Connected. Within Connecting it compares the endpoint first
            /// and then the previous result; within Connected it compares the endpoint. A null
            /// argument sorts first, so a non-null receiver returns 1.
            /// </summary>
            public int CompareTo(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn obj) {
                if ((object)this != null) {
                    if ((object)obj != null) {
                        // Tags are recomputed here by type test, as in Tag. Connecting against
                        // Connected therefore returns 0 - 1 = -1.
                        int tag1 = (object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        int num2;
                        int tag2 = (object)obj is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        if (tag1 == tag2) {
                            // After the equal-tag check, a non-Connecting receiver means both
                            // sides are Connected. That is why the else branch casts both values
                            // straight to Connected.
                            if ((object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting thisConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting otherConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)obj;
                                // The typed overload always uses the F# generic comparer,
                                // whichever comparer any outer caller was using.
                                global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                global::TORRETO.FsUtilities.EndPoint.HostPort thisEndPoint = thisConnecting.item1;
                                global::TORRETO.FsUtilities.EndPoint.HostPort otherEndPoint = otherConnecting.item1;
                                // HostPort's structural comparison decides first. Any non-zero
                                // result is returned as is, so the previous result only breaks
                                // ties between equal endpoints.
                                if ((num2 = thisEndPoint.CompareTo((object)otherEndPoint, comparer)) < 0)
                                    return num2;
                                else if (num2 > 0) {
                                    return num2;
                                }
                                else {
                                    // With equal endpoints, the order comes from
                                    // LastConnectionResult's tag order. For example,
                                    // Connecting(hp, FirstTry) sorts before Connecting(hp,
                                    // DataTimeout), since 0 - 2 = -2.
                                    comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                    global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult thisResult = thisConnecting.item2;
                                    global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult otherResult = otherConnecting.item2;
                                    // The comparer passed here is not used by
                                    // LastConnectionResult, which compares ConnectionError
                                    // messages ordinally in every case.
                                    return thisResult.CompareTo((object)otherResult, comparer);
                                }
                            }
                            else {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected thisConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected otherConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)obj;
                                global::System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                global::TORRETO.FsUtilities.EndPoint.HostPort thisEndPoint = thisConnected.item;
                                global::TORRETO.FsUtilities.EndPoint.HostPort otherEndPoint = otherConnected.item;
                                // Connected values with the same tag differ only by endpoint, so
                                // HostPort's comparison gives the full result.
                                return thisEndPoint.CompareTo((object)otherEndPoint, comparer);
                            }
                        }
                        else
                            return tag1 - tag2;
                    }
                    else
                        return 1;
                }
                else if ((object)obj != null)
                    return -1;
                else
                    return 0;
            }
            /// <summary>
            /// Non-generic entry point. An argument that is not an avn throws InvalidCastException.
            /// A null argument becomes null, and a non-null receiver then returns 1.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo((global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn)obj);
            }
            /// <summary>
            /// Same ordering as the typed overload, but the caller's comparer is passed to
            /// HostPort. It is passed to LastConnectionResult too, though that class does not use
            /// it.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp) {
                // The cast comes before the null check. null casts without error, but a different
                // type throws.
                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn objTemp = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn)obj;
                if ((object)this != null) {
                    if ((object)obj != null) {
                        int tag1 = (object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        int tag2 = (object)objTemp is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        if (tag1 == tag2) {
                            if ((object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting thisConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting otherConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)objTemp;
                                global::TORRETO.FsUtilities.EndPoint.HostPort thisEndPoint = thisConnecting.item1;
                                global::TORRETO.FsUtilities.EndPoint.HostPort otherEndPoint = otherConnecting.item1;
                                int num1;
                                // Endpoint first, using the supplied comparer. Only a tie falls
                                // through to the previous-result comparison.
                                if ((num1 = thisEndPoint.CompareTo((object)otherEndPoint, comp)) < 0)
                                    return num1;
                                else if (num1 > 0)
                                    return num1;
                                else {
                                    global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult thisResult = thisConnecting.item2;
                                    global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult otherResult = otherConnecting.item2;
                                    return thisResult.CompareTo((object)otherResult, comp);
                                }
                            }
                            else {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected thisConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected otherConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)objTemp;
                                global::TORRETO.FsUtilities.EndPoint.HostPort thisEndPoint = thisConnected.item;
                                global::TORRETO.FsUtilities.EndPoint.HostPort otherEndPoint = otherConnected.item;
                                // Connected compares only its endpoint, using the supplied
                                // comparer.
                                return thisEndPoint.CompareTo((object)otherEndPoint, comp);
                            }
                        }
                        else
                            return tag1 - tag2;
                    }
                    else
                        return 1;
                }
                else if ((object)obj != null)
                    return -1;
                else
                    return 0;
            }
            /// <summary>
            /// Hash that fits Equals: the mixing start value is the case tag (0 or 1), and each
            /// field's hash is folded in. The comp argument is passed on to both HostPort and
            /// LastConnectionResult.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    int num = 0;
                    // The type is tested directly. Connecting starts mixing from 0, and every
                    // other value is handled as Connected and starts from 1.
                    if ((object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting) {
                        global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting connecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)this;
                        num = 0;
                        // The fields are folded in reverse order, item2 then item1. With item2 =
                        // FirstTry (hash 0) and num = 0, the first step gives -1640531527 + (0 +
                        // 0) = -1640531527. That value is then shifted and mixed with the endpoint
                        // hash. A null item2 would throw here.
                        num = -1640531527 + (connecting.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        // Shifting a large negative num left by 6 can exceed the int range. In an
                        // unchecked context it wraps, so the result depends on it.
                        num = -1640531527 + (connecting.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    else {
                        global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected connected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)this;
                        // Connected starts mixing from its tag, 1, so a Connected and a Connecting
                        // on the same endpoint usually hash differently.
                        num = 1;
                        // For an endpoint hash of 100: (1 << 6) + (1 >> 2) = 64 + 0 = 64, and
                        // -1640531527 + (100 + 64) = -1640531363.
                        num = -1640531527 + (connected.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }
                else
                    return 0;
            }
            /// <summary>
            /// Sealed, so hashing stays tied to Equals across both subclasses. It uses the F#
            /// generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Equal only when the cases match and every field matches under comp. A null argument
            /// is unequal to a non-null receiver.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn obj, global::System.Collections.IEqualityComparer comp) {
                if ((object)this != null) {
                    if ((object)obj != null) {
                        int tag1 = (object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        int tag2 = (object)obj is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        if (tag1 == tag2) {
                            if ((object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting thisConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting otherConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)obj;
                                global::TORRETO.FsUtilities.EndPoint.HostPort thisEndPoint = thisConnecting.item1;
                                global::TORRETO.FsUtilities.EndPoint.HostPort otherEndPoint = otherConnecting.item1;
                                // The endpoint is checked first, so the previous result is
                                // compared only when the endpoints already match.
                                if (thisEndPoint.Equals((object)otherEndPoint, comp)) {
                                    global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult thisResult = thisConnecting.item2;
                                    global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult otherResult = otherConnecting.item2;
                                    // Goes to LastConnectionResult's equality, which compares tags
                                    // and, for ConnectionError, ordinal message text.
                                    return thisResult.Equals(otherResult, comp);
                                }
                                else
                                    return false;
                            }
                            else {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected thisConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected otherConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)obj;
                                global::TORRETO.FsUtilities.EndPoint.HostPort thisEndPoint = thisConnected.item;
                                global::TORRETO.FsUtilities.EndPoint.HostPort otherEndPoint = otherConnected.item;
                                // Connected values are equal exactly when their endpoints are.
                                return thisEndPoint.Equals((object)otherEndPoint, comp);
                            }
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return (object)obj == null;
            }
            /// <summary>
            /// An argument of another type, or null, gives false, where CompareTo(object) would
            /// throw.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn objTemp;
                if ((objTemp = obj as global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn) != null)
                    return this.Equals(objTemp, comp);
                else
                    return false;
            }
            /// <summary>
            /// IEquatable entry point. Unlike the comp overload, fields are compared with
            /// HostPort's own Equals and LastConnectionResult.Equals, with no comparer passed in.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn obj) {
                if ((object)this != null) {
                    if ((object)obj != null) {
                        int tag1 = (object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        int tag2 = (object)obj is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected ? 1 : 0;
                        if (tag1 == tag2) {
                            if ((object)this is global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting) {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting thisConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting otherConnecting = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting)(object)obj;
                                // Short-circuits: the previous results are compared only when the
                                // endpoints are equal.
                                if (thisConnecting.item1.Equals(otherConnecting.item1))
                                    return thisConnecting.item2.Equals(otherConnecting.item2);
                                else
                                    return false;
                            }
                            else {
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected thisConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)this;
                                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected otherConnected = (global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected)(object)obj;
                                // Uses HostPort's Equals overload that takes a HostPort argument.
                                return thisConnected.item.Equals(otherConnected.item);
                            }
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return (object)obj == null;
            }
            /// <summary>
            /// Sealed object.Equals. Any non-avn argument, or null, gives false.
            /// </summary>
            public sealed override bool Equals(object obj) {
                global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn objTemp;
                if ((objTemp = obj as global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn) != null)
                    return this.Equals(objTemp);
                else
                    return false;
            }
            /// <summary>
            /// The Connecting case: an endpoint together with the LastConnectionResult of the
            /// previous attempt. Its runtime type alone marks it as tag 0.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.ConnectingDebugView))]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            public class Connecting : global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn {
                /// <summary>
                /// The endpoint being connected to. Comparison and equality check it before item2.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FsUtilities.EndPoint.HostPort item1;
                /// <summary>
                /// The previous attempt's outcome. Hashing and comparison read it, so it should not
                /// be null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult item2;
                /// <summary>
                /// Stores both fields without checks. Callers outside this assembly go through
                /// avn.NewConnecting.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn))]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                internal Connecting(global::TORRETO.FsUtilities.EndPoint.HostPort item1, global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult item2) {
                    this.item1 = item1;
                    this.item2 = item2;
                }
                /// <summary>
                /// Mapped as case 0, field 0, so F# pattern matching reads it as the first field.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public global::TORRETO.FsUtilities.EndPoint.HostPort Item1 {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this.item1; }
                }
                /// <summary>
                /// Mapped as case 0, field 1: the previous-attempt result.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult Item2 {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this.item2; }
                }
            }
            /// <summary>
            /// The Connected case, holding only the endpoint. Tag and every comparison identify it
            /// by runtime type as tag 1.
            /// </summary>
            [global::System.Serializable]
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.ConnectedDebugView))]
            [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            public class Connected : global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn {
                /// <summary>
                /// The connected endpoint. It is the only data that equality, ordering and hashing
                /// use for this case.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly global::TORRETO.FsUtilities.EndPoint.HostPort item;
                /// <summary>
                /// Stores the endpoint unchanged. Callers outside this assembly go through
                /// avn.NewConnected.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn))]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                internal Connected(global::TORRETO.FsUtilities.EndPoint.HostPort item) {
                    this.item = item;
                }
                /// <summary>
                /// Mapped as case 1, field 0, for F# pattern matching and reflection.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public global::TORRETO.FsUtilities.EndPoint.HostPort Item {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this.item; }
                }
            }
            /// <summary>
            /// Debugger proxy for Connecting. It shows Item1 and Item2 in place of the hidden raw
            /// fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ConnectingDebugView {
                /// <summary>
                /// The instance being viewed, hidden so that only the two Item properties are
                /// listed.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting _obj;
                /// <summary>
                /// Called by the debugger with the Connecting value being inspected.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn))]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public ConnectingDebugView(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connecting obj) {
                    this._obj = obj;
                }
                /// <summary>
                /// The endpoint of the viewed Connecting value.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public global::TORRETO.FsUtilities.EndPoint.HostPort Item1 {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this._obj.item1; }
                }
                /// <summary>
                /// The previous-attempt result of the viewed Connecting value. The debugger shows
                /// it through that type's own DebuggerDisplay.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.LastConnectionResult Item2 {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this._obj.item2; }
                }
            }
            /// <summary>
            /// Debugger proxy for Connected. It shows the endpoint as Item.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class ConnectedDebugView {
                /// <summary>
                /// The instance being viewed, hidden from the debugger's member list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected _obj;
                /// <summary>
                /// Called by the debugger with the Connected value being inspected.
                /// </summary>
                [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn))]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public ConnectedDebugView(global::TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn.Connected obj) {
                    this._obj = obj;
                }
                /// <summary>
                /// The endpoint held by the viewed Connected value.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                public global::TORRETO.FsUtilities.EndPoint.HostPort Item {
                    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                    get { return this._obj.item; }
                }
            }
        }
    }
}
