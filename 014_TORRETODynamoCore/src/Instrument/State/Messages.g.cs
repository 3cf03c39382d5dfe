namespace TORRETO.DynamoCore.Instrument.State
{
  public static partial class Messages
  {
    public abstract partial class Change : global::System.IEquatable<Change>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Change>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;

          switch (Tag) 
          {
            case 1:
            {
              Change.StartupFailed fail = (Change.StartupFailed)this;
              num = 1;
              num = -1640531527 + (((fail._failed ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 2:
            {
              Change.LaserEnabled enabled = (Change.LaserEnabled)this;
              num = 2;
              num = -1640531527 + (((enabled._enabled ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 3:
            {
              Change.LaserPower power = (Change.LaserPower)this;
              num = 3;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, power.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 4:
            {
              Change.LaserDitherEnabled enabled2 = (Change.LaserDitherEnabled)this;
              num = 4;
              num = -1640531527 + (((enabled2._enabled ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 5:
            {
              Change.AttenuationAutoState state = (Change.AttenuationAutoState)this;
              num = 5;
              num = -1640531527 + (state.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 6:
            {
              Change.AttenuationLevel level = (Change.AttenuationLevel)this;
              num = 6;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, level.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 7:
            {
              Change.AttenuationLowerTarget target = (Change.AttenuationLowerTarget)this;
              num = 7;
              num = -1640531527 + (target.item + ((num << 6) + (num >> 2)));
              return num;
            }
            case 8:
            {
              Change.AttenuationLowerThreshold threshold = (Change.AttenuationLowerThreshold)this;
              num = 8;
              num = -1640531527 + (threshold.item + ((num << 6) + (num >> 2)));
              return num;
            }
            case 9:
            {
              Change.AttenuationUpperTarget target2 = (Change.AttenuationUpperTarget)this;
              num = 9;
              num = -1640531527 + (target2.item + ((num << 6) + (num >> 2)));
              return num;
            }
            case 10:
            {
              Change.AttenuationUpperThreshold threshold2 = (Change.AttenuationUpperThreshold)this;
              num = 10;
              num = -1640531527 + (threshold2.item + ((num << 6) + (num >> 2)));
              return num;
            }
            case 11:
            {
              Change.TemperatureTarget target3 = (Change.TemperatureTarget)this;
              num = 11;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, target3.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 12:
            {
              Change.TemperatureRampRate rate = (Change.TemperatureRampRate)this;
              num = 12;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, rate.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 13:
            {
              Change.TemperatureLocked locked = (Change.TemperatureLocked)this;
              num = 13;
              num = -1640531527 + (((locked._locked ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 14:
            {
              Change.MinimumTemperature temperature = (Change.MinimumTemperature)this;
              num = 14;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, temperature.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 15:
            {
              Change.MaximumTemperature temperature2 = (Change.MaximumTemperature)this;
              num = 15;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, temperature2.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 16:
            {
              Change.TemperatureLockRange range = (Change.TemperatureLockRange)this;
              num = 16;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, range.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 17:
            {
              Change.CorrelatorIntegrationTime time = (Change.CorrelatorIntegrationTime)this;
              num = 17;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, time.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 18:
            {
              Change.DoorClosed closed = (Change.DoorClosed)this;
              num = 18;
              num = -1640531527 + (((closed._closed ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 19:
            {
              Change.PowerButtonReleased released = (Change.PowerButtonReleased)this;
              num = 19;
              num = -1640531527 + (((released._released ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 20:
            {
              Change.CuvetteId id = (Change.CuvetteId)this;
              num = 20;
              num = -1640531527 + (id.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 21:
            {
              Change.ControlClients clients = (Change.ControlClients)this;
              num = 21;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, clients.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 22:
            {
              Change.IPAddress address = (Change.IPAddress)this;
              num = 22;
              var hash = -1640531527;
              var x = address.item;
              int y;
              if (x != null)
              {
                y = x.GetHashCode();
              }
              else
              {
                y = 0;
              }
              num = hash + (y + ((num << 6) + (num >> 2)));
              return num;
            }
            case 23:
            {
              Change.SubnetMask mask = (Change.SubnetMask)this;
              num = 23;
              var hash2 = -1640531527;
              var x2 = mask.item;
              int y2;
              if (x2 != null)
              {
                y2 = x2.GetHashCode();
              }
              else
              {
                y2 = 0;
              }
              num = hash2 + (y2 + ((num << 6) + (num >> 2)));
              return num;
            }
            case 24:
            {
              Change.DHCPEnabled enabled3 = (Change.DHCPEnabled)this;
              num = 24;
              num = -1640531527 + (((enabled3._enabled ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 25:
            {
              Change.Port port = (Change.Port)this;
              num = 25;
              num = -1640531527 + (port.item + ((num << 6) + (num >> 2)));
              return num;
            }
            case 26:
            {
              Change.CollectionEnabled enabled4 = (Change.CollectionEnabled)this;
              num = 26;
              num = -1640531527 + (((enabled4._enabled ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 27:
            {
              Change.USBExportEnabled enabled5 = (Change.USBExportEnabled)this;
              num = 27;
              num = -1640531527 + (((enabled5._enabled ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 28:
            {
              Change.Configuration configuration = (Change.Configuration)this;
              num = 28;
              num = -1640531527 + (configuration._config.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              num = -1640531527 + (configuration._daemon.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 29:
            {
              Change.OpticalFiberSwitch state2 = (Change.OpticalFiberSwitch)this;
              num = 29;
              num = -1640531527 + (state2.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 30:
            {
              Change.AlarmOutSwitchState state3 = (Change.AlarmOutSwitchState)this;
              num = 30;
              num = -1640531527 + (state3.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 31:
            {
              Change.VaporSensitivityLevel level2 = (Change.VaporSensitivityLevel)this;
              num = 31;
              num = -1640531527 + (level2.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 32:
            {
              Change.VaporDetected detected = (Change.VaporDetected)this;
              num = 32;
              num = -1640531527 + (((detected._detected ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 33:
            {
              Change.IdleModeAllowed allowed = (Change.IdleModeAllowed)this;
              num = 33;
              num = -1640531527 + (((allowed._allowed ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 34:
            {
              Change.AAOverride state4 = (Change.AAOverride)this;
              num = 34;
              num = -1640531527 + (state4.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 35:
            {
              Change.ConstantCurrentMode constantCurrent = (Change.ConstantCurrentMode)this;
              num = 35;
              num = -1640531527 + (((constantCurrent._constantCurrent ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 36:
            {
              Change.Leak leak = (Change.Leak)this;
              num = 36;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<Messages.LeaksDetected>>(comp, leak.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 37:
            {
              Change.Comet comet = (Change.Comet)this;
              num = 37;
              num = -1640531527 + (comet.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 38:
            {
              Change.PumpConnected connected = (Change.PumpConnected)this;
              num = 38;
              num = -1640531527 + (((connected._connected ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 39:
            {
              Change.PumpInitialized initialized = (Change.PumpInitialized)this;
              num = 39;
              num = -1640531527 + (((initialized._initialized ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 40:
            {
              Change.PumpPower power2 = (Change.PumpPower)this;
              num = 40;
              num = -1640531527 + (((int)power2.item + ((num << 6) + (num >> 2))));
              return num;
            }
            case 41:
            {
              Change.FlowRatios ratios = (Change.FlowRatios)this;
              num = 41;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, ratios.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 42:
            {
              Change.FlowRate rate2 = (Change.FlowRate)this;
              num = 42;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, rate2.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 43:
            {
              Change.HighPressureLimit limit = (Change.HighPressureLimit)this;
              num = 43;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, limit.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 44:
            {
              Change.LowPressureLimit limit2 = (Change.LowPressureLimit)this;
              num = 44;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, limit2.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 45:
            {
              Change.DlsAngleSwitch state5 = (Change.DlsAngleSwitch)this;
              num = 45;
              num = -1640531527 + (state5.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 46:
            {
              Change.ElectrodeDistance distance = (Change.ElectrodeDistance)this;
              num = 46;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, distance.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 47:
            {
              Change.ElectrodeArea area = (Change.ElectrodeArea)this;
              num = 47;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, area.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 48:
            {
              Change.ElsPhaseFactor factor = (Change.ElsPhaseFactor)this;
              num = 48;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, factor.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 49:
            {
              Change.PressurizationState state6 = (Change.PressurizationState)this;
              num = 49;
              num = -1640531527 + (state6.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 50:
            {
              Change.PressurizationHardwarePresent present = (Change.PressurizationHardwarePresent)this;
              num = 50;
              num = -1640531527 + (((present.item ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 51:
            {
              Change.PressurizationDuration duration = (Change.PressurizationDuration)this;
              num = 51;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, duration.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 52:
            {
              Change.EquilibrationDuration duration2 = (Change.EquilibrationDuration)this;
              num = 52;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, duration2.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 53:
            {
              Change.LeakCheckDuration duration3 = (Change.LeakCheckDuration)this;
              num = 53;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, duration3.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 54:
            {
              Change.PressureDropThreshold threshold3 = (Change.PressureDropThreshold)this;
              num = 54;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, threshold3.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 55:
            {
              Change.HiResBias bias = (Change.HiResBias)this;
              num = 55;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, bias.item) + ((num << 6) + (num >> 2)));
              return num;
            }
            case 56:
            {
              Change.PressureLocked locked2 = (Change.PressureLocked)this;
              num = 56;
              num = -1640531527 + (((locked2._locked ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 57:
            {
              Change.AutoInjectionCount count = (Change.AutoInjectionCount)this;
              num = 57;
              num = -1640531527 + (count.item + ((num << 6) + (num >> 2)));
              return num;
            }
            case 58:
            {
              Change.ElsDetectorSaturated saturated = (Change.ElsDetectorSaturated)this;
              num = 58;
              num = -1640531527 + (((saturated.item ? 1 : 0) + ((num << 6) + (num >> 2))));
              return num;
            }
            case 59:
            {
              Change.FwCommunicationError error = (Change.FwCommunicationError)this;
              num = 59;
              num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<string>>(comp, error.item) + ((num << 6) + (num >> 2)));
              return num;
            }
          }

          Change.StartingUp start = (Change.StartingUp)this;
          num = 0;
          num = -1640531527 + (((start._starting ? 1 : 0) + ((num << 6) + (num >> 2))));
          return num;
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
    }
  }
}
