// Stand-in for Suave's HTTP types (Suave.Http), written from 007's calls (Server.cs, makeServer):
// the context a WebPart receives and gives back, MIME types and bindings. Not Suave's source.
using System;
using System.Net;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Suave.Http
{
    public sealed class MimeType
    {
        public MimeType(string name, bool compression)
        {
            this.name = name;
            this.compression = compression;
        }

        public string name { get; }

        public bool compression { get; }
    }

    /// <summary>An address and port the web server listens on.</summary>
    public sealed class HttpBinding
    {
        public HttpBinding(IPAddress ip, int port)
        {
            this.ip = ip;
            this.port = port;
        }

        public IPAddress ip { get; }

        public int port { get; }

        /// <summary>
        /// Takes no protocol argument, unlike Suave's createSimple, which takes the protocol first;
        /// the binding is always plain http.
        /// </summary>
        public static HttpBinding createSimple(string ip, int port) => new HttpBinding(IPAddress.Parse(ip), port);

        public override string ToString() => $"http://{ip}:{port}/";
    }

    public sealed class HttpRequest
    {
        public HttpRequest(string method, Uri url, FSharpList<Tuple<string, string>> headers, byte[] rawForm, IPAddress ipAddress)
        {
            this.method = method;
            this.url = url;
            this.headers = headers;
            this.rawForm = rawForm;
            this.ipAddress = ipAddress;
        }

        public string method { get; }

        public Uri url { get; }

        /// <summary>The URL path, decoded.</summary>
        public string path => Uri.UnescapeDataString(url.AbsolutePath);

        /// <summary>Header names are lower case.</summary>
        public FSharpList<Tuple<string, string>> headers { get; }

        /// <summary>The request body.</summary>
        public byte[] rawForm { get; }

        public IPAddress ipAddress { get; }
    }

    public sealed class HttpResult
    {
        public HttpResult(int status, FSharpList<Tuple<string, string>> headers, byte[] content)
        {
            this.status = status;
            this.headers = headers;
            this.content = content;
        }

        public int status { get; }

        public FSharpList<Tuple<string, string>> headers { get; }

        public byte[] content { get; }

        public static HttpResult empty => new HttpResult(404, FSharpList<Tuple<string, string>>.Empty, Array.Empty<byte>());
    }

    /// <summary>What the server's configuration gives each request.</summary>
    public sealed class HttpRuntime
    {
        public HttpRuntime(FSharpFunc<string, FSharpOption<MimeType>> mimeTypesMap, FSharpOption<string> homeDirectory, Logging.Logger logger)
        {
            this.mimeTypesMap = mimeTypesMap;
            this.homeDirectory = homeDirectory;
            this.logger = logger;
        }

        public FSharpFunc<string, FSharpOption<MimeType>> mimeTypesMap { get; }

        public FSharpOption<string> homeDirectory { get; }

        public Logging.Logger logger { get; }
    }

    public sealed class HttpContext
    {
        public HttpContext(HttpRequest request, HttpRuntime runtime, HttpResult response, Microsoft.AspNetCore.Http.HttpContext connection)
        {
            this.request = request;
            this.runtime = runtime;
            this.response = response;
            this.connection = connection;
        }

        public HttpRequest request { get; }

        public HttpRuntime runtime { get; }

        public HttpResult response { get; }

        /// <summary>The ASP.NET Core request underneath (for the web-socket handshake).</summary>
        internal Microsoft.AspNetCore.Http.HttpContext connection { get; }

        public HttpContext withResponse(HttpResult response) => new HttpContext(request, runtime, response, connection);
    }
}
