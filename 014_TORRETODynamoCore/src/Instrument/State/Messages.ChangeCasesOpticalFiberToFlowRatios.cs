/*
 * Defines thirteen cases of Messages.Change, tagged 30 through 42, and each case is a subclass
 * that carries exactly one value: a daemon state, a flag, an optional leak result, a Comet record
 * or an array of flow ratios. Each case passes its tag number to the Change base constructor and
 * repeats that number in the CompilationMapping attribute on its getter, so the two must stay
 * equal when a case is added or renumbered. Constructors are internal, so code outside the
 * assembly can read these values but cannot create them, and every stored field is readonly once
 * the constructor has run.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.State {
  public static partial class Messages {
    public partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable, IComparable<Change>, IStructuralComparable
    {
      /// <summary>
      /// [Serializable] lets runtime serialization write the instance fields, and ",nq" makes the
      /// debugger show the text from __DebugDisplay() without surrounding quotes.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class OpticalFiberSwitch : Change
      {
        /// <summary>
        /// Hidden from the debugger's variable view because the Item property exposes the same
        /// value, so it appears only once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DaemonTypes.OpticalFiberState item;

        /// <summary>
        /// Tag 30 is how the Change base identifies this case, and it must equal the 30 in the
        /// CompilationMapping attribute on Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal OpticalFiberSwitch(DaemonTypes.OpticalFiberState item) : base(30)
        {
          this.item = item;
        }

        /// <summary>
        /// SourceConstructFlags.Field with tag 30 and index 0 tells FSharp.Core reflection that
        /// Item is the first and only field of case 30.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 30, 0)]
        [DebuggerNonUserCode]
        public DaemonTypes.OpticalFiberState Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AlarmOutSwitchState : Change
      {
        /// <summary>
        /// The field type is qualified with DaemonTypes because, inside this nested class, the bare
        /// name AlarmOutSwitchState would resolve to the class itself.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DaemonTypes.AlarmOutSwitchState item;

        [DebuggerNonUserCode]
        internal AlarmOutSwitchState(DaemonTypes.AlarmOutSwitchState item) : base(31)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 31, 0)]
        [DebuggerNonUserCode]
        public DaemonTypes.AlarmOutSwitchState Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class VaporSensitivityLevel : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DaemonTypes.VaporSensitivity item;

        /// <summary>
        /// Tag 32, and the stored value is a DaemonTypes.VaporSensitivity even though the case is
        /// named VaporSensitivityLevel.
        /// </summary>
        [DebuggerNonUserCode]
        internal VaporSensitivityLevel(DaemonTypes.VaporSensitivity item) : base(32)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 32, 0)]
        [DebuggerNonUserCode]
        public DaemonTypes.VaporSensitivity Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class VaporDetected : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _detected;

        /// <summary>
        /// The parameter has the same name as the field, so the body must qualify the field with
        /// this; without it, the parameter would be assigned to itself and the field would stay
        /// false.
        /// </summary>
        [DebuggerNonUserCode]
        internal VaporDetected(bool _detected) : base(33)
        {
          (this)._detected = _detected;
        }

        [CompilationMapping(SourceConstructFlags.Field, 33, 0)]
        [DebuggerNonUserCode]
        public bool detected
        {
          [DebuggerNonUserCode] get => (this)._detected;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class IdleModeAllowed : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _allowed;

        [DebuggerNonUserCode]
        internal IdleModeAllowed(bool _allowed) : base(34)
        {
          this._allowed = _allowed;
        }

        /// <summary>
        /// The boolean cases (33, 34, 36, 39 and 40) name their getter after the flag instead of
        /// Item, but the attribute still gives field index 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 34, 0)]
        [DebuggerNonUserCode]
        public bool allowed
        {
          [DebuggerNonUserCode] get => (this)._allowed;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AAOverride : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DaemonTypes.AutoAttenuationOverride item;

        /// <summary>
        /// Tag 35 wraps a DaemonTypes.AutoAttenuationOverride, and the attribute on Item repeats
        /// 35.
        /// </summary>
        [DebuggerNonUserCode]
        internal AAOverride(DaemonTypes.AutoAttenuationOverride item) : base(35)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 35, 0)]
        [DebuggerNonUserCode]
        public DaemonTypes.AutoAttenuationOverride Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ConstantCurrentMode : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _constantCurrent;

        /// <summary>
        /// Tag 36, and the getter constantCurrent returns the flag exactly as it was passed in.
        /// </summary>
        [DebuggerNonUserCode]
        internal ConstantCurrentMode(bool _constantCurrent) : base(36)
        {
          this._constantCurrent = _constantCurrent;
        }

        [CompilationMapping(SourceConstructFlags.Field, 36, 0)]
        [DebuggerNonUserCode]
        public bool constantCurrent
        {
          [DebuggerNonUserCode] get => (this)._constantCurrent;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Leak : Change
      {
        /// <summary>
        /// FSharpOption represents None as null, so Item can be null and Item.Value would then
        /// throw; FSharpOption&lt;LeaksDetected&gt;.get_IsSome(Item) handles both cases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<LeaksDetected> item;

        [DebuggerNonUserCode]
        internal Leak(FSharpOption<LeaksDetected> item) : base(37)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 37, 0)]
        [DebuggerNonUserCode]
        public FSharpOption<LeaksDetected> Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Comet : Change
      {
        /// <summary>
        /// The field type is qualified as Messages.Comet because, inside this nested class, the
        /// bare name Comet would mean Change.Comet.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Messages.Comet item;

        [DebuggerNonUserCode]
        internal Comet(Messages.Comet item) : base(38)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 38, 0)]
        [DebuggerNonUserCode]
        public Messages.Comet Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PumpConnected : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _connected;

        /// <summary>
        /// Tag 39 stores a plain connection flag read through connected.
        /// </summary>
        [DebuggerNonUserCode]
        internal PumpConnected(bool _connected) : base(39)
        {
          this._connected = _connected;
        }

        [CompilationMapping(SourceConstructFlags.Field, 39, 0)]
        [DebuggerNonUserCode]
        public bool connected
        {
          [DebuggerNonUserCode] get => (this)._connected;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PumpInitialized : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _initialized;

        /// <summary>
        /// Tag 40 stores a plain initialization flag read through initialized.
        /// </summary>
        [DebuggerNonUserCode]
        internal PumpInitialized(bool _initialized) : base(40)
        {
          this._initialized = _initialized;
        }

        [CompilationMapping(SourceConstructFlags.Field, 40, 0)]
        [DebuggerNonUserCode]
        public bool initialized
        {
          [DebuggerNonUserCode] get => (this)._initialized;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PumpPower : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DaemonTypes.PumpPowerState item;

        /// <summary>
        /// Tag 41 wraps a DaemonTypes.PumpPowerState, and the attribute on Item repeats 41.
        /// </summary>
        [DebuggerNonUserCode]
        internal PumpPower(DaemonTypes.PumpPowerState item) : base(41)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 41, 0)]
        [DebuggerNonUserCode]
        public DaemonTypes.PumpPowerState Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class FlowRatios : Change
      {
        /// <summary>
        /// readonly fixes only the array reference, and the array is stored as passed, with no null
        /// or length check. Item returns that same array, so element writes made through the
        /// caller's reference or through Item show up in this message.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double[] item;

        [DebuggerNonUserCode]
        internal FlowRatios(double[] item) : base(42)
        {
          this.item = item;
        }

        /// <summary>
        /// Tag 42 is the highest case in this group; a new case needs a number that is not used
        /// elsewhere in Change, in both places.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 42, 0)]
        [DebuggerNonUserCode]
        public double[] Item
        {
          [DebuggerNonUserCode] get => (this).item;
        }
      }
    }
  }
}
