// Stand-in for Suave's web server (Suave.Web), written from 007's calls (makeServer): the
// configuration and startWebServerAsync, which hands the requests on to ASP.NET Core's Kestrel
// and runs the WebPart on each of them. Not Suave's source.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using LogLevel = Suave.Logging.LogLevel;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Suave.Http;
using Suave.Logging;
using Part = Microsoft.FSharp.Core.FSharpFunc<Suave.Http.HttpContext, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Suave.Http.HttpContext>>>;

namespace Suave
{
    public sealed record SuaveConfig(
        FSharpList<HttpBinding> bindings,
        CancellationToken cancellationToken,
        Logger logger,
        FSharpFunc<string, FSharpOption<MimeType>> mimeTypesMap,
        FSharpOption<string> homeFolder);

    public static class Web
    {
        public static SuaveConfig defaultConfig => new SuaveConfig(
            ListModule.OfArray(new[] { HttpBinding.createSimple("127.0.0.1", 8080) }),
            CancellationToken.None,
            Targets.create(LogLevel.Info, new[] { "Suave" }),
            FuncConvert.FromFunc((string extension) => Writers.defaultMimeTypesMap(extension)),
            null);

        /// <summary>
        /// Gives (an async that ends once the server listens, the server's async). The server runs
        /// when its async is run and stops when the configuration's token is cancelled or the
        /// process is asked to stop (Ctrl+C).
        /// </summary>
        public static Tuple<FSharpAsync<Unit>, FSharpAsync<Unit>> startWebServerAsync(SuaveConfig config, Part webpart)
        {
            var listening = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            var server = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unit) =>
                FSharpAsync.AwaitTask(run(config, webpart, listening))));
            // Suave's first async yields the listeners' started data, one entry per binding; this
            // stub's yields unit and only marks that listening has begun.
            return Tuple.Create(FSharpAsync.AwaitTask(listening.Task), server);
        }

        private static async Task run(SuaveConfig config, Part webpart, TaskCompletionSource listening)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(kestrel =>
            {
                foreach (var binding in config.bindings)
                {
                    kestrel.Listen(binding.ip, binding.port);
                }
            });
            await using var app = builder.Build();
            app.UseWebSockets();
            var runtime = new HttpRuntime(config.mimeTypesMap, config.homeFolder, config.logger);
            app.Run(connection => serve(runtime, webpart, connection));
            await app.StartAsync(config.cancellationToken);
            config.logger.log(LogLevel.Info, FuncConvert.FromFunc((LogLevel level) =>
                Message.eventX($"Smooth! Suave listener started on {string.Join(", ", config.bindings)}", level)));
            listening.TrySetResult();
            try
            {
                await app.WaitForShutdownAsync(config.cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            await app.StopAsync();
        }

        private static async Task serve(HttpRuntime runtime, Part webpart, Microsoft.AspNetCore.Http.HttpContext connection)
        {
            var body = new MemoryStream();
            if (!connection.WebSockets.IsWebSocketRequest)
            {
                await connection.Request.Body.CopyToAsync(body);
            }
            var headers = ListModule.OfSeq(connection.Request.Headers.Select(h => Tuple.Create(h.Key.ToLowerInvariant(), h.Value.ToString())));
            var request = new HttpRequest(connection.Request.Method, new Uri(connection.Request.GetEncodedUrl()), headers, body.ToArray(), connection.Connection.RemoteIpAddress);
            var ctx = new HttpContext(request, runtime, HttpResult.empty, connection);
            HttpResult response;
            try
            {
                var result = await FSharpAsync.StartAsTask(webpart.Invoke(ctx), null, connection.RequestAborted);
                response = result == null ? new HttpResult(404, HttpResult.empty.headers, Encoding.UTF8.GetBytes("Page not found")) : result.Value.response;
            }
            catch (OperationCanceledException) when (connection.RequestAborted.IsCancellationRequested)
            {
                // The client went away.
                return;
            }
            catch (Exception ex)
            {
                runtime.logger.log(LogLevel.Error, FuncConvert.FromFunc((LogLevel level) =>
                    new Message(new[] { "Suave" }, level, $"request {request.method} {request.path} failed", FSharpOption<Exception>.Some(ex))));
                response = new HttpResult(500, HttpResult.empty.headers, Encoding.UTF8.GetBytes("Internal Server Error"));
            }
            runtime.logger.log(LogLevel.Verbose, FuncConvert.FromFunc((LogLevel level) =>
                Message.eventX($"{request.ipAddress} {request.method} {request.url.PathAndQuery} {response.status}", level)));
            if (connection.Response.HasStarted)
            {
                // A web socket has answered the request itself.
                return;
            }
            connection.Response.StatusCode = response.status;
            foreach (var header in response.headers)
            {
                connection.Response.Headers[header.Item1] = header.Item2;
            }
            await connection.Response.Body.WriteAsync(response.content);
        }
    }
}
