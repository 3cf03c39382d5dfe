/*
 * Defines a closed command type with two cases: a stop signal, and a pause command that wraps one
 * TimeoutMonitoringPauseMsg. It follows the layout FSharp.Core uses for union values. Stop is a
 * single shared instance reached through Stop, while NewPauseTimeoutMonitoring builds a new pause
 * command around its message on each call. Callers tell the cases apart with IsStop,
 * IsPauseTimeoutMonitoring or Tag, whose values 0 and 1 also decide ordering. Equality, hashing
 * and comparison test the case first and only then defer to the wrapped message's own Equals,
 * GetHashCode or CompareTo, so how commands behave in sets, dictionaries and sorts follows the
 * message type.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TORRETO.DynamoCore.Daemon.Streaming;

public static partial class Types { 
    /// <summary>
    /// Abstract base whose two nested subclasses are the cases; every Is property, Tag, equality
    /// and comparison member below works by testing the runtime type of the instance.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract class DataStreamerCommand : IEquatable<DataStreamerCommand>, IStructuralEquatable, IComparable<DataStreamerCommand>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Shared Stop value returned by Stop, so stop commands need no allocation; equality still
        /// matches any _Stop by type, not only this reference.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly DataStreamerCommand _unique_Stop = new _Stop();
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(StopProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Stop : DataStreamerCommand
        {
            /// <summary>
            /// DynamicDependency keeps the base type's fields and properties when the assembly is
            /// trimmed, so reflection-based %A printing can still find them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataStreamerCommand))]
            [DebuggerNonUserCode]
            internal _Stop() {
            }
        }

        /// <summary>
        /// Returns the shared instance rather than a new one, so every value obtained here is the
        /// same reference and hits the reference shortcut in Equals and CompareTo.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static DataStreamerCommand Stop {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get{
             return _unique_Stop;}
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStop {
            [DebuggerNonUserCode]
            get{ return (object)this is _Stop;}
        }
        
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PauseTimeoutMonitoringProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class PauseTimeoutMonitoring : DataStreamerCommand
        {
            /// <summary>
            /// The wrapped message, set once by the constructor. The debugger proxy, equality,
            /// hashing and comparison read this field directly instead of going through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TimeoutMonitoringPauseMsg item;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataStreamerCommand))]
            [DebuggerNonUserCode]
            internal PauseTimeoutMonitoring(TimeoutMonitoringPauseMsg item) {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            internal TimeoutMonitoringPauseMsg Item {
                [DebuggerNonUserCode]
                get {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger view for a Stop value; it has no public members, so the debugger shows the case
        /// with nothing to expand.
        /// </summary>
        [SpecialName]
        internal class StopProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DataStreamerCommand._Stop _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataStreamerCommand))]
            [DebuggerNonUserCode]
            public StopProxy(DataStreamerCommand._Stop obj) {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger view for a pause command that exposes only the wrapped message through Item.
        /// </summary>
        [SpecialName]
        internal class PauseTimeoutMonitoringProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PauseTimeoutMonitoring _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataStreamerCommand))]
            [DebuggerNonUserCode]
            public PauseTimeoutMonitoringProxy(DataStreamerCommand.PauseTimeoutMonitoring obj) {
                this._obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public TimeoutMonitoringPauseMsg Item {
                [DebuggerNonUserCode]
                get {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// The item is stored as given, with no null check; Equals, GetHashCode and CompareTo on
        /// such a command call methods on the stored item, so a null item makes them throw
        /// NullReferenceException.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static DataStreamerCommand NewPauseTimeoutMonitoring(TimeoutMonitoringPauseMsg item) {
            return new PauseTimeoutMonitoring(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsPauseTimeoutMonitoring {
            [DebuggerNonUserCode]
            get{ return (object)this is PauseTimeoutMonitoring;}
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag {
            [DebuggerNonUserCode]
            get {
               // Tag 0 is Stop and 1 is the pause case; CompareTo computes the same numbers
               // inline, so Stop sorts before any pause command.
               return this is PauseTimeoutMonitoring ? 1 : 0;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataStreamerCommand))]
        [DebuggerNonUserCode]
        internal DataStreamerCommand() {
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() {
            // Text shown by the DebuggerDisplay attributes; it uses the same structured %A
            // printing as ToString, with a different format string.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DataStreamerCommand, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString() {
            // Builds the text through FSharp.Core's %A structured printing, which reads the case
            // and its field by reflection.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DataStreamerCommand, string>, Unit, string, string, DataStreamerCommand>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by reference identity, then by case tag, then by the wrapped message.
        /// Example: Stop compared with any pause command gives 0 - 1 = -1; two Stop values give 0;
        /// two pause commands return item.CompareTo under the generic comparer.
        /// </summary>
        public int CompareTo(DataStreamerCommand obj) {
            if ((object)this == (object)obj) {
                return 0;
            } else if (this == null) {
                return -1;
            } else if (obj == null) {
                // A null argument yields 1, so null sorts before every command.
                return 1;
            } else {
                int _tagThis = this is PauseTimeoutMonitoring ? 1 : 0;
                int _tagObj = obj is PauseTimeoutMonitoring ? 1 : 0;
                return _tagThis == _tagObj ? (this is PauseTimeoutMonitoring ? ((PauseTimeoutMonitoring)(object)this).item.CompareTo((object)((PauseTimeoutMonitoring)(object)obj).item, LanguagePrimitives.GenericComparer) : 0) : _tagThis - _tagObj;
            }
        }

        /// <summary>
        /// Direct cast: an argument of another type throws InvalidCastException, while null passes
        /// through and yields 1.
        /// </summary>
        public int CompareTo(object obj) {
            return this.CompareTo((DataStreamerCommand)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but comp is passed down to the wrapped message, so
        /// a caller-supplied comparer decides the inner comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            DataStreamerCommand compareToObj = (DataStreamerCommand)obj;
            if ((object)this == (object)compareToObj) {
                return 0;
            } else if (this == null) {
                return -1;
            } else if (obj == null) {
                return 1;
            } else {
                int _tagThis = this is PauseTimeoutMonitoring ? 1 : 0;
                int _tagObj = compareToObj is PauseTimeoutMonitoring ? 1 : 0;
                return _tagThis == _tagObj ? (this is PauseTimeoutMonitoring ? ((PauseTimeoutMonitoring)(object)this).item.CompareTo((object)((PauseTimeoutMonitoring)(object)compareToObj).item, comp) : 0) : _tagThis - _tagObj;
            }
        }

        public int GetHashCode(IEqualityComparer comp) {
            // Stop hashes to 0, and a pause command hashes to -1640531527 + (itemHash + 64),
            // because (1 << 6) is 64 and (1 >> 2) is 0. Example: an item hash of 10 gives
            // -1640531453.
            return this == null ? 0 : this is PauseTimeoutMonitoring ? -1640531527 + (((PauseTimeoutMonitoring)(object)this).item.GetHashCode(comp) + (1 << 6) + (1 >> 2)) : 0;
        }

        public sealed override int GetHashCode() {
            // Delegates to the comparer overload with the generic equality comparer, so the plain
            // and structural hashes agree.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        internal bool Equals(DataStreamerCommand obj, IEqualityComparer comp) {
            // Reference-equal values return true at once; otherwise the cases must match, pause
            // commands compare their items with Equals(item, comp), and all Stop values are equal
            // to each other.
            return (object)this == (object)obj ? true : (this == null ? obj == null : obj != null && (this is PauseTimeoutMonitoring ? obj is PauseTimeoutMonitoring && ((PauseTimeoutMonitoring)(object)this).item.Equals(((PauseTimeoutMonitoring)(object)obj).item, comp) : this is _Stop && obj is _Stop));
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            DataStreamerCommand other = obj as DataStreamerCommand;
            // A null or non-command argument gives false before any case test runs.
            return other == null ? false : this.Equals(other, comp);
        }
        public bool Equals(DataStreamerCommand obj) {
            // Same structure as the comparer overload, but the messages are compared with their
            // own Equals(object) instead of through a comparer.
            return (object)this == (object)obj ? true : this == null ? obj == null : obj != null && (this is PauseTimeoutMonitoring ? obj is PauseTimeoutMonitoring && ((PauseTimeoutMonitoring)(object)this).item.Equals((object)((PauseTimeoutMonitoring)(object)obj).item) : this is _Stop && obj is _Stop);
        }

        public sealed override bool Equals(object obj) {
            // Null or any object that is not a DataStreamerCommand gives false.
            DataStreamerCommand other = obj as DataStreamerCommand;
            return other == null ? false : this.Equals(other);
        }
    }
}
