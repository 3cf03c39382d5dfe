// Bodies of the data management actor's closures that no file of the repo holds, written from
// their callers (see README).
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.Actors;

namespace TORRETO.Dynamo.Management.DataManagement
{
    public static partial class DataManagementActor
    {
        internal static partial class Private
        {
            internal sealed partial class MessageHandler
            {
                /// <summary>
                /// Hands each request on to the actor of its kind.
                /// </summary>
                public override Effect<ManagementMsg> Invoke(ManagementMsg msg)
                {
                    switch (msg)
                    {
                        case ManagementMsg.Analytics analytics:
                            state._analytics.Tell(analytics.Item, Akka.Actor.ActorRefs.NoSender);
                            break;
                        case ManagementMsg.ExperimentStorage experimentStorage:
                            state._experimentStorage.Tell(experimentStorage.Item, Akka.Actor.ActorRefs.NoSender);
                            break;
                        case ManagementMsg.Export export:
                            state._export.Tell(export.Item, Akka.Actor.ActorRefs.NoSender);
                            break;
                        case ManagementMsg.ExportSettings exportSettings:
                            state._exportSettings.Tell(exportSettings.Item, Akka.Actor.ActorRefs.NoSender);
                            break;
                        case ManagementMsg.ResultSettings resultSettings:
                            state._resultsSettings.Tell(resultSettings.Item, Akka.Actor.ActorRefs.NoSender);
                            break;
                        case ManagementMsg.TemperatureSettings temperatureSettings:
                            state._temperatureSettings.Tell(temperatureSettings.Item, Akka.Actor.ActorRefs.NoSender);
                            break;
                    }
                    return ActorEffect<ManagementMsg>.Ignore;
                }
            }
        }

        /// <summary>Orders by the values in turn, each by the F# generic comparison with comp.</summary>
        private static int compareInTurn(System.Collections.IComparer comp, object[] xs, object[] ys)
        {
            for (int i = 0; i < xs.Length; i++)
            {
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, xs[i], ys[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        private static object[] restOf(DataManagementActors a) =>
            new object[] { a._experimentSubMgr, a._exportSubMgr, a._exportSettingsSubMgr, a._resultsSettingsSubMgr, a._temperatureSettingsSubMgr };

        /// <summary>DataManagementActors ordering after actor and storage space: the other subscription managers.</summary>
        internal static int ot(DataManagementActors x, DataManagementActors y, Unit _) => compareInTurn(LanguagePrimitives.GenericComparer, restOf(x), restOf(y));

        internal static int ou(System.Collections.IComparer comp, DataManagementActors x, DataManagementActors y, Unit _) => compareInTurn(comp, restOf(x), restOf(y));

        internal static partial class Private
        {
            private static object[] restOf(State s) =>
                new object[] { s._export, s._exportSettings, s._resultsSettings, s._temperatureSettings, s._reportGeneration };

            /// <summary>State ordering after analytics and experiment storage: the other actors.</summary>
            internal static int pf(State x, State y, Unit _) => compareInTurn(LanguagePrimitives.GenericComparer, restOf(x), restOf(y));

            internal static int pg(System.Collections.IComparer comp, State x, State y, Unit _) => compareInTurn(comp, restOf(x), restOf(y));
        }

        internal sealed partial class ExportTrigger
        {
            /// <summary>
            /// An experiment exported with auto delete on is handed to the experiment storage to be
            /// deleted.
            /// </summary>
            public override Unit Invoke(int experimentId)
            {
                pub.Tell(Storage.ExperimentStorageActor.ExperimentStorageActorMsg.NewFinishAutoDelete(FSharpList<int>.Cons(experimentId, FSharpList<int>.Empty)), Akka.Actor.ActorRefs.NoSender);
                return null;
            }
        }
    }
}
