/*
 * Defines cases 51 to 59 of the Change message union, plus the debugger views for cases 0 to 16
 * and for CorrelatorIntegrationTime. Each case is a subclass of Change. It passes its fixed case
 * number to the base constructor and keeps one readonly value, set in an internal constructor and
 * read back through a getter, so a case object never changes once created. Debugger attributes
 * hide each raw backing field and point the debugger at a proxy class, which keeps a reference to
 * one case object and reads that case's internal field directly. In every case shown, the number
 * passed to base matches the number in the CompilationMapping attribute on the value's property,
 * so a new case needs one new number used in both places.
 */
using Akkling;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Diagnostics;
namespace TORRETO.DynamoCore.Instrument.State
{
  public static partial class Messages
  {
    public abstract partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
    {
      public partial class PressurizationDuration : Change
      {
        /// <summary>
        /// PressurizationDuration is case 51; the 51 in the mapping attribute must stay equal to
        /// the 51 passed to base in the constructor below.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 51, 0)]
        public double Item
        {
          // The getter does no copying or checking; every read returns the same double that was
          // given at construction.
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create the case
        /// directly. Passing 51 to the Change constructor is what marks this object as case 51.
        /// </summary>
        [DebuggerNonUserCode]
        internal PressurizationDuration(double item)
          : base(51)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// EquilibrationDuration is case 52 and is built like PressurizationDuration, holding one
      /// double fixed at construction. For example, new EquilibrationDuration(12.5) passes 52 to
      /// base, and Item returns 12.5 on every read.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.EquilibrationDurationDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class EquilibrationDuration : Change
      {
        /// <summary>
        /// The field is hidden from the debugger's variable list so the value shows only once,
        /// through Item or the proxy named in DebuggerTypeProxy. Because it is readonly, it can
        /// only be assigned in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        /// <summary>
        /// Here 52 names the case and 0 is the value's position among the case's fields; every case
        /// in this code has a single value at position 0.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 52, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        /// <summary>
        /// The double is stored exactly as given, with no range check here, so zero, negative or
        /// NaN durations pass through unchanged.
        /// </summary>
        [DebuggerNonUserCode]
        internal EquilibrationDuration(double item)
          : base(52)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// LeakCheckDuration is case 53 and holds one double, following the same pattern as the two
      /// duration cases above.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.LeakCheckDurationDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class LeakCheckDuration : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 53, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        /// <summary>
        /// The 53 passed to base here and the 53 in the mapping above must change together, or the
        /// case number and the field mapping would disagree.
        /// </summary>
        [DebuggerNonUserCode]
        internal LeakCheckDuration(double item)
          : base(53)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// PressureDropThreshold is case 54 and holds one double; no bounds are enforced on it in
      /// this code.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.PressureDropThresholdDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PressureDropThreshold : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 54, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        [DebuggerNonUserCode]
        internal PressureDropThreshold(double item)
          : base(54)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// HiResBias is case 55 and holds one double, which is stored and returned without any
      /// adjustment.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.HiResBiasDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class HiResBias : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 55, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        [DebuggerNonUserCode]
        internal HiResBias(double item)
          : base(55)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// PressureLocked is case 56. Unlike the cases above, its value is named: the backing field
      /// is _locked and the public property is locked. The TemperatureLocked proxy below reads a
      /// field of the same shape.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.PressureLockedDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PressureLocked : Change
      {
        /// <summary>
        /// Proxies for named values read the underscored field directly, so renaming this field
        /// means renaming the read in the matching proxy.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _locked;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 56, 0)]
        public bool locked
        {
          [DebuggerNonUserCode]
          get
          {
            return _locked;
          }
        }

        [DebuggerNonUserCode]
        internal PressureLocked(bool _locked)
          : base(56)
        {
          this._locked = _locked;
        }
      }

      /// <summary>
      /// AutoInjectionCount is case 57 and holds an int rather than a double; nothing here keeps
      /// the count non-negative.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.AutoInjectionCountDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AutoInjectionCount : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 57, 0)]
        public int Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        [DebuggerNonUserCode]
        internal AutoInjectionCount(int item)
          : base(57)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// ElsDetectorSaturated is case 58 and holds an unnamed bool, so it uses item and Item,
      /// unlike the named _locked and locked of PressureLocked.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.ElsDetectorSaturatedDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ElsDetectorSaturated : Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool item;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 58, 0)]
        public bool Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        [DebuggerNonUserCode]
        internal ElsDetectorSaturated(bool item)
          : base(58)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// FwCommunicationError is case 59 and carries an optional string rather than a plain value.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Change.FwCommunicationErrorDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class FwCommunicationError : Change
      {
        /// <summary>
        /// In FSharp.Core, an FSharpOption None is represented as null, so this field and Item can
        /// be null. Test with FSharpOption&lt;string&gt;.get_IsNone or a null check before reading
        /// Value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<string> item;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 59, 0)]
        public FSharpOption<string> Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        /// <summary>
        /// The option is stored as given; building the case with None (null) is permitted and
        /// yields a case whose Item is null.
        /// </summary>
        [DebuggerNonUserCode]
        internal FwCommunicationError(FSharpOption<string> item)
          : base(59)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// StartingUpDebugTypeProxy is what the debugger shows in place of a StartingUp case, which
      /// is case 0, and it lists that case's value under the name starting.
      /// </summary>
      [SpecialName]
      internal class StartingUpDebugTypeProxy
      {
        /// <summary>
        /// This is the case object being viewed. It is hidden itself, so the debugger lists only
        /// the proxy's properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.StartingUp _obj;

        /// <summary>
        /// The debugger calls this constructor with the case object it is displaying; the proxy
        /// only reads from that object and never changes it.
        /// </summary>
        [DebuggerNonUserCode]
        public StartingUpDebugTypeProxy(Change.StartingUp obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public bool starting
        {
          [DebuggerNonUserCode]
          get
          {
            // This reads the internal field of StartingUp directly, which compiles because both
            // types are nested in Change in the same assembly.
            return _obj._starting;
          }
        }
      }

      /// <summary>
      /// This is the proxy for StartupFailed, case 1, and it shows the named value failed read from
      /// _failed.
      /// </summary>
      [SpecialName]
      internal class StartupFailedDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.StartupFailed _obj;

        [DebuggerNonUserCode]
        public StartupFailedDebugTypeProxy(Change.StartupFailed obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public bool failed
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj._failed;
          }
        }
      }

      /// <summary>
      /// This is the proxy for LaserEnabled, case 2, and it shows enabled read from _enabled.
      /// LaserDitherEnabled below uses the same field name.
      /// </summary>
      [SpecialName]
      internal class LaserEnabledDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.LaserEnabled _obj;

        [DebuggerNonUserCode]
        public LaserEnabledDebugTypeProxy(Change.LaserEnabled obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public bool enabled
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj._enabled;
          }
        }
      }

      /// <summary>
      /// This is the proxy for LaserPower, case 3. The value is unnamed, so it is read from item
      /// and shown as Item.
      /// </summary>
      [SpecialName]
      internal class LaserPowerDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.LaserPower _obj;

        [DebuggerNonUserCode]
        public LaserPowerDebugTypeProxy(Change.LaserPower obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal class LaserDitherEnabledDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.LaserDitherEnabled _obj;

        [DebuggerNonUserCode]
        public LaserDitherEnabledDebugTypeProxy(Change.LaserDitherEnabled obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public bool enabled
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj._enabled;
          }
        }
      }

      /// <summary>
      /// This is the proxy for AttenuationAutoState, case 5. Its value is an AutoAttenuationState
      /// object, so the debugger can expand it rather than show a single number.
      /// </summary>
      [SpecialName]
      internal class AttenuationAutoStateDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.AttenuationAutoState _obj;

        [DebuggerNonUserCode]
        public AttenuationAutoStateDebugTypeProxy(Change.AttenuationAutoState obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public AutoAttenuationState Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// This is the proxy for AttenuationLevel, case 6, which holds a double; the proxies for
      /// cases 7 to 10 that follow hold ints.
      /// </summary>
      [SpecialName]
      internal class AttenuationLevelDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.AttenuationLevel _obj;

        [DebuggerNonUserCode]
        public AttenuationLevelDebugTypeProxy(Change.AttenuationLevel obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Cases 7 to 10 (AttenuationLowerTarget, AttenuationLowerThreshold, AttenuationUpperTarget,
      /// AttenuationUpperThreshold) each expose an int. The number in each mapping attribute
      /// matches the case it views.
      /// </summary>
      [SpecialName]
      internal class AttenuationLowerTargetDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.AttenuationLowerTarget _obj;

        [DebuggerNonUserCode]
        public AttenuationLowerTargetDebugTypeProxy(Change.AttenuationLowerTarget obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public int Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal class AttenuationLowerThresholdDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.AttenuationLowerThreshold _obj;

        [DebuggerNonUserCode]
        public AttenuationLowerThresholdDebugTypeProxy(Change.AttenuationLowerThreshold obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public int Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal class AttenuationUpperTargetDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.AttenuationUpperTarget _obj;

        [DebuggerNonUserCode]
        public AttenuationUpperTargetDebugTypeProxy(Change.AttenuationUpperTarget obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public int Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal class AttenuationUpperThresholdDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.AttenuationUpperThreshold _obj;

        [DebuggerNonUserCode]
        public AttenuationUpperThresholdDebugTypeProxy(Change.AttenuationUpperThreshold obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        public int Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Cases 11, 12 and 14 to 16 (TemperatureTarget, TemperatureRampRate, MinimumTemperature,
      /// MaximumTemperature, TemperatureLockRange) each expose a double read from item.
      /// </summary>
      [SpecialName]
      internal class TemperatureTargetDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.TemperatureTarget _obj;

        [DebuggerNonUserCode]
        public TemperatureTargetDebugTypeProxy(Change.TemperatureTarget obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal class TemperatureRampRateDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.TemperatureRampRate _obj;

        [DebuggerNonUserCode]
        public TemperatureRampRateDebugTypeProxy(Change.TemperatureRampRate obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// This is the proxy for TemperatureLocked, case 13, which uses a named bool just as
      /// PressureLocked does, so it reads _locked and shows locked.
      /// </summary>
      [SpecialName]
      internal class TemperatureLockedDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.TemperatureLocked _obj;

        [DebuggerNonUserCode]
        public TemperatureLockedDebugTypeProxy(Change.TemperatureLocked obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        public bool locked
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj._locked;
          }
        }
      }

      [SpecialName]
      internal class MinimumTemperatureDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.MinimumTemperature _obj;

        [DebuggerNonUserCode]
        public MinimumTemperatureDebugTypeProxy(Change.MinimumTemperature obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal class MaximumTemperatureDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.MaximumTemperature _obj;

        [DebuggerNonUserCode]
        public MaximumTemperatureDebugTypeProxy(Change.MaximumTemperature obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal class TemperatureLockRangeDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.TemperatureLockRange _obj;

        [DebuggerNonUserCode]
        public TemperatureLockRangeDebugTypeProxy(Change.TemperatureLockRange obj)
        {
          _obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      [SpecialName]
      internal partial class CorrelatorIntegrationTimeDebugTypeProxy
      {
        /// <summary>
        /// This part of the partial proxy class holds only the viewed CorrelatorIntegrationTime
        /// object and the constructor that receives it from the debugger.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Change.CorrelatorIntegrationTime _obj;

        [DebuggerNonUserCode]
        public CorrelatorIntegrationTimeDebugTypeProxy(Change.CorrelatorIntegrationTime obj)
        {
          _obj = obj;
        }
      }
    }
  }
}
