/*
 * Builds a data-slice monitor from a list of element factories and runs the resulting elements
 * against each batch of data. DataSliceMonitorFactory hands its factories to monitorElements,
 * starting from an empty element list, and gets back either a monitor or an error string.
 * DataSliceMonitor hands its elements to checkMonitorElements with no changes yet and the caller's
 * state. The od continuation picks up one element's changes and state and carries them into the
 * check of the remaining elements, so state and changes flow from element to element.
 */
using Akkling;
using Microsoft.FSharp.Core;
using System;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers;
using TORRETO.DynamoCore.Daemon;
using TORRETO.FsUtilities;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using Microsoft.FSharp.Control;
using static TORRETO.DynamoCore.Instrument.State.Monitors;
using StateMsg = TORRETO.DynamoCore.Instrument.State.Messages;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class DefUtils
    {
        internal static partial class DataMonitoring
        {
            /// <summary>
            /// An implementation builds one element from the alarm names and slice elements, or
            /// returns an Error holding a message instead.
            /// </summary>
            internal interface IDataSliceElementFactory<State>
            {
                FSharpResult<IDataSliceMonitorElement<State>, string> CreateElement(string[] alarms, DaemonTypes.SliceElement[] sliceElements);
            }

            internal interface IDataSliceMonitorElement<State>
            {
                /// <summary>
                /// Returns an Action that yields the element's changes together with the state they
                /// produced, so the next element can build on that state.
                /// </summary>
                Daemon.DaemonActions.Types.Action<Tuple<FSharpList<StateMsg.Change>, State>> Check(bool forceChanges, State state, ulong alarms, double[] data);
            }


            [Serializable]
            internal sealed class DataSliceMonitor<State> : IDataSliceMonitor<State>
            {
                public FSharpList<IDataSliceMonitorElement<State>> elements;

                internal DataSliceMonitor(FSharpList<IDataSliceMonitorElement<State>> elements)
                {
                    this.elements = elements;
                }

                Daemon.DaemonActions.Types.Action<Tuple<FSharpList<StateMsg.Change>, State>> IDataSliceMonitor<State>.Monitor(bool forceChanges, ulong alarms, double[] data, State state)
                {
                    // Starts from an empty change list, so the result holds only changes found in
                    // this pass.
                    return DefUtils.DataMonitoring.checkMonitorElements<State>(forceChanges, alarms, data, elements, FSharpList<StateMsg.Change>.Empty, state);
                }
            }

            internal sealed partial class od<State> : FSharpFunc<Tuple<FSharpList<StateMsg.Change>, State>, Daemon.DaemonActions.Types.Action<Tuple<FSharpList<StateMsg.Change>, State>>>
            {
                /// <summary>
                /// Receives the changes and state from the element just checked and continues with
                /// the remaining elements.
                /// </summary>
                public override Daemon.DaemonActions.Types.Action<Tuple<FSharpList<StateMsg.Change>, State>> Invoke(Tuple<FSharpList<StateMsg.Change>, State> changesAndState)
                {
                    State item;
                    FSharpList<StateMsg.Change> newChanges = changesAndState.Item1;
                    item = changesAndState.Item2;

                    // The new changes are placed before the captured earlier ones, and the new
                    // state replaces the old one for the next check.
                    return DefUtils.DataMonitoring.checkMonitorElements<State>(forceChanges, alarms, data, rest, Operators.op_Append<StateMsg.Change>(newChanges, changes), item);
                }
            }

            [Serializable]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class DataSliceMonitorFactory<State> : IDataSliceMonitorFactory<State>
            {
                public FSharpList<IDataSliceElementFactory<State>> elements;

                internal DataSliceMonitorFactory(FSharpList<IDataSliceElementFactory<State>> elements)
                {
                    this.elements = elements;
                }

                FSharpResult<IDataSliceMonitor<State>, string> IDataSliceMonitorFactory<State>.CreateMonitor(string[] alarms, DaemonTypes.SliceElement[] sliceElements)
                {
                    // Starts from an empty element list; any error from building an element comes
                    // back as the Error string.
                    return DefUtils.DataMonitoring.monitorElements<State>(alarms, sliceElements, elements, FSharpList<IDataSliceMonitorElement<State>>.Empty);
                }
            }
        }
    }
}
