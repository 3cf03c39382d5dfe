/*
 * Models one reading of instrument state as a closed set of cases, each a subclass of StateElement
 * built by a static New* factory. Every factory stamps its case with a fixed tag from 0 to 22, and
 * the Is* properties and Tag report that tag back. Ordering, equality and hashing look at the tag
 * first and pass same-tag pairs to shared InstrumentSettings helpers. Hashing and the plain Equals
 * overloads both use the F# generic equality comparer, so equal values hash alike. Index gives
 * each case a second position that differs from its tag for several cases. Two small debugger-view
 * wrappers for Settings sit alongside.
 */
namespace TORRETO.DynamoCore.Collection {

public static partial class InstrumentSettings {

  public abstract partial class Settings : global::System.IEquatable<Settings>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Settings>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    internal partial class EnableN2PurgeDebugView {
      /// <summary>
      /// Reads the item field of the wrapped _obj, so the debugger shows that payload directly. The
      /// mapping attribute marks it as field 0 of union case 18 of Settings. The getter adds no
      /// logic, so it reports whatever the wrapped object holds.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 18, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this._obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger-view wrapper around a Settings.SetOnly value whose payload is itself a Settings.
    /// Item hands back that nested Settings unchanged. The mapping attribute ties it to field 0 of
    /// case 19.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class amb {
      /// <summary>
      /// The raw reference is hidden from the debugger so that only the Item view below appears.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::TORRETO.DynamoCore.Collection.InstrumentSettings.Settings.SetOnly _obj;
      /// <summary>
      /// Stores the reference as given, with no null check; with a null obj, reading Item throws
      /// NullReferenceException.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public amb(global::TORRETO.DynamoCore.Collection.InstrumentSettings.Settings.SetOnly obj) {
        this._obj = obj;
      }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 19, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public global::TORRETO.DynamoCore.Collection.InstrumentSettings.Settings Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this._obj.item;
        }
      }
    }
  }

  /// <summary>Union type definition.</summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract partial class StateElement : global::System.IEquatable<StateElement>, global::System.Collections.IStructuralEquatable, global::System.IComparable<StateElement>, global::System.IComparable, global::System.Collections.IStructuralComparable {
    /// <summary>
    /// Case discriminator, set once by the constructor and never changed. Every Is* property, both
    /// CompareTo overloads, both Equals overloads and Index branch on it. The factories in this
    /// type only produce values 0 through 22.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only case classes in this assembly can pick a tag. Each case class passes its
    /// own constant, for example DoorClosed passes 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal StateElement(int _tag) {
      this._tag = _tag;
    }

    /// <summary>
    /// Case 0. Returns a new DoorClosed object on every call, so two calls with the same flag give
    /// distinct references that still compare equal through Equals.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewDoorClosed(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DoorClosed(item);
    }

    /// <summary>
    /// Every Is* property follows this pattern: it compares Tag with the case's constant, so
    /// exactly one of them is true for any instance built by these factories.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDoorClosed {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 0;
      }
    }

    /// <summary>
    /// Case 1. Its Index is 20 rather than 1, so code that orders by Index puts it near the end,
    /// while CompareTo puts it second.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewMotorDoorClosed(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.MotorDoorClosed(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsMotorDoorClosed {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 1;
      }
    }

    /// <summary>
    /// Case 2. From here through case 13, Index is the tag minus one, so this case reports Index 1.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewNonDisposableCuvette(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.NonDisposableCuvette(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsNonDisposableCuvette {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 2;
      }
    }

    /// <summary>
    /// Case 3; Index 2.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewAutoAttenuationEnabled(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AutoAttenuationEnabled(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAutoAttenuationEnabled {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 3;
      }
    }

    /// <summary>
    /// Case 4; Index 3.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewAutoAttenuationRunning(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AutoAttenuationRunning(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAutoAttenuationRunning {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 4;
      }
    }

    /// <summary>
    /// Case 5 is the first case whose payload is a double rather than a bool; Index 4.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewAttenuationLevel(double item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AttenuationLevel(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAttenuationLevel {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 5;
      }
    }

    /// <summary>
    /// Case 6. The parameter is named _enabled, but it is stored as the payload just like item in
    /// the other factories; Index 5.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewLaserEnabled(bool _enabled) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.LaserEnabled(_enabled);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLaserEnabled {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 6;
      }
    }

    /// <summary>
    /// Case 7, a double payload; Index 6.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewLaserPower(double item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.LaserPower(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLaserPower {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 7;
      }
    }

    /// <summary>
    /// Case 8, again taking a parameter named _enabled; Index 7.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewLaserDither(bool _enabled) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.LaserDither(_enabled);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsLaserDither {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 8;
      }
    }

    /// <summary>
    /// Case 9, a single double target; Index 8. Case 10 below carries a ramp rate as well, so the
    /// two are separate cases that never compare equal.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewTemperatureTarget(double item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.TemperatureTarget(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsTemperatureTarget {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 9;
      }
    }

    /// <summary>
    /// Case 10 is the only factory that takes two values, passed in order as item1 and item2; Index
    /// 9.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewTemperatureTargetWithRampRate(double item1, double item2) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.TemperatureTargetWithRampRate(item1, item2);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsTemperatureTargetWithRampRate {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 10;
      }
    }

    /// <summary>
    /// Case 11; Index 10.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewTemperatureLocked(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.TemperatureLocked(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsTemperatureLocked {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 11;
      }
    }

    /// <summary>
    /// Case 12, a double payload; Index 11.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewDlsIntegrationTime(double item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DlsIntegrationTime(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDlsIntegrationTime {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 12;
      }
    }

    /// <summary>
    /// Case 13; Index 12, the last case where Index equals the tag minus one.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewOpticalFiberExternal(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.OpticalFiberExternal(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsOpticalFiberExternal {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 13;
      }
    }

    /// <summary>
    /// Case 14. Its Index is 19, so it moves behind cases 15 through 20 when sorted by Index.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewAlarmOutPolarity(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AlarmOutPolarity(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAlarmOutPolarity {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 14;
      }
    }

    /// <summary>
    /// Case 15; Index 13.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewConstantCurrentMode(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.ConstantCurrentMode(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsConstantCurrentMode {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 15;
      }
    }

    /// <summary>
    /// Case 16 holds a DaemonTypes.DlsAngle value; Index 14.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewDlsAngleState(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DlsAngleState(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDlsAngleState {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 16;
      }
    }

    /// <summary>
    /// Case 17 holds a DaemonTypes.PressureState value. Its Index is 16 while case 18 gets 15, so
    /// these two swap places under Index.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 17)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewPressurizationState(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.PressurizationState(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsPressurizationState {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 17;
      }
    }

    /// <summary>
    /// Case 18 holds a CuvetteId.yz value; Index 15.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 18)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewCuvette(global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.Cuvette(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsCuvette {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 18;
      }
    }

    /// <summary>
    /// Case 19; Index 17.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 19)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewPressureLocked(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.PressureLocked(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsPressureLocked {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 19;
      }
    }

    /// <summary>
    /// Case 20; Index 18.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 20)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewElsDetectorSaturated(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.ElsDetectorSaturated(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsElsDetectorSaturated {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 20;
      }
    }

    /// <summary>
    /// Case 21; Index and tag agree at 21.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 21)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewStageMoving(bool item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.StageMoving(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsStageMoving {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 21;
      }
    }

    /// <summary>
    /// Case 22, the highest tag, holding a PlateTypes.WellCount value; Index 22.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 22)]
    public static global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement NewWellCount(global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item) {
      return new global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.WellCount(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsWellCount {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this.Tag == 22;
      }
    }

    /// <summary>
    /// Public read of _tag. The Is* properties go through this rather than the field, but both give
    /// the same value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get {
        return this._tag;
      }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on this type and its case classes. It formats the value
    /// with F# structured printing, using a flag and precision that differ from ToString's so the
    /// debugger gets a shorter rendering.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() {
      var format = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<StateElement, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A");
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Formats through F# structured printing ("%+A"), so the text includes the case name and its
    /// payload rather than the type name.
    /// </summary>
    public override string ToString() {
      var format = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<StateElement, string>, global::Microsoft.FSharp.Core.Unit, string, string, StateElement>("%+A");
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// A null argument sorts before this instance, giving 1. Different cases are ordered by tag
    /// difference, not by Index: DoorClosed (0) against LaserPower (7) gives -7. Tags stay within
    /// 0–22, so the subtraction cannot overflow. Only same-case pairs reach CompareStateElements,
    /// which compares the payloads.
    /// </summary>
    public int CompareTo(StateElement obj) {
      if (obj == null) {
        return 1;
      }
      int thisTag = this._tag;
      int otherTag = obj._tag;
      if (thisTag != otherTag) {
        return thisTag - otherTag;
      }
      return global::TORRETO.DynamoCore.Collection.InstrumentSettings.CompareStateElements(this, obj, null);
    }

    /// <summary>
    /// The cast throws InvalidCastException for a non-StateElement argument. A null argument casts
    /// to null, and the overload above returns 1 for it.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((StateElement)obj);
    }

    /// <summary>
    /// Structural variant: the tag logic matches CompareTo(StateElement), and the supplied comparer
    /// is forwarded so payloads are compared with it. As above, a wrong-typed argument makes the
    /// cast throw.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp) {
      StateElement other = (StateElement)obj;
      if (other == null) {
        return 1;
      }
      int thisTag = this._tag;
      int otherTag = other._tag;
      if (thisTag != otherTag) {
        return thisTag - otherTag;
      }
      return global::TORRETO.DynamoCore.Collection.InstrumentSettings.CompareStateElements(comp, this, other, null);
    }

    /// <summary>
    /// All hashing goes through HashStateElement with the caller's comparer. The two Equals
    /// overloads that take no comparer use the same generic comparer as GetHashCode, so values they
    /// consider equal hash the same.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
      return global::TORRETO.DynamoCore.Collection.InstrumentSettings.HashStateElement(comp, this, null);
    }

    /// <summary>
    /// Sealed so that no case class can override hashing and break agreement with the sealed Equals
    /// below.
    /// </summary>
    public sealed override int GetHashCode() {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Unlike the structural CompareTo, this uses `as`, so a wrong-typed or null argument returns
    /// false instead of throwing. A tag mismatch also returns false before the payload helper runs.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
      StateElement other = obj as StateElement;
      if (other == null || this._tag != other._tag) {
        return false;
      }
      return global::TORRETO.DynamoCore.Collection.InstrumentSettings.EqualsStateElements(this, other, comp, null);
    }

    /// <summary>
    /// Maps each tag 0–22 one-to-one onto 0–22, but not in tag order. For example, tag 1 gives 20,
    /// tag 14 gives 19, and tags 17 and 18 give 16 and 15. Tag 0 and any value outside 1–22 fall to
    /// the default 0. Sorting by Index therefore differs from CompareTo, which orders by tag.
    /// </summary>
    public int Index {
      get {
        switch (this.Tag) {
          case 1: return 20;
          case 2: return 1;
          case 3: return 2;
          case 4: return 3;
          case 5: return 4;
          case 6: return 5;
          case 7: return 6;
          case 8: return 7;
          case 9: return 8;
          case 10: return 9;
          case 11: return 10;
          case 12: return 11;
          case 13: return 12;
          case 14: return 19;
          case 15: return 13;
          case 16: return 14;
          case 17: return 16;
          case 18: return 15;
          case 19: return 17;
          case 20: return 18;
          case 21: return 21;
          case 22: return 22;
          default: return 0;
        }
      }
    }

    /// <summary>
    /// Null or a different case gives false at once. Same-case pairs compare payloads through
    /// EqualsStateElements with the F# generic equality comparer. That is the same comparer
    /// GetHashCode uses.
    /// </summary>
    public bool Equals(StateElement obj) {
      if (obj == null || this._tag != obj._tag) {
        return false;
      }
      return global::TORRETO.DynamoCore.Collection.InstrumentSettings.EqualsStateElements(this, obj, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer, null);
    }

    /// <summary>
    /// Any argument that is not a StateElement gives false; otherwise this delegates to the typed
    /// overload, so both paths agree.
    /// </summary>
    public sealed override bool Equals(object obj) {
      StateElement other = obj as StateElement;
      if (other == null) {
        return false;
      }
      return this.Equals(other);
    }

    /// <summary>
    /// Case 0 object. Its payload lives in a readonly field set only by the internal constructor,
    /// so the value cannot change after a factory returns it.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DoorClosedDebugTypeProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class DoorClosed : StateElement {
      /// <summary>
      /// Hidden from the debugger; the DoorClosedDebugTypeProxy named above presents the value
      /// instead.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly bool item;

      /// <summary>
      /// Passes tag 0 to the base constructor. IsDoorClosed and the comparisons rely on that
      /// constant matching case 0's mapping attribute.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DoorClosed(bool item) : base(0) {
        this.item = item;
      }

      /// <summary>
      /// The mapping attribute marks this as field 0 of case 0. The property is the public way to
      /// read the flag after checking IsDoorClosed or Tag.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }

    /// <summary>
    /// Case 1 object, with the same layout as DoorClosed but base tag 1 and the
    /// MotorDoorClosedDebugTypeProxy for debugger display.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.MotorDoorClosedDebugTypeProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class MotorDoorClosed : StateElement {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly bool item;

      /// <summary>
      /// Tag 1 here must match the case number on the NewMotorDoorClosed mapping attribute and the
      /// constant IsMotorDoorClosed tests.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal MotorDoorClosed(bool item) : base(1) {
        this.item = item;
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool Item {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          return this.item;
        }
      }
    }
  }
}
}
