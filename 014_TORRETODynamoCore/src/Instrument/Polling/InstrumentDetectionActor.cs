/*
 * Supports an Akkling actor that finds instruments over UDP: the actor waits for a Countdown
 * message and passes it, with a UDP client, an actor reference for InstrumentDetectionMsg values
 * and the names found so far, to OnCountdown. UDPClient sends UTF-8 text to the detection address
 * on one port and blocks on Receive for a UTF-8 reply. Contain checks a name against a list.
 * InstrumentDetectionMsg wraps a list of names with structural equality and ordering.
 */
#nullable disable warnings
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Polling
{
    public static partial class InstrumentDetectionActor
    {
        /// <summary>
        /// Walks the list head by head with ordinal, case-sensitive comparison and stops at the
        /// first match, so an empty list gives false. For example, "A1" against ["a1"; "A1"] fails
        /// on the head, then matches the second element and returns true.
        /// </summary>
        private static bool Contain<T>(string instrumentName, T marker, FSharpList<string> xs1)
        {
            while (!xs1.IsEmpty)
            {
                if (string.Equals(instrumentName, xs1.Head))
                    return true;
                xs1 = xs1.Tail;
            }
            return false;
        }

        /// <summary>
        /// Puts the text exchange behind an interface, so the actor works with strings rather than
        /// with UdpClient directly.
        /// </summary>
        internal interface IUDPClient
        {
            void Send(string data);
            string Receive();
        }

        public sealed class InstrumentDetectionMsg : IEquatable<InstrumentDetectionMsg>, IComparable<InstrumentDetectionMsg>, IComparable
        {
            internal readonly FSharpList<string> item;

            internal InstrumentDetectionMsg(FSharpList<string> item)
            {
                this.item = item;
            }

            public static InstrumentDetectionMsg NewDetectedInstruments(FSharpList<string> item)
            {
                return new InstrumentDetectionMsg(item);
            }

            public FSharpList<string> Item => item;

            public int Tag => 0;

            public int CompareTo(InstrumentDetectionMsg obj)
            {
                if (obj == null)
                    return 1;
                // Orders by list contents through F# structural comparison, and a null argument
                // sorts below this message.
                return ((IStructuralComparable)item).CompareTo(obj.item, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((InstrumentDetectionMsg)obj);
            }

            public bool Equals(InstrumentDetectionMsg obj)
            {
                // Equality follows the list contents, since F# lists compare element by element.
                return obj != null && item.Equals(obj.item);
            }

            public override bool Equals(object obj)
            {
                return obj is InstrumentDetectionMsg other && Equals(other);
            }

            public override int GetHashCode()
            {
                return -1640531527 + item.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }

        internal sealed class UDPClient : IEquatable<UDPClient>, IUDPClient
        {
            internal UDPClient(int port, UdpClient udpClient)
            {
                this.port = port;
                this.udpClient = udpClient;
            }

            internal int port { get; }

            internal UdpClient udpClient { get; }

            void IUDPClient.Send(string data)
            {
                var reqBuffer = Encoding.UTF8.GetBytes(data);
                // Sends to the detection address (IPAddress.Broadcast unless the setting names
                // another) on the configured port; the count returned by Send is not checked.
                var bytesSent = udpClient.Send(reqBuffer, reqBuffer.Length, DetectionAddress(), port);
            }

            string IUDPClient.Receive()
            {
                // The starting endpoint does not filter senders. Receive blocks until any datagram
                // arrives and overwrites remote with the sender's address, which is then dropped.
                var remote = new IPEndPoint(IPAddress.Any, port);
                var recvBuffer = udpClient.Receive(ref remote);
                var recMessage = Encoding.UTF8.GetString(recvBuffer);
                return recMessage;
            }

            public bool Equals(UDPClient obj)
            {
                // UdpClient does not override Equals, so two clients are equal only when they
                // share the port and the same UdpClient object.
                return obj != null && port == obj.port && Equals(udpClient, obj.udpClient);
            }

            public override bool Equals(object obj)
            {
                return obj is UDPClient other && Equals(other);
            }

            public override int GetHashCode()
            {
                int hash = 0;
                // Folds the client hash in first and the port second, shifting the running value
                // each step so the order of fields affects the result.
                hash = -1640531527 + ((udpClient?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (port + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }

        internal sealed class Countdown : IEquatable<Countdown>, IComparable<Countdown>, IComparable
        {
            /// <summary>
            /// Shared instance. Countdown holds no data, so every instance equals every other,
            /// compares as 0 and hashes to 0.
            /// </summary>
            internal static readonly Countdown Value = new Countdown();

            internal Countdown()
            {
            }

            internal int Tag => 0;

            public int CompareTo(Countdown obj)
            {
                return obj == null ? 1 : 0;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Countdown)obj);
            }

            public bool Equals(Countdown obj)
            {
                return obj != null;
            }

            public override bool Equals(object obj)
            {
                return obj is Countdown other && Equals(other);
            }

            public override int GetHashCode()
            {
                return 0;
            }
        }

        /// <summary>
        /// Actor function of InstrumentDetectionActor
        /// </summary>
        private static Akkling.Actors.Effect<Countdown> Loop(IUDPClient udpClient, Akkling.ActorRefs.IActorRef<InstrumentDetectionMsg> pub, Akkling.Actors.Actor<Countdown> ctx, FSharpList<string> detectedInstruments)
        {
            // Waits for one Countdown message and continues in OnCountdown with the current
            // detectedInstruments. The found-names state lives only in this argument, not in a
            // field.
            return Akkling.ComputationExpressions.actor.Bind<Countdown>(
                ctx.Receive(),
                FuncConvert.FromFunc<Countdown, Akkling.Actors.Effect<Countdown>>(
                    countdown => OnCountdown(udpClient, pub, ctx, detectedInstruments, countdown)));
        }
    }
}
