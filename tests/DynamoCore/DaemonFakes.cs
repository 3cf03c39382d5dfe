using System;
using System.Collections.Concurrent;
using Akka.Actor;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TORRETO.Tests.DynamoCore
{
    /// <summary>
    /// A control daemon on 127.0.0.1 for the tests: it greets with the prompt and answers each
    /// line with answer(line) followed by the prompt "\r\n> ". It takes every connection, so a
    /// connection retried after a timeout (a loaded machine) is answered too.
    /// </summary>
    internal sealed class FakeDaemon : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public FakeDaemon(Func<string, string> answer)
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var accepted = listener.AcceptTcpClient();
                        new Thread(() => Serve(accepted, answer)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        private static void Serve(TcpClient accepted, Func<string, string> answer)
        {
            try
            {
                using var client = accepted;
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                void write(string s) { var b = Encoding.ASCII.GetBytes(s); stream.Write(b, 0, b.Length); }
                write("Test daemon\r\n> ");
                string line;
                while ((line = reader.ReadLine()) != null)
                    write(answer(line) + "\r\n> ");
            }
            catch (Exception) { }
        }

        public void Dispose() => listener.Stop();
    }

    /// <summary>
    /// A data daemon on 127.0.0.1 for the tests: it sends the given chunks to whoever connects.
    /// </summary>
    internal sealed class FakeDataDaemon : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public FakeDataDaemon(params byte[][] chunks)
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    using var client = listener.AcceptTcpClient();
                    var stream = client.GetStream();
                    foreach (var chunk in chunks)
                    {
                        stream.Write(chunk, 0, chunk.Length);
                        stream.Flush();
                        Thread.Sleep(100);
                    }
                    Thread.Sleep(Timeout.Infinite);
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Stop();
    }

    /// <summary>
    /// An actor that keeps what it gets, for the tests to take in order.
    /// </summary>
    internal sealed class Collector : ReceiveActor
    {
        private readonly BlockingCollection<object> got;

        public Collector(BlockingCollection<object> got)
        {
            this.got = got;
            ReceiveAny(m => this.got.Add(m));
        }

        public static (IActorRef, BlockingCollection<object>) Start(ActorSystem system)
        {
            var got = new BlockingCollection<object>();
            return (system.ActorOf(Props.Create(() => new Collector(got))), got);
        }
    }

    internal static class Taking
    {
        public static object Take(this BlockingCollection<object> got, TimeSpan wait) =>
            got.TryTake(out var m, wait) ? m : throw new TimeoutException("nothing came");
    }
}
