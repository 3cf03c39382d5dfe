/*
 * Defines cases 13 through 19 of the Settings union of instrument settings, plus the debugger
 * views for cases 0 through 17. Each case is a nested subclass of Settings that holds one readonly
 * value. Code in this assembly builds a case through its internal constructor, which hands the
 * case number to the Settings base constructor, and callers read the value back through Item. When
 * a debugger inspects a case, DebuggerTypeProxy swaps in the matching view, which reads the hidden
 * field directly. The case number is repeated in the constructor, in Item's CompilationMapping and
 * in the view's mapping, so all three must agree.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;

namespace TORRETO.DynamoCore.Collection
{
  /// <summary>Settings that can be downloaded to the instrument</summary>
  public static partial class InstrumentSettings
  {
    /// <summary>
    /// Settings that can be downloaded to the instrument
    /// </summary>
    public abstract partial class Settings : IEquatable<InstrumentSettings.Settings>, IStructuralEquatable, IComparable<InstrumentSettings.Settings>, IComparable, IStructuralComparable
    {
      /// <summary>Set the instrument pressurization state</summary>
      [global::System.Serializable]
      [SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (InstrumentSettings.Settings.PressurizationStateDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PressurizationState : InstrumentSettings.Settings
      {
        /// <summary><strong>Core</strong>
        ///
        /// Set the instrument pressurization state &mdash; Downloaded to instrument</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PressureState item;

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create this case. The 13
        /// passed to the base constructor is this case's number, the same value that tags Item's
        /// CompilationMapping below and PressurizationStateDebugView.Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal PressurizationState(PressureState item)
          : base(13)
        {
          // The field is readonly, so the pressure state is fixed once the case is built; a
          // different state needs a new PressurizationState.
          this.item = item;
        }

        /// <summary>
        /// FSharp.Core's CompilationMapping marks Item as field 0 of case 13, which pairs the
        /// property with its case for reflection over the union; keep both numbers in step with
        /// base(13).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public PressureState Item
        {
          // Returns the stored value as it is, with no conversion or range check.
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>Set the instrument number of wells</summary>
      [global::System.Serializable]
      [SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (InstrumentSettings.Settings.WellCountDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class WellCount : InstrumentSettings.Settings
      {
        /// <summary><strong>Core</strong>
        ///
        /// Set the instrument number of wells &mdash; Downloaded to instrument</summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item;

        /// <summary>
        /// Passes 14 as the case number. The parameter type is spelled out in full because inside
        /// this class the bare name WellCount means the nested case class itself, not the plate
        /// type.
        /// </summary>
        [DebuggerNonUserCode]
        internal WellCount(TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item)
          : base(14)
        {
          // Stores the plate well count unchanged; nothing here checks it against any set of
          // allowed counts.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 14, matching base(14) above and WellCountDebugView below.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        [DebuggerNonUserCode]
        public TORRETO.DynamoCore.Instrument.PlateTypes.WellCount Item
        {
          // Exposes the plate type value; code that needs the number of wells reads it from this
          // value.
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>Enable the instrument door heater</summary>
      [global::System.Serializable]
      [SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (InstrumentSettings.Settings.DoorHeaterEnabledDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class DoorHeaterEnabled : InstrumentSettings.Settings
      {
        /// <summary><strong>Core</strong>
        ///
        /// Enable the instrument door heater &mdash; Downloaded to instrument</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool item;

        /// <summary>
        /// Passes 15 as the case number; the bool argument is the whole payload of this case.
        /// </summary>
        [DebuggerNonUserCode]
        internal DoorHeaterEnabled(bool item)
          : base(15)
        {
          // True asks for the door heater on and false for off, and the flag cannot change after
          // construction.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 15, the same number given to the base constructor above.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          // Returns the stored flag unchanged.
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>Enable the top light</summary>
      [global::System.Serializable]
      [SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (InstrumentSettings.Settings.EnableTopLightDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class EnableTopLight : InstrumentSettings.Settings
      {
        /// <summary><strong>Core</strong>
        ///
        /// Enable the instrument top light &mdash; Downloaded to instrument</summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly bool item;

        /// <summary>
        /// Passes 16 as the case number, keeping the top light distinct from the camera light case,
        /// which uses 17 for an otherwise identical bool payload.
        /// </summary>
        [DebuggerNonUserCode]
        internal EnableTopLight(bool item)
          : base(16)
        {
          // The value is stored once and the field is readonly, so the case stays unchanged for
          // its lifetime.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 16, kept in step with base(16) and EnableTopLightDebugView.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          // Returns the top light flag as it was stored.
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>Enable the camera light</summary>
      [global::System.Serializable]
      [SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (InstrumentSettings.Settings.EnableCameraLightDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class EnableCameraLight : InstrumentSettings.Settings
      {
        /// <summary><strong>Core</strong>
        ///
        /// Enable the instrument camera light &mdash; Downloaded to instrument</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool item;

        /// <summary>
        /// Passes 17 as the case number; only this number tells this case apart from the other bool
        /// cases when they are matched by tag.
        /// </summary>
        [DebuggerNonUserCode]
        internal EnableCameraLight(bool item)
          : base(17)
        {
          // Stores the camera light flag; it is readonly after this point.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 17, kept in step with base(17) and EnableCameraLightDebugView.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          // Returns the camera light flag unchanged.
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>Enable the N<sub>2</sub> purge</summary>
      [global::System.Serializable]
      [SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (InstrumentSettings.Settings.EnableN2PurgeDebugView))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class EnableN2Purge : InstrumentSettings.Settings
      {
        /// <summary><strong>Core</strong>
        ///
        /// Enable the instrument N<sub>2</sub> purge &mdash; Downloaded to instrument</summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly bool item;

        /// <summary>
        /// Passes 18 as the case number for the N2 purge flag.
        /// </summary>
        [DebuggerNonUserCode]
        internal EnableN2Purge(bool item)
          : base(18)
        {
          // True asks for the purge on and false for off, fixed for the life of the case.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 18, kept in step with base(18).
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          // Returns the stored purge flag.
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>Write-only settings to be downloaded to the instrument. They are not read back from the instrument in GET_SETTINGS responses.</summary>
      [global::System.Serializable]
      [SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof (InstrumentSettings.Settings.amb))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SetOnly : InstrumentSettings.Settings
      {
        /// <summary><strong>Core</strong>
        ///
        /// Write-only settings to be downloaded to the instrument. They are not read back from the instrument in GET_SETTINGS responses. &mdash; Downloaded to instrument</summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly InstrumentSettings.Settings item;

        /// <summary>
        /// Case 19 wraps a whole Settings value instead of a primitive, so any other case,
        /// including another SetOnly, can be marked write-only by nesting it inside this one.
        /// </summary>
        [DebuggerNonUserCode]
        internal SetOnly(InstrumentSettings.Settings item)
          : base(19)
        {
          // The wrapper keeps a reference to the inner setting object rather than its field
          // values.
          this.item = item;
        }

        /// <summary>
        /// Field 0 of case 19; its type is Settings itself, which makes this the only recursive
        /// case in this file.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
        [DebuggerNonUserCode]
        public InstrumentSettings.Settings Item
        {
          // Callers unwrap with Item to reach the inner case and then read that case's own Item.
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>
      /// Debugger view of an AutoAttenuationEnabled case. It holds the case and republishes its
      /// internal field as a public Item tagged as field 0 of case 0.
      /// </summary>
      [SpecialName]
      internal class AutoAttenuationEnabledDebugView
      {
        /// <summary>
        /// The reference is hidden from the debugger so the view shows only Item, not the wrapped
        /// case a second time.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.AutoAttenuationEnabled _obj;

        /// <summary>
        /// The debugger passes the inspected instance here; the view keeps only the reference and
        /// reads the value on each Item access.
        /// </summary>
        [DebuggerNonUserCode]
        public AutoAttenuationEnabledDebugView(InstrumentSettings.Settings.AutoAttenuationEnabled obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Field 0 of case 0, the first case number of the union.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public bool Item
        {
          // Reads the internal field directly, which works because the view is nested in Settings
          // within the same assembly.
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of an AttenuationLevel case, case 1, whose payload is a double.
      /// </summary>
      [SpecialName]
      internal class AttenuationLevelDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.AttenuationLevel _obj;

        [DebuggerNonUserCode]
        public AttenuationLevelDebugView(InstrumentSettings.Settings.AttenuationLevel obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Mapped to case 1; the number must match the one the AttenuationLevel case passes to its
        /// base constructor.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of a LaserEnabled case, case 2.
      /// </summary>
      [SpecialName]
      internal class LaserEnabledDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.LaserEnabled _obj;

        [DebuggerNonUserCode]
        public LaserEnabledDebugView(InstrumentSettings.Settings.LaserEnabled obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// This property is named enabled rather than Item because the case's field is named
        /// _enabled; the view keeps that field's name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public bool enabled
        {
          // Reads the case's _enabled field, not an item field.
          [DebuggerNonUserCode] get => this._obj._enabled;
        }
      }

      /// <summary>
      /// Debugger view of a LaserPower case, case 3, with a double payload.
      /// </summary>
      [SpecialName]
      internal class LaserPowerDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.LaserPower _obj;

        [DebuggerNonUserCode]
        public LaserPowerDebugView(InstrumentSettings.Settings.LaserPower obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          // Returns the power value as stored, with no unit conversion.
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of a LaserDither case, case 4.
      /// </summary>
      [SpecialName]
      internal class LaserDitherDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.LaserDither _obj;

        [DebuggerNonUserCode]
        public LaserDitherDebugView(InstrumentSettings.Settings.LaserDither obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Named ditherState after the case's _ditherState field, so the debugger shows the field
        /// under its own name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public DitherState ditherState
        {
          [DebuggerNonUserCode] get => this._obj._ditherState;
        }
      }

      /// <summary>
      /// Debugger view of a TemperatureTarget case, case 5, holding a single double.
      /// </summary>
      [SpecialName]
      internal class TemperatureTargetDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.TemperatureTarget _obj;

        [DebuggerNonUserCode]
        public TemperatureTargetDebugView(InstrumentSettings.Settings.TemperatureTarget obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of a TemperatureTargetWithLowN2TempCheck case, case 6, whose payload is a
      /// record rather than a single primitive.
      /// </summary>
      [SpecialName]
      internal class TemperatureTargetWithLowN2TempCheckDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.TemperatureTargetWithLowN2TempCheck _obj;

        [DebuggerNonUserCode]
        public TemperatureTargetWithLowN2TempCheckDebugView(
          InstrumentSettings.Settings.TemperatureTargetWithLowN2TempCheck obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// The record's first type argument is an F# option of double, so that part may be None,
        /// while the second is always a plain double.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public InstrumentSettings.LowN2TempCheckRecord<FSharpOption<double>, double> Item
        {
          // Returns the whole record, so the debugger can expand its fields one level further.
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of a DlsIntegrationTime case, case 7.
      /// </summary>
      [SpecialName]
      internal class DlsIntegrationTimeDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.DlsIntegrationTime _obj;

        [DebuggerNonUserCode]
        public DlsIntegrationTimeDebugView(InstrumentSettings.Settings.DlsIntegrationTime obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of an AutoAttenuationMode case, case 8, whose payload is an
      /// AutoAttenuationOverride value.
      /// </summary>
      [SpecialName]
      internal class AutoAttenuationModeDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.AutoAttenuationMode _obj;

        [DebuggerNonUserCode]
        public AutoAttenuationModeDebugView(InstrumentSettings.Settings.AutoAttenuationMode obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public AutoAttenuationOverride Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of an OpticalFiberExternal case, case 9, with a bool payload.
      /// </summary>
      [SpecialName]
      internal class OpticalFiberExternalDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.OpticalFiberExternal _obj;

        [DebuggerNonUserCode]
        public OpticalFiberExternalDebugView(InstrumentSettings.Settings.OpticalFiberExternal obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public bool Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of an AlarmOutPolarity case, case 10; the polarity is carried as a bool.
      /// </summary>
      [SpecialName]
      internal class AlarmOutPolarityDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.AlarmOutPolarity _obj;

        [DebuggerNonUserCode]
        public AlarmOutPolarityDebugView(InstrumentSettings.Settings.AlarmOutPolarity obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        public bool Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of a ConstantCurrentMode case, case 11, with a bool payload.
      /// </summary>
      [SpecialName]
      internal class ConstantCurrentModeDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.ConstantCurrentMode _obj;

        [DebuggerNonUserCode]
        public ConstantCurrentModeDebugView(InstrumentSettings.Settings.ConstantCurrentMode obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        public bool Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view of a DlsAngleState case, case 12, whose payload is a DlsAngle.
      /// </summary>
      [SpecialName]
      internal class DlsAngleStateDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.DlsAngleState _obj;

        [DebuggerNonUserCode]
        public DlsAngleStateDebugView(InstrumentSettings.Settings.DlsAngleState obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
        [DebuggerNonUserCode]
        public DlsAngle Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view named in the DebuggerTypeProxy on PressurizationState above.
      /// </summary>
      [SpecialName]
      internal class PressurizationStateDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.PressurizationState _obj;

        [DebuggerNonUserCode]
        public PressurizationStateDebugView(InstrumentSettings.Settings.PressurizationState obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Case 13, the same number the PressurizationState constructor passes to its base.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        [DebuggerNonUserCode]
        public PressureState Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view named in the DebuggerTypeProxy on WellCount above.
      /// </summary>
      [SpecialName]
      internal class WellCountDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.WellCount _obj;

        [DebuggerNonUserCode]
        public WellCountDebugView(InstrumentSettings.Settings.WellCount obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// PlateTypes.WellCount resolves through the using for TORRETO.DynamoCore.Instrument; the
        /// bare name WellCount here would mean the case class instead.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        public PlateTypes.WellCount Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view named in the DebuggerTypeProxy on DoorHeaterEnabled above.
      /// </summary>
      [SpecialName]
      internal class DoorHeaterEnabledDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.DoorHeaterEnabled _obj;

        [DebuggerNonUserCode]
        public DoorHeaterEnabledDebugView(InstrumentSettings.Settings.DoorHeaterEnabled obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Case 15, matching base(15) in DoorHeaterEnabled.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        public bool Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view named in the DebuggerTypeProxy on EnableTopLight above.
      /// </summary>
      [SpecialName]
      internal class EnableTopLightDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.EnableTopLight _obj;

        [DebuggerNonUserCode]
        public EnableTopLightDebugView(InstrumentSettings.Settings.EnableTopLight obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Case 16, matching base(16) in EnableTopLight.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger view named in the DebuggerTypeProxy on EnableCameraLight above.
      /// </summary>
      [SpecialName]
      internal class EnableCameraLightDebugView
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.EnableCameraLight _obj;

        [DebuggerNonUserCode]
        public EnableCameraLightDebugView(InstrumentSettings.Settings.EnableCameraLight obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Case 17, matching base(17) in EnableCameraLight.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        [DebuggerNonUserCode]
        public bool Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      [SpecialName]
      internal partial class EnableN2PurgeDebugView
      {
        /// <summary>
        /// Holds the EnableN2Purge case, case 18, for the debugger view named on that class above.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal InstrumentSettings.Settings.EnableN2Purge _obj;

        /// <summary>
        /// The debugger supplies the inspected EnableN2Purge instance when it builds this view.
        /// </summary>
        [DebuggerNonUserCode]
        public EnableN2PurgeDebugView(InstrumentSettings.Settings.EnableN2Purge obj)
        {
          // Only the reference is kept; the flag is read from the case whenever the view is
          // inspected.
          this._obj = obj;
        }
      }
    }
  }
}
