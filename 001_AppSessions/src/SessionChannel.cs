/*
 * Starts one mailbox processor for strings, driven by a print-loop function, when the class is
 * first used, and keeps it with a restart message and a session number.
 */
using System.Threading;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace App.Sessions
{
        internal static class SessionChannel {
                internal static readonly FSharpMailboxProcessor<string> Mailbox;
                internal static readonly string RestartMessage;
                internal static int SessionNumber;
                static SessionChannel() {
                        // Passing no cancellation token means this mailbox cannot be stopped
                        // through cancellation.
                        SessionChannel.Mailbox = FSharpMailboxProcessor<string>.Start((DynamoStarter.PrintLoopFunction.Instance), (FSharpOption<CancellationToken>)null);
                        SessionChannel.RestartMessage = "##RESTART WITH NEW SESSION##";
                }
        }
}
