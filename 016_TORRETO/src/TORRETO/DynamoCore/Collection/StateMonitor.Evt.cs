using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class StateMonitor
    {
        internal static partial class Private
        {
            internal partial class Evt : IEquatable<Evt>, IStructuralEquatable
            {
                /// <summary>
                /// Mixes one value into a running hash: the seed is shifted left by 6 and right by
                /// 2, both results are added to the value, and a fixed constant is added.
                /// Arithmetic wraps on overflow because C# is unchecked by default. Example:
                /// Combine(0, 10) gives -1640531527 + 10 = -1640531517. Combine(5, v) adds 320 + 1
                /// = 321 to v before adding the constant.
                /// </summary>
                private static int Combine(int seed, int value)
                {
                    return -1640531527 + (value + ((seed << 6) + (seed >> 2)));
                }

                /// <summary>
                /// Hashes through the supplied comparer, using the case tag (0 to 5) as the seed.
                /// Two events of different cases with equal payloads therefore usually hash
                /// differently. Any other tag hashes to the tag itself.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    switch (this)
                    {
                        case StartedMonitoring started:
                            return Combine(0, started.item.GetHashCode(comp));
                        case StoppedMonitoring stopped:
                            return Combine(1, stopped.item.GetHashCode(comp));
                        case InstrumentStateInitialized initialized:
                            // The state is hashed with FSharp.Core's generic hashing through the
                            // comparer, not by calling a method on the item.
                            return Combine(2, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TORRETO.DynamoCore.Instrument.State.State.IState>(comp, initialized.item));
                        case InstrumentStateUpdated updated:
                            return Combine(3, updated.item.GetHashCode(comp));
                        case BadMonitoringStateReceived badMonitoring:
                            return Combine(4, badMonitoring.item.GetHashCode(comp));
                        case BadNotificationStateReceived badNotification:
                            // The second field is folded in first and its hash becomes the seed
                            // for the first field. Swapping the two steps would still give a valid
                            // hash, but with different values.
                            int hash = Combine(5, badNotification.item2.GetHashCode(comp));
                            return Combine(hash, badNotification.item1.GetHashCode(comp));
                        default:
                            return _tag;
                    }
                }

                /// <summary>
                /// Uses FSharp.Core's generic equality comparer, so plain hashing agrees with the
                /// comparer-based overload when that comparer is passed.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    // Checking the tag first makes the casts of other below match the case of
                    // this, so they cannot fail. A null or non-Evt argument, or a different case,
                    // is unequal.
                    if (!(obj is Evt other) || _tag != other._tag)
                    {
                        return false;
                    }

                    // Each case compares its payload fields with the same comparer. Cases with two
                    // fields need both to match.
                    switch (this)
                    {
                        case StartedMonitoring started:
                            return started.item.Equals(((StartedMonitoring)other).item, comp);
                        case StoppedMonitoring stopped:
                            return stopped.item.Equals(((StoppedMonitoring)other).item, comp);
                        case InstrumentStateInitialized initialized:
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TORRETO.DynamoCore.Instrument.State.State.IState>(comp, initialized.item, ((InstrumentStateInitialized)other).item);
                        case InstrumentStateUpdated updated:
                            return updated.item.Equals(((InstrumentStateUpdated)other).item, comp);
                        case BadMonitoringStateReceived badMonitoring:
                            return badMonitoring.item.Equals(((BadMonitoringStateReceived)other).item, comp);
                        case BadNotificationStateReceived badNotification:
                            BadNotificationStateReceived otherBadNotification = (BadNotificationStateReceived)other;
                            return badNotification.item1.Equals(otherBadNotification.item1, comp)
                                && badNotification.item2.Equals(otherBadNotification.item2, comp);
                        default:
                            // Any other tag carries nothing to compare here, so matching tags
                            // alone make the events equal.
                            return true;
                    }
                }

                /// <summary>
                /// Same structure as the comparer overload. The initialized state and the list of
                /// changes use FSharp.Core's generic equality, and the other payloads use their own
                /// Equals.
                /// </summary>
                public bool Equals(Evt obj)
                {
                    if (obj == null || _tag != obj._tag)
                    {
                        return false;
                    }

                    switch (this)
                    {
                        case StartedMonitoring started:
                            return started.item.Equals(((StartedMonitoring)obj).item);
                        case StoppedMonitoring stopped:
                            return stopped.item.Equals(((StoppedMonitoring)obj).item);
                        case InstrumentStateInitialized initialized:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TORRETO.DynamoCore.Instrument.State.State.IState>(initialized.item, ((InstrumentStateInitialized)obj).item);
                        case InstrumentStateUpdated updated:
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TORRETO.DynamoCore.Instrument.State.Messages.Change>>(updated.item, ((InstrumentStateUpdated)obj).item);
                        case BadMonitoringStateReceived badMonitoring:
                            return badMonitoring.item.Equals(((BadMonitoringStateReceived)obj).item);
                        case BadNotificationStateReceived badNotification:
                            BadNotificationStateReceived otherBadNotification = (BadNotificationStateReceived)obj;
                            // The && short-circuits, so the second field is only compared when the
                            // first ones match.
                            return badNotification.item1.Equals(otherBadNotification.item1)
                                && badNotification.item2.Equals(otherBadNotification.item2);
                        default:
                            return true;
                    }
                }

                /// <summary>
                /// A null argument or one that is not an Evt yields false, and anything else goes
                /// to the typed Equals. Hashing and equality are both overridden here, so events
                /// behave consistently as dictionary or set keys.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    return obj is Evt other && Equals(other);
                }

                [Serializable]
                internal class StartedMonitoring : Evt
                {
                    internal readonly ElementType item;

                    /// <summary>
                    /// Tag 0 must match the StartedMonitoring case in the hashing and equality
                    /// switches. The tag check in Equals assumes each tag belongs to exactly one
                    /// subclass.
                    /// </summary>
                    internal StartedMonitoring(ElementType item) : base(0)
                    {
                        this.item = item;
                    }

                    internal ElementType Item => item;
                }

                [Serializable]
                internal class StoppedMonitoring : Evt
                {
                    internal readonly ElementType item;

                    /// <summary>
                    /// Tag 1 is used as the hash seed for this case.
                    /// </summary>
                    internal StoppedMonitoring(ElementType item) : base(1)
                    {
                        this.item = item;
                    }

                    internal ElementType Item => item;
                }

                [Serializable]
                internal class InstrumentStateInitialized : Evt
                {
                    internal readonly TORRETO.DynamoCore.Instrument.State.State.IState item;

                    /// <summary>
                    /// Tag 2. The payload is the whole state, which is compared and hashed through
                    /// FSharp.Core's generic routines.
                    /// </summary>
                    internal InstrumentStateInitialized(TORRETO.DynamoCore.Instrument.State.State.IState item) : base(2)
                    {
                        this.item = item;
                    }

                    internal TORRETO.DynamoCore.Instrument.State.State.IState Item => item;
                }

                [Serializable]
                internal class InstrumentStateUpdated : Evt
                {
                    internal readonly FSharpList<TORRETO.DynamoCore.Instrument.State.Messages.Change> item;

                    /// <summary>
                    /// Tag 3. The payload is an immutable F# list of changes, and list equality
                    /// compares it element by element.
                    /// </summary>
                    internal InstrumentStateUpdated(FSharpList<TORRETO.DynamoCore.Instrument.State.Messages.Change> item) : base(3)
                    {
                        this.item = item;
                    }

                    internal FSharpList<TORRETO.DynamoCore.Instrument.State.Messages.Change> Item => item;
                }

                [Serializable]
                internal class BadMonitoringStateReceived : Evt
                {
                    internal readonly StateBadMsg item;

                    /// <summary>
                    /// Tag 4 carries a single StateBadMsg.
                    /// </summary>
                    internal BadMonitoringStateReceived(StateBadMsg item) : base(4)
                    {
                        this.item = item;
                    }

                    internal StateBadMsg Item => item;
                }

                [Serializable]
                internal class BadNotificationStateReceived : Evt
                {
                    internal readonly StateBadMsg item1;
                    internal readonly NotificationElement item2;

                    /// <summary>
                    /// Tag 5 is the only case with two fields. Both take part in equality and
                    /// hashing.
                    /// </summary>
                    internal BadNotificationStateReceived(StateBadMsg item1, NotificationElement item2) : base(5)
                    {
                        this.item1 = item1;
                        this.item2 = item2;
                    }

                    internal StateBadMsg Item1 => item1;

                    internal NotificationElement Item2 => item2;
                }
            }

            /// <summary>
            /// A function object that turns a door state into a DoorClosed state element carrying
            /// the door's Closed value unchanged.
            /// </summary>
            [Serializable]
            internal sealed class DoorClosedElement : FSharpFunc<TORRETO.DynamoCore.Instrument.State.State.IDoorState, InstrumentSettings.StateElement>
            {
                internal DoorClosedElement()
                {
                }

                public override InstrumentSettings.StateElement Invoke(TORRETO.DynamoCore.Instrument.State.State.IDoorState sub)
                {
                    return InstrumentSettings.StateElement.NewDoorClosed(sub.Closed);
                }

                /// <summary>
                /// The class holds no fields, so one shared instance can serve every caller.
                /// </summary>
                internal static readonly DoorClosedElement Instance = new DoorClosedElement();
            }

            [Serializable]
            internal sealed class MotorDoorClosedElement : FSharpFunc<TORRETO.DynamoCore.Instrument.State.State.IMotorDoorState, InstrumentSettings.StateElement>
            {
                internal MotorDoorClosedElement()
                {
                }

                /// <summary>
                /// The flag is true only when the motor door state equals DoorClosed under generic
                /// equality. Every other motor door state maps to false.
                /// </summary>
                public override InstrumentSettings.StateElement Invoke(TORRETO.DynamoCore.Instrument.State.State.IMotorDoorState sub)
                {
                    TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState motorDoorState = sub.MotorDoorState;
                    TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState doorClosed = TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState.DoorClosed;
                    return InstrumentSettings.StateElement.NewMotorDoorClosed(motorDoorState.Equals((object)doorClosed, LanguagePrimitives.GenericEqualityComparer));
                }

                /// <summary>
                /// A stateless shared instance, like the one for the plain door element.
                /// </summary>
                internal static readonly MotorDoorClosedElement Instance = new MotorDoorClosedElement();
            }

            internal sealed partial class aki : FSharpFunc<TORRETO.DynamoCore.Instrument.State.State.ICuvetteState, InstrumentSettings.StateElement>
            {
                /// <summary>
                /// The constructor takes no arguments and sets no fields.
                /// </summary>
                internal aki()
                {
                }
            }
        }
    }
}
