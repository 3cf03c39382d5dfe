/*
 * Gives the debugger readable views of three result variants of the router's server-request
 * handling. Each proxy wraps one variant instance and exposes that variant's fields as read-only
 * properties, so a watch window shows the payload rather than the wrapper. The proxies keep no
 * state beyond the wrapped object and run only when a debugger evaluates them. Dispatchers gains a
 * field holding a parent actor reference.
 */
using System;
using System.Diagnostics;
using Akkling;
using Microsoft.FSharp.Core;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Router
    {
        internal static partial class Private
        {
            internal abstract partial class HandleServerRequestResult
            {
                internal partial class MsgIgnoredDebugTypeProxy
                {
                    /// <summary>
                    /// Hidden so the watch window lists the forwarded properties instead of the raw
                    /// wrapped instance; because MsgIgnored exposes no properties here, its view
                    /// shows nothing.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal _MsgIgnored _obj;

                    [DebuggerNonUserCode]
                    public MsgIgnoredDebugTypeProxy(_MsgIgnored obj)
                    {
                        // The argument is stored without a null check, so a null shows up as an
                        // exception when a property is read.
                        _obj = obj;
                    }
                }

                internal class PersistEvtDebugTypeProxy
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal PersistEvt _obj;

                    [DebuggerNonUserCode]
                    public PersistEvtDebugTypeProxy(PersistEvt obj)
                    {
                        _obj = obj;
                    }

                    /// <summary>
                    /// Tells F#-aware tooling that this property is field 0 of a one-field case.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public Evt Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj.Item;
                        }
                    }
                }

                internal class NewDispatcherDebugTypeProxy
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal NewDispatcher _obj;

                    [DebuggerNonUserCode]
                    public NewDispatcherDebugTypeProxy(NewDispatcher obj)
                    {
                        _obj = obj;
                    }

                    /// <summary>
                    /// Field 0 of two: a function that takes a ClientMsg and returns unit.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    [DebuggerNonUserCode]
                    public FSharpFunc<ClientMsg, Unit> Item1
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj.Item1;
                        }
                    }

                    /// <summary>
                    /// Field 1 of two: the Dispatchers value carried alongside that function.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                    [DebuggerNonUserCode]
                    public Dispatchers Item2
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj.Item2;
                        }
                    }
                }
            }

            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal partial class Dispatchers
            {
                /// <summary>
                /// Typed over object, so any message type can be sent to this actor.
                /// </summary>
                internal ActorRefs.IActorRef<object> parent;
            }
        }
    }
}
