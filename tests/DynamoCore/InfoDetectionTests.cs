using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Instrument.Polling;
using Xunit;

namespace TORRETO.Tests.DynamoCore
{
    public class InfoDetectionTests
    {
        /// <summary>
        /// Detection with the address setting at 127.0.0.1: the query reaches an instrument that
        /// answers on loopback, and its name is published. Nothing is sent to the broadcast address.
        /// </summary>
        [Fact]
        public void Detection_finds_an_instrument_answering_on_loopback()
        {
            // The variable is process-wide and stays set for any later test in the same process.
            // Here it aims the query at loopback instead of broadcast.
            Environment.SetEnvironmentVariable("DYNAMO_DETECTION_ADDRESS", "127.0.0.1");
            // Port 0 lets the OS pick a free port. It is read back and handed to the detection
            // actor.
            using var instrument = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var port = ((IPEndPoint)instrument.Client.LocalEndPoint).Port;
            string query = null;
            // Answers only the first datagram, with the instrument name as UTF-8 text.
            var answering = Task.Run(() =>
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                query = Encoding.UTF8.GetString(instrument.Receive(ref from));
                var name = Encoding.UTF8.GetBytes("Nanostar-N1");
                instrument.Send(name, name.Length, from);
            });

            using var system = ActorSystem.Create("detection");
            var inbox = Inbox.Create(system);
            var pub = new Akkling.ActorRefs.TypedActorRef<InstrumentDetectionActor.InstrumentDetectionMsg>(inbox.Receiver);
            InstrumentDetectionActor.start(system, port, pub);

            var msg = (InstrumentDetectionActor.InstrumentDetectionMsg)inbox.Receive(TimeSpan.FromSeconds(10));
            Assert.Equal(new[] { "Nanostar-N1" }, msg.Item);
            Assert.True(answering.Wait(TimeSpan.FromSeconds(5)));
            // `query` is read only after the responder task has completed, so its assignment is
            // visible here.
            Assert.Equal("DetectInstruments", query);
        }
    }
}
