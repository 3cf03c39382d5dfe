/*
 * Defines debugger views for the cases of the Messages.Change type, one small proxy class per
 * case, from the power button and network settings through daemon configuration, vapor detection,
 * leaks and the pump. Each proxy receives a case instance in its constructor and keeps it in _obj.
 * Its getters read that instance's fields when they are accessed, so the view shows current
 * values. The proxies only read; none of them validates, converts or writes back to a message.
 * Reference payloads such as arrays are returned as the same objects, not copies.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change : IEquatable<Messages.Change>, IStructuralEquatable, IComparable<Messages.Change>, IComparable, IStructuralComparable
        {
            internal partial class PowerButtonReleasedDebugTypeProxy {
                /// <summary>
                /// The constructor only stores the reference and does not check for null; a null
                /// case compiles fine, but the getter then throws NullReferenceException when it is
                /// read.
                /// </summary>
                public PowerButtonReleasedDebugTypeProxy(Messages.Change.PowerButtonReleased obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Exposes the case's _released field under the name without the underscore, the
                /// naming pattern every boolean proxy below follows.
                /// </summary>
                public bool released {
                    get { return _obj._released; }
                }
            }

            internal class CuvetteIdDebugTypeProxy {
                /// <summary>
                /// Holds the case being viewed; it is internal rather than private, so other code
                /// in the assembly can reach the wrapped case directly.
                /// </summary>
                internal Messages.Change.CuvetteId _obj;

                public CuvetteIdDebugTypeProxy(Messages.Change.CuvetteId obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Returns the cuvette payload of type CuvetteId.yz exactly as stored; the proxy
                /// does not interpret it.
                /// </summary>
                public TORRETO.DynamoCore.Instrument.State.CuvetteId.yz Item {
                    get { return _obj.item; }
                }
            }

            internal class ControlClientsDebugTypeProxy {
                internal Messages.Change.ControlClients _obj;

                public ControlClientsDebugTypeProxy(Messages.Change.ControlClients obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Returns the array field itself, so the debugger shows the live array, and any
                /// element change made through it changes the message.
                /// </summary>
                public TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] Item {
                    get { return _obj.item; }
                }
            }

            internal class IPAddressDebugTypeProxy {
                internal Messages.Change.IPAddress _obj;

                public IPAddressDebugTypeProxy(Messages.Change.IPAddress obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The address is stored as a string, and the view shows that text unparsed,
                /// including an empty or malformed value.
                /// </summary>
                public string Item {
                    get { return _obj.item; }
                }
            }

            internal class SubnetMaskDebugTypeProxy {
                internal Messages.Change.SubnetMask _obj;

                public SubnetMaskDebugTypeProxy(Messages.Change.SubnetMask obj) {
                    _obj = obj;
                }

                /// <summary>
                /// As with IPAddress, the mask text is shown as stored and is not checked for a
                /// valid form.
                /// </summary>
                public string Item {
                    get { return _obj.item; }
                }
            }

            internal class DHCPEnabledDebugTypeProxy {
                internal Messages.Change.DHCPEnabled _obj;

                public DHCPEnabledDebugTypeProxy(Messages.Change.DHCPEnabled obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Unlike IPAddress and SubnetMask, whose payload is a single item, this case names
                /// its field, so the view shows enabled instead of Item.
                /// </summary>
                public bool enabled {
                    get { return _obj._enabled; }
                }
            }

            internal class PortDebugTypeProxy {
                internal Messages.Change.Port _obj;

                public PortDebugTypeProxy(Messages.Change.Port obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The port is a plain int passed through unchecked, so values outside 0 to 65535
                /// display as they are.
                /// </summary>
                public int Item {
                    get { return _obj.item; }
                }
            }

            internal class CollectionEnabledDebugTypeProxy {
                internal Messages.Change.CollectionEnabled _obj;

                public CollectionEnabledDebugTypeProxy(Messages.Change.CollectionEnabled obj) {
                    _obj = obj;
                }

                public bool enabled {
                    get { return _obj._enabled; }
                }
            }

            internal class USBExportEnabledDebugTypeProxy {
                internal Messages.Change.USBExportEnabled _obj;

                public USBExportEnabledDebugTypeProxy(Messages.Change.USBExportEnabled obj) {
                    _obj = obj;
                }

                public bool enabled {
                    get { return _obj._enabled; }
                }
            }

            internal class ConfigurationDebugTypeProxy {
                internal Messages.Change.Configuration _obj;

                public ConfigurationDebugTypeProxy(Messages.Change.Configuration obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Configuration is the only case here with two fields; its proxy exposes both, the
                /// daemon the change targets and the config for it.
                /// </summary>
                public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon {
                    get { return _obj._daemon; }
                }

                /// <summary>
                /// The config object is returned by reference, the same instance the message holds.
                /// </summary>
                public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig config {
                    get { return _obj._config; }
                }
            }

            internal class OpticalFiberSwitchDebugTypeProxy {
                internal Messages.Change.OpticalFiberSwitch _obj;

                public OpticalFiberSwitchDebugTypeProxy(Messages.Change.OpticalFiberSwitch obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Shows the fiber switch state enum-like value as carried by the message.
                /// </summary>
                public TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState Item {
                    get { return _obj.item; }
                }
            }

            internal class AlarmOutSwitchStateDebugTypeProxy {
                internal Messages.Change.AlarmOutSwitchState _obj;

                public AlarmOutSwitchStateDebugTypeProxy(Messages.Change.AlarmOutSwitchState obj) {
                    _obj = obj;
                }

                public TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState Item {
                    get { return _obj.item; }
                }
            }

            internal class VaporSensitivityLevelDebugTypeProxy {
                internal Messages.Change.VaporSensitivityLevel _obj;

                public VaporSensitivityLevelDebugTypeProxy(Messages.Change.VaporSensitivityLevel obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The sensitivity value is returned unchanged; the proxy does not map or
                /// range-check levels.
                /// </summary>
                public TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity Item {
                    get { return _obj.item; }
                }
            }

            internal class VaporDetectedDebugTypeProxy {
                internal Messages.Change.VaporDetected _obj;

                public VaporDetectedDebugTypeProxy(Messages.Change.VaporDetected obj) {
                    _obj = obj;
                }

                /// <summary>
                /// VaporDetected is a separate case from VaporSensitivityLevel: this one carries
                /// only a flag and no level.
                /// </summary>
                public bool detected {
                    get { return _obj._detected; }
                }
            }

            internal class IdleModeAllowedDebugTypeProxy {
                internal Messages.Change.IdleModeAllowed _obj;

                public IdleModeAllowedDebugTypeProxy(Messages.Change.IdleModeAllowed obj) {
                    _obj = obj;
                }

                public bool allowed {
                    get { return _obj._allowed; }
                }
            }

            internal class AAOverrideDebugTypeProxy {
                internal Messages.Change.AAOverride _obj;

                public AAOverrideDebugTypeProxy(Messages.Change.AAOverride obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The override payload is a DaemonTypes value passed through as stored.
                /// </summary>
                public TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride Item {
                    get { return _obj.item; }
                }
            }

            internal class ConstantCurrentModeDebugTypeProxy {
                internal Messages.Change.ConstantCurrentMode _obj;

                public ConstantCurrentModeDebugTypeProxy(Messages.Change.ConstantCurrentMode obj) {
                    _obj = obj;
                }

                public bool constantCurrent {
                    get { return _obj._constantCurrent; }
                }
            }

            internal class LeakDebugTypeProxy {
                internal Messages.Change.Leak _obj;

                public LeakDebugTypeProxy(Messages.Change.Leak obj) {
                    _obj = obj;
                }

                /// <summary>
                /// The payload is an F# option, so a leak change can carry no LeaksDetected value;
                /// in the F# core library the None option is represented as null, so the debugger
                /// may show null for it.
                /// </summary>
                public FSharpOption<TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected> Item {
                    get { return _obj.item; }
                }
            }

            internal class CometDebugTypeProxy {
                internal Messages.Change.Comet _obj;

                public CometDebugTypeProxy(Messages.Change.Comet obj) {
                    _obj = obj;
                }

                /// <summary>
                /// This Item is the Messages.Comet type, not the Change.Comet case that wraps it.
                /// </summary>
                public TORRETO.DynamoCore.Instrument.State.Messages.Comet Item {
                    get { return _obj.item; }
                }
            }

            internal class PumpConnectedDebugTypeProxy {
                internal Messages.Change.PumpConnected _obj;

                public PumpConnectedDebugTypeProxy(Messages.Change.PumpConnected obj) {
                    _obj = obj;
                }

                /// <summary>
                /// PumpConnected and PumpInitialized are separate cases, so the debugger can show
                /// each pump flag change on its own.
                /// </summary>
                public bool connected {
                    get { return _obj._connected; }
                }
            }

            internal class PumpInitializedDebugTypeProxy {
                internal Messages.Change.PumpInitialized _obj;

                public PumpInitializedDebugTypeProxy(Messages.Change.PumpInitialized obj) {
                    _obj = obj;
                }

                public bool initialized {
                    get { return _obj._initialized; }
                }
            }

            internal class PumpPowerDebugTypeProxy {
                internal Messages.Change.PumpPower _obj;

                public PumpPowerDebugTypeProxy(Messages.Change.PumpPower obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Shows the pump power state from DaemonTypes, unlike the plain booleans of the
                /// two pump cases above.
                /// </summary>
                public TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState Item {
                    get { return _obj.item; }
                }
            }

            internal class FlowRatiosDebugTypeProxy {
                internal Messages.Change.FlowRatios _obj;

                public FlowRatiosDebugTypeProxy(Messages.Change.FlowRatios obj) {
                    _obj = obj;
                }

                /// <summary>
                /// Returns the ratios array by reference, with no check on its length, on its sum
                /// or on NaN entries; an empty array displays as empty.
                /// </summary>
                public double[] Item {
                    get { return _obj.item; }
                }
            }

            internal partial class FlowRateDebugTypeProxy {
                /// <summary>
                /// Holds the FlowRate case that this proxy reads from, the same role _obj plays in
                /// the sibling proxies.
                /// </summary>
                internal Messages.Change.FlowRate _obj;
            }
        }
    }
}
