// Stand-in for Elmish.Bridge (server side on Suave), written from 007's calls (Server.cs:
// bridgeServer's Elmish.Bridge.Suave.server with its inbox creator, and the init/update pair
// SessionInit/SessionUpdate that makeServer joins through Bridge.mkServer). A web socket at the
// endpoint carries the Elmish messages as JSON (Newtonsoft.Json, coded as in Json.cs): each text frame from the client
// is one server message, each client message is sent as one text frame. Not Elmish.Bridge's source.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using HttpContext = Suave.Http.HttpContext;
using Part = Microsoft.FSharp.Core.FSharpFunc<Suave.Http.HttpContext, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Suave.Http.HttpContext>>>;
using InboxCreator = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

namespace Elmish.Bridge
{
    public static class Suave
    {
        /// <summary>
        /// A web socket at the endpoint per client: the inbox creator gets the client's sender and
        /// gives (what to do with each text received, what to do when the socket closes).
        /// </summary>
        public static Part server(string endpoint, InboxCreator inboxCreator) =>
            FuncConvert.FromFunc((HttpContext ctx) =>
                ctx.request.path != endpoint
                    ? ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<HttpContext>>(null)
                    : global::Suave.WebSocket.handShake(FuncConvert.FromFunc((WebSocket socket) =>
                        FuncConvert.FromFunc((HttpContext c) => FSharpAsync.AwaitTask(run(socket, inboxCreator, ctx.runtime.logger))))).Invoke(ctx));

        private static async Task run(WebSocket socket, InboxCreator inboxCreator, global::Suave.Logging.Logger logger)
        {
            var sending = new SemaphoreSlim(1);
            var send = FuncConvert.FromFunc((string text) => FSharpAsync.AwaitTask(sendText(socket, sending, text)));
            var inbox = inboxCreator.Invoke(send);
            var buffer = new byte[8192];
            var message = new MemoryStream();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    var received = await socket.ReceiveAsync(buffer, CancellationToken.None);
                    if (received.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                        break;
                    }
                    message.Write(buffer, 0, received.Count);
                    if (received.EndOfMessage)
                    {
                        var text = Encoding.UTF8.GetString(message.ToArray());
                        message.SetLength(0);
                        try
                        {
                            inbox.Item1.Invoke(text);
                        }
                        catch (Newtonsoft.Json.JsonException e)
                        {
                            // A text that is no message is logged and dropped; the socket stays open.
                            logger.log(global::Suave.Logging.LogLevel.Warn, FuncConvert.FromFunc((global::Suave.Logging.LogLevel level) =>
                                new global::Suave.Logging.Message(new[] { "Elmish", "Bridge" }, level, $"dropped a text that is no message ({e.Message}): {text}", null)));
                        }
                    }
                }
            }
            catch (WebSocketException)
            {
                // The client went away without closing.
            }
            finally
            {
                inbox.Item2.Invoke(null);
            }
        }

        private static async Task sendText(WebSocket socket, SemaphoreSlim sending, string text)
        {
            await sending.WaitAsync();
            try
            {
                await socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                sending.Release();
            }
        }
    }

    public static class Bridge
    {
        /// <summary>
        /// Makes the inbox creator of an Elmish program per client: init (client dispatch, then
        /// unit) gives the first model and commands; each server message read from JSON goes
        /// through update (client dispatch, message, model), one at a time; commands dispatch
        /// further server messages; the client dispatch sends each client message as JSON. A text
        /// that is no server message throws a JsonException (the socket logs and drops it).
        /// </summary>
        public static InboxCreator mkServer<TModel, TServer, TClient>(
            FSharpFunc<FSharpFunc<TClient, Unit>, FSharpFunc<Unit, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TServer, Unit>, Unit>>>>> init,
            FSharpFunc<FSharpFunc<TClient, Unit>, FSharpFunc<TServer, FSharpFunc<TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TServer, Unit>, Unit>>>>>> update) =>
            FuncConvert.FromFunc((FSharpFunc<string, FSharpAsync<Unit>> send) =>
            {
                var closed = false;
                var gate = new object();
                var clientDispatch = FuncConvert.FromAction((TClient msg) =>
                {
                    if (!closed)
                    {
                        try
                        {
                            FSharpAsync.RunSynchronously(send.Invoke(Json.serialize(msg)), null, null);
                        }
                        catch (Exception)
                        {
                            // The socket closed while sending.
                        }
                    }
                });
                var model = default(TModel);
                FSharpFunc<TServer, Unit> serverDispatch = null;
                void runCommands(FSharpList<FSharpFunc<FSharpFunc<TServer, Unit>, Unit>> commands)
                {
                    foreach (var command in commands)
                    {
                        command.Invoke(serverDispatch);
                    }
                }
                serverDispatch = FuncConvert.FromAction((TServer msg) =>
                {
                    Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TServer, Unit>, Unit>>> next;
                    lock (gate)
                    {
                        next = FSharpFunc<FSharpFunc<TClient, Unit>, TServer>.InvokeFast(update, clientDispatch, msg, model);
                        model = next.Item1;
                    }
                    runCommands(next.Item2);
                });
                var first = FSharpFunc<FSharpFunc<TClient, Unit>, Unit>.InvokeFast(init, clientDispatch, null);
                model = first.Item1;
                runCommands(first.Item2);
                return Tuple.Create(
                    FuncConvert.FromAction((string text) => serverDispatch.Invoke(Json.deserialize<TServer>(text))),
                    FuncConvert.FromAction((Unit unit) => closed = true));
            });
    }
}
