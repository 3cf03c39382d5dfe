// Written for the build: defaultState and the State comparison helpers, which the file calls and
// nothing defined.
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using PressurizationReading = TORRETO.DynamoCore.Instrument.Data.Readings.PressurizationReading;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class CollectPressurizationData
    {
        internal static partial class Private
        {
            /// <summary>
            /// Start state: hardware absent, Load, a phase counts as done when it is not waited for,
            /// no readings.
            /// </summary>
            internal static State defaultState(MeasurementWait wait) =>
                new State(false, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Load,
                    !wait.waitForDls, !wait.waitForEls, FSharpList<PressurizationReading>.Empty);

            /// <summary>The fields after isHardwarePresent, compared in declaration order.</summary>
            internal static int compareRest(State a, State b, int first, Unit _) =>
                first != 0 ? first : compareFrom(LanguagePrimitives.GenericComparer, a, b);

            internal static int compareWithComparer(IComparer comp, State a, State b, Unit _)
            {
                int c = a.isHardwarePresent.CompareTo(b.isHardwarePresent);
                return c != 0 ? c : compareFrom(comp, a, b);
            }

            private static int compareFrom(IComparer comp, State a, State b)
            {
                int c = a.pressureState.CompareTo(b.pressureState, comp);
                if (c != 0) return c;
                c = a.dlsDone.CompareTo(b.dlsDone);
                if (c != 0) return c;
                c = a.elsDone.CompareTo(b.elsDone);
                if (c != 0) return c;
                return ((IStructuralComparable)a.readings).CompareTo(b.readings, comp);
            }
        }
    }
}
