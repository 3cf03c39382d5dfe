/*
 * Applies one change message to an instrument state snapshot and exposes that snapshot through a
 * set of read-only state interfaces. Update switches on the message's integer tag and casts the
 * message to the matching case class. It reads that case's payload and builds a fresh InstState
 * that copies every other field from the current one; no field of the receiver is assigned. A tag
 * this state does not track yields null, which the F# option type reads as None, and one tag hands
 * back the current instance unchanged inside Some. The explicit interface properties at the end
 * return the stored fields, so callers read them only through one of those interfaces.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.DynamoCore.Instrument.Info
{
  internal static partial class WPRDef
  {
    internal sealed partial class InstState : IEquatable<InstState>, IStructuralEquatable, IComparable<InstState>, IComparable, IStructuralComparable, global::TORRETO.DynamoCore.Instrument.State.State.IStageState, global::TORRETO.DynamoCore.Instrument.State.State.IConfigurationState, global::TORRETO.DynamoCore.Instrument.State.State.ISPModeSettingsState, global::TORRETO.DynamoCore.Instrument.State.State.INetworkState, global::TORRETO.DynamoCore.Instrument.State.State.IControlState, global::TORRETO.DynamoCore.Instrument.State.State.IPowerButtonState, global::TORRETO.DynamoCore.Instrument.State.State.IMotorDoorState, global::TORRETO.DynamoCore.Instrument.State.State.IDoorState, global::TORRETO.DynamoCore.Instrument.State.State.ICorrelatorState, global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState, global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState, global::TORRETO.DynamoCore.Instrument.State.State.ILaserState, global::TORRETO.DynamoCore.Instrument.State.State.IState
    {
      /// <summary>
      /// Returns the next state for msg, or null when the message changes nothing held here. Every
      /// changing branch builds a new InstState from 33 positional constructor arguments: the one
      /// or two slots the message affects take the new value, and the rest are the current fields.
      /// The method never compares the new value with the old one. A message that repeats the
      /// current laser power, for example, still produces a distinct object wrapped in Some.
      /// </summary>
      FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState> global::TORRETO.DynamoCore.Instrument.State.State.IState.Update(global::TORRETO.DynamoCore.Instrument.State.Messages.Change msg)
      {int tag = msg.Tag;
        // Dispatch uses the tag alone. Each branch then casts msg to the case class for that tag,
        // so a tag and a class that disagreed would throw InvalidCastException at the cast rather
        // than read the wrong payload.
        switch (tag)
        {
          // Tags 0 and 1 touch no field of this state, so the method returns null, which F# treats
          // as None, meaning no new state.
          case 0: 
            return null;
          case 1: 
            return null;
          // Laser on/off fills only the first constructor slot from the message; the other 32
          // slots are the current fields.
          case 2: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled laserEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled)msg;
              bool enabled = laserEnabled._enabled;
              // Every constructor call below keeps this same positional order. Several
              // neighbouring slots share a type: four ints for the attenuation targets and
              // thresholds, a run of doubles for temperature, and many bools. A value placed one
              // slot off still compiles but lands in the wrong field.
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(enabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Laser power is a double copied as is into the second slot. No range check or rounding
          // happens here, so a negative value or NaN from the message is stored unchanged.
          case 3: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower laserPower = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower)msg;
              double item = laserPower.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, item, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Dither on/off replaces only the third slot; the laser's enabled flag and power carry
          // over untouched.
          case 4: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled laserDitherEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled)msg;
              bool enabled = laserDitherEnabled._enabled;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, enabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The auto attenuation state replaces the fifth slot. Constant-current mode sits in the
          // fourth slot just before it and changes only under tag 36.
          case 5: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState attenuationAutoState = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState)msg;
              global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState item = attenuationAutoState.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, item, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Attenuation level is a double placed in the sixth slot, again without any bounds
          // check.
          case 6: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel attenuationLevel = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel)msg;
              double item = attenuationLevel.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, item, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The four attenuation limits are separate ints in slots 7 to 10, each with its own tag.
          // They are never checked against each other. For example, a lower target of 120 on a
          // state whose lower threshold is 100 gives lowerTarget 120 and lowerThreshold still 100.
          case 7: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget attenuationLowerTarget = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget)msg;
              int item = attenuationLowerTarget.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, item, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Lower threshold goes to slot 8; the lower target in slot 7, just before it and of the
          // same int type, carries over.
          case 8: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold attenuationLowerThreshold = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold)msg;
              int item = attenuationLowerThreshold.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, item, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Upper target goes to slot 9, between the two lower values and the upper threshold.
          case 9: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget attenuationUpperTarget = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget)msg;
              int item = attenuationUpperTarget.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, item, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Upper threshold goes to slot 10, the last of the four int attenuation slots.
          case 10: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold attenuationUpperThreshold = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold)msg;
              int item = attenuationUpperThreshold.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, item, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The temperature target goes to slot 11 and is not clamped to the minimum and maximum
          // held in the same state. With a maximum of 60.0, a target of 80.0 is still stored as
          // 80.0.
          case 11: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget temperatureTarget = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget)msg;
              double item = temperatureTarget.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, item, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Ramp rate is slot 12, the double right after the target; swapping these two arguments
          // would still compile.
          case 12: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate temperatureRampRate = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate)msg;
              double item = temperatureRampRate.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, item, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The locked flag comes from the message's _locked field into slot 13. It is not derived
          // from the target or the lock range.
          case 13: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked temperatureLocked = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked)msg;
              bool locked = temperatureLocked._locked;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, locked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Minimum temperature updates slot 14 on its own. No ordering against the maximum is
          // enforced here, so a minimum above the current maximum is kept as sent.
          case 14: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature minimumTemperature = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature)msg;
              double item = minimumTemperature.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, item, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Maximum temperature updates slot 15, independently of the minimum in slot 14.
          case 15: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature maximumTemperature = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature)msg;
              double item = maximumTemperature.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, item, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Lock range is slot 16, the last of the six temperature-related doubles.
          case 16: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange temperatureLockRange = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange)msg;
              double item = temperatureLockRange.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, item, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Correlator integration time fills slot 17, the final double before the door-related
          // slots.
          case 17: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime correlatorIntegrationTime = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime)msg;
              double item = correlatorIntegrationTime.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, item, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Tag 18 changes nothing held here and returns null.
          case 18: 
            return null;
          // The motor door message is the one case that updates two fields. It stores the motor
          // door value and recomputes the door-closed flag from it, instead of reading a closed
          // flag from the message.
          case 19: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState motorDoorState = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState)msg;
              global::TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState item = motorDoorState.item;
              // The current values are first copied into locals in constructor order. The result
              // equals passing the fields directly, as the other branches do.
              bool item_ = _laserEnabled;
              double item_2 = _laserPower;
              bool item_3 = _laserDitherEnabled;
              bool item_4 = _constantCurrentMode;
              global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState item_5 = _autoAttenuationState;
              double item_6 = _attenuationLevel;
              int item_7 = _lowerTarget;
              int item_8 = _lowerThreshold;
              int item_9 = _upperTarget;
              int item_10 = _upperThreshold;
              double item_11 = _temperatureTarget;
              double item_12 = _rampRate;
              bool item_13 = _temperatureLocked;
              double item_14 = _minimumTemperature;
              double item_15 = _maximumTemperature;
              double item_16 = _lockRange;
              double item_17 = _integrationTime;
              // Slot 18 receives the motor door value exactly as the message carries it.
              global::TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState item_18 = item;
              // The door-closed flag for slot 19 depends only on the motor door value's own case
              // tag, not on the previous doorClosed.
              int tag_motorDoorState = item.Tag;
              bool item_19var;
              // Only tag 0 counts as closed. A value with tag 0 yields doorClosed true, and tag 1
              // or any other tag yields false, even if the old state said closed.
              switch (tag_motorDoorState)
              {
                case 0: 
                  {
                    item_19var = true;
                  }
                  break;
                // Every other motor door case, present or added later, falls here and reports the
                // door as not closed.
                default: 
                  {
                    item_19var = false;
                  }
                  break;
              }
              bool item_19 = item_19var;
              // After the 19 locals, the remaining 14 arguments come straight from the fields.
              // Power button, control clients, network, configuration, plate and camera values
              // therefore carry over unchanged.
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(item_, item_2, item_3, item_4, item_5, item_6, item_7, item_8, item_9, item_10, item_11, item_12, item_13, item_14, item_15, item_16, item_17, item_18, item_19, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Power button release comes from the message's _released field into slot 20.
          case 20: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased powerButtonReleased = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased)msg;
              bool released = powerButtonReleased._released;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, released, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Tag 21 changes nothing held here and returns null.
          case 21: 
            return null;
          // Control clients replace the whole array in slot 21 rather than merging with the
          // current clients.
          case 22: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients controlClients = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients)msg;
              // The array is taken by reference and no copy is made here. Writes made later into
              // that same array show through this state's ControlClients, and a null array would
              // be stored as null.
              global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] item = controlClients.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, item, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The IP address string goes into slot 22 without parsing or validation, so any text the
          // message carries is kept verbatim.
          case 23: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress ipAddress = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress)msg;
              string item = ipAddress.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, item, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The subnet mask string fills slot 23, right after the address and of the same type, so
          // the two are easy to swap by mistake.
          case 24: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask subnetMask = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask)msg;
              string item = subnetMask.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, item, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The DHCP flag in slot 24 changes alone. Turning it on or off here does not clear or
          // alter the stored address, mask or port.
          case 25: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled dHCPEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled)msg;
              bool enabled = dHCPEnabled._enabled;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, enabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Port is an int in slot 25 with no range check, so 0, a negative number or a value
          // above 65535 is stored as sent.
          case 26: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port port = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port)msg;
              int item = port.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, item, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The collection flag, from the message's _enabled field, goes to slot 26.
          case 27: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled collectionEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled)msg;
              bool enabled = collectionEnabled._enabled;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, enabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // The USB export flag goes to slot 27, just after the collection flag and also a bool.
          case 28: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled uSBExportEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled)msg;
              bool enabled = uSBExportEnabled._enabled;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, enabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // A configuration message names a daemon type and its config. The pair is added to the
          // configurations collection instead of replacing the collection.
          case 29: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration configuration = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration)msg;
              // The daemon acts as the key and the config as its value in the Add call below.
              global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType item = configuration._daemon;
              global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig item_ = configuration._config;
              // The value returned by Add, not _configurations itself, becomes slot 28, so Add has
              // to return the updated collection for this state to see the change.
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations.Add(item, item_), _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Tags 30 through 34 change nothing held here and return null.
          case 30: 
            return null;
          case 31: 
            return null;
          case 32: 
            return null;
          case 33: 
            return null;
          case 34: 
            return null;
          // The auto attenuation override fills slot 29, apart from the other attenuation slots
          // near the start of the argument list.
          case 35: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride aAOverride = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride)msg;
              global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride item = aAOverride.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, item, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Constant-current mode, read from _constantCurrent, goes back near the front into slot
          // 4, next to the other laser fields.
          case 36: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode constantCurrentMode = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode)msg;
              bool constantCurrent = constantCurrentMode._constantCurrent;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, constantCurrent, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Tags 37 through 61 all return null; none of them alters any field of this state.
          case 37: 
            return null;
          case 38: 
            return null;
          case 39: 
            return null;
          case 40: 
            return null;
          case 41: 
            return null;
          case 42: 
            return null;
          case 43: 
            return null;
          case 44: 
            return null;
          case 45: 
            return null;
          case 46: 
            return null;
          case 47: 
            return null;
          case 48: 
            return null;
          case 49: 
            return null;
          case 50: 
            return null;
          case 51: 
            return null;
          case 52: 
            return null;
          case 53: 
            return null;
          case 54: 
            return null;
          case 55: 
            return null;
          case 56: 
            return null;
          case 57: 
            return null;
          case 58: 
            return null;
          case 59: 
            return null;
          case 60: 
            return null;
          case 61: 
            return null;
          // Well position fills slot 31.
          case 62: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition wellPosition = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition)msg;
              global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition item = wellPosition.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, item, _stageMoving, _cameraPosition));
            }
          // Well count fills slot 30, before well position in the constructor even though its tag,
          // 63, comes after well position's 62.
          case 63: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount wellCount = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount)msg;
              global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item = wellCount.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, item, _wellPosition, _stageMoving, _cameraPosition));
            }
          // Stage moving is read from the message's item field, not an underscored field like the
          // other bool messages, and goes to slot 32.
          case 64: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving stageMoving = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving)msg;
              bool moving = stageMoving.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, moving, _cameraPosition));
            }
          // Tag 65 returns Some of the current instance rather than null. The caller does get a
          // state back, but it is this very object with every field as it was.
          case 65: 
            return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(this);
          // Camera position is slot 33, the last. It has the same WellPosition type as slot 31, so
          // swapping the two would compile.
          case 66: 
            {global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition cameraPosition = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition)msg;
              global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition item = cameraPosition.item;
              return FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new global::TORRETO.DynamoCore.Instrument.Info.WPRDef.InstState(_laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _autoAttenuationState, _attenuationLevel, _lowerTarget, _lowerThreshold, _upperTarget, _upperThreshold, _temperatureTarget, _rampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _lockRange, _integrationTime, _motorDoorState, _doorClosed, _powerButtonReleased, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configurations, _aaOverride, _wellCount, _wellPosition, _stageMoving, item));
            }
          // Any tag outside the cases listed, including any above 66, returns null just like the
          // untracked tags.
          default: 
            return null;
        }
      }
      /// <summary>
      /// Each property below is an explicit interface implementation. It is reachable only through
      /// the named interface, not through an InstState reference, and returns its field with no
      /// computation.
      /// </summary>
      bool global::TORRETO.DynamoCore.Instrument.State.State.ILaserState.Enabled => _laserEnabled;

      /// <summary>
      /// Power returns the last value tag 3 stored, including any out-of-range value passed through
      /// unchecked.
      /// </summary>
      double global::TORRETO.DynamoCore.Instrument.State.State.ILaserState.Power => _laserPower;

      bool global::TORRETO.DynamoCore.Instrument.State.State.ILaserState.DitherEnabled => _laserDitherEnabled;

      /// <summary>
      /// Constant-current mode is exposed under the laser interface, matching its place among the
      /// laser slots in the constructor.
      /// </summary>
      bool global::TORRETO.DynamoCore.Instrument.State.State.ILaserState.ConstantCurrentMode => _constantCurrentMode;

      /// <summary>
      /// The attenuation properties expose slots 5 to 10 as stored, with no cross-check between
      /// targets and thresholds.
      /// </summary>
      global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.AutoAttenuationState => _autoAttenuationState;

      double global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.Level => _attenuationLevel;

      int global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.LowerTarget => _lowerTarget;

      int global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.LowerThreshold => _lowerThreshold;

      int global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.UpperTarget => _upperTarget;

      int global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.UpperThreshold => _upperThreshold;

      /// <summary>
      /// AAOverride belongs to the attenuation interface even though tag 35, not the attenuation
      /// tags 5 to 10, sets it.
      /// </summary>
      global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride global::TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.AAOverride => _aaOverride;

      /// <summary>
      /// Temperature properties return stored values without comparison. Locked is whatever tag 13
      /// last set; it is not recomputed from Target and LockRange.
      /// </summary>
      double global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Target => _temperatureTarget;

      double global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.RampRate => _rampRate;

      bool global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Locked => _temperatureLocked;

      /// <summary>
      /// Minimum and Maximum can report a minimum above the maximum if the messages set them that
      /// way, since Update enforces no order.
      /// </summary>
      double global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Minimum => _minimumTemperature;

      double global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.Maximum => _maximumTemperature;

      double global::TORRETO.DynamoCore.Instrument.State.State.ITemperatureState.LockRange => _lockRange;

      /// <summary>
      /// Integration time reports slot 17, which only tag 17 changes.
      /// </summary>
      double global::TORRETO.DynamoCore.Instrument.State.State.ICorrelatorState.IntegrationTime => _integrationTime;

      /// <summary>
      /// Closed reports the flag that tag 19 recomputes from the motor door value's tag. No tag in
      /// Update sets it directly.
      /// </summary>
      bool global::TORRETO.DynamoCore.Instrument.State.State.IDoorState.Closed => _doorClosed;

      /// <summary>
      /// MotorDoorState is the exact value from the last tag 19 message; Closed is derived from it.
      /// </summary>
      global::TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState global::TORRETO.DynamoCore.Instrument.State.State.IMotorDoorState.MotorDoorState => _motorDoorState;

      /// <summary>
      /// Power button state reflects tag 20 only.
      /// </summary>
      bool global::TORRETO.DynamoCore.Instrument.State.State.IPowerButtonState.PowerButtonReleased => _powerButtonReleased;

      /// <summary>
      /// Returns the stored array reference itself, so a caller writing into it changes what this
      /// state and any state sharing that array report.
      /// </summary>
      global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] global::TORRETO.DynamoCore.Instrument.State.State.IControlState.ControlClients => _controlClients;

      /// <summary>
      /// The network interface exposes the address and mask strings exactly as the tag 23 and 24
      /// messages supplied them.
      /// </summary>
      string global::TORRETO.DynamoCore.Instrument.State.State.INetworkState.IPAddress => _ipAddress;

      /// <summary>
      /// The subnet mask comes back unparsed, in whatever text form it was stored.
      /// </summary>
      string global::TORRETO.DynamoCore.Instrument.State.State.INetworkState.SubnetMask => _subnetMask;
    }
  }
}
