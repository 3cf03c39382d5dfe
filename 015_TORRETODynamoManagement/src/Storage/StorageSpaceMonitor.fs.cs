using System;
using System.Diagnostics;
using System.IO;
using static TORRETO.Dynamo.Management.XML.Config;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static Akkling.ComputationExpressions;
using Ar = Akkling.ActorRefs;

namespace TORRETO.Dynamo.Management.Storage {
  public static partial class StorageSpaceMonitor {
    /// <summary>
    /// An instance of this monitor will watch the device on which the root of 
    /// the experiments folder is located to make sure there is always enough 
    /// space free on it. Messages will be sent  to the publisher when the storage 
    /// device's remaining space is getting too low.
    /// </summary>
    [Microsoft.FSharp.Core.AutoOpenAttribute]
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Private {
      /// <summary>
      /// Waits for the next message and hands it to HandleMessage along with the subscriber and the
      /// settings.
      /// </summary>
      [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
      internal static Effect<StorageSpaceMonitorMsg> handleMessages(Actor<StorageSpaceMonitor.StorageSpaceMonitorMsg> ctx, Ar.IActorRef<StorageSpaceMonitor.StorageSpaceMsg> publisher, StorageSpaceSettings storageSpaceSettings) {
        return actor.Bind<StorageSpaceMonitorMsg>(ctx.Receive(), new HandleMessage(publisher, storageSpaceSettings));
      }

      /// <summary>
      /// Matches a drive to the experiments folder by comparing the drive name with the folder's
      /// path root, ordinal and case-insensitive. For example "C:\" matches a folder under "C:\" or
      /// "c:\".
      /// </summary>
      [Serializable]
      internal sealed class IsExperimentsDrive : FSharpFunc<DriveInfo, bool> {
        public string experimentsFolder;

        [DebuggerNonUserCode]
        internal IsExperimentsDrive(string experimentsFolder) {
          this.experimentsFolder = experimentsFolder;
        }

        public override bool Invoke(DriveInfo drive) {
          return string.Equals(drive.Name, Path.GetPathRoot(experimentsFolder), StringComparison.OrdinalIgnoreCase);
        }
      }

      [Serializable]
      internal sealed partial class CheckSpace : FSharpFunc<Unit, Effect<StorageSpaceMonitorMsg>> {
        public Ar.IActorRef<StorageSpaceMonitor.StorageSpaceMsg> publisher;

        public StorageSpaceSettings storageSpaceSettings;

        [DebuggerNonUserCode]
        internal CheckSpace(Ar.IActorRef<StorageSpaceMonitor.StorageSpaceMsg> publisher, StorageSpaceSettings storageSpaceSettings) {
          this.publisher = publisher;
          this.storageSpaceSettings = storageSpaceSettings;
        }
      }

      /// <summary>
      /// Any exception thrown during a space check is swallowed here. The actor then ignores that
      /// message and stays alive for the next request.
      /// </summary>
      [Serializable]
      internal sealed class IgnoreException : FSharpFunc<Exception, Effect<StorageSpaceMonitorMsg>> {
        [DebuggerNonUserCode]
        internal IgnoreException() {
        }

        public override Effect<StorageSpaceMonitorMsg> Invoke(Exception ex) {
          return ActorEffect<StorageSpaceMonitorMsg>.Ignore;
        }

        internal static readonly IgnoreException Instance = new IgnoreException();
      }

      /// <summary>
      /// Once a check finishes, the message is reported as ignored, so the actor keeps its current
      /// behaviour.
      /// </summary>
      [Serializable]
      internal sealed class IgnoreCompletion : FSharpFunc<Unit, Effect<StorageSpaceMonitorMsg>> {
        [DebuggerNonUserCode]
        internal IgnoreCompletion() {
        }

        public override Effect<StorageSpaceMonitorMsg> Invoke(Unit unitVar) {
          return ActorEffect<StorageSpaceMonitorMsg>.Ignore;
        }

        internal static readonly IgnoreCompletion Instance = new IgnoreCompletion();
      }

      [Serializable]
      internal sealed class HandleMessage : FSharpFunc<StorageSpaceMonitorMsg, Effect<StorageSpaceMonitorMsg>> {
        public Ar.IActorRef<StorageSpaceMonitor.StorageSpaceMsg> publisher;

        public StorageSpaceSettings storageSpaceSettings;

        [DebuggerNonUserCode]
        internal HandleMessage(Ar.IActorRef<StorageSpaceMonitor.StorageSpaceMsg> publisher, StorageSpaceSettings storageSpaceSettings) {
          this.publisher = publisher;
          this.storageSpaceSettings = storageSpaceSettings;
        }

        /// <summary>
        /// Every message runs the same check, since CheckStorageSpace is the only case. A failed
        /// check does not stop later ones, because the check is wrapped in TryWith before the
        /// completion step.
        /// </summary>
        public override Effect<StorageSpaceMonitorMsg> Invoke(StorageSpaceMonitorMsg msg) {
          return actor.Combine<StorageSpaceMonitorMsg>(actor.TryWith<StorageSpaceMonitorMsg>(new CheckSpace(publisher, storageSpaceSettings), IgnoreException.Instance), IgnoreCompletion.Instance);
        }
      }
    }
  }
}
