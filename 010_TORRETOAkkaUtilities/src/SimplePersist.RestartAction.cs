/*
 * Builds curried logging functions that take an Akkling actor and return a printf-style formatter
 * writing to that actor's log, and defines a three-case union RestartAction<state> and a record
 * RestartSimple<TState>. Each Log* class is a stateless singleton whose Invoke wraps the mailbox
 * in a string-consuming logger and passes it to the matching formatter, so a caller applies
 * Instance to a mailbox and then to a format. RestartAction has a Restart case that carries a
 * state value, and StartOver and Stop cases that are shared instances. Its equality, hashing and
 * ordering look first at the case tag and then, for Restart only, at the carried state.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Akka.Event;
using Akkling;

namespace TORRETO.AkkaUtilities
{
    public static partial class SimplePersist
    {
        internal sealed partial class gd : FSharpFunc<string, Unit>
        {
            /// <summary>
            /// Sends the finished message to mailbox.Log.Value at Info level, where mailbox is the
            /// actor this gd instance holds. It returns null because F# represents unit as null.
            /// </summary>
            public override Unit Invoke(string msg)
            {
                // The level is fixed here, so every message routed through gd is logged as Info
                // whatever its content.
                LoggingExtensions.Log(mailbox.Log.Value, LogLevel.InfoLevel, msg);
                return null;
            }
        }

        /// <summary>
        /// First step of the curried Info logger: apply it to an actor, then apply the result to a
        /// PrintfFormat, and TResult is whatever that format yields once its arguments are
        /// supplied.
        /// </summary>
        [Serializable]
        internal sealed class LogInfo<TResult> : FSharpFunc<Actors.Actor<object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>
        {
            [DebuggerNonUserCode]
            internal LogInfo()
            {
            }

            /// <summary>
            /// Builds a fresh gd bound to this mailbox on every call, so each returned formatter
            /// logs to the actor it was created for.
            /// </summary>
            public override FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult> Invoke(Actors.Actor<object> mailbox)
            {
                FSharpFunc<string, Unit> logger = new gd(mailbox);
                return new InfoFormatter<TResult>(logger);
            }

            /// <summary>
            /// One shared instance per TResult; the class has no fields, so sharing it across
            /// callers and actors carries no state between them.
            /// </summary>
            internal static readonly LogInfo<TResult> Instance = new LogInfo<TResult>();
        }

        /// <summary>
        /// Warning counterpart of LogInfo. It follows the same two-step application but uses
        /// WarningLogger and WarningFormatter.
        /// </summary>
        [Serializable]
        internal sealed class LogWarning<TResult> : FSharpFunc<Actors.Actor<object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>
        {
            [DebuggerNonUserCode]
            internal LogWarning()
            {
            }

            /// <summary>
            /// Creates a new WarningLogger over the mailbox for each call and returns the formatter
            /// built on it.
            /// </summary>
            public override FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult> Invoke(Actors.Actor<object> mailbox)
            {
                FSharpFunc<string, Unit> logger = new WarningLogger(mailbox);
                return new WarningFormatter<TResult>(logger);
            }

            internal static readonly LogWarning<TResult> Instance = new LogWarning<TResult>();
        }

        /// <summary>
        /// Error counterpart of LogInfo. It follows the same two-step application but uses
        /// ErrorLogger and ErrorFormatter.
        /// </summary>
        [Serializable]
        internal sealed class LogError<TResult> : FSharpFunc<Actors.Actor<object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>
        {
            [DebuggerNonUserCode]
            internal LogError()
            {
            }

            /// <summary>
            /// Creates a new ErrorLogger over the mailbox for each call and returns the formatter
            /// built on it.
            /// </summary>
            public override FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult> Invoke(Actors.Actor<object> mailbox)
            {
                FSharpFunc<string, Unit> logger = new ErrorLogger(mailbox);
                return new ErrorFormatter<TResult>(logger);
            }

            internal static readonly LogError<TResult> Instance = new LogError<TResult>();
        }

        /// <summary>
        /// A union of three cases with tags Restart = 0, StartOver = 1 and Stop = 2. Callers tell
        /// the cases apart with the Is* properties or Tag, and read the state through Restart.Item.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class RestartAction<state> : IEquatable<RestartAction<state>>, IStructuralEquatable, IComparable<RestartAction<state>>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The constructor is internal, so only the three nested case classes in this assembly
            /// can derive from the union.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RestartAction<>))]
            [DebuggerNonUserCode]
            internal RestartAction()
            {
            }

            /// <summary>
            /// The only case that carries data: the state value given to NewRestart, exposed
            /// read-only through Item.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(RestartAction<>.RestartProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Restart : RestartAction<state>
            {
                /// <summary>
                /// Set once in the constructor; equality, hashing and ordering between Restart
                /// values all compare this field.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly state item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RestartAction<>))]
                [DebuggerNonUserCode]
                internal Restart(state item) : base()
                {
                    this.item = item;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public state Item
                {
                    [DebuggerNonUserCode]
                    get { return item; }
                }
            }

            /// <summary>
            /// The single StartOver value returned by the StartOver property. Equals compares tags
            /// rather than references, so a second _StartOver instance would still compare equal to
            /// it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RestartAction<state> _unique_StartOver = new _StartOver();

            [Serializable]
            [DebuggerTypeProxy(typeof(RestartAction<>.StartOverProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _StartOver : RestartAction<state>
            {
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RestartAction<>))]
                [DebuggerNonUserCode]
                internal _StartOver()
                {
                }
            }

            /// <summary>
            /// The single Stop value returned by the Stop property, shared in the same way as
            /// _unique_StartOver.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RestartAction<state> _unique_Stop = new _Stop();

            [Serializable]
            [DebuggerTypeProxy(typeof(RestartAction<>.StopProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _Stop : RestartAction<state>
            {
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RestartAction<>))]
                [DebuggerNonUserCode]
                internal _Stop()
                {
                }
            }

            /// <summary>
            /// The only public way to build a Restart, since the Restart constructor is internal.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static RestartAction<state> NewRestart(state item) => new Restart(item);

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRestart { [DebuggerNonUserCode] get => this is Restart; }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static RestartAction<state> StartOver
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_StartOver; }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStartOver { [DebuggerNonUserCode] get => this is _StartOver; }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static RestartAction<state> Stop
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Stop; }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStop { [DebuggerNonUserCode] get => this is _Stop; }

            /// <summary>
            /// Any value that is neither _Stop nor _StartOver counts as tag 0, which is the Restart
            /// case.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => this is _Stop ? 2 : this is _StartOver ? 1 : 0;

            /// <summary>
            /// Feeds this value to F# structured printing with the "%+0.8A" format; the
            /// DebuggerDisplay attributes on the union and its cases call this method.
            /// </summary>
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartAction<state>, string>>(new PrintfFormat<FSharpFunc<RestartAction<state>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            /// <summary>
            /// Uses the same structured printing with "%+A", which has no width or precision
            /// limits, so the output can be longer than the debugger view.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartAction<state>, string>>(new PrintfFormat<FSharpFunc<RestartAction<state>, string>, Unit, string, string, RestartAction<state>>("%+A")).Invoke(this);

            /// <summary>
            /// Orders first by tag, then by carried state. For example, Restart(x) compared to Stop
            /// gives 0 - 2 = -2, while two Restart values return whatever F# generic comparison
            /// gives for their items.
            /// </summary>
            public int CompareTo(RestartAction<state> obj)
            {
                RestartAction<state> _this = this;

                if (_this != null)
                {
                    // A non-null value sorts after null, so null comes first in any ordering.
                    if (obj == null)
                    {
                        return 1;
                    }

                    int num = ((_this is _Stop) ? 2 : ((_this is _StartOver) ? 1 : 0));
                    int num2 = ((obj is _Stop) ? 2 : ((obj is _StartOver) ? 1 : 0));

                    // Equal tags mean the same case; for StartOver or Stop there is nothing else
                    // to compare, so the result is 0.
                    if (num == num2)
                    {
                        {
                            if (_this is Restart)
                            {
                                Restart obj2 = (Restart)_this;
                                // The cast cannot fail, because equal tags with this being Restart
                                // mean obj is also Restart.
                                Restart restart = (Restart)obj;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, obj2.item, restart.item);
                            }

                            return 0;
                        }
                    }

                    // The result is only a sign, not a fixed -1 or 1: for example, Stop compared
                    // with Restart gives 2.
                    return num - num2;
                }

                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Casts without a type check, so passing an object that is not a
            /// RestartAction&lt;state&gt; throws InvalidCastException instead of returning a
            /// result.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((RestartAction<state>)obj);

            /// <summary>
            /// Same ordering rules as CompareTo(RestartAction), except that Restart items are
            /// compared with the supplied comparer instead of the default generic comparer. The
            /// cast on obj throws for a foreign type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                RestartAction<state> restartAction = (RestartAction<state>)obj;
                RestartAction<state> _this = this;

                if (_this != null)
                {
                    if (restartAction == null)
                    {
                        return 1;
                    }

                    int num = ((_this is _Stop) ? 2 : ((_this is _StartOver) ? 1 : 0));
                    int num2 = ((restartAction is _Stop) ? 2 : ((restartAction is _StartOver) ? 1 : 0));

                    if (num == num2)
                    {
                        {
                            if (_this is Restart)
                            {
                                Restart obj2 = (Restart)_this;
                                Restart restart = (Restart)restartAction;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj2.item, restart.item);
                            }

                            return 0;
                        }
                    }

                    return num - num2;
                }

                if (restartAction != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Restart values hash to -1640531527 plus the item's hash under comp. For example, an
            /// item hash of 5 gives -1640531522, and the addition wraps on overflow in the default
            /// unchecked context.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                RestartAction<state> _this = this;
                if (_this != null)
                {
                    int num = 0;
                    Restart obj;
                    state item;
                    if (_this is Restart)
                    {
                        obj = (Restart)_this;
                        // num stays 0, so the shift term (num << 6) + (num >> 2) adds nothing and
                        // the result depends only on the item hash.
                        num = 0;
                        int num2 = -1640531527;
                        item = obj.item;
                        return num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));
                    }

                    RestartAction<state> obj2 = _this;
                    // Data-free cases hash to their tag, 1 or 2, which keeps the hash consistent
                    // with Equals, since all values of those cases are equal to each other.
                    return obj2 is _Stop ? 2 : obj2 is _StartOver ? 1 : 0;
                }

                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the hash agrees with Equals(object) for
            /// structurally equal items.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Structural equality with a caller-supplied comparer. Any object that is not a
            /// RestartAction&lt;state&gt; yields false rather than an exception.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                RestartAction<state> _this = this;

                if (_this != null)
                {
                    if (!(obj is RestartAction<state> restartAction))
                    {
                        return false;
                    }

                    int num = ((_this is _Stop) ? 2 : ((_this is _StartOver) ? 1 : 0));
                    int num2 = ((restartAction is _Stop) ? 2 : ((restartAction is _StartOver) ? 1 : 0));

                    if (num == num2)
                    {
                        {
                            // Only Restart has a payload. StartOver and Stop values with matching
                            // tags are always equal, whichever instances they are.
                            if (_this is Restart)
                            {
                                Restart obj2 = (Restart)_this;
                                Restart restart = (Restart)restartAction;
                                // The item comparison defers to comp, so a custom
                                // IEqualityComparer decides whether two Restart values are equal.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, obj2.item, restart.item);
                            }

                            return true;
                        }
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Typed equality without a comparer. Tags must match, and Restart items are compared
            /// with F# generic equality.
            /// </summary>
            public bool Equals(RestartAction<state> obj)
            {
                RestartAction<state> _this = this;

                if (_this != null)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    int num = ((_this is _Stop) ? 2 : ((_this is _StartOver) ? 1 : 0));
                    int num2 = ((obj is _Stop) ? 2 : ((obj is _StartOver) ? 1 : 0));

                    if (num == num2)
                    {
                        {
                            if (_this is Restart)
                            {
                                Restart obj2 = (Restart)_this;
                                Restart restart = (Restart)obj;
                                // This comparer-free path can differ from Equals(object, comp)
                                // whenever a caller's comparer treats items differently from F#
                                // generic equality.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(obj2.item, restart.item);
                            }

                            return true;
                        }
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// The type test keeps a foreign object from reaching the cast and returns false for
            /// it, so this override never throws on a mismatched type.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is RestartAction<state> && Equals((RestartAction<state>)obj);
            }

            /// <summary>
            /// Debugger view for Restart. It hides the wrapped object and shows only Item, read
            /// straight from the case's field.
            /// </summary>
            internal class RestartProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Restart _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RestartAction<>))]
                [DebuggerNonUserCode]
                public RestartProxy(Restart obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public state Item
                {
                    [DebuggerNonUserCode]
                    get { return _obj.item; }
                }
            }

            /// <summary>
            /// Debugger view for StartOver; it exposes no members, because the case carries no
            /// data.
            /// </summary>
            internal class StartOverProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal _StartOver _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RestartAction<>))]
                [DebuggerNonUserCode]
                public StartOverProxy(_StartOver obj)
                {
                    _obj = obj;
                }
            }

            /// <summary>
            /// Debugger view for Stop; like StartOver, it has no data to show.
            /// </summary>
            internal class StopProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal _Stop _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RestartAction<>))]
                [DebuggerNonUserCode]
                public StopProxy(_Stop obj)
                {
                    _obj = obj;
                }
            }
        }


        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class RestartSimple<TState> : IEquatable<RestartSimple<TState>>, IStructuralEquatable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TState mm;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Exception mn;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal object mo;

            /// <summary>
            /// Read-only access to mm. It has no setter, so mm can be assigned only from inside the
            /// assembly through the internal field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal TState state
            {
                [DebuggerNonUserCode]
                get
                {
                    return mm;
                }
            }
        }
    }
}
