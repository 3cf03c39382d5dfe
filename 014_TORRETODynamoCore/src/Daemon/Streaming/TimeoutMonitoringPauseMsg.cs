/*
 * Defines a public two-case message value in the layout FSharp.Core uses for unions. One case
 * carries a double exposed as timeout, and NewPauseMonitoring allocates a new one per call; the
 * other case carries nothing and exists as one shared instance behind ResumeMonitoring. Cases are
 * told apart by type tests behind IsPauseMonitoring, IsResumeMonitoring and Tag, where 0 is the
 * timeout case and 1 the empty case. Equality, hashing and ordering check the case first and then
 * the timeout, and DataStreamerCommand calls these members when it compares or hashes the commands
 * that wrap this message.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TORRETO.DynamoCore.Daemon.Streaming;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Types { 

    /// <summary>
    /// Public abstract base with an internal constructor; values are obtained through
    /// NewPauseMonitoring and ResumeMonitoring, and the runtime subclass decides every test below.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class TimeoutMonitoringPauseMsg : IEquatable<TimeoutMonitoringPauseMsg>, IStructuralEquatable, IComparable<TimeoutMonitoringPauseMsg>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Single _ResumeMonitoring value returned by ResumeMonitoring; equality still matches any
        /// _ResumeMonitoring by type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TimeoutMonitoringPauseMsg _unique_ResumeMonitoring = new _ResumeMonitoring();

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PauseMonitoringProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PauseMonitoring : TimeoutMonitoringPauseMsg
        {
            /// <summary>
            /// Timeout as given. No range or NaN check is made, so negative, zero, infinite or NaN
            /// values are kept and take part in the comparison and equality rules below.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _timeout;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TimeoutMonitoringPauseMsg))]
            [DebuggerNonUserCode]
            internal PauseMonitoring(double _timeout) {
                this._timeout = _timeout;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public double timeout {
                [DebuggerNonUserCode]
                get {
                    return _timeout;
                }
            }
        }
        
        /// <summary>
        /// Internal case type; outside code reaches it only through ResumeMonitoring and
        /// IsResumeMonitoring.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ResumeMonitoringProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _ResumeMonitoring : TimeoutMonitoringPauseMsg
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TimeoutMonitoringPauseMsg))]
            [DebuggerNonUserCode]
            internal _ResumeMonitoring() {
            }
        }

        

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static TimeoutMonitoringPauseMsg NewPauseMonitoring(double _timeout) {
            return new PauseMonitoring(_timeout);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPauseMonitoring {
            [DebuggerNonUserCode]
            get{ return (object)this is PauseMonitoring;}
        }
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TimeoutMonitoringPauseMsg ResumeMonitoring {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get{
             return _unique_ResumeMonitoring;}
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsResumeMonitoring {
            [DebuggerNonUserCode]
            get{ return (object)this is _ResumeMonitoring;}
        }
        
        
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [DebuggerNonUserCode]
            get {
               // The timeout case is 0 and the empty case is 1, the reverse of DataStreamerCommand
               // where the field-less Stop is 0. CompareTo uses the same mapping, so every timeout
               // value sorts before ResumeMonitoring.
               return this is PauseMonitoring ? 0 : 1;
            }
        }
        
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TimeoutMonitoringPauseMsg))]
        [DebuggerNonUserCode]
        internal TimeoutMonitoringPauseMsg() {
        }
        
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay() {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TimeoutMonitoringPauseMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString() {
            // Uses FSharp.Core's %A structured printing, which reads the case and its timeout by
            // reflection.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TimeoutMonitoringPauseMsg, string>, Unit, string, string, TimeoutMonitoringPauseMsg>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by reference identity, then tag, then timeout. Example: timeouts 2.0 and 5.0 give
        /// -1 through the &lt; test; a timeout case compared with ResumeMonitoring gives 0 - 1 =
        /// -1; two ResumeMonitoring values give 0.
        /// </summary>
        public int CompareTo(TimeoutMonitoringPauseMsg obj) {
            if ((object)this == (object)obj) {
                return 0;
            } else if (this == null) {
                return -1;
            } else if (obj == null) {
                return 1;
            } else {
                int _tagThis = this is _ResumeMonitoring ? 1 : 0;
                int _tagObj = obj is _ResumeMonitoring ? 1 : 0;
                // When the timeouts are neither less nor greater, that is when they are equal or a
                // NaN is involved, the generic comparer gives the final answer.
                return _tagThis == _tagObj
                      ? (this is PauseMonitoring ? (((PauseMonitoring)(object)this)._timeout < ((PauseMonitoring)(object)obj)._timeout ? -1 : (((PauseMonitoring)(object)this)._timeout > ((PauseMonitoring)(object)obj)._timeout ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(LanguagePrimitives.GenericComparer, ((PauseMonitoring)(object)this)._timeout, ((PauseMonitoring)(object)obj)._timeout))) : 0)
                      : _tagThis - _tagObj;
            }
        }

        public int CompareTo(object obj) {
            // Direct cast: an argument of another type throws InvalidCastException, and null
            // yields 1.
            return this.CompareTo((TimeoutMonitoringPauseMsg)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload; comp is used only in the fallback, when the two
        /// timeouts are neither less nor greater than each other.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
            TimeoutMonitoringPauseMsg compareToObj = (TimeoutMonitoringPauseMsg)obj;
            if ((object)this == (object)compareToObj) {
                return 0;
            } else if (this == null) {
                return -1;
            } else if (obj == null) {
                return 1;
            } else {
                int _tagThis = this is _ResumeMonitoring ? 1 : 0;
                int _tagObj = compareToObj is _ResumeMonitoring ? 1 : 0;
                return _tagThis == _tagObj
                    ? (this is PauseMonitoring ? (((PauseMonitoring)(object)this)._timeout < ((PauseMonitoring)(object)compareToObj)._timeout ? -1 : (((PauseMonitoring)(object)this)._timeout > ((PauseMonitoring)(object)compareToObj)._timeout ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, ((PauseMonitoring)(object)this)._timeout, ((PauseMonitoring)(object)compareToObj)._timeout))) : 0)
                    : _tagThis - _tagObj;
            }
        }

        public int GetHashCode(IEqualityComparer comp) {
            // ResumeMonitoring hashes to 1; the timeout case hashes to -1640531527 plus the
            // comparer's hash of the double, since (0 << 6) and (0 >> 2) both add 0.
            return this == null ? 0 : this is PauseMonitoring ? -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((PauseMonitoring)(object)this)._timeout) + (0 << 6) + (0 >> 2)) : this is _ResumeMonitoring ? 1 : 0;
        }

        public sealed override int GetHashCode() {
            // Uses the generic equality comparer, so the plain and structural hashes agree.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(TimeoutMonitoringPauseMsg obj, IEqualityComparer comp) {
            // Timeouts are compared with ==, so two NaN timeouts are not equal here, and comp is
            // not used for the double.
            return (object)this == (object)obj ? true : (this == null ? obj == null : obj != null && (this is PauseMonitoring ? obj is PauseMonitoring && ((PauseMonitoring)(object)this)._timeout == ((PauseMonitoring)(object)obj)._timeout : this is _ResumeMonitoring && obj is _ResumeMonitoring));
        }

        public bool Equals(object obj, IEqualityComparer comp) {
            TimeoutMonitoringPauseMsg other = obj as TimeoutMonitoringPauseMsg;
            return other == null ? false : this.Equals(other, comp);
        }

        public bool Equals(TimeoutMonitoringPauseMsg obj) {
            // Uses double.Equals, which treats two NaN values as equal, unlike the == test in the
            // comparer overload.
            return (object)this == (object)obj ? true : this == null ? obj == null : obj != null && (this is PauseMonitoring ? obj is PauseMonitoring && ((PauseMonitoring)(object)this)._timeout.Equals(((PauseMonitoring)(object)obj)._timeout) : this is _ResumeMonitoring && obj is _ResumeMonitoring);
        }

        public sealed override bool Equals(object obj) {
            TimeoutMonitoringPauseMsg other = obj as TimeoutMonitoringPauseMsg;
            return other == null ? false : this.Equals(other);
        }

        /// <summary>
        /// Debugger view for the timeout case that shows only timeout.
        /// </summary>
        [SpecialName]
        internal class PauseMonitoringProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TimeoutMonitoringPauseMsg.PauseMonitoring _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TimeoutMonitoringPauseMsg))]
            [DebuggerNonUserCode]
            public PauseMonitoringProxy(TimeoutMonitoringPauseMsg.PauseMonitoring obj) {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public double timeout {
                [DebuggerNonUserCode]
                get {
                    return _obj._timeout;
                }
            }
        }

        /// <summary>
        /// Debugger view for the resume case; it has no public members, so nothing is shown to
        /// expand.
        /// </summary>
        [SpecialName]
        internal class ResumeMonitoringProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _ResumeMonitoring _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TimeoutMonitoringPauseMsg))]
            [DebuggerNonUserCode]
            public ResumeMonitoringProxy(TimeoutMonitoringPauseMsg._ResumeMonitoring obj) {
                this._obj = obj;
            }
        }
    }
}
