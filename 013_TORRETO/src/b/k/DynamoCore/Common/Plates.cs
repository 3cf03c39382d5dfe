/*
 * Declares a static class holding one named NLog logger and an integer state field, which starts
 * at zero.
 */
using Ix = b.k.DynamoCore.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using TORRETO.FsUtilities;
using F = System.Enum;

namespace b.k.DynamoCore.Common
{
    internal static class Plates
    {
        internal static readonly NLog.Logger logger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Common.Plates");
        internal static int initState;
    }
}
