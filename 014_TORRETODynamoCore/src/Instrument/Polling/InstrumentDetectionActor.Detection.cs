#nullable disable warnings
using System;
using System.Net;
using System.Net.Sockets;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Polling
{
    /// <summary>
    /// Written from its callers (Loop calls OnCountdown; the client management takes a function
    /// that starts the detector): on each tick the query goes out, every answer until the receive
    /// timeout is an instrument name, a changed list is published, and the next tick is scheduled.
    /// </summary>
    public static partial class InstrumentDetectionActor
    {
        /// <summary>Text sent to ask the instruments for their names.</summary>
        internal const string DetectionQuery = "DetectInstruments";

        /// <summary>
        /// Setting (environment variable) with the address the query goes to; unset, it is
        /// IPAddress.Broadcast. Runs and tests set it to 127.0.0.1.
        /// </summary>
        internal const string DetectionAddressVariable = "DYNAMO_DETECTION_ADDRESS";

        internal static string DetectionAddress()
        {
            var address = Environment.GetEnvironmentVariable(DetectionAddressVariable);
            return string.IsNullOrEmpty(address) ? IPAddress.Broadcast.ToString() : address;
        }

        private static Akkling.Actors.Effect<Countdown> OnCountdown(IUDPClient udpClient, Akkling.ActorRefs.IActorRef<InstrumentDetectionMsg> pub, Akkling.Actors.Actor<Countdown> ctx, FSharpList<string> detectedInstruments, Countdown countdown)
        {
            var found = FSharpList<string>.Empty;
            try
            {
                udpClient.Send(DetectionQuery);
                while (true)
                {
                    var name = udpClient.Receive();
                    if (!Contain(name, countdown, found))
                        found = FSharpList<string>.Cons(name, found);
                }
            }
            catch (SocketException)
            {
                // The receive timeout ends the round.
            }
            found = ListModule.Sort(found);
            if (!found.Equals(detectedInstruments))
                pub.Tell(InstrumentDetectionMsg.NewDetectedInstruments(found), ctx.Self.Underlying);
            ctx.Schedule(TimeSpan.FromSeconds(1.0), ctx.Self, Countdown.Value);
            return Loop(udpClient, pub, ctx, found);
        }

        /// <summary>
        /// Starts the detector: the query goes to the detection address on port; answers are
        /// published to pub as DetectedInstruments when the list changes.
        /// </summary>
        internal static Akkling.ActorRefs.IActorRef<Countdown> start(Akka.Actor.IActorRefFactory parent, int port, Akkling.ActorRefs.IActorRef<InstrumentDetectionMsg> pub)
        {
            var props = Akkling.Props.Props<Countdown>.Create<Akkling.Actors.FunActor<Countdown>, Akkling.Actors.Actor<Countdown>, Countdown>(
                FuncConvert.FromFunc<Akkling.Actors.Actor<Countdown>, Akkling.Actors.Effect<Countdown>>(ctx =>
                {
                    var udp = new UdpClient(0) { EnableBroadcast = true };
                    udp.Client.ReceiveTimeout = 500;
                    ctx.Schedule(TimeSpan.Zero, ctx.Self, Countdown.Value);
                    return Loop(new UDPClient(port, udp), pub, ctx, FSharpList<string>.Empty);
                }));
            return Akkling.Spawn.spawnAnonymous(parent, props);
        }
    }
}
