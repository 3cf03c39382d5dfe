/*
 * Defines the cases of a union-style Change message, where each nested sealed class is one kind of
 * instrument state change carrying exactly one value. Every constructor hands the Change base
 * constructor the InstrumentStateMachineTypeTag member named after its own class, then stores the
 * payload in a readonly field that a getter also exposes. No constructor validates or converts its
 * argument, so values arrive exactly as the sender built them. Because every field is readonly and
 * set only in the constructor, a case instance cannot be repointed at another value after
 * creation.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change:IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Carries a flow rate as a double; the constructor accepts any double, including
            /// negative values, NaN or infinity.
            /// </summary>
            public sealed class FlowRate:Change
            {
                public readonly double item;
                /// <summary>
                /// The tag passed to the base must match this case; a new case copied from this one
                /// that kept FlowRate here would be indistinguishable from FlowRate by tag.
                /// </summary>
                public FlowRate(double item):base(InstrumentStateMachineTypeTag.FlowRate)
                {
                    this.item = item;
                }
                
                /// <summary>
                /// Item returns the same value as the public field item, so callers may read either
                /// one.
                /// </summary>
                public double Item => item;
            }
            
            public sealed class HighPressureLimit:Change
            {
                public readonly double item;
                /// <summary>
                /// The high and low limits are separate messages that this type never relates, so
                /// LowPressureLimit(50.0) can be built even when the last HighPressureLimit carried
                /// 10.0.
                /// </summary>
                public HighPressureLimit(double item):base(InstrumentStateMachineTypeTag.HighPressureLimit)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class LowPressureLimit:Change
            {
                public readonly double item;
                public LowPressureLimit(double item):base(InstrumentStateMachineTypeTag.LowPressureLimit)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class DlsAngleSwitch:Change
            {
                /// <summary>
                /// Holds a DlsAngle from the daemon types rather than a raw number, so only values
                /// that type allows can be sent.
                /// </summary>
                public readonly DaemonTypes.DlsAngle item;
                public DlsAngleSwitch(DaemonTypes.DlsAngle item):base(InstrumentStateMachineTypeTag.DlsAngleSwitch)
                {
                    this.item = item;
                }
                
                public DaemonTypes.DlsAngle Item => item;
            }
            
            public sealed class ElectrodeDistance:Change
            {
                public readonly double item;
                public ElectrodeDistance(double item):base(InstrumentStateMachineTypeTag.ElectrodeDistance)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class ElectrodeArea:Change
            {
                public readonly double item;
                public ElectrodeArea(double item):base(InstrumentStateMachineTypeTag.ElectrodeArea)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class ElsPhaseFactor:Change
            {
                public readonly double item;
                /// <summary>
                /// Like the other double cases, the factor is stored unchanged, with no scaling or
                /// clamping.
                /// </summary>
                public ElsPhaseFactor(double item):base(InstrumentStateMachineTypeTag.ElsPhaseFactor)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class PressurizationState:Change
            {
                /// <summary>
                /// Holds the daemon's PressureState value as given; this class does not check
                /// whether a transition from the previous state is allowed.
                /// </summary>
                public readonly DaemonTypes.PressureState item;
                public PressurizationState(DaemonTypes.PressureState item):base(InstrumentStateMachineTypeTag.PressurizationState)
                {
                    this.item = item;
                }
                
                public DaemonTypes.PressureState Item => item;
            }
            
            public sealed class PressurizationHardwarePresent:Change
            {
                public readonly bool item;
                /// <summary>
                /// A hardware-presence flag, kept separate from PressurizationState so presence can
                /// change without a new pressure state being sent.
                /// </summary>
                public PressurizationHardwarePresent(bool item):base(InstrumentStateMachineTypeTag.PressurizationHardwarePresent)
                {
                    this.item = item;
                }
                
                public bool Item => item;
            }
            
            public sealed class PressurizationDuration:Change
            {
                public readonly double item;
                /// <summary>
                /// The three duration cases and PressureDropThreshold each carry a bare double
                /// whose unit is not fixed here; every sender and reader must agree on it.
                /// </summary>
                public PressurizationDuration(double item):base(InstrumentStateMachineTypeTag.PressurizationDuration)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class EquilibrationDuration:Change
            {
                public readonly double item;
                public EquilibrationDuration(double item):base(InstrumentStateMachineTypeTag.EquilibrationDuration)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class LeakCheckDuration:Change
            {
                public readonly double item;
                public LeakCheckDuration(double item):base(InstrumentStateMachineTypeTag.LeakCheckDuration)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class PressureDropThreshold:Change
            {
                public readonly double item;
                public PressureDropThreshold(double item):base(InstrumentStateMachineTypeTag.PressureDropThreshold)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class HiResBias:Change
            {
                public readonly double item;
                public HiResBias(double item):base(InstrumentStateMachineTypeTag.HiResBias)
                {
                    this.item = item;
                }
                
                public double Item => item;
            }
            
            public sealed class PressureLocked:Change
            {
                /// <summary>
                /// Unlike the other cases, the payload is an internal field named _locked with a
                /// lowercase locked getter, so code that reads item or Item generically finds no
                /// such member on this case.
                /// </summary>
                internal readonly bool _locked;
                public PressureLocked(bool locked):base(InstrumentStateMachineTypeTag.PressureLocked)
                {
                    this._locked = locked;
                }
                
                public bool locked => _locked;
            }
            
            public sealed class AutoInjectionCount:Change
            {
                public readonly int item;
                /// <summary>
                /// The count is a plain int, so zero and negative counts are accepted as given.
                /// </summary>
                public AutoInjectionCount(int item):base(InstrumentStateMachineTypeTag.AutoInjectionCount)
                {
                    this.item = item;
                }
                
                public int Item => item;
            }
            
            public sealed class ElsDetectorSaturated:Change
            {
                public readonly bool item;
                public ElsDetectorSaturated(bool item):base(InstrumentStateMachineTypeTag.ElsDetectorSaturated)
                {
                    this.item = item;
                }
                
                public bool Item => item;
            }
            
            public sealed class FwCommunicationError:Change
            {
                /// <summary>
                /// An absent message is FSharpOption None, which is null at runtime, so Item.Value
                /// throws for None, while FSharpOption&lt;string&gt;.get_IsSome(Item) handles both
                /// cases.
                /// </summary>
                public readonly FSharpOption<string> item;
                public FwCommunicationError(FSharpOption<string> item):base(InstrumentStateMachineTypeTag.FwCommunicationError)
                {
                    this.item = item;
                }
                
                public FSharpOption<string> Item => item;
            }
            
            public sealed class HplcConnectRunningState:Change
            {
                /// <summary>
                /// The payload type is the HplcConnectRunningStatus enum or union from Messages,
                /// even though this case is named HplcConnectRunningState.
                /// </summary>
                public readonly Messages.HplcConnectRunningStatus item;
                public HplcConnectRunningState(Messages.HplcConnectRunningStatus item):base(InstrumentStateMachineTypeTag.HplcConnectRunningState)
                {
                    this.item = item;
                }
                
                public Messages.HplcConnectRunningStatus Item => item;
            }
            
            /// <summary>
            /// This case shares its name with PlateTypes.WellPosition, which is why the field and
            /// getter below spell out the PlateTypes prefix to mean the payload type rather than
            /// this class.
            /// </summary>
            public sealed class WellPosition:Change
            {
                public readonly PlateTypes.WellPosition item;
                public WellPosition(PlateTypes.WellPosition item):base(InstrumentStateMachineTypeTag.WellPosition)
                {
                    this.item = item;
                }
                
                public PlateTypes.WellPosition Item => item;
            }
            
            public sealed class WellCount:Change
            {
                public readonly PlateTypes.WellCount item;
                /// <summary>
                /// The count is the PlateTypes.WellCount type, not an int, so its allowed values
                /// come from that type.
                /// </summary>
                public WellCount(PlateTypes.WellCount item):base(InstrumentStateMachineTypeTag.WellCount)
                {
                    this.item = item;
                }
                
                public PlateTypes.WellCount Item => item;
            }
            
            public sealed class StageMoving:Change
            {
                /// <summary>
                /// True while the stage is moving; this flag is sent on its own and is not tied to
                /// the WellPosition or CameraPosition messages.
                /// </summary>
                public readonly bool item;
                public StageMoving(bool item):base(InstrumentStateMachineTypeTag.StageMoving)
                {
                    this.item = item;
                }
                
                public bool Item => item;
            }
            
            public sealed class CameraPosition:Change
            {
                /// <summary>
                /// Uses the same PlateTypes.WellPosition payload as the WellPosition case, so a
                /// position value alone does not say which case it came from; only the class or its
                /// tag does.
                /// </summary>
                public readonly PlateTypes.WellPosition item;
                public CameraPosition(PlateTypes.WellPosition item):base(InstrumentStateMachineTypeTag.CameraPosition)
                {
                    this.item = item;
                }
                
                public PlateTypes.WellPosition Item => item;
            }
        }
    }
}
