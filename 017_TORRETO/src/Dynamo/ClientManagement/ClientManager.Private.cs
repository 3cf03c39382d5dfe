/*
 * Shared static state: a fixed ten-second countdown period and an alive-client counter starting at
 * zero.
 */
using System;

namespace TORRETO.Dynamo.ClientManagement
{
    static partial class ClientManager
    {
        internal static readonly TimeSpan CountdownPeriod = TimeSpan.FromSeconds(10);
        internal static int AliveClients = 0;
    }
}
