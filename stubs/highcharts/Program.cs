// Stand-in for the Highcharts export server (a chart renderer, not rebuilt), written from the calls
// of part 006 (TORRETO.Dynamo.ReportGenerator.Highcharts). 006 starts it as
// `<folder of the 006 dll>/highcharts/<exeName> --enableServer 1 --port N`, reads its standard
// output for "address already in use" (then kills it and tries port N + 1), and POSTs each chart's
// JSON to http://localhost:N; it takes the reply body as the image bytes (and base64-encodes them).
// This program listens on 127.0.0.1:N and answers each POST with a PNG (or an SVG for "type": "svg")
// drawn by Chart.cs from the posted chart's own options: title, axes, series.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace HighchartsStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 7801;
            bool server = false;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--enableServer") server = args[i + 1] == "1" || args[i + 1] == "true";
            }
            if (!server)
            {
                Console.WriteLine("Highcharts export server stand-in: only server mode is offered (--enableServer 1 --port N).");
                return 1;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                // 006 looks for this text in the output to move on to the next port.
                Console.WriteLine(e.SocketErrorCode == SocketError.AddressAlreadyInUse
                    ? $"Error: listen EADDRINUSE: address already in use 127.0.0.1:{port}"
                    : $"Error: listen on 127.0.0.1:{port}: {e.Message}");
                // Stays a while so that 006 kills it after reading the line, rather than seeing it exit
                // first (an exit makes 006 restart the server on the first port).
                Thread.Sleep(10000);
                return 1;
            }
            Console.WriteLine($"Highcharts export server stand-in listening on 127.0.0.1:{port}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                Task.Run(() => Serve(client));
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var (method, headers, body) = ReadRequest(stream);
                    if (method == "POST")
                    {
                        var (bytes, contentType) = Answer(body);
                        Respond(stream, 200, contentType, bytes);
                    }
                    else
                    {
                        Respond(stream, 200, "text/plain", Encoding.UTF8.GetBytes("Highcharts export server stand-in: POST a chart's JSON here.\n"));
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine($"Bad request: {e.Message}");
                    try { Respond(stream, 400, "text/plain", Encoding.UTF8.GetBytes(e.Message + "\n")); } catch (IOException) { }
                }
            }
        }

        /// <summary>
        /// The export server's request: {"infile" or "options": chart options (object or JSON text),
        /// "type": "png" | "svg" (or their MIME types), "width", "scale", "b64"}; a body that is itself
        /// chart options (with "series" or "chart") is taken as the infile.
        /// </summary>
        internal static (byte[], string) Answer(byte[] body)
        {
            var request = JsonNode.Parse(body) as JsonObject ?? throw new Exception("the body is not a JSON object");
            var options = request["infile"] ?? request["options"] ?? (request.ContainsKey("series") || request.ContainsKey("chart") ? request : null);
            if (options is JsonValue text && text.TryGetValue(out string json))
                options = JsonNode.Parse(json);
            if (options is not JsonObject chartOptions)
                throw new Exception("no chart options in the request (infile / options)");
            var type = (request["type"]?.ToString() ?? "png").ToLowerInvariant();
            bool svg = type == "svg" || type == "image/svg+xml";
            if (!svg && type != "png" && type != "image/png")
                throw new Exception($"type {type} is not drawn by the stand-in (png or svg)");
            var image = Chart.Render(chartOptions, svg, Chart.Num(request["width"]), Chart.Num(request["scale"]));
            if (request["b64"]?.ToString() == "true")
                return (Encoding.ASCII.GetBytes(Convert.ToBase64String(image)), "text/plain");
            return (image, svg ? "image/svg+xml" : "image/png");
        }

        static (string, Dictionary<string, string>, byte[]) ReadRequest(NetworkStream stream)
        {
            var head = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.WriteByte((byte)b);
                var h = head.GetBuffer();
                long n = head.Length;
                if (n >= 4 && h[n - 4] == '\r' && h[n - 3] == '\n' && h[n - 2] == '\r' && h[n - 1] == '\n') break;
                if (n > 65536) throw new Exception("headers too long");
            }
            var lines = Encoding.ASCII.GetString(head.ToArray()).Split("\r\n");
            var method = lines[0].Split(' ')[0];
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in lines[1..])
            {
                int colon = line.IndexOf(':');
                if (colon > 0) headers[line[..colon].Trim()] = line[(colon + 1)..].Trim();
            }
            if (headers.TryGetValue("Expect", out var expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            var body = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out var te) && te.Contains("chunked", StringComparison.OrdinalIgnoreCase))
            {
                while (true)
                {
                    int size = Convert.ToInt32(ReadLine(stream).Split(';')[0].Trim(), 16);
                    if (size == 0) break;
                    body.Write(ReadExactly(stream, size));
                    ReadLine(stream);
                }
            }
            else if (headers.TryGetValue("Content-Length", out var length))
            {
                body.Write(ReadExactly(stream, int.Parse(length)));
            }
            return (method, headers, body.ToArray());
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            stream.ReadExactly(buffer, 0, count);
            return buffer;
        }

        static string ReadLine(Stream stream)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                if (b != '\r') sb.Append((char)b);
            return sb.ToString();
        }

        static void Respond(Stream stream, int status, string contentType, byte[] body)
        {
            var head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Bad Request")}\r\nContent-Type: {contentType}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
            stream.Flush();
        }
    }
}
