/*
 * Runs one actor per daemon endpoint that turns ControlMsg values into commands on a command
 * queue. On start it creates the command queue and a connection monitor as children, asks the
 * daemon for "help", and parses the reply into a map from command name to access level. It then
 * loops: each Command is sent to the queue, wrapped in control and advanced-mode commands when the
 * map asks for it, and a Stop message ends the actor. ControlMsg and AccessLevel are tagged unions
 * with their own equality, hashing and ordering built on the tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;
using SimpleExtra = WAkka.Simple.SimpleExtra;

namespace TORRETO.DynamoCore.Daemon.Control
{
  public static class DaemonControl
  {
    /// <summary>
    /// Message union with two cases, Stop (tag 0) and Command (tag 1); the internal constructor
    /// keeps subclasses inside this assembly.
    /// </summary>
    [Serializable]
    public abstract class ControlMsg : IEquatable<ControlMsg>, IStructuralEquatable, IComparable<ControlMsg>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Stop is one shared instance, so every Stop message refers to this object.
      /// </summary>
      internal static readonly ControlMsg stopInstance = new StopMsg();

      internal ControlMsg()
      {
      }

      public static ControlMsg Stop => stopInstance;

      public bool IsStop => this is StopMsg;

      public static ControlMsg NewCommand(Common.CommandMsg item) => new Command(item);

      public bool IsCommand => this is Command;

      /// <summary>
      /// Tag drives ordering and equality: Stop sorts before any Command, and a Stop never equals a
      /// Command.
      /// </summary>
      public int Tag => this is Command ? 1 : 0;

      public override string ToString() =>
        this is Command command ? $"Command {command.Item}" : "Stop";

      public int CompareTo(ControlMsg obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

      public int CompareTo(object obj) => CompareTo((ControlMsg)obj);

      public int CompareTo(object obj, IComparer comp) => CompareTo((ControlMsg)obj, comp);

      /// <summary>
      /// Compares tags first, so a Stop against a Command gives 0 - 1 = -1; only two Commands
      /// compare their payloads, using the given comparer; a null other gives 1.
      /// </summary>
      private int CompareTo(ControlMsg other, IComparer comp)
      {
        if (other == null)
        {
          return 1;
        }
        if (Tag != other.Tag)
        {
          return Tag - other.Tag;
        }
        if (this is Command command)
        {
          return command.item.CompareTo((object)((Command)other).item, comp);
        }
        return 0;
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        if (this is Command command)
        {
          int hash = 1;
          // For a Command, hash starts at 1, so the shift terms add (1 << 6) + (1 >> 2) = 64,
          // giving -1640531527 + itemHash + 64; every Stop hashes to 0.
          hash = -1640531527 + (command.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        return 0;
      }

      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      public bool Equals(ControlMsg obj, IEqualityComparer comp)
      {
        // Null or a different case is unequal; two Stops are always equal, since only Commands
        // carry data to compare.
        if (obj == null || Tag != obj.Tag)
        {
          return false;
        }
        if (this is Command command)
        {
          return command.item.Equals(((Command)obj).item, comp);
        }
        return true;
      }

      public bool Equals(object obj, IEqualityComparer comp) => obj is ControlMsg msg && Equals(msg, comp);

      public bool Equals(ControlMsg obj)
      {
        if (obj == null || Tag != obj.Tag)
        {
          return false;
        }
        if (this is Command command)
        {
          return command.item.Equals(((Command)obj).item);
        }
        return true;
      }

      public sealed override bool Equals(object obj) => obj is ControlMsg msg && Equals(msg);

      [Serializable]
      internal class StopMsg : ControlMsg
      {
        internal StopMsg()
        {
        }
      }

      [Serializable]
      public class Command : ControlMsg
      {
        internal readonly Common.CommandMsg item;

        internal Command(Common.CommandMsg item)
        {
          this.item = item;
        }

        public Common.CommandMsg Item => item;
      }
    }

    /// <summary>
    /// Access level a command needs, held as a tag: 0 NotRestricted, 1 NeedControl, 2 NeedAdmin;
    /// the three static instances are the ones FromInt hands out.
    /// </summary>
    [Serializable]
    internal sealed class AccessLevel : IEquatable<AccessLevel>, IStructuralEquatable, IComparable<AccessLevel>, IComparable, IStructuralComparable
    {
      internal readonly int tag;

      private static readonly AccessLevel notRestricted = new AccessLevel(0);
      private static readonly AccessLevel needControl = new AccessLevel(1);
      private static readonly AccessLevel needAdmin = new AccessLevel(2);

      internal AccessLevel(int tag)
      {
        this.tag = tag;
      }

      internal static AccessLevel NotRestricted => notRestricted;

      internal bool IsNotRestricted => Tag == 0;

      internal static AccessLevel NeedControl => needControl;

      internal bool IsNeedControl => Tag == 1;

      internal static AccessLevel NeedAdmin => needAdmin;

      internal bool IsNeedAdmin => Tag == 2;

      internal int Tag => tag;

      public override string ToString()
      {
        switch (tag)
        {
          case 1:
            return "NeedControl";
          case 2:
            return "NeedAdmin";
          default:
            return "NotRestricted";
        }
      }

      public int CompareTo(AccessLevel obj)
      {
        if (obj == null)
        {
          return 1;
        }
        // Ordering follows the tag, so NotRestricted < NeedControl < NeedAdmin; a null argument
        // sorts below any level.
        return tag == obj.tag ? 0 : tag - obj.tag;
      }

      public int CompareTo(object obj) => CompareTo((AccessLevel)obj);

      /// <summary>
      /// The comparer is ignored because a level has only its integer tag to compare.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) => CompareTo((AccessLevel)obj);

      public int GetHashCode(IEqualityComparer comp) => tag;

      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      internal bool Equals(AccessLevel obj, IEqualityComparer comp) => obj != null && tag == obj.tag;

      public bool Equals(object obj, IEqualityComparer comp) => obj is AccessLevel level && Equals(level, comp);

      /// <summary>
      /// Any value other than 1 or 2 maps to NotRestricted, e.g. 0, 3 or -1, so an unknown level
      /// from the daemon puts no wrapping around the command.
      /// </summary>
      internal static AccessLevel FromInt(int value)
      {
        switch (value)
        {
          case 1:
            return NeedControl;
          case 2:
            return NeedAdmin;
          default:
            return NotRestricted;
        }
      }

      public bool Equals(AccessLevel obj) => obj != null && tag == obj.tag;

      public sealed override bool Equals(object obj) => obj is AccessLevel level && Equals(level);
    }

    /// <summary>
    /// Create a daemon control actor. On start it asks the daemon for its list of
    /// commands and their access levels; afterwards every command is forwarded to
    /// the command queue, preceded by taking control (and enabling advanced mode) when
    /// the command requires it.
    /// </summary>
    public static IActorRef<ControlMsg> start(IActorRefFactory parent, EndPoint endpoint, string clientId,
                                              ICanTell<Common.ConnectionState> connStateRecv)
    {
      // Supplies the Akka TCP manager as the connection factory; daemonControlImpl takes that
      // factory as a parameter, so another one can be passed in its place.
      return daemonControlImpl(
        Fn<Akkling.Actors.Actor<object>, IActorRef<Akka.IO.Tcp.Command>>(
          context => new TypedActorRef<Akka.IO.Tcp.Command>(Akka.IO.Tcp.Manager(context.System))),
        parent, endpoint, clientId, connStateRecv);
    }

    internal static IActorRef<ControlMsg> daemonControlImpl(
        FSharpFunc<Akkling.Actors.Actor<object>, IActorRef<Akka.IO.Tcp.Command>> instrumentConn,
        IActorRefFactory parent,
        EndPoint endpoint,
        string clientId,
        ICanTell<Common.ConnectionState> connStateRecv)
    {
      // Actor name is built from the endpoint, e.g. host "lab1" port 5000 gives
      // "daemon-lab1-5000-control", so two control actors for the same endpoint under one parent
      // would clash. The steps run in order: queue, monitor, help request, wait for the reply,
      // loop.
      return WAkka.Spawn.spawn<ControlMsg>(parent, WAkka.Common.Props.Named($"daemon-{endpoint.hostname}-{endpoint.port}-control"), WAkka.Spawn.notPersisted(
        Then<IActorRef<Common.CmdQueueMsg>, Unit>(
          createChild<IActorRef<Common.CmdQueueMsg>, SimpleExtra>(Fn<IActorRefFactory, IActorRef<Common.CmdQueueMsg>>(CommandQueue.commandQueue)),
          commandQueue =>
            Then<Unit, Unit>(
              createChild<Unit, SimpleExtra>(Fn<IActorRefFactory, Unit>(ctx =>
              {
                // The monitor is created after the command queue because it is handed the queue;
                // connection actors are built through instrumentConnection with the injected
                // factory.
                ConnectionMonitor.connectionMonitor(new ConnectionMonitor.ConnectionMonitorProps(
                  Fn<DaemonConnection.DaemonConnectionProps, IActorRef<Common.CommandMsg>>(ps => DaemonConnection.instrumentConnection(instrumentConn, ps)),
                  ctx, endpoint, commandQueue, connStateRecv, clientId));
                // The child factory must return a Unit, which is null here, because the monitor's
                // reference is not kept.
                return null;
              })),
              monitorCreated =>
                Then<IActorRef<Common.CommandResult>, Unit>(
                  getActor<Common.CommandResult, SimpleExtra>(),
                  self =>
                    Then<Unit, Unit>(
                      send<Common.CmdQueueMsg, SimpleExtra>(commandQueue, Common.CmdQueueMsg.NewCmd(Common.CommandMsg.Make("help", self, null, null))),
                      helpSent =>
                        Then<FSharpMap<string, AccessLevel>, Unit>(
                          Then<Common.CommandResult, FSharpMap<string, AccessLevel>>(
                            WAkka.Simple.Actions.Receive.Only<Common.CommandResult>(
                              FSharpOption<WAkka.Simple.Actions.IOtherMsgStrategy>.Some(WAkka.Simple.Actions.stashOthers)),
                            res => readCommands(endpoint, res)),
                          commands =>
                          {
                            // These three commands name this actor as their reply target and are
                            // reused for every wrapped command.
                            var takeControl = Common.CommandMsg.Make("control 1", self, null, null);
                            var releaseControl = Common.CommandMsg.Make("control 0", self, null, null);
                            var setAdmin = Common.CommandMsg.Make("setAdvancedMode ADVANCED_MODE_CODE", self, null, null);
                            // ControlMsgs that arrived while waiting for the help reply were
                            // stashed by stashOthers; unstashing them here lets the loop handle
                            // them in their arrival order.
                            return Then<Unit, Unit>(WAkka.Simple.Actions.unstashAll(), unstashed => controlLoop<Unit>(commandQueue, commands, takeControl, releaseControl, setAdmin));
                          })))))));
    }

    /// <summary>
    /// On success the help text is parsed into the command map; on any other outcome the error is
    /// logged and an empty map is returned, so every command is then sent with no control or admin
    /// wrapping.
    /// </summary>
    private static ActionBase<FSharpMap<string, AccessLevel>, SimpleExtra> readCommands(EndPoint endpoint, Common.CommandResult res)
    {
      var outcome = res.outcome;
      if (outcome is Common.CommandOutcome.CommandSuccess success)
      {
        return WAkka.Simple.actor.Return<FSharpMap<string, AccessLevel>, SimpleExtra>(
          MapModule.OfSeq<string, AccessLevel>(parseCommands(success.results)));
      }
      return Then<WAkka.Common.Logger, FSharpMap<string, AccessLevel>>(getLogger<SimpleExtra>(), log =>
      {
        log.Error($"Failed to list commands for daemon at {endpoint}: {outcome}");
        return WAkka.Simple.actor.Return<FSharpMap<string, AccessLevel>, SimpleExtra>(MapModule.Empty<string, AccessLevel>());
      });
    }

    /// <summary>
    /// Each line is read as "name level [rest]": "move 1 axis" yields ("move", NeedControl). A line
    /// with no space, or whose second word is not an integer, is skipped.
    /// </summary>
    private static IEnumerable<Tuple<string, AccessLevel>> parseCommands(string results)
    {
      foreach (var line in results.Split('\n', StringSplitOptions.None))
      {
        // Splits only at the first space, so the level and any trailing text stay together in
        // parts[1] until the next split.
        var parts = line.Trim().Split(" ", 2, StringSplitOptions.None);
        if (parts.Length == 2)
        {
          var accessRights = parts[1].Trim().Split(" ", 2, StringSplitOptions.None);
          if (int.TryParse(accessRights[0], out int level))
          {
            yield return Tuple.Create(parts[0], AccessLevel.FromInt(level));
          }
        }
      }
    }

    /// <summary>
    /// Handles one ControlMsg, then calls itself to wait for the next, so messages are processed
    /// strictly one at a time. All sends are fire-and-forget to the queue, so the queue alone
    /// decides when each command runs.
    /// </summary>
    internal static ActionBase<T, SimpleExtra> controlLoop<T>(
        IActorRef<Common.CmdQueueMsg> commandQueue,
        FSharpMap<string, AccessLevel> commands,
        Common.CommandMsg takeControl,
        Common.CommandMsg releaseControl,
        Common.CommandMsg setAdmin)
    {
      return Then<ControlMsg, T>(WAkka.Simple.Actions.Receive.Only<ControlMsg>(null), controlMsg =>
      {
        // Any message that is not a Command, i.e. Stop, ends the actor without releasing control.
        if (!(controlMsg is ControlMsg.Command controlMsgCommand))
        {
          return stop<T, SimpleExtra>();
        }
        var cmd = controlMsgCommand.Item;
        // The lookup key is the first word of the command text, e.g. "move 10 20" looks up "move".
        var key = (cmd.command.Split(" ", 2, StringSplitOptions.None))[0];
        // A command missing from the map, for example after a failed help request, falls through
        // to the plain send.
        var access = commands.TryFind(key);

        ActionBase<Unit, SimpleExtra> sending;
        // Control is taken before the command and released after it, unless the command is
        // instrumentLocked, in which case the daemon keeps control.
        if (access != null && access.Value.IsNeedControl)
        {
          sending = Then<Unit, Unit>(sendCmd(commandQueue, takeControl), controlTaken =>
            Then<Unit, Unit>(sendCmd(commandQueue, cmd), cmdSent =>
              cmd.instrumentLocked
                ? WAkka.Simple.actor.Zero<SimpleExtra>()
                : Then<Unit, Unit>(sendCmd(commandQueue, releaseControl), released => done())));
        }
        else if (access != null && access.Value.IsNeedAdmin)
        {
          // Sends take-control, advanced mode, the command, then release-control. If the command
          // takes control, control is taken again after the release, so the daemon ends up
          // holding it.
          sending = Then<Unit, Unit>(sendCmd(commandQueue, takeControl), controlTaken =>
            Then<Unit, Unit>(sendCmd(commandQueue, setAdmin), adminSet =>
              Then<Unit, Unit>(sendCmd(commandQueue, cmd), cmdSent =>
                Then<Unit, Unit>(sendCmd(commandQueue, releaseControl), released =>
                  cmd.instrumentLocked
                    ? Then<Unit, Unit>(sendCmd(commandQueue, takeControl), controlRetaken => done())
                    : WAkka.Simple.actor.Zero<SimpleExtra>()))));
        }
        else
        {
          // Unrestricted or unknown commands go straight to the queue with no control commands
          // around them.
          sending = Then<Unit, Unit>(sendCmd(commandQueue, cmd), cmdSent => done());
        }

        // The next loop iteration starts only after the whole sequence for this command has been
        // queued.
        return Then<Unit, T>(sending, sent => controlLoop<T>(commandQueue, commands, takeControl, releaseControl, setAdmin));
      });
    }

    /// <summary>
    /// Wraps a command in a CmdQueueMsg; sending only queues it and does not wait for its result.
    /// </summary>
    private static ActionBase<Unit, SimpleExtra> sendCmd(IActorRef<Common.CmdQueueMsg> commandQueue, Common.CommandMsg cmd) =>
      send<Common.CmdQueueMsg, SimpleExtra>(commandQueue, Common.CmdQueueMsg.NewCmd(cmd));

    /// <summary>
    /// Finishes a send sequence with a Unit result so every branch has the same action type.
    /// </summary>
    private static ActionBase<Unit, SimpleExtra> done() =>
      WAkka.Simple.actor.Return<Unit, SimpleExtra>(null);

    /// <summary>
    /// Sequences two actor actions: runs first, then passes its result to next to get the following
    /// action.
    /// </summary>
    private static ActionBase<TOut, SimpleExtra> Then<TIn, TOut>(ActionBase<TIn, SimpleExtra> first, Func<TIn, ActionBase<TOut, SimpleExtra>> next) =>
      bindBase<TIn, TOut, SimpleExtra>(Fn(next), first);

    /// <summary>
    /// Converts a C# delegate into the F# function type that the WAkka and Akkling APIs take.
    /// </summary>
    private static FSharpFunc<TIn, TOut> Fn<TIn, TOut>(Func<TIn, TOut> f) => FuncConvert.FromFunc(f);
  }
}
