/*
 * Builds level-specific printf-style loggers for an Akkling actor, defines the three-case
 * BehaviorResult union, and exposes the loggers through RestartContext. Each log level has three
 * cooperating pieces. A factory takes the actor and wraps a string sink that writes to the actor's
 * logging adapter at a fixed level. That sink is then wrapped in a formatter that turns an F#
 * format into a curried function. Once all of the format's arguments are supplied, the rendered
 * string is passed to the sink. RestartContext holds one actor and sends each of its LogXf calls
 * through the matching factory singleton.
 */
using System;
using System.Diagnostics;
using Akka.Event;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using Unit = Microsoft.FSharp.Core.Unit;

namespace TORRETO.AkkaUtilities;

public static partial class SimplePersist
{
    internal sealed partial class MailboxLogger : FSharpFunc<string, Unit>
    {
        /// <summary>
        /// Writes an already formatted message at Info level through the adapter in
        /// mailbox.Log.Value. It returns null because F# unit is represented as null in .NET.
        /// </summary>
        public override Unit Invoke(string msg)
        {
            LoggingExtensions.Log(mailbox.Log.Value, LogLevel.InfoLevel, msg);
            return null;
        }
    }

    /// <summary>
    /// Holds the Info sink and turns a format into the function that collects the format's
    /// arguments.
    /// </summary>
    [Serializable]
    internal sealed class InfoFormatter<TResult> : FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, Unit> continuation;

        [DebuggerNonUserCode]
        internal InfoFormatter(FSharpFunc<string, Unit> continuation)
            : base()
        {
            this.continuation = continuation;
        }

        /// <summary>
        /// PrintFormatThen hands the rendered string to continuation only after every placeholder
        /// is filled. For a format like "%s took %d ms", TResult is string -&gt; int -&gt; unit,
        /// and applying both arguments triggers the log write.
        /// </summary>
        public override TResult Invoke(PrintfFormat<TResult, Unit, string, Unit> format)
        {
            return PrintfModule.PrintFormatThen(continuation, format);
        }
    }

    /// <summary>
    /// Stateless, so one shared instance per closed TResult is enough. A fresh sink and formatter
    /// are built for each actor passed in.
    /// </summary>
    [Serializable]
    internal sealed class InfoLoggerFactory<TResult> : FSharpFunc<Actor< object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>
    {
        [DebuggerNonUserCode]
        internal InfoLoggerFactory()
            : base()
        {
        }

        public override FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult> Invoke(Actor< object> mailbox)
        {
            FSharpFunc<string, Unit> fSharpFunc = new MailboxLogger(mailbox);
            return new InfoFormatter<TResult>(fSharpFunc);
        }

        /// <summary>
        /// Static fields are separate for each closed generic type, so every TResult gets its own
        /// singleton.
        /// </summary>
        internal static readonly InfoLoggerFactory<TResult> Instance = new InfoLoggerFactory<TResult>();
    }

    [Serializable]
    internal sealed class WarningLogger : FSharpFunc<string, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Actor< object> mailbox;

        [DebuggerNonUserCode]
        internal WarningLogger(Actor< object> mailbox)
            : base()
        {
            this.mailbox = mailbox;
        }

        /// <summary>
        /// Same pattern as the Info sink, but at Warning level, using the actor stored in mailbox.
        /// </summary>
        public override Unit Invoke(string msg)
        {
            LoggingExtensions.Log(mailbox.Log.Value, LogLevel.WarningLevel, msg);
            return null;
        }
    }

    [Serializable]
    internal sealed class WarningFormatter<TResult> : FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, Unit> continuation;

        [DebuggerNonUserCode]
        internal WarningFormatter(FSharpFunc<string, Unit> continuation)
            : base()
        {
            this.continuation = continuation;
        }

        public override TResult Invoke(PrintfFormat<TResult, Unit, string, Unit> format)
        {
            return PrintfModule.PrintFormatThen(continuation, format);
        }
    }

    [Serializable]
    internal sealed class WarningLoggerFactory<TResult> : FSharpFunc<Actor< object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>
    {
        [DebuggerNonUserCode]
        internal WarningLoggerFactory()
            : base()
        {
        }

        /// <summary>
        /// Pairs a Warning sink for this actor with a formatter. The returned function can be
        /// reused for several formats.
        /// </summary>
        public override FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult> Invoke(Actor< object> mailbox)
        {
            FSharpFunc<string, Unit> fSharpFunc = new WarningLogger(mailbox);
            return new WarningFormatter<TResult>(fSharpFunc);
        }

        internal static readonly WarningLoggerFactory<TResult> Instance = new WarningLoggerFactory<TResult>();
    }

    [Serializable]
    internal sealed class ErrorLogger : FSharpFunc<string, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Actor< object> mailbox;

        [DebuggerNonUserCode]
        internal ErrorLogger(Actor< object> mailbox)
            : base()
        {
            this.mailbox = mailbox;
        }

        /// <summary>
        /// Error-level sink. The message arrives already fully rendered by the formatter.
        /// </summary>
        public override Unit Invoke(string msg)
        {
            LoggingExtensions.Log(mailbox.Log.Value, LogLevel.ErrorLevel, msg);
            return null;
        }
    }

    [Serializable]
    internal sealed class ErrorFormatter<TResult> : FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, Unit> continuation;

        [DebuggerNonUserCode]
        internal ErrorFormatter(FSharpFunc<string, Unit> continuation)
            : base()
        {
            this.continuation = continuation;
        }

        public override TResult Invoke(PrintfFormat<TResult, Unit, string, Unit> format)
        {
            return PrintfModule.PrintFormatThen(continuation, format);
        }
    }

    [Serializable]
    internal sealed class ErrorLoggerFactory<TResult> : FSharpFunc<Actor< object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>
    {
        [DebuggerNonUserCode]
        internal ErrorLoggerFactory()
            : base()
        {
        }

        /// <summary>
        /// Binds a new Error sink to the given actor on each call. No state is kept between calls.
        /// </summary>
        public override FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult> Invoke(Actor< object> mailbox)
        {
            FSharpFunc<string, Unit> fSharpFunc = new ErrorLogger(mailbox);
            return new ErrorFormatter<TResult>(fSharpFunc);
        }

        internal static readonly ErrorLoggerFactory<TResult> Instance = new ErrorLoggerFactory<TResult>();
    }

    /// <summary>
    /// Result of handling one message, with three cases. NoChange and Stop are shared singletons,
    /// while NewBehavior carries a new state together with the handler for later messages.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class BehaviorResult<state, msg>
    {
        /// <summary>
        /// These constants must stay in step with the values returned by Tag.
        /// </summary>
        public static class Tags { public const int NoChange = 0; public const int NewBehavior = 1; public const int Stop = 2; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BehaviorResult<state, msg> _unique_NoChange = new _NoChange();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BehaviorResult<state, msg> _unique_Stop = new _Stop();

        [DebuggerNonUserCode]
        internal BehaviorResult()
        {
        }

        /// <summary>
        /// Always returns the same instance, so every NoChange result is reference-equal to every
        /// other.
        /// </summary>
        public static BehaviorResult<state, msg> NoChange
        {
            get
            {
                return _unique_NoChange;
            }
        }

        /// <summary>
        /// Checks by runtime type rather than by reference, so it holds for any _NoChange instance.
        /// </summary>
        public bool IsNoChange
        {
            get
            {
                return this is _NoChange;
            }
        }

        /// <summary>
        /// The only public way to build the NewBehavior case. item1 is the state, and item2 maps
        /// the next msg to the next BehaviorResult.
        /// </summary>
        public static BehaviorResult<state, msg> NewNewBehavior(state item1, FSharpFunc<msg, BehaviorResult<state, msg>> item2)
        {
            return new NewBehavior(item1, item2);
        }

        public bool IsNewBehavior
        {
            get
            {
                return this is NewBehavior;
            }
        }

        /// <summary>
        /// Shared singleton, like NoChange.
        /// </summary>
        public static BehaviorResult<state, msg> Stop
        {
            get
            {
                return _unique_Stop;
            }
        }

        public bool IsStop
        {
            get
            {
                return this is _Stop;
            }
        }

        /// <summary>
        /// Derived by type tests in the order Stop, then NewBehavior. Anything else falls through
        /// to 0, so NewNewBehavior(s, f).Tag is 1 and NoChange.Tag is 0. Because the constructor is
        /// internal, outside code cannot add cases that would land in the fallback.
        /// </summary>
        public int Tag
        {
            get
            {
                if (this is _Stop)
                {
                    return 2;
                }

                if (this is NewBehavior)
                {
                    return 1;
                }

                return 0;
            }
        }

        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Debugger display uses F# structured printing with a format different from the one
            // ToString uses.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BehaviorResult<state, msg>, string>>(
                new PrintfFormat<FSharpFunc<BehaviorResult<state, msg>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            // Renders the case with F# %+A structured formatting, including the fields of
            // NewBehavior.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BehaviorResult<state, msg>, string>>(
                new PrintfFormat<FSharpFunc<BehaviorResult<state, msg>, string>, Unit, string, string, BehaviorResult<state, msg>>("%+A")).Invoke(this);
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _NoChange : BehaviorResult<state, msg>
        {
            internal _NoChange()
                : base()
            {
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class NewBehavior : BehaviorResult<state, msg>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly state item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<msg, BehaviorResult<state, msg>> item2;

            /// <summary>
            /// Both fields are readonly, so a NewBehavior cannot change once built.
            /// </summary>
            internal NewBehavior(state item1, FSharpFunc<msg, BehaviorResult<state, msg>> item2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public state Item1
            {
                get
                {
                    return this.item1;
                }
            }

            /// <summary>
            /// The handler that replaces the current one. Field index 1 matches the second
            /// constructor argument.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public FSharpFunc<msg, BehaviorResult<state, msg>> Item2
            {
                get
                {
                    return this.item2;
                }
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Stop : BehaviorResult<state, msg>
        {
            internal _Stop()
                : base()
            {
            }
        }
    }

    [Serializable]
    public class RestartContext
    {
        /// <summary>
        /// The actor whose logging adapter receives every message written through this context.
        /// </summary>
        internal Actor< object> ctx;
        internal RestartContext(Actor< object> ctx) => this.ctx = ctx;

        /// <summary>
        /// InvokeFast applies the factory to ctx and then to msg in one call, so a debug logger and
        /// formatter are built on each invocation.
        /// </summary>
        public TResult LogDebugf<TResult>(PrintfFormat<TResult, Unit, string, Unit> msg) =>
            FSharpFunc<Actor< object>, PrintfFormat<TResult, Unit, string, Unit>>.InvokeFast(
                DebugLoggerFactory<TResult>.Instance, ctx, msg);

        /// <summary>
        /// The cast only changes the static type to the FSharpFunc base expected by InvokeFast. It
        /// has no effect at runtime.
        /// </summary>
        public TResult LogInfof<TResult>(PrintfFormat<TResult, Unit, string, Unit> msg) =>
            FSharpFunc<Actor< object>, PrintfFormat<TResult, Unit, string, Unit>>.InvokeFast(
                (FSharpFunc<Actor< object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>)InfoLoggerFactory<TResult>.Instance, ctx, msg);

        public TResult LogWarningf<TResult>(PrintfFormat<TResult, Unit, string, Unit> msg) =>
            FSharpFunc<Actor< object>, PrintfFormat<TResult, Unit, string, Unit>>.InvokeFast(
                (FSharpFunc<Actor< object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>)WarningLoggerFactory<TResult>.Instance, ctx, msg);

        public TResult LogErrorf<TResult>(PrintfFormat<TResult, Unit, string, Unit> msg) =>
            FSharpFunc<Actor< object>, PrintfFormat<TResult, Unit, string, Unit>>.InvokeFast(
                (FSharpFunc<Actor< object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>)ErrorLoggerFactory<TResult>.Instance, ctx, msg);
    }

    [Serializable]
    internal sealed class DebugLogger : FSharpFunc<string, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Actor< object> mailbox;

        [DebuggerNonUserCode]
        internal DebugLogger(Actor< object> mailbox)
            : base()
        {
            this.mailbox = mailbox;
        }

        /// <summary>
        /// Debug-level sink, the lowest of the four levels used in this class.
        /// </summary>
        public override Unit Invoke(string msg)
        {
            LoggingExtensions.Log(mailbox.Log.Value, LogLevel.DebugLevel, msg);
            return null;
        }
    }

    [Serializable]
    internal sealed class DebugFormatter<TResult> : FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, Unit> continuation;

        [DebuggerNonUserCode]
        internal DebugFormatter(FSharpFunc<string, Unit> continuation)
            : base()
        {
            this.continuation = continuation;
        }

        /// <summary>
        /// Returns the curried argument collector. For a format with no placeholders, TResult is
        /// unit and the message is logged right away.
        /// </summary>
        public override TResult Invoke(PrintfFormat<TResult, Unit, string, Unit> format)
        {
            return PrintfModule.PrintFormatThen(continuation, format);
        }
    }

    [Serializable]
    internal sealed class DebugLoggerFactory<TResult> : FSharpFunc<Actor< object>, FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult>>
    {
        [DebuggerNonUserCode]
        internal DebugLoggerFactory()
            : base()
        {
        }

        /// <summary>
        /// Used by LogDebugf. It wires the Debug sink for this actor into a formatter.
        /// </summary>
        public override FSharpFunc<PrintfFormat<TResult, Unit, string, Unit>, TResult> Invoke(Actor< object> mailbox)
        {
            FSharpFunc<string, Unit> fSharpFunc = new DebugLogger(mailbox);
            return new DebugFormatter<TResult>(fSharpFunc);
        }

        internal static readonly DebugLoggerFactory<TResult> Instance = new DebugLoggerFactory<TResult>();
    }

    [Serializable]
    internal sealed partial class gd : FSharpFunc<string, Unit>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Actor< object> mailbox;

        [DebuggerNonUserCode]
        internal gd(Actor< object> mailbox)
            : base()
        {
            // Stores the actor given to the constructor.
            this.mailbox = mailbox;
        }
    }
}
