/*
 * Gives the daemon Change message one static factory per case, each of which returns a new
 * instance of the case class with the same name, and an Is property per case that tests the
 * instance's integer Tag. The Is properties test the numbers 26 through 59, one number per case,
 * with no gaps or repeats in that range. Callers build a message through a New factory and can
 * then branch on Tag or the Is properties rather than on type checks. ToString and the debug
 * display both format the whole message with FSharp.Core structured printing.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
  /// <summary>
  /// Messages about the instrument's overall state.
  /// </summary>
  public static partial class Messages
  {
    /// <summary>
    /// Change messages from daemons.
    /// </summary>
    public abstract partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// No factory for this case appears beside this test, so only the number 26 ties it to the
      /// rest of the cases.
      /// </summary>
      public bool IsCollectionEnabled => Tag == 26;

      /// <summary>
      /// Each factory is declared to return the abstract Change type, so callers hold the base
      /// class and have to use Tag or an Is property to tell which case they received.
      /// </summary>
      public static Change NewUSBExportEnabled(bool _enabled) => new USBExportEnabled(_enabled);
      public bool IsUSBExportEnabled => Tag == 27;

      /// <summary>
      /// Unlike most cases, this one carries two values, a daemon type and a configuration, and
      /// passes them to the constructor in that order.
      /// </summary>
      public static Change NewConfiguration(
        TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon,
        TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig _config) =>
        new Configuration(_daemon, _config);
      public bool IsConfiguration => Tag == 28;

      public static Change NewOpticalFiberSwitch(TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState item) =>
        new OpticalFiberSwitch(item);
      public bool IsOpticalFiberSwitch => Tag == 29;

      public static Change NewAlarmOutSwitchState(TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState item) =>
        new AlarmOutSwitchState(item);
      public bool IsAlarmOutSwitchState => Tag == 30;

      public static Change NewVaporSensitivityLevel(TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity item) =>
        new VaporSensitivityLevel(item);
      public bool IsVaporSensitivityLevel => Tag == 31;

      public static Change NewVaporDetected(bool _detected) => new VaporDetected(_detected);
      public bool IsVaporDetected => Tag == 32;

      public static Change NewIdleModeAllowed(bool _allowed) => new IdleModeAllowed(_allowed);
      public bool IsIdleModeAllowed => Tag == 33;

      public static Change NewAAOverride(TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride item) =>
        new AAOverride(item);
      public bool IsAAOverride => Tag == 34;

      public static Change NewConstantCurrentMode(bool _constantCurrent) =>
        new ConstantCurrentMode(_constantCurrent);
      public bool IsConstantCurrentMode => Tag == 35;

      /// <summary>
      /// The option lets a caller pass None, which FSharp.Core represents as null at runtime, so
      /// code that reads this payload should check for the option's absence before using a value.
      /// </summary>
      public static Change NewLeak(FSharpOption<LeaksDetected> item) => new Leak(item);
      public bool IsLeak => Tag == 36;

      public static Change NewComet(Messages.Comet item) => new Comet(item);
      public bool IsComet => Tag == 37;

      public static Change NewPumpConnected(bool _connected) => new PumpConnected(_connected);
      public bool IsPumpConnected => Tag == 38;

      public static Change NewPumpInitialized(bool _initialized) => new PumpInitialized(_initialized);
      public bool IsPumpInitialized => Tag == 39;

      public static Change NewPumpPower(TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState item) =>
        new PumpPower(item);
      public bool IsPumpPower => Tag == 40;

      /// <summary>
      /// The array reference is handed straight to the FlowRatios constructor, and this factory
      /// itself makes no copy.
      /// </summary>
      public static Change NewFlowRatios(double[] item) => new FlowRatios(item);
      public bool IsFlowRatios => Tag == 41;

      public static Change NewFlowRate(double item) => new FlowRate(item);
      public bool IsFlowRate => Tag == 42;

      public static Change NewHighPressureLimit(double item) => new HighPressureLimit(item);
      public bool IsHighPressureLimit => Tag == 43;

      public static Change NewLowPressureLimit(double item) => new LowPressureLimit(item);
      public bool IsLowPressureLimit => Tag == 44;

      public static Change NewDlsAngleSwitch(TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item) =>
        new DlsAngleSwitch(item);
      public bool IsDlsAngleSwitch => Tag == 45;

      public static Change NewElectrodeDistance(double item) => new ElectrodeDistance(item);
      public bool IsElectrodeDistance => Tag == 46;

      public static Change NewElectrodeArea(double item) => new ElectrodeArea(item);
      public bool IsElectrodeArea => Tag == 47;

      public static Change NewElsPhaseFactor(double item) => new ElsPhaseFactor(item);
      public bool IsElsPhaseFactor => Tag == 48;

      public static Change NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item) =>
        new PressurizationState(item);
      public bool IsPressurizationState => Tag == 49;

      public static Change NewPressurizationHardwarePresent(bool item) =>
        new PressurizationHardwarePresent(item);
      public bool IsPressurizationHardwarePresent => Tag == 50;

      public static Change NewPressurizationDuration(double item) => new PressurizationDuration(item);
      public bool IsPressurizationDuration => Tag == 51;

      public static Change NewEquilibrationDuration(double item) => new EquilibrationDuration(item);
      public bool IsEquilibrationDuration => Tag == 52;

      public static Change NewLeakCheckDuration(double item) => new LeakCheckDuration(item);
      public bool IsLeakCheckDuration => Tag == 53;

      public static Change NewPressureDropThreshold(double item) => new PressureDropThreshold(item);
      public bool IsPressureDropThreshold => Tag == 54;

      public static Change NewHiResBias(double item) => new HiResBias(item);
      public bool IsHiResBias => Tag == 55;

      public static Change NewPressureLocked(bool _locked) => new PressureLocked(_locked);
      public bool IsPressureLocked => Tag == 56;

      public static Change NewAutoInjectionCount(int item) => new AutoInjectionCount(item);
      public bool IsAutoInjectionCount => Tag == 57;

      public static Change NewElsDetectorSaturated(bool item) => new ElsDetectorSaturated(item);
      public bool IsElsDetectorSaturated => Tag == 58;

      /// <summary>
      /// As with Leak, the payload is an option, so None is a valid message as well as Some with a
      /// string.
      /// </summary>
      public static Change NewFwCommunicationError(FSharpOption<string> item) => new FwCommunicationError(item);
      public bool IsFwCommunicationError => Tag == 59;

      /// <summary>
      /// Every Is property in this class reads this value, so a case reports, for example,
      /// IsFlowRate only when its Tag is exactly 42.
      /// </summary>
      public int Tag => _tag;

      /// <summary>
      /// Formats the message with the specifier "%+0.8A", which differs from the one ToString uses,
      /// so text shown in a debugger need not match ToString output.
      /// </summary>
      internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString(
          new PrintfFormat<FSharpFunc<Change, string>, Unit, string, string>("%+0.8A")).Invoke(this);

      /// <summary>
      /// Builds the text through the F# "%+A" structured printer, so the output shows the case
      /// together with its payload, not just the type name.
      /// </summary>
      public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
          new PrintfFormat<FSharpFunc<Change, string>, Unit, string, string>("%+A")).Invoke(this);
    }
  }
}
