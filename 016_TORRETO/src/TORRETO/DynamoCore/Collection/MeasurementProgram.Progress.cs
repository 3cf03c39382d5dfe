/*
 * Tracks collection progress messages inside an event-sourced WAkka workflow and defines the
 * MeasProgress message type. WaitForProgress receives one MeasProgress and lets
 * HandleProgressMessage turn it into a Count. It runs that simple action through persistSimple and
 * passes the resulting Count to ContinueWithCount. MeasProgress is a tagged union: tags 0, 1, 2
 * and 4 are shared singletons, and tag 3 is a MeasNum that carries an item number.
 */
using System;
using System.Collections;
using System.Globalization;
using Akkling;
using WAkka.Common;
using static WAkka.Simple;

namespace TORRETO.DynamoCore.Collection {
  public static partial class MeasurementProgram {

    // ------------------------ progress ------------------------------
    internal static partial class Progress {

      // ---------- progress start functions ----------

      internal static CommonActions.ActionBase<TResult, WAkka.EventSourced.EventSourcedExtra<TSnapshot>> WaitForProgress<TResult, TSnapshot>(int itemsPerMeasurement, Microsoft.FSharp.Core.FSharpFunc<Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, double totalItems, Count count) {
        // Waits for a message of type MeasProgress only.
        var received = WAkka.Simple.Actions.Receive.Only<MeasProgress>(null);
        var counted = CommonActions.bindBase<MeasProgress, Count, SimpleExtra>(
          new HandleProgressMessage(itemsPerMeasurement, makeMsg, recv, totalItems, count),
          received);
        // ContinueWithCount gets the same arguments as this call except count, which is replaced
        // by the Count produced by the persisted receive-and-count action.
        return CommonActions.bindBase<Count, TResult, WAkka.EventSourced.EventSourcedExtra<TSnapshot>>(
          new ContinueWithCount<TResult, TSnapshot>(itemsPerMeasurement, makeMsg, recv, totalItems),
          WAkka.EventSourced.Actions.persistSimple<Count, TSnapshot>(counted));
      }

      [Serializable]
      internal partial class MeasProgress : IEquatable<MeasProgress>, IStructuralEquatable, IComparable<MeasProgress>, IComparable, IStructuralComparable {
        /// <summary>
        /// Case discriminator: 0 AcqDone, 1 ElsReadingDone, 2 PressurizationReadingDone, 3 MeasNum,
        /// 4 StopProgress.
        /// </summary>
        internal readonly int _tag;

        internal static readonly MeasProgress _unique_AcqDone = new MeasProgress(0);
        internal static readonly MeasProgress _unique_ElsReadingDone = new MeasProgress(1);
        internal static readonly MeasProgress _unique_PressurizationReadingDone = new MeasProgress(2);
        /// <summary>
        /// Tag 3 has no singleton because each MeasNum holds its own item.
        /// </summary>
        internal static readonly MeasProgress _unique_StopProgress = new MeasProgress(4);

        internal MeasProgress(int _tag) {
          this._tag = _tag;
        }

        // Acquisition done
        internal static MeasProgress AcqDone => _unique_AcqDone;

        internal bool IsAcqDone => Tag == 0;

        // Reading electrode done
        internal static MeasProgress ElsReadingDone => _unique_ElsReadingDone;

        internal bool IsElsReadingDone => Tag == 1;

        internal static MeasProgress PressurizationReadingDone => _unique_PressurizationReadingDone;

        internal bool IsPressurizationReadingDone => Tag == 2;

        // Add to the measurement done count
        internal static MeasProgress NewMeasNum(int item) {
          // The returned MeasNum has tag 3, and ToString and CompareTo downcast to it to read
          // item.
          return new MeasNum(item);
        }

        internal bool IsMeasNum => Tag == 3;

        internal static MeasProgress StopProgress => _unique_StopProgress;

        internal bool IsStopProgress => Tag == 4;

        internal int Tag => _tag;

        public override string ToString() {
          switch (Tag) {
            case 0: return "AcqDone";
            case 1: return "ElsReadingDone";
            case 2: return "PressurizationReadingDone";
            case 3: return "MeasNum " + ((MeasNum)this).item.ToString(CultureInfo.InvariantCulture);
            // Every tag other than 0 to 3 prints as StopProgress.
            default: return "StopProgress";
          }
        }

        /// <summary>
        /// Orders by tag first, then two MeasNum values by item. For example, ElsReadingDone
        /// against StopProgress gives 1 - 4 = -3, and MeasNum 7 against MeasNum 2 is positive. Any
        /// value compares greater than null.
        /// </summary>
        public int CompareTo(MeasProgress obj) {
          if (obj is null) {
            return 1;
          }
          if (_tag != obj._tag) {
            // Tags range from 0 to 4, so this subtraction cannot overflow.
            return _tag - obj._tag;
          }
          if (Tag == 3) {
            return ((MeasNum)this).item.CompareTo(((MeasNum)obj).item);
          }
          return 0;
        }

        public int CompareTo(object obj) {
          // A null object gives 1; an object that is not a MeasProgress throws
          // InvalidCastException.
          return CompareTo((MeasProgress)obj);
        }
      }
    }
  }
}
