// Stand-in for Suave's WebPart combinators, written from 007's calls (Server.cs, makeServer):
// binding, choose, Successful.OK, RequestErrors.BAD_REQUEST, Filters.path/POST/pathScan, Files.browseFile/browseHome,
// Writers.createMimeType/defaultMimeTypesMap and the web-socket handshake. Not Suave's source.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Suave.Http;
using Part = Microsoft.FSharp.Core.FSharpFunc<Suave.Http.HttpContext, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Suave.Http.HttpContext>>>;

namespace Suave
{
    public static class WebPart
    {
        private static FSharpAsyncBuilder async => ExtraTopLevelOperators.DefaultAsyncBuilder;

        internal static FSharpAsync<FSharpOption<HttpContext>> some(HttpContext ctx) => async.Return(FSharpOption<HttpContext>.Some(ctx));

        internal static FSharpAsync<FSharpOption<HttpContext>> none => async.Return<FSharpOption<HttpContext>>(null);

        /// <summary>Runs the part on the context that the async gives, when it gives one.</summary>
        public static FSharpAsync<FSharpOption<HttpContext>> bind(Part part, FSharpAsync<FSharpOption<HttpContext>> value) =>
            async.Bind(value, FuncConvert.FromFunc((FSharpOption<HttpContext> ctx) => ctx == null ? none : part.Invoke(ctx.Value)));

        /// <summary>The first part that gives a context wins.</summary>
        public static Part choose(FSharpList<Part> parts) =>
            FuncConvert.FromFunc((HttpContext ctx) => chooseFrom(parts, ctx));

        private static FSharpAsync<FSharpOption<HttpContext>> chooseFrom(FSharpList<Part> parts, HttpContext ctx) =>
            parts.IsEmpty
                ? none
                : async.Bind(parts.Head.Invoke(ctx), FuncConvert.FromFunc((FSharpOption<HttpContext> result) => result != null ? async.Return(result) : chooseFrom(parts.Tail, ctx)));
    }

    public static class Successful
    {
        public static Part OK(string body) =>
            FuncConvert.FromFunc((HttpContext ctx) => WebPart.some(ctx.withResponse(new HttpResult(200, ctx.response.headers, Encoding.UTF8.GetBytes(body)))));
    }

    public static class RequestErrors
    {
        public static Part BAD_REQUEST(string body) =>
            FuncConvert.FromFunc((HttpContext ctx) => WebPart.some(ctx.withResponse(new HttpResult(400, ctx.response.headers, Encoding.UTF8.GetBytes(body)))));
    }

    public static class Filters
    {
        /// <summary>Matches the whole request path.</summary>
        public static Part path(string path) =>
            FuncConvert.FromFunc((HttpContext ctx) => ctx.request.path == path ? WebPart.some(ctx) : WebPart.none);

        /// <summary>Matches POST requests.</summary>
        public static Part POST =>
            FuncConvert.FromFunc((HttpContext ctx) => ctx.request.method == "POST" ? WebPart.some(ctx) : WebPart.none);

        /// <summary>
        /// Matches the whole request path against a printf format (%s: a path piece, %d: an
        /// integer) and hands the values (one, or a tuple of them) to the handler.
        /// </summary>
        public static Part pathScan<A, B, C, D, T>(PrintfFormat<A, B, C, D, T> format, FSharpFunc<T, Part> handler)
        {
            var kinds = Regex.Matches(format.Value, "%[sd]").Select(m => m.Value[1]).ToArray();
            var pattern = "^" + string.Concat(Regex.Split(format.Value, "(%[sd])").Select(piece =>
                piece == "%s" ? "(.+?)" : piece == "%d" ? "(-?[0-9]+)" : Regex.Escape(piece))) + "$";
            return FuncConvert.FromFunc((HttpContext ctx) =>
            {
                var match = Regex.Match(ctx.request.path, pattern);
                if (!match.Success)
                {
                    return WebPart.none;
                }
                var values = kinds.Select((kind, i) => kind == 'd' ? (object)int.Parse(match.Groups[i + 1].Value) : match.Groups[i + 1].Value).ToArray();
                var value = values.Length == 1 ? (T)values[0] : (T)Activator.CreateInstance(typeof(T), values);
                return handler.Invoke(value).Invoke(ctx);
            });
        }
    }

    public static class Files
    {
        /// <summary>
        /// Serves rootPath/fileName when it is a file under rootPath whose extension the server's
        /// MIME map knows; otherwise gives no context.
        /// </summary>
        public static Part browseFile(string rootPath, string fileName) =>
            FuncConvert.FromFunc((HttpContext ctx) =>
            {
                var root = Path.GetFullPath(rootPath);
                var full = Path.GetFullPath(Path.Combine(root, fileName.TrimStart('/')));
                if (!full.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar) || !File.Exists(full))
                {
                    return WebPart.none;
                }
                var mimeType = ctx.runtime.mimeTypesMap.Invoke(Path.GetExtension(full));
                if (mimeType == null)
                {
                    return WebPart.none;
                }
                var headers = FSharpList<Tuple<string, string>>.Cons(Tuple.Create("Content-Type", mimeType.Value.name), ctx.response.headers);
                return WebPart.some(ctx.withResponse(new HttpResult(200, headers, File.ReadAllBytes(full))));
            });

        /// <summary>Serves the request path from the configured home folder.</summary>
        public static Part browseHome =>
            FuncConvert.FromFunc((HttpContext ctx) =>
                ctx.runtime.homeDirectory == null ? WebPart.none : browseFile(ctx.runtime.homeDirectory.Value, ctx.request.path).Invoke(ctx));
    }

    public static class Writers
    {
        public static FSharpOption<MimeType> createMimeType(string name, bool compression) =>
            FSharpOption<MimeType>.Some(new MimeType(name, compression));

        /// <summary>The common web types; others are added by the server's own map.</summary>
        public static FSharpOption<MimeType> defaultMimeTypesMap(string extension)
        {
            switch (extension)
            {
                case ".css": return createMimeType("text/css", true);
                case ".gif": return createMimeType("image/gif", false);
                case ".png": return createMimeType("image/png", false);
                case ".htm":
                case ".html": return createMimeType("text/html", true);
                case ".jpe":
                case ".jpeg":
                case ".jpg": return createMimeType("image/jpeg", false);
                case ".js": return createMimeType("application/javascript", true);
                case ".json": return createMimeType("application/json", true);
                case ".map": return createMimeType("application/json", true);
                case ".svg": return createMimeType("image/svg+xml", true);
                case ".ico": return createMimeType("image/x-icon", false);
                case ".txt": return createMimeType("text/plain", true);
                case ".xml": return createMimeType("application/xml", true);
                case ".woff": return createMimeType("font/woff", false);
                case ".woff2": return createMimeType("font/woff2", false);
                default: return FSharpOption<MimeType>.None;
            }
        }
    }

    public static class WebSocket
    {
        /// <summary>
        /// Accepts a web-socket request and runs the continuation on the socket until it ends;
        /// other requests give no context.
        /// </summary>
        public static Part handShake(FSharpFunc<System.Net.WebSockets.WebSocket, FSharpFunc<HttpContext, FSharpAsync<Unit>>> continuation) =>
            FuncConvert.FromFunc((HttpContext ctx) =>
                !ctx.connection.WebSockets.IsWebSocketRequest
                    ? WebPart.none
                    : ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                        FSharpAsync.AwaitTask(ctx.connection.WebSockets.AcceptWebSocketAsync()),
                        FuncConvert.FromFunc((System.Net.WebSockets.WebSocket socket) =>
                            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                                continuation.Invoke(socket).Invoke(ctx),
                                FuncConvert.FromFunc((Unit done) => WebPart.some(ctx))))));
    }
}
