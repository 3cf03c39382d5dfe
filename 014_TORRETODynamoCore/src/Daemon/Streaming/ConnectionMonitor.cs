/*
 * Runs one Akka actor, spawned under a parent with the fixed name "connection-monitor", whose
 * behavior moves through message-handling stages that all share one set of values captured at
 * spawn time: endpoint, dataRate, monitorTimeout, sliceRecv and pub. On start, MonitorActor hands
 * SimplePersist.start three functions. One begins fresh by logging and becoming the behavior that
 * dyz returns for LastConnectionResult.FirstTry. One recovers by logging a given
 * LastConnectionResult and becoming dyz's behavior for it. The third is a predicate that answers
 * false for every message. Each stage passes its messages through SimplePersist.watchForRestart
 * together with a LastConnectionResult as state and a crash function of shape (state, exception,
 * message) to state; that function either logs an error or stays silent, and in both cases returns
 * the state unchanged. The waiting-for-restart stage throws on a RestartSelf message and returns
 * Ignore for any other message.
 */
using System;
using System.Collections.Generic;

namespace TORRETO.DynamoCore.Daemon.Streaming
{
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class ConnectionMonitor
    {
        /// <summary>
        /// Builds the logging crash function used by the waiting-for-connection and
        /// monitoring-slices stages. It takes a state, an exception and a message, logs all three
        /// at Error level through ctx, and returns the state it was given. TActor only fixes the
        /// type of ctx. The other three type parameters are free, so any state, exception and
        /// message types can be formatted with %A.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, TState>>> crashLogger<TActor, TState, TExc, TMsg>(Akkling.Actors.Actor<TActor> ctx)
        {
            return new ConnectionMonitor.CrashLogger<TActor, TState, TExc, TMsg>(ctx);
        }
        /// <summary>
        /// Builds the handler for the waiting-for-connection stage. It captures nine values, and
        /// each message it receives goes through WaitingForConnectionWatch.Invoke. No captured
        /// value is ever changed afterwards. To move on with a different lastIssue, dataReader or
        /// slices, a caller has to build a new handler by calling this method again.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> waitingForConnection(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult lastIssue, Akkling.ActorRefs.IActorRef<object> dataReader, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>> slices)
        {
            return new ConnectionMonitor.WaitingForConnectionWatch(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, lastIssue, dataReader, slices);
        }
        /// <summary>
        /// Unlike waitingForConnection, this takes no LastConnectionResult. The watch it returns
        /// always hands watchForRestart LastConnectionResult.ActorCrash as the state, whatever
        /// result came before this stage.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> monitoringSlices(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<object> sliceMonitor)
        {
            return new ConnectionMonitor.MonitoringSlicesWatch(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, sliceMonitor);
        }
        /// <summary>
        /// Returns a crash function that hands back the state unchanged and neither logs nor looks
        /// at the exception or the message. One instance exists per set of type arguments and is
        /// reused on every call.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, TState>>> keepStateOnCrash<TState, TExc, TMsg>()
        {
            return ConnectionMonitor.KeepStateOnCrash<TState, TExc, TMsg>.Instance;
        }
        /// <summary>
        /// Unlike the other stage builders, this one takes the message itself and returns the
        /// effect at once, so callers must supply every argument again for each message. The state
        /// given to watchForRestart is issue. The crash function is keepStateOnCrash, so a failure
        /// inside ConnectingHandler is not logged here, in contrast to the stages that use
        /// crashLogger.
        /// </summary>
        internal static Akkling.Actors.Effect<object> connecting(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult issue, object msg)
        {
            return TORRETO.AkkaUtilities.SimplePersist.watchForRestart<ConnectionState.LastConnectionResult, ConnectionState.LastConnectionResult>(ctx, issue, ConnectionMonitor.keepStateOnCrash<ConnectionState.LastConnectionResult, System.Exception, object>(), msg, (Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>)new ConnectionMonitor.ConnectingHandler(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, issue));
        }
        /// <summary>
        /// Behaves exactly like keepStateOnCrash: it returns the state and ignores the exception
        /// and the message. It is a separate type with its own shared instance, used only by the
        /// waiting-for-restart stage.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, TState>>> keepStateOnRestart<TState, TExc, TMsg>()
        {
            return ConnectionMonitor.KeepStateOnRestart<TState, TExc, TMsg>.Instance;
        }
        /// <summary>
        /// The returned watch carries only ctx and issue. Every message it receives goes to
        /// WaitingForRestartHandler, which reacts only to RestartSelf.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> waitingForRestart(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult issue)
        {
            return new ConnectionMonitor.WaitingForRestartWatch(ctx, issue);
        }
        /// <summary>
        /// For F# callers, each of the six parameters forms its own argument group, so the function
        /// can be applied one argument at a time.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]{1, 1, 1, 1, 1, 1})]
        internal static Akkling.ActorRefs.IActorRef<object> connectionMonitor(Akka.Actor.IActorRefFactory parent, TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub)
        {
            // The child name is fixed. Akka requires sibling actor names to be unique, so a second
            // call with the same parent is rejected while the first monitor is still alive. The
            // props wrap MonitorActor, which Akkling runs with the new actor's context when the
            // actor starts.
            return Akkling.Spawn.spawn<object>(parent, "connection-monitor", Akkling.Props.Props<object>.Create<Akkling.Actors.FunActor<object>, Akkling.Actors.Actor<object>, object>((Microsoft.FSharp.Core.FSharpFunc<Akkling.Actors.Actor<object>, Akkling.Actors.Effect<object>>)new ConnectionMonitor.MonitorActor(endpoint, dataRate, monitorTimeout, sliceRecv, pub)));
        }
        /// <summary>
        /// A field-less message type with one case. Every instance compares equal, compares as 0
        /// and hashes to 0. WaitingForRestartHandler recognises it by a type test, so any instance
        /// triggers the restart path, not only the shared Instance.
        /// </summary>
        [System.Serializable, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto), System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class RestartSelf : System.IEquatable<ConnectionMonitor.RestartSelf>, System.Collections.IStructuralEquatable, System.IComparable<ConnectionMonitor.RestartSelf>, System.IComparable, System.Collections.IStructuralComparable
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ConnectionMonitor.RestartSelf _unique_RestartSelf = new ConnectionMonitor.RestartSelf();
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ConnectionMonitor.RestartSelf))]
            [System.Diagnostics.DebuggerNonUserCode]
            internal RestartSelf()
            {
            }
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static ConnectionMonitor.RestartSelf Instance
            {
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_RestartSelf;
                }
            }
            [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }
            [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ConnectionMonitor.RestartSelf, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionMonitor.RestartSelf, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionMonitor.RestartSelf, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Renders the value through F#'s %+A structured formatting, the same rendering that %A
            /// placeholders elsewhere in this class produce.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ConnectionMonitor.RestartSelf, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionMonitor.RestartSelf, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionMonitor.RestartSelf, string>, Microsoft.FSharp.Core.Unit, string, string, ConnectionMonitor.RestartSelf>("%+A")).Invoke(this);
            }
            /// <summary>
            /// With no fields to compare, the result depends only on null. A non-null argument
            /// gives 0, and a null argument gives 1, so a null sorts before this instance.
            /// </summary>
            public int CompareTo(ConnectionMonitor.RestartSelf obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// The cast throws InvalidCastException for an object of any other type. A null
            /// argument casts to null, and the call then returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((ConnectionMonitor.RestartSelf)obj);
            }
            /// <summary>
            /// The comparer is never consulted, because the type has no fields to hand to it. The
            /// cast behaves as in the single-argument overload: other types throw, and null gives
            /// 1.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                if (this != null)
                {
                    if ((ConnectionMonitor.RestartSelf)obj != null)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((ConnectionMonitor.RestartSelf)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Every instance hashes to 0, which stays consistent with every instance being equal
            /// to every other.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            public override sealed int GetHashCode()
            {
                // Delegates to the comparer overload with F#'s generic equality comparer, which
                // gives the same constant 0.
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Any non-null RestartSelf equals this one, since there are no fields to differ.
            /// </summary>
            internal bool Equals(ConnectionMonitor.RestartSelf obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return obj != null;
                }
                else
                {
                    return !(obj != null);
                }
            }
            /// <summary>
            /// The as-cast turns both null and objects of other types into null, so those cases
            /// return false instead of throwing.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                ConnectionMonitor.RestartSelf self = this;
                ConnectionMonitor.RestartSelf other = obj as ConnectionMonitor.RestartSelf;

                if (other != null)
                {
                    return self.Equals(other, comp);
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// Gives the same result as the comparer overload: true for any non-null argument.
            /// </summary>
            public bool Equals(ConnectionMonitor.RestartSelf obj)
            {
                if (this != null)
                {
                    return obj != null;
                }
                else
                {
                    return !(obj != null);
                }
            }
            public override sealed bool Equals(object obj)
            {
                // A non-RestartSelf argument or a null argument yields false. Any other instance
                // goes on to the typed Equals.
                ConnectionMonitor.RestartSelf other = obj as ConnectionMonitor.RestartSelf;

                if (other != null)
                {
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// The last link of a three-step chain that CrashLogger builds around the curried printf
        /// function. It passes the message straight to the function produced after the state and
        /// the exception have been applied.
        /// </summary>
        [System.Serializable()]
        internal sealed class CrashFormatStep3<TMsg> : Microsoft.FSharp.Core.FSharpFunc<TMsg, string>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<TMsg, string> clo3;
            [System.Diagnostics.DebuggerNonUserCode]
            internal CrashFormatStep3(Microsoft.FSharp.Core.FSharpFunc<TMsg, string> clo3)
            {
                this.clo3 = clo3;
            }
            public override string Invoke(TMsg arg30)
            {
                // Pure forwarding: the string that comes back is the fully formatted crash text.
                return this.clo3.Invoke(arg30);
            }
        }
        /// <summary>
        /// The middle link of the chain. It applies the exception to the wrapped function and wraps
        /// the result in CrashFormatStep3, so the message is the only argument still to come.
        /// </summary>
        [System.Serializable()]
        internal sealed class CrashFormatStep2<TExc, TMsg> : Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>> clo2;
            [System.Diagnostics.DebuggerNonUserCode]
            internal CrashFormatStep2(Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>> clo2)
            {
                this.clo2 = clo2;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<TMsg, string> Invoke(TExc arg20)
            {
                // Applies the exception now. The function returned still waits for the message.
                Microsoft.FSharp.Core.FSharpFunc<TMsg, string> next = this.clo2.Invoke(arg20);

                return new ConnectionMonitor.CrashFormatStep3<TMsg>(next);
            }
        }
        /// <summary>
        /// The first link of the chain. It applies the state and wraps what comes back in
        /// CrashFormatStep2, so the arguments are taken in the order state, exception, message,
        /// matching the order of the placeholders.
        /// </summary>
        [System.Serializable()]
        internal sealed class CrashFormatStep1<TState, TExc, TMsg> : Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>> clo1;
            [System.Diagnostics.DebuggerNonUserCode]
            internal CrashFormatStep1(Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>> clo1)
            {
                this.clo1 = clo1;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>> Invoke(TState arg10)
            {
                // Applies the state first, which fills the first %A placeholder of the crash
                // format.
                Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>> next = this.clo1.Invoke(arg10);

                return new ConnectionMonitor.CrashFormatStep2<TExc, TMsg>(next);
            }
        }
        /// <summary>
        /// The function object behind crashLogger. Its three-argument Invoke takes the state, the
        /// exception and the message together, and logs them through the captured actor context.
        /// </summary>
        [System.Serializable()]
        internal sealed class CrashLogger<TActor, TState, TExc, TMsg> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TState, TExc, TMsg, TState>
        {
            /// <summary>
            /// The actor context whose logger receives the crash text. It is captured when
            /// crashLogger is called, so the log entries come from that actor.
            /// </summary>
            public Akkling.Actors.Actor<TActor> ctx;
            [System.Diagnostics.DebuggerNonUserCode]
            internal CrashLogger(Akkling.Actors.Actor<TActor> ctx)
            {
                this.ctx = ctx;
            }
            /// <summary>
            /// Formats the three arguments into one line, logs it, and returns state unchanged, so
            /// the state that watchForRestart holds is not changed by a crash. Example: for state
            /// ActorCrash, exception e and message RestartSelf, the logged text is "Actor crash:
            /// state = ", then the %A rendering of ActorCrash, then ", exc = " with e's rendering,
            /// then ", msg = " with the message's rendering.
            /// </summary>
            public override TState Invoke(TState state, TExc exc, TMsg msg)
            {
                string message;
                // PrintFormatToStringThen turns the format into a curried function that takes the
                // three placeholder values in order and returns the finished string.
                Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>> format = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<TState, TExc, TMsg>>("Actor crash: state = %A, exc = %A, msg = %A"));
                // InvokeFast applies state, exc and msg in a single call. It still goes through
                // the CrashFormatStep wrappers, each of which applies one argument.
                message = Microsoft.FSharp.Core.FSharpFunc<TState, TExc>.InvokeFast<TMsg, string>((Microsoft.FSharp.Core.FSharpFunc<TState, Microsoft.FSharp.Core.FSharpFunc<TExc, Microsoft.FSharp.Core.FSharpFunc<TMsg, string>>>)(new ConnectionMonitor.CrashFormatStep1<TState, TExc, TMsg>(format)), state, exc, msg);
                // Log is read through Value, and the entry is written at Error level, so it
                // appears even under log settings that hide the Debug entries written elsewhere in
                // this class.
                Akka.Event.LoggingExtensions.Log(this.ctx.Log.Value, Akka.Event.LogLevel.ErrorLevel, message);
                return state;
            }
        }
        /// <summary>
        /// A five-argument function that captures the spawn-time settings. Each call rebuilds the
        /// waiting-for-connection handler from the per-call context, lastIssue, dataReader and
        /// slices, and applies it to the message at once.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForConnectionFunc : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Akkling.Actors.Actor<object>, ConnectionState.LastConnectionResult, Akkling.ActorRefs.IActorRef<object>, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, object, Akkling.Actors.Effect<object>>
        {
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public double dataRate;
            public bool monitorTimeout;
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionFunc(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
            }
            public override Akkling.Actors.Effect<object> Invoke(Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult lastIssue, Akkling.ActorRefs.IActorRef<object> dataReader, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>> slices, object msg)
            {
                // A new stage handler is built on every call and then applied to msg. Nothing is
                // cached between calls, so each call sees exactly the arguments passed to it.
                return ConnectionMonitor.waitingForConnection(this.endpoint, this.dataRate, this.monitorTimeout, this.sliceRecv, this.pub, ctx, lastIssue, dataReader, slices).Invoke(msg);
            }
        }
        /// <summary>
        /// The last link of a five-step chain that adapts a curried function over ctx, lastIssue,
        /// dataReader, slices and an object message into one whose final argument has the generic
        /// type TMsg.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForConnectionByMsg<TMsg> : Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> clo4;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionByMsg(Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> clo4)
            {
                this.clo4 = clo4;
            }
            public override Akkling.Actors.Effect<object> Invoke(TMsg arg40)
            {
                // The TMsg argument is converted to object before it is forwarded. A value-type
                // message is boxed here, and a reference-type message is passed through as it is.
                return this.clo4.Invoke((object)arg40);
            }
        }
        /// <summary>
        /// Applies the slices reference to the wrapped function and wraps the result so that only
        /// the message remains to be applied.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForConnectionBySlices<TMsg> : Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>> clo3;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionBySlices(Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>> clo3)
            {
                this.clo3 = clo3;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>> Invoke(Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>> arg30)
            {
                Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> next = this.clo3.Invoke(arg30);

                return new ConnectionMonitor.WaitingForConnectionByMsg<TMsg>(next);
            }
        }
        /// <summary>
        /// Applies the data reader reference, then hands back a wrapper that waits for slices and
        /// then the message.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForConnectionByReader<TMsg> : Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>> clo2;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionByReader(Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>> clo2)
            {
                this.clo2 = clo2;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>> Invoke(Akkling.ActorRefs.IActorRef<object> arg20)
            {
                Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>> next = this.clo2.Invoke(arg20);

                return new ConnectionMonitor.WaitingForConnectionBySlices<TMsg>(next);
            }
        }
        /// <summary>
        /// Applies the LastConnectionResult. The next argument the chain expects is the data
        /// reader.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForConnectionByIssue<TMsg> : Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>>>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>>> clo1;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionByIssue(Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>>> clo1)
            {
                this.clo1 = clo1;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>>> Invoke(ConnectionState.LastConnectionResult arg10)
            {
                Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>> next = this.clo1.Invoke(arg10);

                return new ConnectionMonitor.WaitingForConnectionByReader<TMsg>(next);
            }
        }
        /// <summary>
        /// The entry point of the chain: it applies the actor context first. The full order of
        /// application is ctx, then LastConnectionResult, then the data reader, then slices, then
        /// the message.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForConnectionByCtx<TMsg> : Microsoft.FSharp.Core.FSharpFunc<Akkling.Actors.Actor<object>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>>>>>
        {
            /// <summary>
            /// The fully curried waiting-for-connection function over an object message. This chain
            /// exposes it with a generic message type.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpFunc<Akkling.Actors.Actor<object>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>>>> waitingForConnection;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionByCtx(Microsoft.FSharp.Core.FSharpFunc<Akkling.Actors.Actor<object>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>>>> waitingForConnection)
            {
                this.waitingForConnection = waitingForConnection;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<TMsg, Akkling.Actors.Effect<object>>>>> Invoke(Akkling.Actors.Actor<object> arg00)
            {
                Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>>, Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>>>> next = this.waitingForConnection.Invoke(arg00);

                return new ConnectionMonitor.WaitingForConnectionByIssue<TMsg>(next);
            }
        }
        [System.Serializable()]
        internal sealed partial class WaitingForConnectionHandler : Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>
        {
            /// <summary>
            /// WaitingForConnectionHandler holds the nine values that WaitingForConnectionWatch
            /// copies into a new handler for each message. Its fields mirror the arguments of
            /// waitingForConnection one for one.
            /// </summary>
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            public double dataRate;
            public bool monitorTimeout;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            public Akkling.Actors.Actor<object> ctx;
            /// <summary>
            /// The LastConnectionResult that was current when this stage was entered. The watch
            /// also passes it to watchForRestart as the state.
            /// </summary>
            public ConnectionState.LastConnectionResult lastIssue;
            public Akkling.ActorRefs.IActorRef<object> dataReader;
            public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>> slices;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionHandler(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult lastIssue, Akkling.ActorRefs.IActorRef<object> dataReader, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>> slices)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
                this.ctx = ctx;
                this.lastIssue = lastIssue;
                this.dataReader = dataReader;
                this.slices = slices;
            }
        }
        /// <summary>
        /// The outer handler of the waiting-for-connection stage. For each message it pairs the
        /// state held in lastIssue with a logging crash function and a new inner handler, then
        /// defers to watchForRestart.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForConnectionWatch : Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>
        {
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            public double dataRate;
            public bool monitorTimeout;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            public Akkling.Actors.Actor<object> ctx;
            public ConnectionState.LastConnectionResult lastIssue;
            public Akkling.ActorRefs.IActorRef<object> dataReader;
            public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>> slices;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForConnectionWatch(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult lastIssue, Akkling.ActorRefs.IActorRef<object> dataReader, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.PubSubMsg<Slices.Slice>> slices)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
                this.ctx = ctx;
                this.lastIssue = lastIssue;
                this.dataReader = dataReader;
                this.slices = slices;
            }
            /// <summary>
            /// lastIssue is fixed when the watch is built, so every message in this stage reaches
            /// watchForRestart with the same state until a new watch replaces this one. A new
            /// crashLogger and a new handler are allocated on every message.
            /// </summary>
            public override Akkling.Actors.Effect<object> Invoke(object msg)
            {
                return TORRETO.AkkaUtilities.SimplePersist.watchForRestart<ConnectionState.LastConnectionResult, ConnectionState.LastConnectionResult>(this.ctx, this.lastIssue, ConnectionMonitor.crashLogger<object, ConnectionState.LastConnectionResult, System.Exception, object>(this.ctx), msg, (Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>)(new ConnectionMonitor.WaitingForConnectionHandler(this.endpoint, this.dataRate, this.monitorTimeout, this.sliceRecv, this.pub, this.ctx, this.lastIssue, this.dataReader, this.slices)));
            }
        }
        /// <summary>
        /// Writes one string to the captured actor's log at Debug level. Used as the continuation
        /// at the end of the DebugLogFormat chain.
        /// </summary>
        [System.Serializable()]
        internal sealed class DebugLog : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>
        {
            public Akkling.Actors.Actor<object> ctx;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DebugLog(Akkling.Actors.Actor<object> ctx)
            {
                this.ctx = ctx;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(string msg)
            {
                Akka.Event.LoggingExtensions.Log(this.ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, msg);
                // F# represents unit as null, so returning null completes a function typed to
                // return Unit.
                return null;
            }
        }
        /// <summary>
        /// Turns a format whose printer takes one string argument into a function of that string.
        /// The finished text goes to the continuation, a DebugLog.
        /// </summary>
        [System.Serializable()]
        internal sealed class DebugLogFormat : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DebugLogFormat(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
            {
                this.continuation = continuation;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
            {
                // PrintFormatToStringThen formats first and then calls the continuation with the
                // result, so logging happens only once the last placeholder value has been
                // supplied.
                return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>(this.continuation, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)format);
            }
        }
        /// <summary>
        /// Forwards a single string to the function produced by DebugLogFormat. Used as the final
        /// link after DebugLogFormatArg.
        /// </summary>
        [System.Serializable()]
        internal sealed class DebugLogArg : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> clo2;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DebugLogArg(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> clo2)
            {
                this.clo2 = clo2;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(string arg20)
            {
                return this.clo2.Invoke(arg20);
            }
        }
        /// <summary>
        /// Accepts the five-type-argument form of PrintfFormat, which a format literal produces,
        /// and passes it on as the four-type-argument base type that DebugLogFormat expects.
        /// </summary>
        [System.Serializable()]
        internal sealed class DebugLogFormatArg : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, string>, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>> clo1;
            [System.Diagnostics.DebuggerNonUserCode]
            internal DebugLogFormatArg(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>> clo1)
            {
                this.clo1 = clo1;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, string> arg10)
            {
                // The cast is an upcast, because FSharp.Core's five-argument PrintfFormat derives
                // from the four-argument one, so it cannot fail.
                Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> next = this.clo1.Invoke((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)arg10);

                return new ConnectionMonitor.DebugLogArg(next);
            }
        }
        [System.Serializable()]
        internal sealed partial class MonitoringSlicesHandler : Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>
        {
            /// <summary>
            /// MonitoringSlicesHandler holds the spawn-time settings plus ctx and a sliceMonitor
            /// reference. It carries no LastConnectionResult, because the surrounding watch always
            /// supplies ActorCrash.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public double dataRate;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool monitorTimeout;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            public Akkling.Actors.Actor<object> ctx;
            /// <summary>
            /// The actor reference that this stage's handler receives along with the shared
            /// settings.
            /// </summary>
            public Akkling.ActorRefs.IActorRef<object> sliceMonitor;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MonitoringSlicesHandler(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<object> sliceMonitor)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
                this.ctx = ctx;
                this.sliceMonitor = sliceMonitor;
            }
        }
        /// <summary>
        /// The outer handler of the monitoring-slices stage. It behaves like
        /// WaitingForConnectionWatch but has no state field of its own.
        /// </summary>
        [System.Serializable()]
        internal sealed class MonitoringSlicesWatch : Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public double dataRate;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool monitorTimeout;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            public Akkling.Actors.Actor<object> ctx;
            public Akkling.ActorRefs.IActorRef<object> sliceMonitor;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MonitoringSlicesWatch(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, Akkling.ActorRefs.IActorRef<object> sliceMonitor)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
                this.ctx = ctx;
                this.sliceMonitor = sliceMonitor;
            }
            public override Akkling.Actors.Effect<object> Invoke(object msg)
            {
                // The state handed over is always LastConnectionResult.ActorCrash, so a crash
                // logged by crashLogger during this stage reports ActorCrash regardless of any
                // earlier result.
                return TORRETO.AkkaUtilities.SimplePersist.watchForRestart<ConnectionState.LastConnectionResult, ConnectionState.LastConnectionResult>(this.ctx, ConnectionState.LastConnectionResult.ActorCrash, ConnectionMonitor.crashLogger<object, ConnectionState.LastConnectionResult, System.Exception, object>(this.ctx), msg, (Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>)(new ConnectionMonitor.MonitoringSlicesHandler(this.endpoint, this.dataRate, this.monitorTimeout, this.sliceRecv, this.pub, this.ctx, this.sliceMonitor)));
            }
        }
        /// <summary>
        /// The function object behind keepStateOnCrash. It has no fields, so one instance per set
        /// of type arguments serves every caller.
        /// </summary>
        [System.Serializable()]
        internal sealed class KeepStateOnCrash<TState, TExc, TMsg> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TState, TExc, TMsg, TState>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal KeepStateOnCrash()
            {
            }
            /// <summary>
            /// The exception and the message are deliberately left unused. The state passes through
            /// untouched, and nothing is logged.
            /// </summary>
            public override TState Invoke(TState state, TExc _exc, TMsg _msg)
            {
                return state;
            }
            /// <summary>
            /// Static per closed generic type, so KeepStateOnCrash&lt;LastConnectionResult,
            /// Exception, object&gt; has its own single instance, created once.
            /// </summary>
            internal static readonly ConnectionMonitor.KeepStateOnCrash<TState, TExc, TMsg> Instance = new ConnectionMonitor.KeepStateOnCrash<TState, TExc, TMsg>();
        }
        [System.Serializable()]
        internal sealed partial class ConnectingHandler : Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>
        {
            /// <summary>
            /// ConnectingHandler holds the spawn-time settings together with ctx and issue, as
            /// passed in by connecting.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public double dataRate;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool monitorTimeout;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            public Akkling.Actors.Actor<object> ctx;
            /// <summary>
            /// The LastConnectionResult carried into the connecting stage. The same value is also
            /// passed as the state to watchForRestart in connecting.
            /// </summary>
            public ConnectionState.LastConnectionResult issue;
            [System.Diagnostics.DebuggerNonUserCode]
            internal ConnectingHandler(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult issue)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
                this.ctx = ctx;
                this.issue = issue;
            }
        }
        /// <summary>
        /// The function object behind keepStateOnRestart. It has the same pass-through Invoke as
        /// KeepStateOnCrash.
        /// </summary>
        [System.Serializable()]
        internal sealed class KeepStateOnRestart<TState, TExc, TMsg> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<TState, TExc, TMsg, TState>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal KeepStateOnRestart()
            {
            }
            /// <summary>
            /// Returns the state untouched and logs nothing, so a failure in the
            /// waiting-for-restart stage leaves the issue value as it was.
            /// </summary>
            public override TState Invoke(TState state, TExc _exc, TMsg _msg)
            {
                return state;
            }
            internal static readonly ConnectionMonitor.KeepStateOnRestart<TState, TExc, TMsg> Instance = new ConnectionMonitor.KeepStateOnRestart<TState, TExc, TMsg>();
        }
        /// <summary>
        /// The inner handler of the waiting-for-restart stage. Only a RestartSelf message has an
        /// effect, and every other message is ignored.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForRestartHandler : Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>
        {
            public Akkling.Actors.Actor<object> ctx;
            public ConnectionState.LastConnectionResult issue;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForRestartHandler(Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult issue)
            {
                this.ctx = ctx;
                this.issue = issue;
            }
            /// <summary>
            /// The as-test matches any RestartSelf instance. Null and messages of other types fall
            /// through to Ignore.
            /// </summary>
            public override Akkling.Actors.Effect<object> Invoke(object msg)
            {
                ConnectionMonitor.RestartSelf restart = msg as ConnectionMonitor.RestartSelf;
                string message;

                if (restart != null)
                {
                    // The %P() placeholders are filled from the object array in order: the actor's
                    // own reference, the message, then the stored issue.
                    message = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>((Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Tuple<Akkling.ActorRefs.IActorRef<object>, object, ConnectionState.LastConnectionResult>>("Restarting actor %P() due to msg %P(), issue is %P()", new object[]{this.ctx.Self, msg, this.issue}, (Type[])null));
                    // The text is logged at Debug level before the throw, so it reaches the log
                    // even when the exception is handled further up.
                    Akka.Event.LoggingExtensions.Log(this.ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, message);
                    // Throws a plain Exception carrying the same text. What happens next is up to
                    // watchForRestart, which wraps this handler, and to the actor's supervision.
                    throw new System.Exception(message);
                }

                // Akkling's Ignore effect asks for no behavior change, so unrelated messages leave
                // the actor waiting for RestartSelf.
                return Akkling.Actors.ActorEffect<object>.Ignore;
            }
        }
        /// <summary>
        /// The outer handler of the waiting-for-restart stage. It supplies issue as the state and
        /// keepStateOnRestart as the crash function.
        /// </summary>
        [System.Serializable()]
        internal sealed class WaitingForRestartWatch : Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>
        {
            public Akkling.Actors.Actor<object> ctx;
            public ConnectionState.LastConnectionResult issue;
            [System.Diagnostics.DebuggerNonUserCode]
            internal WaitingForRestartWatch(Akkling.Actors.Actor<object> ctx, ConnectionState.LastConnectionResult issue)
            {
                this.ctx = ctx;
                this.issue = issue;
            }
            public override Akkling.Actors.Effect<object> Invoke(object msg)
            {
                // Because the crash function is keepStateOnRestart, the exception thrown for
                // RestartSelf is not logged a second time at Error level here. The issue state is
                // returned unchanged.
                return TORRETO.AkkaUtilities.SimplePersist.watchForRestart<ConnectionState.LastConnectionResult, ConnectionState.LastConnectionResult>(this.ctx, this.issue, ConnectionMonitor.keepStateOnRestart<ConnectionState.LastConnectionResult, System.Exception, object>(), msg, (Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>>)(new ConnectionMonitor.WaitingForRestartHandler(this.ctx, this.issue)));
            }
        }
        /// <summary>
        /// The fresh-start function passed to SimplePersist.start. It captures the settings and the
        /// actor context, which it needs to build the first behavior.
        /// </summary>
        [System.Serializable()]
        internal sealed class StartFresh : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Akkling.Actors.Effect<object>>
        {
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            public double dataRate;
            public bool monitorTimeout;
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            public Akkling.Actors.Actor<object> ctx;
            [System.Diagnostics.DebuggerNonUserCode]
            internal StartFresh(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
                this.ctx = ctx;
            }
            /// <summary>
            /// Logs the start at Debug level, builds the first behavior from dyz with
            /// LastConnectionResult.FirstTry, and returns a Become effect so that later messages go
            /// to that behavior.
            /// </summary>
            public override Akkling.Actors.Effect<object> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                Akka.Event.LoggingExtensions.Log(this.ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, "Connection monitor starting");
                // FirstTry is the only state used on this path. RecoverFromState passes the
                // recovered state to dyz instead.
                Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> behavior = ConnectionMonitor.dyz<object>(this.endpoint, this.dataRate, this.monitorTimeout, this.sliceRecv, this.pub, this.ctx, ConnectionState.LastConnectionResult.FirstTry);

                // Become<object> is passed back as Effect<object> through an object cast. Akkling
                // then uses the wrapped function for every following message.
                return (Akkling.Actors.Effect<object>)(object)(new Akkling.Actors.Become<object>(behavior));
            }
        }
        /// <summary>
        /// The Debug-level log sink at the end of the recovery log chain. It returns unit as null.
        /// </summary>
        [System.Serializable()]
        internal sealed class RecoveryLog : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>
        {
            public Akkling.Actors.Actor<object> ctx;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RecoveryLog(Akkling.Actors.Actor<object> ctx)
            {
                this.ctx = ctx;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(string msg)
            {
                Akka.Event.LoggingExtensions.Log(this.ctx.Log.Value, Akka.Event.LogLevel.DebugLevel, msg);
                return null;
            }
        }
        /// <summary>
        /// Turns a format whose printer takes one LastConnectionResult into a function of that
        /// value. The formatted text is sent to RecoveryLog.
        /// </summary>
        [System.Serializable()]
        internal sealed class RecoveryLogFormat : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RecoveryLogFormat(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> continuation)
            {
                this.continuation = continuation;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit> format)
            {
                // Formats first, then passes the string to the continuation, so nothing is logged
                // until the state value is supplied.
                return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>>(this.continuation, (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)format);
            }
        }
        /// <summary>
        /// Forwards the state value to the function built by RecoveryLogFormat.
        /// </summary>
        [System.Serializable()]
        internal sealed class RecoveryLogArg : Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit> clo2;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RecoveryLogArg(Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit> clo2)
            {
                this.clo2 = clo2;
            }
            public override Microsoft.FSharp.Core.Unit Invoke(ConnectionState.LastConnectionResult arg20)
            {
                return this.clo2.Invoke(arg20);
            }
        }
        /// <summary>
        /// Accepts the five-type-argument PrintfFormat from the format literal and passes it on,
        /// upcast to the base type that RecoveryLogFormat takes.
        /// </summary>
        [System.Serializable()]
        internal sealed class RecoveryLogFormatArg : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, ConnectionState.LastConnectionResult>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>> clo1;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RecoveryLogFormatArg(Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>> clo1)
            {
                this.clo1 = clo1;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, ConnectionState.LastConnectionResult> arg10)
            {
                Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit> next = this.clo1.Invoke((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>)arg10);

                return new ConnectionMonitor.RecoveryLogArg(next);
            }
        }
        /// <summary>
        /// The recovery function passed to SimplePersist.start. It receives a LastConnectionResult,
        /// logs it and rebuilds the behavior from it.
        /// </summary>
        [System.Serializable()]
        internal sealed class RecoverFromState : Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Akkling.Actors.Effect<object>>
        {
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            public double dataRate;
            public bool monitorTimeout;
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            public Akkling.Actors.Actor<object> ctx;
            [System.Diagnostics.DebuggerNonUserCode]
            internal RecoverFromState(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub, Akkling.Actors.Actor<object> ctx)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
                this.ctx = ctx;
            }
            /// <summary>
            /// Logs the value received and then becomes dyz's behavior for that value, so the stage
            /// chosen after recovery depends on s instead of on FirstTry.
            /// </summary>
            public override Akkling.Actors.Effect<object> Invoke(ConnectionState.LastConnectionResult s)
            {
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>> logFormat;
                // Builds the chain RecoveryLog, then RecoveryLogFormat, then RecoveryLogFormatArg.
                // The InvokeFast below applies the format and s in one call.
                Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> log = new ConnectionMonitor.RecoveryLog(this.ctx);

                logFormat = new ConnectionMonitor.RecoveryLogFormat(log);
                // Example: for s equal to ActorCrash, the Debug entry reads "Connection monitor
                // restarting with state " followed by the %A rendering of ActorCrash.
                Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, ConnectionState.LastConnectionResult>, ConnectionState.LastConnectionResult>.InvokeFast<Microsoft.FSharp.Core.Unit>((Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, ConnectionState.LastConnectionResult>, Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>>)(new ConnectionMonitor.RecoveryLogFormatArg(logFormat)), (Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, ConnectionState.LastConnectionResult>)(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit, ConnectionState.LastConnectionResult>("Connection monitor restarting with state %A")), s);

                // This is the same call as in StartFresh, except that the recovered state replaces
                // FirstTry.
                Microsoft.FSharp.Core.FSharpFunc<object, Akkling.Actors.Effect<object>> behavior = ConnectionMonitor.dyz<object>(this.endpoint, this.dataRate, this.monitorTimeout, this.sliceRecv, this.pub, this.ctx, s);

                return (Akkling.Actors.Effect<object>)(object)(new Akkling.Actors.Become<object>(behavior));
            }
        }
        /// <summary>
        /// The predicate passed as the last argument to SimplePersist.start. It is stateless and
        /// shared through Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class PersistNothing : Microsoft.FSharp.Core.FSharpFunc<object, bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PersistNothing()
            {
            }
            /// <summary>
            /// Answers false for every message, null included, whatever its type.
            /// </summary>
            public override bool Invoke(object _)
            {
                return false;
            }
            internal static readonly ConnectionMonitor.PersistNothing Instance = new ConnectionMonitor.PersistNothing();
        }
        /// <summary>
        /// The actor body given to Akkling's Props. It captures the spawn arguments and receives
        /// the actor context when the actor starts.
        /// </summary>
        [System.Serializable()]
        internal sealed class MonitorActor : Microsoft.FSharp.Core.FSharpFunc<Akkling.Actors.Actor<object>, Akkling.Actors.Effect<object>>
        {
            public TORRETO.FsUtilities.EndPoint.HostPort endpoint;
            public double dataRate;
            public bool monitorTimeout;
            public Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv;
            public Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub;
            [System.Diagnostics.DebuggerNonUserCode]
            internal MonitorActor(TORRETO.FsUtilities.EndPoint.HostPort endpoint, double dataRate, bool monitorTimeout, Akkling.ActorRefs.IActorRef<Slices.Slice> sliceRecv, Akkling.ActorRefs.ICanTell<ConnectionState.avn> pub)
            {
                this.endpoint = endpoint;
                this.dataRate = dataRate;
                this.monitorTimeout = monitorTimeout;
                this.sliceRecv = sliceRecv;
                this.pub = pub;
            }
            public override Akkling.Actors.Effect<object> Invoke(Akkling.Actors.Actor<object> ctx)
            {
                // Gives SimplePersist.start the context, the fresh-start function, the recovery
                // function and the always-false predicate. The type argument fixes
                // LastConnectionResult as the value that the recovery function receives. Which of
                // the two functions runs is decided inside start.
                return TORRETO.AkkaUtilities.SimplePersist.start<ConnectionState.LastConnectionResult>(ctx, (Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Akkling.Actors.Effect<object>>)(new ConnectionMonitor.StartFresh(this.endpoint, this.dataRate, this.monitorTimeout, this.sliceRecv, this.pub, ctx)), (Microsoft.FSharp.Core.FSharpFunc<ConnectionState.LastConnectionResult, Akkling.Actors.Effect<object>>)(new ConnectionMonitor.RecoverFromState(this.endpoint, this.dataRate, this.monitorTimeout, this.sliceRecv, this.pub, ctx)), (Microsoft.FSharp.Core.FSharpFunc<object, bool>)ConnectionMonitor.PersistNothing.Instance);
            }
        }
    }
}
