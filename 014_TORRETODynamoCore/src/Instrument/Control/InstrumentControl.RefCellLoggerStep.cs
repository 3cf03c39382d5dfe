/*
 * Builds one step of a WAkka action chain: given the actor's reference, it binds the getLogger
 * action to the next step afd, passing along the captured fields and that reference.
 */
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentControl
    {
        internal static partial class Internal
        {
            internal sealed partial class afe : FSharpFunc<IActorRef<UpdateClients>, ActionBase<Unit, SimpleExtra>>
            {
                /// <summary>
                /// Receives the actor's own reference, which is passed on to afd.
                /// </summary>
                public override ActionBase<Unit, SimpleExtra> Invoke(IActorRef<UpdateClients> self)
                {
                    // afd is built with all captured fields plus self, and runs once getLogger
                    // yields its result.
                    return bindBase(
                        new afd(ps, refreshTime, lockoutCmd, forceCmd, releaseCmd, self),
                        getLogger<SimpleExtra>());
                }
            }
        }
    }
}
