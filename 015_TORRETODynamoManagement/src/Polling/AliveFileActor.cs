/*
 * Keeps an empty alive file fresh: each Countdown message writes the file, logs any failure, and
 * schedules another Countdown to the same actor 17 seconds later. start spawns the actor under the
 * given parent. The cycle begins only when a caller sends the first Countdown.
 */
using System;
using System.IO;
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static Akkling.ActorRefs;

namespace TORRETO.Dynamo.Management.Polling
{
    /// <summary>
    /// Writes alive files at a fixed interval
    /// These files are used to signal when hearbeat files should NOT be written
    /// </summary>
    public static class AliveFileActor
    {
        /// <summary>
        /// Countdown is a payload-free message: any two non-null instances compare equal, and all
        /// share hash code zero.
        /// </summary>
        [Serializable]
        public sealed class Countdown : IEquatable<Countdown>, IComparable<Countdown>, IComparable
        {
            internal Countdown() { }
            public static Countdown instance { get; } = new Countdown();

            public int Tag => 0;

            public override string ToString() => "Countdown";

            public int CompareTo(Countdown obj) => obj != null ? 0 : 1;

            public int CompareTo(object obj) => CompareTo((Countdown)obj);

            public bool Equals(Countdown obj) => obj != null;

            public override bool Equals(object obj) => obj is Countdown other && Equals(other);

            public override int GetHashCode() => 0;
        }

        internal static Effect<Countdown> op(string aliveFilePath, NLog.Logger log, Actor<Countdown> ctx)
        {
            return ComputationExpressions.actor.Bind(ctx.Receive(), FuncConvert.FromFunc((Countdown _) =>
            {
                try
                {
                    // Writing an empty array creates the file or truncates an existing one.
                    File.WriteAllBytes(aliveFilePath, Array.Empty<byte>());
                }
                catch (Exception e)
                {
                    log.Error($"Could not write Alive File: {e}");
                }

                // Rescheduling sits outside the try block, so a failed write still keeps the cycle
                // running.
                ctx.Schedule(TimeSpan.FromSeconds(17), ctx.Self.Retype<Countdown>(), Countdown.instance);
                return (Effect<Countdown>)ActorEffect<Countdown>.Ignore;
            }));
        }


        public static IActorRef<Countdown> start(IActorRefFactory parent, string aliveFilePath)
        {
            // The fixed child name means a second start under the same parent collides.
            return Spawn.spawn(parent, "alive-file-actor", 
                Akkling.Props.Props<Countdown>.Create<FunActor<Countdown>, Actor<Countdown>, Countdown>(
                    FuncConvert.FromFunc((Actor<Countdown> ctx) => op(aliveFilePath, NLog.LogManager.GetCurrentClassLogger(), ctx))));
        }
    }
}
