// Written new: the debugger views that the case attributes name and no file declares.
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TORRETO.DynamoCore.Collection
{
  public static partial class InstrumentSettings
  {
    public abstract partial class StateElement
    {
      /// <summary>
      /// The debugger builds this view by passing the case instance to the one-argument
      /// constructor, so the parameter type has to stay exactly StateElement.NonDisposableCuvette.
      /// The instance is kept in _obj, which DebuggerBrowsable Never hides, so the view shows only
      /// members declared on this class itself. DebuggerNonUserCode keeps the constructor out of
      /// stepping when Just My Code is on.
      /// </summary>
      [SpecialName] internal class NonDisposableCuvetteDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.NonDisposableCuvette _obj; [DebuggerNonUserCode] public NonDisposableCuvetteDebugTypeProxy(StateElement.NonDisposableCuvette obj) => _obj = obj; }
      /// <summary>
      /// Each proxy below has this same shape for one case. Its constructor accepts only that case
      /// type, so a proxy cannot serve a sibling case, and each case an attribute points at needs
      /// its own proxy.
      /// </summary>
      [SpecialName] internal class AutoAttenuationEnabledDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.AutoAttenuationEnabled _obj; [DebuggerNonUserCode] public AutoAttenuationEnabledDebugTypeProxy(StateElement.AutoAttenuationEnabled obj) => _obj = obj; }
      [SpecialName] internal class AutoAttenuationRunningDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.AutoAttenuationRunning _obj; [DebuggerNonUserCode] public AutoAttenuationRunningDebugTypeProxy(StateElement.AutoAttenuationRunning obj) => _obj = obj; }
      [SpecialName] internal class AttenuationLevelDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.AttenuationLevel _obj; [DebuggerNonUserCode] public AttenuationLevelDebugTypeProxy(StateElement.AttenuationLevel obj) => _obj = obj; }
      [SpecialName] internal class LaserEnabledDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.LaserEnabled _obj; [DebuggerNonUserCode] public LaserEnabledDebugTypeProxy(StateElement.LaserEnabled obj) => _obj = obj; }
      [SpecialName] internal class LaserPowerDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.LaserPower _obj; [DebuggerNonUserCode] public LaserPowerDebugTypeProxy(StateElement.LaserPower obj) => _obj = obj; }
      [SpecialName] internal class LaserDitherDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.LaserDither _obj; [DebuggerNonUserCode] public LaserDitherDebugTypeProxy(StateElement.LaserDither obj) => _obj = obj; }
      [SpecialName] internal class TemperatureTargetDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.TemperatureTarget _obj; [DebuggerNonUserCode] public TemperatureTargetDebugTypeProxy(StateElement.TemperatureTarget obj) => _obj = obj; }
      [SpecialName] internal class TemperatureTargetWithRampRateDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.TemperatureTargetWithRampRate _obj; [DebuggerNonUserCode] public TemperatureTargetWithRampRateDebugTypeProxy(StateElement.TemperatureTargetWithRampRate obj) => _obj = obj; }
      [SpecialName] internal class TemperatureLockedDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.TemperatureLocked _obj; [DebuggerNonUserCode] public TemperatureLockedDebugTypeProxy(StateElement.TemperatureLocked obj) => _obj = obj; }
      [SpecialName] internal class DlsIntegrationTimeDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.DlsIntegrationTime _obj; [DebuggerNonUserCode] public DlsIntegrationTimeDebugTypeProxy(StateElement.DlsIntegrationTime obj) => _obj = obj; }
      [SpecialName] internal class OpticalFiberExternalDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.OpticalFiberExternal _obj; [DebuggerNonUserCode] public OpticalFiberExternalDebugTypeProxy(StateElement.OpticalFiberExternal obj) => _obj = obj; }
      [SpecialName] internal class AlarmOutPolarityDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.AlarmOutPolarity _obj; [DebuggerNonUserCode] public AlarmOutPolarityDebugTypeProxy(StateElement.AlarmOutPolarity obj) => _obj = obj; }
      [SpecialName] internal class ConstantCurrentModeDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.ConstantCurrentMode _obj; [DebuggerNonUserCode] public ConstantCurrentModeDebugTypeProxy(StateElement.ConstantCurrentMode obj) => _obj = obj; }
      [SpecialName] internal class DlsAngleStateDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.DlsAngleState _obj; [DebuggerNonUserCode] public DlsAngleStateDebugTypeProxy(StateElement.DlsAngleState obj) => _obj = obj; }
      [SpecialName] internal class PressurizationStateDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.PressurizationState _obj; [DebuggerNonUserCode] public PressurizationStateDebugTypeProxy(StateElement.PressurizationState obj) => _obj = obj; }
      /// <summary>
      /// Cuvette and NonDisposableCuvette are separate cases with separate proxies. One case's
      /// instance does not match the other proxy's constructor parameter.
      /// </summary>
      [SpecialName] internal class CuvetteDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.Cuvette _obj; [DebuggerNonUserCode] public CuvetteDebugTypeProxy(StateElement.Cuvette obj) => _obj = obj; }
      [SpecialName] internal class PressureLockedDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.PressureLocked _obj; [DebuggerNonUserCode] public PressureLockedDebugTypeProxy(StateElement.PressureLocked obj) => _obj = obj; }
      [SpecialName] internal class ElsDetectorSaturatedDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.ElsDetectorSaturated _obj; [DebuggerNonUserCode] public ElsDetectorSaturatedDebugTypeProxy(StateElement.ElsDetectorSaturated obj) => _obj = obj; }
      [SpecialName] internal class StageMovingDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.StageMoving _obj; [DebuggerNonUserCode] public StageMovingDebugTypeProxy(StateElement.StageMoving obj) => _obj = obj; }
      [SpecialName] internal class WellCountDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal StateElement.WellCount _obj; [DebuggerNonUserCode] public WellCountDebugTypeProxy(StateElement.WellCount obj) => _obj = obj; }
    }

  }

  public static partial class WorkflowTypes
  {
    internal abstract partial class CalculationResult<res, intermediateRes>
    {
      /// <summary>
      /// These proxies are nested in the generic CalculationResult&lt;res, intermediateRes&gt;, so
      /// each one is itself generic over res and intermediateRes. The debugger closes it with the
      /// type arguments of the result being viewed, and CalculationFinished in the constructor is
      /// the case of that same closed type.
      /// </summary>
      [SpecialName] internal class CalculationFinishedDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal CalculationFinished _obj; [DebuggerNonUserCode] public CalculationFinishedDebugTypeProxy(CalculationFinished obj) => _obj = obj; }
      /// <summary>
      /// The same applies here. IntermediateCalcFinished is the nested case of the enclosing closed
      /// CalculationResult, not one type shared across all type arguments.
      /// </summary>
      [SpecialName] internal class IntermediateCalcFinishedDebugTypeProxy { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal IntermediateCalcFinished _obj; [DebuggerNonUserCode] public IntermediateCalcFinishedDebugTypeProxy(IntermediateCalcFinished obj) => _obj = obj; }
    }
  }
}
