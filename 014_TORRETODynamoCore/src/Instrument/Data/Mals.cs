/*
 * Describes the two ways starting the MALS actor can fail, and starts that actor when a mapping is
 * present. `create` logs its inputs and returns an Error of MalsNotSupported when the mapping
 * option is empty. Otherwise it passes the parent factory, daemon map, mapping and reading
 * receiver to MalsDaemon.start and returns that result. MalsError is a closed two-case union whose
 * equality, hashing and ordering rest on its tag and, for MissingDaemons, on the carried
 * daemon-type list. getSliceElementData copies a clamped window of a double slice and passes each
 * value through addUnits. MalsDaemon's ActorBody and receiveMessage connect an actor context to
 * run and to a MessageHandler holding mapping, receiver and context.
 */
using System;
using System.Collections.Generic;

using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;

namespace TORRETO.DynamoCore.Instrument.Data
{
    internal static partial class Mals
    {
        /// <summary>
        /// Union of setup failures: a shared MalsNotSupported instance, or MissingDaemons carrying
        /// the list of daemon types involved.
        /// </summary>
        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal abstract class MalsError : IEquatable<MalsError>, System.Collections.IStructuralEquatable, IComparable<MalsError>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// These constants match the values the Tag property returns, so callers can switch on
            /// Tag without type tests.
            /// </summary>
            public static class Tags { public const int MalsNotSupported = 0; public const int MissingDaemons = 1; }
            /// <summary>
            /// Created once and returned by every MalsNotSupported access, so two such values are
            /// the same reference and the identity check in Equals succeeds at once.
            /// </summary>
            internal static readonly MalsError _unique_MalsNotSupported = new _MalsNotSupported();

            internal MalsError()
            {
            }

            internal static MalsError MalsNotSupported { get { return _unique_MalsNotSupported; } }

            internal bool IsMalsNotSupported { get { return (this is _MalsNotSupported); } }

            internal static MalsError NewMissingDaemons(FSharpList<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> item)
            {
                return new MalsError.MissingDaemons(item);
            }

            internal bool IsMissingDaemons { get { return (this is MissingDaemons); } }

            /// <summary>
            /// Only two subclasses exist, so any value that is not MissingDaemons is tag 0.
            /// </summary>
            internal int Tag { get { return (this is MissingDaemons ? 1 : 0); } }

            [Serializable]
            internal class _MalsNotSupported : MalsError
            {
                internal _MalsNotSupported()
                {
                }
            }

            [Serializable]
            internal class MissingDaemons : MalsError
            {
                /// <summary>
                /// The payload list. Equality, hashing and ordering of MissingDaemons values all
                /// delegate to it.
                /// </summary>
                internal readonly FSharpList<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> item;

                internal MissingDaemons(FSharpList<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                internal FSharpList<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> Item { get { return this.item; } }
            }

            /// <summary>
            /// Equal when same reference, or when obj is non-null with the same tag and, for
            /// MissingDaemons, lists equal under comp. Matching tags make the cast of obj to
            /// MissingDaemons safe.
            /// </summary>
            internal bool Equals(MalsError obj, System.Collections.IEqualityComparer comp)
            {
                return ((object)this) == ((object)obj) || (!(obj is null) && this.Tag == obj.Tag && ((this is MissingDaemons) ? (((MissingDaemons)this).item.Equals(((MissingDaemons)obj).item, comp)) : true));
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                return this.Equals(obj as MalsError, comp);
            }

            public bool Equals(MalsError obj)
            {
                // Same rule as the comparer overload, but compares the lists with F# generic
                // equality instead of a supplied comparer.
                return ((object)this) == ((object)obj) || (!(obj is null) && this.Tag == obj.Tag && ((this is MissingDaemons) ? Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>>(((MissingDaemons)this).item, ((MissingDaemons)obj).item) : true));
            }

            public sealed override bool Equals(object obj)
            {
                return this.Equals(obj as MalsError);
            }

            /// <summary>
            /// MissingDaemons mixes the list hash into a seed of 1. Any other value hashes to its
            /// tag, 0.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this is MissingDaemons)
                {
                    var x = ((MissingDaemons)this);
                    int num = 1;

                    // With num = 1, the shift terms give 64 + 0. The result is -1640531527 +
                    // itemHash + 64, wrapping on overflow in the default unchecked context.
                    num = -1640531527 + (x.item.GetHashCode(comp) + ((num <<  6) + (num >>  2)));

                    return num;
                }
                else
                    return this.Tag;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Formats with F# %+A, so the output shows the case name and, for MissingDaemons, the
            /// list contents.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MalsError, string>, Microsoft.FSharp.Core.Unit, string, string, MalsError>("%+A")).Invoke(this);
            }

            internal object __DebugDisplay()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<MalsError, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public int CompareTo(MalsError obj)
            {
                // Identical references compare as 0 without formatting or walking the list.
                // Otherwise it uses the structural overload with F# generic comparison.
                return (((object)this) == ((object)obj)) ? 0 : ((System.Collections.IStructuralComparable)this).CompareTo(obj, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                if (ReferenceEquals(this, obj))
                {
                    return 0;
                }
                else
                {
                    MalsError objTyped = (MalsError)obj;

                    // A null argument casts successfully and ranks below any value, so the result
                    // is 1.
                    if (objTyped is null)
                    {
                        return 1;
                    }

                    // Tags decide first, so MalsNotSupported (0) sorts before every MissingDaemons
                    // (1). Equal MissingDaemons tags fall through to comparing the daemon-type
                    // lists.
                    int c = this.Tag.CompareTo(objTyped.Tag);

                    if (c == 0)
                    {
                        if (this is MissingDaemons)
                        {
                            return ((MissingDaemons)this).item.CompareTo(((MissingDaemons)objTyped).item, comp);
                        }
                        else
                            return 0;
                    }
                    else
                        return c;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((MalsError)obj);
            }
        }

        /// <summary>
        /// Logs each argument at Debug level, then either rejects a missing mapping or defers to
        /// MalsDaemon.start. This method itself never returns a MissingDaemons error.
        /// </summary>
        internal static FSharpResult<Akkling.ActorRefs.IActorRef<Microsoft.FSharp.Core.Unit>, MalsError> create(IActorRefFactory parent, FSharpOption<DataMapping.Internal.MalsMapping> mapping, Akkling.ActorRefs.IActorRef<Readings.Reading> recv, Microsoft.FSharp.Collections.FSharpMap<Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>> daemons)
        {
            var log = LogManager.GetLogger("TORRETO.Dynamo.Data.Mals");
            log.Info("Starting MALS actor");
            log.Debug($"parent = %A{{parent}}");
            log.Debug(Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<FSharpOption<DataMapping.Internal.MalsMapping>, string>, Microsoft.FSharp.Core.Unit, string, string, FSharpOption<DataMapping.Internal.MalsMapping>>("mapping = %A")).Invoke(mapping));
            log.Debug(Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Microsoft.FSharp.Collections.FSharpMap<Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>, string>, Microsoft.FSharp.Core.Unit, string, string, Microsoft.FSharp.Collections.FSharpMap<Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>>("daemons = %A")).Invoke(daemons));
            log.Debug(Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Readings.Reading>, string>, Microsoft.FSharp.Core.Unit, string, string, Akkling.ActorRefs.IActorRef<Readings.Reading>>("recv = %A")).Invoke(recv));

            // An empty F# option is represented as null, so this is the "no mapping" case.
            if (mapping is null)
            {
                return Microsoft.FSharp.Core.FSharpResult<Akkling.ActorRefs.IActorRef<Microsoft.FSharp.Core.Unit>, MalsError>.NewError(MalsError.MalsNotSupported);
            }
            else
            {
                var _m = mapping;
                return MalsDaemon.start(parent, daemons, _m.Value, recv);
            }
        }

        [Microsoft.FSharp.Core.AutoOpenAttribute]
        internal static class Private
        {
            /// <summary>
            /// Returns the elements from index dfm through dfm + dfn - 1, clamped to the bounds of
            /// sliceData. Each element is run through addUnits.
            /// </summary>
            internal static double[] getSliceElementData(DataMapping.Internal.MultiValueMapping def, double[] sliceData)
            {
                int first = def.dfm;
                int last = def.dfm + def.dfn - 1;
                int length = sliceData.Length;
                // Clamping example: dfm = 2, dfn = 3, length 4 gives first 2 and last 4. Finish
                // drops to 3, so span is 2 and elements 2 and 3 are copied.
                int start = (first >= 0) ? first : 0;
                int finish = (last < 0 + length) ? last : 0 + length - 1;
                int span = finish - start + 1;
                // A window wholly past the end is empty: dfm = 5 with length 4 gives start 5,
                // finish 3, span -1, count 0. Likewise dfn = 0 gives an empty result.
                int count = (span < 0) ? 0 : span;
                double[] array = new double[count];
                int num = count - 1;

                for (int i = 0; i <= num; ++i)
                {
                    array[i] = sliceData[start + i];
                }

                var _arr = array;

                if (_arr is null)
                {
                    throw new System.ArgumentNullException("array");
                }

                // A second, same-length array receives the values after addUnits, so the returned
                // array is separate from the raw copy.
                array = new double[_arr.Length];

                for (int j = 0; j < array.Length; ++j)
                {
                    array[j] = TORRETO.FsUtilities.MeasurementUnits.addUnits(_arr[j]);
                }

                return array;
            }
        }

        internal static partial class MalsDaemon
        {
            [Serializable]
            internal sealed partial class MessageHandler : FSharpFunc<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg, Akkling.Actors.Effect<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>
            {
                /// <summary>
                /// State captured for handling one received DataMsg: the mapping in use, the actor
                /// that receives produced readings, and the current actor context.
                /// </summary>
                public DataMapping.Internal.MalsMapping mapping;
                public Akkling.ActorRefs.IActorRef<Readings.Reading> recv;
                public Akkling.Actors.Actor<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg> ctx;

                internal MessageHandler(DataMapping.Internal.MalsMapping mapping, Akkling.ActorRefs.IActorRef<Readings.Reading> recv, Akkling.Actors.Actor<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg> ctx)
                {
                    this.mapping = mapping;
                    this.recv = recv;
                    this.ctx = ctx;
                }
            }

            [Serializable]
            internal sealed class ActorBody : FSharpFunc<Akkling.Actors.Actor<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>, Akkling.Actors.Effect<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>
            {
                /// <summary>
                /// Mapping and receiver are captured here so the actor, when started, can run with
                /// them on its own context.
                /// </summary>
                public DataMapping.Internal.MalsMapping mapping;
                public Akkling.ActorRefs.IActorRef<Readings.Reading> recv;

                internal ActorBody(DataMapping.Internal.MalsMapping mapping, Akkling.ActorRefs.IActorRef<Readings.Reading> recv)
                {
                    this.mapping = mapping;
                    this.recv = recv;
                }

                /// <summary>
                /// Called with the actor's context and hands all three values to MalsDaemon.run,
                /// whose effect becomes the actor's behaviour.
                /// </summary>
                public override Akkling.Actors.Effect<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg> Invoke(Akkling.Actors.Actor<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg> ctx)
                {
                    return MalsDaemon.run(mapping, recv, ctx);
                }
            }

            /// <summary>
            /// Waits for the next DataMsg via ctx.Receive and binds it to a new MessageHandler over
            /// the same mapping, receiver and context. The unit parameter only defers evaluation
            /// until invoked.
            /// </summary>
            internal static Akkling.Actors.Effect<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg> receiveMessage(DataMapping.Internal.MalsMapping mapping, Akkling.ActorRefs.IActorRef<Readings.Reading> recv, Akkling.Actors.Actor<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg> ctx, Microsoft.FSharp.Core.Unit unitVar0)
            {
                return Akkling.ComputationExpressions.actor.Bind<Daemon.Streaming.DataStreamer.DataMsg>(ctx.Receive(), ((FSharpFunc<Daemon.Streaming.DataStreamer.DataMsg, Akkling.Actors.Effect<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>)(new MalsDaemon.MessageHandler(mapping, recv, ctx))));
            }
        }
    }
}
