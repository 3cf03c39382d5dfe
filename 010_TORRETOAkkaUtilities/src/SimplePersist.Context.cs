/*
 * Builds the function objects behind printf-style logging for a persistent actor helper. Formatter
 * closures turn a printf format into a function that renders its arguments to one string and hands
 * that string to a continuation. Applier closures run a formatter and wrap the function it returns
 * in a forwarding printer. Logger closures write a finished string to the actor's Akka log at a
 * fixed level. Context wraps the actor and exposes its Self, Watch and four leveled log functions,
 * each applying a static Instance closure first to the actor and then to the format.
 * WaitingForStartHandler captures the start, restart and stash inputs and routes every incoming
 * message to waitingForStart.
 */
using System;
using System.Diagnostics;
using Akka.Event;
using Microsoft.FSharp.Core;
using static Akkling.Actors;

namespace TORRETO.AkkaUtilities;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class SimplePersist
{
  internal sealed partial class RestartFormatter<restartState> : FSharpFunc<PrintfFormat<FSharpFunc<Restart<restartState>, Unit>, Unit, string, Unit>, FSharpFunc<Restart<restartState>, Unit>> {
    /// <summary>
    /// PrintFormatToStringThen renders the arguments the format asks for into one string and passes
    /// it to continuation. The returned function is the one callers give the Restart value to, so
    /// nothing reaches the continuation until that value arrives.
    /// </summary>
    public override FSharpFunc<Restart<restartState>, Unit> Invoke(PrintfFormat<FSharpFunc<Restart<restartState>, Unit>, Unit, string, Unit> format) =>
      PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<Restart<restartState>, Unit>>(continuation, format);
  }

  /// <summary>
  /// Forwards a Restart value to the function produced by applying a format, and returns its Unit
  /// result unchanged.
  /// </summary>
  [Serializable]
  internal sealed class RestartPrinter<restartState> : FSharpFunc<Restart<restartState>, Unit> {
    /// <summary>
    /// Hidden from debugger variable views; this is the captured function the printer delegates to.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Restart<restartState>, Unit> clo2;

    [DebuggerNonUserCode]
    internal RestartPrinter(FSharpFunc<Restart<restartState>, Unit> clo2) => this.clo2 = clo2;

    public override Unit Invoke(Restart<restartState> arg20) => clo2.Invoke(arg20);
  }

  /// <summary>
  /// Applies the wrapped formatter to a format whose last type argument names Restart as the
  /// printed value, then wraps the resulting function in a RestartPrinter.
  /// </summary>
  [Serializable]
  internal sealed class RestartFormatApplier<restartState> : FSharpFunc<PrintfFormat<FSharpFunc<Restart<restartState>, Unit>, Unit, string, Unit, Restart<restartState>>, FSharpFunc<Restart<restartState>, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<PrintfFormat<FSharpFunc<Restart<restartState>, Unit>, Unit, string, Unit>, FSharpFunc<Restart<restartState>, Unit>> clo1;

    [DebuggerNonUserCode]
    internal RestartFormatApplier(FSharpFunc<PrintfFormat<FSharpFunc<Restart<restartState>, Unit>, Unit, string, Unit>, FSharpFunc<Restart<restartState>, Unit>> clo1) => this.clo1 = clo1;

    /// <summary>
    /// A PrintfFormat with five type arguments derives from the four-argument form, so clo1 accepts
    /// arg10 directly without conversion.
    /// </summary>
    public override FSharpFunc<Restart<restartState>, Unit> Invoke(PrintfFormat<FSharpFunc<Restart<restartState>, Unit>, Unit, string, Unit, Restart<restartState>> arg10) { FSharpFunc<Restart<restartState>, Unit> printer = clo1.Invoke(arg10); return new SimplePersist.RestartPrinter<restartState>(printer); }
  }

  /// <summary>
  /// Has the same format-to-string-then-continuation shape as RestartFormatter, but for a single
  /// argument of type object.
  /// </summary>
  [Serializable]
  internal sealed class ObjectFormatter : FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit>, FSharpFunc<object, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, Unit> continuation;

    [DebuggerNonUserCode]
    internal ObjectFormatter(FSharpFunc<string, Unit> continuation) => this.continuation = continuation;

    public override FSharpFunc<object, Unit> Invoke(PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit> format) =>
      PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<object, Unit>>(continuation, format);
  }

  /// <summary>
  /// Forwarding wrapper for an object argument, the object counterpart of RestartPrinter.
  /// </summary>
  [Serializable]
  internal sealed class ObjectPrinter : FSharpFunc<object, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, Unit> clo2;

    [DebuggerNonUserCode]
    internal ObjectPrinter(FSharpFunc<object, Unit> clo2) => this.clo2 = clo2;

    public override Unit Invoke(object arg20) => clo2.Invoke(arg20);
  }

  /// <summary>
  /// Runs the wrapped object formatter on the format and wraps the result in an ObjectPrinter.
  /// </summary>
  [Serializable]
  internal sealed class ObjectFormatApplier : FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit, object>, FSharpFunc<object, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit>, FSharpFunc<object, Unit>> clo1;

    [DebuggerNonUserCode]
    internal ObjectFormatApplier(FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit>, FSharpFunc<object, Unit>> clo1) => this.clo1 = clo1;

    public override FSharpFunc<object, Unit> Invoke(PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit, object> arg10) => new SimplePersist.ObjectPrinter(clo1.Invoke(arg10));
  }

  /// <summary>
  /// Continuation that receives a fully formatted string and writes it to the actor's log at Error
  /// level.
  /// </summary>
  [Serializable]
  internal sealed class ObjectErrorLogger : FSharpFunc<string, Unit> {
    public Actor<object> ctx;

    [DebuggerNonUserCode]
    internal ObjectErrorLogger(Actor<object> ctx) => this.ctx = ctx;

    /// <summary>
    /// ctx.Log is a lazy value, so the logging adapter is resolved on first use. Returning null is
    /// how Unit is represented to F# callers.
    /// </summary>
    public override Unit Invoke(string msg) { LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, msg); return null; }
  }

  /// <summary>
  /// Formatter for an Exception argument; the rendered string goes to whatever continuation was
  /// passed to the constructor.
  /// </summary>
  [Serializable]
  internal sealed class ExceptionFormatter : FSharpFunc<PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit>, FSharpFunc<Exception, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, Unit> continuation;

    [DebuggerNonUserCode]
    internal ExceptionFormatter(FSharpFunc<string, Unit> continuation) => this.continuation = continuation;

    public override FSharpFunc<Exception, Unit> Invoke(PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit> format) =>
      PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<Exception, Unit>>(continuation, format);
  }

  [Serializable]
  internal sealed class ExceptionPrinter : FSharpFunc<Exception, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<Exception, Unit> clo2;

    [DebuggerNonUserCode]
    internal ExceptionPrinter(FSharpFunc<Exception, Unit> clo2) => this.clo2 = clo2;

    public override Unit Invoke(Exception arg20) => clo2.Invoke(arg20);
  }

  /// <summary>
  /// Runs the wrapped exception formatter on the format and wraps the result in an
  /// ExceptionPrinter.
  /// </summary>
  [Serializable]
  internal sealed class ExceptionFormatApplier : FSharpFunc<PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>, FSharpFunc<Exception, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit>, FSharpFunc<Exception, Unit>> clo1;

    [DebuggerNonUserCode]
    internal ExceptionFormatApplier(FSharpFunc<PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit>, FSharpFunc<Exception, Unit>> clo1) => this.clo1 = clo1;

    public override FSharpFunc<Exception, Unit> Invoke(PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception> arg10) => new SimplePersist.ExceptionPrinter(clo1.Invoke(arg10));
  }

  /// <summary>
  /// Structurally the same as ObjectFormatter; which log level its output reaches depends only on
  /// the continuation passed to its constructor.
  /// </summary>
  [Serializable]
  internal sealed class DebugObjectFormatter : FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit>, FSharpFunc<object, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<string, Unit> continuation;

    [DebuggerNonUserCode]
    internal DebugObjectFormatter(FSharpFunc<string, Unit> continuation) => this.continuation = continuation;

    public override FSharpFunc<object, Unit> Invoke(PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit> format) =>
      PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<object, Unit>>(continuation, format);
  }

  /// <summary>
  /// Forwarding wrapper used on the debug path for an object argument.
  /// </summary>
  [Serializable]
  internal sealed class DebugObjectPrinter : FSharpFunc<object, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<object, Unit> clo2;

    [DebuggerNonUserCode]
    internal DebugObjectPrinter(FSharpFunc<object, Unit> clo2) => this.clo2 = clo2;

    public override Unit Invoke(object arg20) => clo2.Invoke(arg20);
  }

  /// <summary>
  /// Runs the wrapped debug formatter on the format and wraps the result in a DebugObjectPrinter.
  /// </summary>
  [Serializable]
  internal sealed class DebugObjectFormatApplier : FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit, object>, FSharpFunc<object, Unit>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit>, FSharpFunc<object, Unit>> clo1;

    [DebuggerNonUserCode]
    internal DebugObjectFormatApplier(FSharpFunc<PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit>, FSharpFunc<object, Unit>> clo1) => this.clo1 = clo1;

    public override FSharpFunc<object, Unit> Invoke(PrintfFormat<FSharpFunc<object, Unit>, Unit, string, Unit, object> arg10) => new SimplePersist.DebugObjectPrinter(clo1.Invoke(arg10));
  }

  /// <summary>
  /// Message handler closure. Each received message is passed, together with the four captured
  /// values, to waitingForStart, and the Effect it returns becomes the actor's reaction to that
  /// message.
  /// </summary>
  [Serializable]
  internal sealed class WaitingForStartHandler<restartState> : FSharpFunc<object, Effect<object>> {
    public Actor<object> ctx;
    /// <summary>
    /// Takes Unit, so it yields its Effect without needing any saved state.
    /// </summary>
    public FSharpFunc<Unit, Effect<object>> startBehavior;
    /// <summary>
    /// Takes a restartState value to build its Effect, unlike startBehavior.
    /// </summary>
    public FSharpFunc<restartState, Effect<object>> restartBehavior;
    /// <summary>
    /// Predicate over messages, handed through unchanged to waitingForStart.
    /// </summary>
    public FSharpFunc<object, bool> stashable;

    [DebuggerNonUserCode]
    internal WaitingForStartHandler(Actor<object> ctx, FSharpFunc<Unit, Effect<object>> startBehavior, FSharpFunc<restartState, Effect<object>> restartBehavior, FSharpFunc<object, bool> stashable)
    {
      this.ctx = ctx;
      this.startBehavior = startBehavior;
      this.restartBehavior = restartBehavior;
      this.stashable = stashable;
    }

    public override Effect<object> Invoke(object msg) =>
      SimplePersist.waitingForStart<restartState>(ctx, startBehavior, restartBehavior, stashable, msg);
  }

  /// <summary>
  /// Handle given to behavior code. It wraps the actor and exposes only its Self, Watch and leveled
  /// logging.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class Context
  {
    internal Actor<object> ctx;
    internal Context(Actor<object> ctx) => this.ctx = ctx;
    /// <summary>The actor itself, and a watch on another actor (its Terminated comes to this actor).</summary>
    public Akkling.ActorRefs.IActorRef<object> Self => ctx.Self;
    /// <summary>
    /// After this call, the Terminated message for subject is delivered to this actor.
    /// </summary>
    public Akka.Actor.IActorRef Watch(Akka.Actor.IActorRef subject) => ctx.Watch(subject);
    /// <summary>
    /// InvokeFast applies the cached closure to ctx and then to msg in a single call. The returned
    /// value's type follows the format: with "%s started" it is a function taking one string.
    /// </summary>
    public d LogDebugf<d>(PrintfFormat<d, Unit, string, Unit> msg) => FSharpFunc<Actor<object>, PrintfFormat<d, Unit, string, Unit>>.InvokeFast<d>(SimplePersist.DebugLogFormat<d>.Instance, ctx, msg);
    /// <summary>
    /// Uses the same two-step application as LogDebugf, with the info-level instance.
    /// </summary>
    public c LogInfof<c>(PrintfFormat<c, Unit, string, Unit> msg) => FSharpFunc<Actor<object>, PrintfFormat<c, Unit, string, Unit>>.InvokeFast<c>(SimplePersist.LogInfo<c>.Instance, ctx, msg);
    public b LogWarningf<b>(PrintfFormat<b, Unit, string, Unit> msg) => FSharpFunc<Actor<object>, PrintfFormat<b, Unit, string, Unit>>.InvokeFast<b>(SimplePersist.LogWarning<b>.Instance, ctx, msg);
    public a LogErrorf<a>(PrintfFormat<a, Unit, string, Unit> msg) => FSharpFunc<Actor<object>, PrintfFormat<a, Unit, string, Unit>>.InvokeFast<a>(SimplePersist.LogError<a>.Instance, ctx, msg);
  }

  /// <summary>
  /// Continuation that writes a finished string to the actor's log at Debug level; DebugLogFormat
  /// builds a new one on each call.
  /// </summary>
  [Serializable]
  internal sealed class MailboxDebugLogger : FSharpFunc<string, Unit> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Actor<object> mailbox;

    [DebuggerNonUserCode]
    internal MailboxDebugLogger(Actor<object> mailbox) => this.mailbox = mailbox;

    public override Unit Invoke(string msg) { LoggingExtensions.Log(mailbox.Log.Value, LogLevel.DebugLevel, msg); return null; }
  }

  [Serializable]
  internal sealed class DebugLogFormat<d> : FSharpFunc<Actor<object>, FSharpFunc<PrintfFormat<d, Unit, string, Unit>, d>> {
    [DebuggerNonUserCode]
    internal DebugLogFormat() { }

    /// <summary>
    /// Each call builds a fresh logger bound to the given actor, so one static Instance can serve
    /// every actor. The formatter receives that logger as its continuation.
    /// </summary>
    public override FSharpFunc<PrintfFormat<d, Unit, string, Unit>, d> Invoke(Actor<object> mailbox) {
      FSharpFunc<string, Unit> continuation = new SimplePersist.MailboxDebugLogger(mailbox);
      return new SimplePersist.DebugFormatter<d>(continuation);
    }

    /// <summary>
    /// The closure has no fields, so one instance per type argument is shared by all Context
    /// objects.
    /// </summary>
    internal static readonly DebugLogFormat<d> Instance = new SimplePersist.DebugLogFormat<d>();
  }

  [Serializable]
  internal sealed partial class MailboxLogger : FSharpFunc<string, Unit> {
    /// <summary>
    /// Actor captured at construction, hidden from debugger variable views.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Actor<object> mailbox;

    [DebuggerNonUserCode]
    internal MailboxLogger(Actor<object> mailbox) => this.mailbox = mailbox;
  }
}
