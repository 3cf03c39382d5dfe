/*
 * Applies one change message to an instrument state snapshot, and exposes parts of that snapshot
 * through explicit interface getters. Update switches on the message's integer Tag and casts the
 * message to the matching Change subclass. It reads that subclass's payload and returns Some of a
 * new InstState built from all 35 current fields, with exactly one argument swapped for the
 * payload; for the configuration case that argument is the result of Add. Update never assigns a
 * field, so the receiver keeps its values and a caller must hold on to the returned instance to
 * see the change. Tags with no matching field yield null, which is how F# represents None, and tag
 * 65 returns the same instance wrapped in Some.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class Nanostar2Def
    {
        internal sealed partial class InstState : IEquatable<InstState>, IStructuralEquatable, IComparable<InstState>, IComparable, IStructuralComparable, TORRETO.DynamoCore.Instrument.State.State.IVaporState, TORRETO.DynamoCore.Instrument.State.State.IOpticalFiberState, TORRETO.DynamoCore.Instrument.State.State.IConfigurationState, TORRETO.DynamoCore.Instrument.State.State.ISPModeSettingsState, TORRETO.DynamoCore.Instrument.State.State.INetworkState, TORRETO.DynamoCore.Instrument.State.State.IPowerButtonState, TORRETO.DynamoCore.Instrument.State.State.IControlState, TORRETO.DynamoCore.Instrument.State.State.ICuvetteState, TORRETO.DynamoCore.Instrument.State.State.IDoorState, TORRETO.DynamoCore.Instrument.State.State.ICorrelatorState, TORRETO.DynamoCore.Instrument.State.State.ITemperatureState, TORRETO.DynamoCore.Instrument.State.State.IAttenuationState, TORRETO.DynamoCore.Instrument.State.State.ILaserState, TORRETO.DynamoCore.Instrument.State.State.IStartupState, TORRETO.DynamoCore.Instrument.State.State.IState
        {
            /// <summary>
            /// Explicit IState.Update, so it is reachable only through an IState reference. It has
            /// three kinds of result. It returns Some(new InstState) when the tag names one of the
            /// 35 fields, Some(this) for tag 65, and None (null) for every other tag, including any
            /// below 0 or above 66 through default. Each of the 35 constructor arguments is
            /// replaced by exactly one case below. Adding a field therefore means adding a
            /// constructor parameter and passing it through, in the same position, in every return
            /// in this method.
            /// </summary>
            FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState> TORRETO.DynamoCore.Instrument.State.State.IState.Update(TORRETO.DynamoCore.Instrument.State.Messages.Change msg)
            {
                // Tag is the union case index of Change. Each case casts msg to the subclass for
                // its index, so a message whose Tag disagreed with its runtime type would fail
                // with InvalidCastException at the cast rather than fall through to another case.
                // Tag order does not follow constructor argument order. For example,
                // ConstantCurrentMode is tag 36 but fills the sixth argument. The position in each
                // return call, not the tag number, decides which field changes.
                switch (msg.Tag)
                {
                    case 0:  /* Starting */
                        {
                            // The runtime type is StartingUp, and the bool it carries sits in
                            // _starting; reading the payload needs the cast.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp)msg;
                            bool value = x._starting;
                            // The payload fills the first argument, and the other 34 are copied
                            // from this instance. For example, a state whose _startingUp is false,
                            // given a StartingUp message with _starting true, yields a state that
                            // is equal in every other field and has true in the first field.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(value, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 1:  /* StartupFailed */
                        {
                            // Same pattern as tag 0, with the payload read from _failed.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed)msg;
                            bool value = x._failed;
                            // The payload fills the second argument. No check ties it to the first
                            // field: a state can hold the first two flags both true or both false,
                            // depending on the messages received.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, value, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 2:  /* LaserEnabled */
                        {
                            // The payload bool sits in _enabled; several other message types below
                            // reuse that field name for their own flags.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled)msg;
                            bool value = x._enabled;
                            // The payload fills the third argument. No other laser field is
                            // touched, so a disabled laser keeps its stored power, dither and
                            // constant current values.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, value, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 3:  /* LaserPower */
                        {
                            // The payload is a double held in item.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower)msg;
                            double value = x.item;
                            // The payload fills the fourth argument and is stored as given,
                            // because no range, sign or NaN check is made here. For example,
                            // LaserPower with item 2.5 gives a state whose fourth field is 2.5 and
                            // whose other 34 fields equal this one's. The explicit
                            // ILaserState.Power getter later in this file reads laserPower.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, value, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 4:  /* LaserDitherEnabled */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled)msg;
                            bool value = x._enabled;
                            // The payload fills the fifth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, value, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 5:  /* AttenuationAutoState */
                        {
                            // Its local is declared with var; whatever type item has is passed
                            // straight to the constructor.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState)msg;
                            var value = x.item;
                            // The payload fills the seventh argument, not the sixth. Slot six
                            // belongs to the constant current flag, which is set only by tag 36.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, value, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 6:  /* AttenuationLevel */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel)msg;
                            double value = x.item;
                            // The double payload fills the eighth argument, with no bounds check
                            // against the four integer targets and thresholds that follow it.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, value, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 7:  /* AttenuationLowerTarget */
                        {
                            // The lower and upper attenuation targets and thresholds are four
                            // separate messages, tags 7 to 10, each carrying an int in item.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget)msg;
                            int value = x.item;
                            // The payload fills the ninth argument. Target and threshold are never
                            // compared with each other: a lower target of 10 and a lower threshold
                            // of 20 are both accepted, whichever message arrives first.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, value, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 8:  /* AttenuationLowerThreshold */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold)msg;
                            int value = x.item;
                            // The payload fills the tenth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, value, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 9:  /* AttenuationUpperTarget */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget)msg;
                            int value = x.item;
                            // The payload fills the eleventh argument. Nothing checks that the
                            // upper values exceed the lower ones; an upper target of 5 with a
                            // lower target of 10 is stored as is.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, value, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 10:  /* AttenuationUpperThreshold */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold)msg;
                            int value = x.item;
                            // The payload fills the twelfth argument, the last of the four integer
                            // attenuation values.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, value, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 11:  /* TemperatureTarget */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget)msg;
                            double value = x.item;
                            // The payload fills the thirteenth argument. The target is not clamped
                            // to the minimum and maximum temperature fields: a target of 80 is
                            // stored even when the maximum field holds 60, because Update compares
                            // nothing.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, value, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 12:  /* TemperatureRampRate */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate)msg;
                            double value = x.item;
                            // The payload fills the fourteenth argument, and zero or negative
                            // rates pass through unchanged.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, value, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 13:  /* TemperatureLocked */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked)msg;
                            bool value = x._locked;
                            // The bool payload is read from _locked and fills the fifteenth
                            // argument. It is set only by this message and is not derived from the
                            // target or the lock range.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, value, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 14:  /* MinimumTemperature */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature)msg;
                            double value = x.item;
                            // The payload fills the sixteenth argument. The minimum and maximum
                            // arrive as separate messages, so for a while a state can hold a
                            // minimum above the maximum, for example 50 and 40, until the other
                            // message arrives.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, value, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 15:  /* MaximumTemperature */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature)msg;
                            double value = x.item;
                            // The payload fills the seventeenth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, value, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 16:  /* TemperatureLockRange */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange)msg;
                            double value = x.item;
                            // The payload fills the eighteenth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, value, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 17:  /* CorrelatorIntegrationTime */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime)msg;
                            double value = x.item;
                            // The payload fills the nineteenth argument, with no check on its
                            // range.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, value, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 18:  /* DoorClosed */
                        {
                            // The payload field here is _closed.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed)msg;
                            bool value = x._closed;
                            // The payload fills the twentieth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, value, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    // Tag 19 falls between DoorClosed and PowerButtonReleased and has no field
                    // here, so it yields None (null) and this state is left as it is.
                    case 19:
                        return null;
                    case 20:  /* PowerButtonReleased */
                        {
                            // The payload bool sits in _released.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased)msg;
                            bool value = x._released;
                            // The payload fills the twenty-first argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, value, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 21:  /* CuvetteId */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId)msg;
                            var value = x.item;
                            // The payload fills the twenty-second argument. Its type is inferred
                            // from item and is not inspected here.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, value, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 22:  /* ControlClients */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients)msg;
                            var value = x.item;
                            // The payload fills the twenty-third argument as a whole value,
                            // replacing the previous one rather than merging with it, unlike the
                            // configuration case below.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, value, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 23:  /* IPAddress */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress)msg;
                            string value = x.item;
                            // The string payload fills the twenty-fourth argument. It is not
                            // parsed or format-checked here, so any string the message holds
                            // becomes the stored address.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, value, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 24:  /* SubnetMask */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask)msg;
                            string value = x.item;
                            // The payload fills the twenty-fifth argument. Like the address, it is
                            // kept as the message's string with no validation.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, value, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 25:  /* DHCPEnabled */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled)msg;
                            bool value = x._enabled;
                            // The payload fills the twenty-sixth argument. Turning it on does not
                            // clear the stored address, mask or port, which keep their last
                            // values.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, value, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 26:  /* Port */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.Port)msg;
                            int value = x.item;
                            // The int payload fills the twenty-seventh argument with no range
                            // check, so values such as 0 or 70000 are stored unchanged.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, value, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 27:  /* CollectionEnabled */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled)msg;
                            bool value = x._enabled;
                            // The payload fills the twenty-eighth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, value, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 28:  /* USBExportEnabled */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled)msg;
                            bool value = x._enabled;
                            // The payload fills the twenty-ninth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, value, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 29:  /* Configuration */
                        {
                            // This is the only message with two payload fields. The locals tag and
                            // cmd hold _daemon and _config respectively.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration)msg;
                            var tag = x._daemon;
                            var cmd = x._config;
                            // The message does not replace the thirtieth argument wholesale. That
                            // argument comes from calling Add on the current _configuration with
                            // tag and cmd, so the new value is derived from what this state
                            // already holds.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration.Add(tag, cmd), _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 30:  /* OpticalFiberSwitch */
                        {
                            // The payload type is inferred from item.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch)msg;
                            var value = x.item;
                            // The payload fills the thirty-first argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, value, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    // Tag 31 has no field here and yields None.
                    case 31:
                        return null;
                    case 32:  /* VaporSensitivityLevel */
                        {
                            // The payload is taken from item with an inferred type.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel)msg;
                            var value = x.item;
                            // The payload fills the thirty-second argument. It is stored
                            // independently of the vapor detected flag next to it.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, value, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    case 33:  /* VaporDetected */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected)msg;
                            bool value = x._detected;
                            // The bool read from _detected fills the thirty-third argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, value, _aaOverride, _fwCommunicationError));
                        }
                    // Tag 34 yields None, so the caller gets no replacement state.
                    case 34:
                        return null;
                    case 35:  /* AAOverride */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride)msg;
                            var value = x.item;
                            // The payload fills the thirty-fourth argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, value, _fwCommunicationError));
                        }
                    case 36:  /* ConstantCurrentMode */
                        {
                            // The payload field here is _constantCurrent.
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode)msg;
                            bool value = x._constantCurrent;
                            // The payload fills the sixth argument, right after the laser dither
                            // flag. Tag 36 is the one case whose argument position sits far from
                            // its tag number.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, value, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, _fwCommunicationError));
                        }
                    // Tags 37 through 59, all twenty-three of them, return None. A message with
                    // any of these tags produces no new state, even though the tags are listed
                    // explicitly.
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
                    // Tag 60 is the last tag that builds a new state.
                    case 60:  /* FwCommunicationError */
                        {
                            var x = (TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError)msg;
                            var value = x.item;
                            // The payload fills the thirty-fifth and final argument.
                            return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(new InstState(_startingUp, _startupFailed, _laserEnabled, _laserPower, _laserDitherEnabled, _constantCurrentMode, _attenuationAutoState, _attenuationLevel, _attenuationLowerTarget, _attenuationLowerThreshold, _attenuationUpperTarget, _attenuationUpperThreshold, _temperatureTarget, _temperatureRampRate, _temperatureLocked, _minimumTemperature, _maximumTemperature, _temperatureLockRange, _correlatorIntegrationTime, _doorClosed, _powerButtonReleased, _cuvetteId, _controlClients, _ipAddress, _subnetMask, _dhcpEnabled, _port, _collectionEnabled, _usbExportEnabled, _configuration, _opticalFiber, _vaporSensitivity, _vaporDetected, _aaOverride, value));
                        }
                    // Tags 61 through 64 yield None, like the range 37 to 59.
                    case 61:
                        return null;
                    case 62:
                        return null;
                    case 63:
                        return null;
                    case 64:
                        return null;
                    // Tag 65 differs from the None cases: the caller receives Some, but it wraps
                    // this same instance with every field unchanged. Because Update never assigns
                    // fields, handing back this is equivalent to returning an identical copy.
                    case 65:
                        return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some(this);
                    // Tag 66 is the highest tag listed explicitly, and it yields None.
                    case 66:
                        return null;
                    // Any tag outside 0 to 66, negative ones included, also yields None, so an
                    // unexpected tag never throws here.
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Explicit implementation, reachable only through an IStartupState reference. The
            /// expression body reads startingUp on every call, so nothing is cached.
            /// </summary>
            bool TORRETO.DynamoCore.Instrument.State.State.IStartupState.Starting => startingUp;

            /// <summary>
            /// Reads startupFailed each time; it is paired with Starting on the same interface.
            /// </summary>
            bool TORRETO.DynamoCore.Instrument.State.State.IStartupState.Failed => startupFailed;

            /// <summary>
            /// The first of four explicit ILaserState getters, which together read laserEnabled,
            /// laserPower, laserDitherEnabled and constantCurrentMode.
            /// </summary>
            bool TORRETO.DynamoCore.Instrument.State.State.ILaserState.Enabled => laserEnabled;

            /// <summary>
            /// Returns laserPower as a double, unchanged, with no rounding or unit conversion.
            /// </summary>
            double TORRETO.DynamoCore.Instrument.State.State.ILaserState.Power => laserPower;

            /// <summary>
            /// Reads laserDitherEnabled.
            /// </summary>
            bool TORRETO.DynamoCore.Instrument.State.State.ILaserState.DitherEnabled => laserDitherEnabled;

            /// <summary>
            /// The constant current flag is exposed on ILaserState, although Update sets it from
            /// tag 36 and places it sixth among the constructor arguments.
            /// </summary>
            bool TORRETO.DynamoCore.Instrument.State.State.ILaserState.ConstantCurrentMode => constantCurrentMode;

            /// <summary>
            /// The auto attenuation value is returned as the Messages.AutoAttenuationState type.
            /// </summary>
            TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.AutoAttenuationState => attenuationAutoState;

            /// <summary>
            /// Returns attenuationLevel as a double, the one non-integer value on this interface.
            /// </summary>
            double TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.Level => attenuationLevel;

            /// <summary>
            /// Returns attenuationLowerTarget as an int; no relation to the threshold is enforced
            /// when it is read.
            /// </summary>
            int TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.LowerTarget => attenuationLowerTarget;

            /// <summary>
            /// Returns attenuationLowerThreshold as an int, read directly each time it is called.
            /// </summary>
            int TORRETO.DynamoCore.Instrument.State.State.IAttenuationState.LowerThreshold => attenuationLowerThreshold;
        }
    }
}
