using Akka.Actor;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static TORRETO.AkkaUtilities.PubSub;

namespace TORRETO.Dynamo.ClientManagement;

/// <summary>
/// Written for the build: the Reporter's constructor and Report were missing (007 calls
/// errorReporter.Report, the dispatchers subscribe to ps.sub). A report is published to every
/// client as a CatastrophicError.
/// </summary>
public static partial class CatastrophicError
{
    public partial class Reporter
    {
        public Reporter(IActorRefFactory parent)
        {
            this.ps = PubSub.startPubSubSystemNoInitStateChanges<string, CatastrophicError.Error>(parent, FSharpOption<string>.Some("catastrophic-error"), null);
        }

        public void Report(string details)
        {
            this.ps.pub.Tell(CatastrophicError.Error.NewCatastrophicError(details), ActorRefs.NoSender);
        }
    }
}
