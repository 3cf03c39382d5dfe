/*
 * Holds a named NLog logger, created once by the static constructor, and a static integer state
 * field.
 */
using System.Diagnostics;
using NLog;

namespace g.m.DynamoCore.Instrument.State;

internal static class StateActor {
   /// <summary>
   /// Hidden from debugger variable windows.
   /// </summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   internal static readonly Logger logger;

   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   internal static int initState;

   static StateActor() {
      logger = LogManager.GetLogger("TORRETO.DynamoCore.Instrument.State.StateActor");
   }
}
