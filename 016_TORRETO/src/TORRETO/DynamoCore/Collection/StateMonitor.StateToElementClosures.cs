/*
 * Turns instrument sub-state snapshots into InstrumentSettings.StateElement values through small
 * serializable F# function objects, and sets up per-request waiter actors. Each converter reads
 * one field or one simple test from a sub-state interface and wraps it in the matching
 * StateElement case; the stateless ones are shared through one static instance each. A further
 * group works on ElementType lists: one predicate matches a stored element against one chosen for
 * removal, one renders an element as text, and one extracts the StateElement an element carries.
 * The last two classes hold a waiter's state and build that state when the actor starts, arming an
 * optional timeout.
 */
using Akka.Actor;
using Akkling;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using TORRETO.AkkaUtilities;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using System;
using TORRETO.DynamoCore.Instrument.State;
using TORRETO.FsUtilities;
namespace TORRETO.DynamoCore.Collection
{
    internal static partial class StateMonitor
    {
        internal static partial class Private
        {
            [Serializable]
            internal partial class aki : FSharpFunc<State.ICuvetteState, InstrumentSettings.StateElement>
            {
                /// <summary>
                /// Collapses the cuvette identity to a flag: true only for the MelsaliaQuartz and
                /// DipCell ids, false for every other cuvette.
                /// </summary>
                public override InstrumentSettings.StateElement Invoke(State.ICuvetteState sub)
                {
                    // Equals with the F# generic equality comparer compares the union values
                    // structurally, so any id equal to one of these two cases matches.
                    bool nonDisposable = sub.CuvetteId.Equals((object)CuvetteId.yz.MelsaliaQuartz, LanguagePrimitives.GenericEqualityComparer)
                        || sub.CuvetteId.Equals((object)CuvetteId.yz.DipCell, LanguagePrimitives.GenericEqualityComparer);
                    // The flag is stored, not the id, so two different disposable cuvettes produce
                    // equal elements.
                    return InstrumentSettings.StateElement.NewNonDisposableCuvette(nonDisposable);
                }

                /// <summary>
                /// The converter holds no fields, so one shared instance is used for every call;
                /// the other converters follow the same pattern.
                /// </summary>
                internal static readonly aki bnu = new aki();
            }

            [Serializable]
            internal class akj : FSharpFunc<State.IAttenuationState, InstrumentSettings.StateElement>
            {
                internal akj()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IAttenuationState sub)
                {
                    // The flag is the negation of an equality test against Disabled, so Running
                    // and every other non-Disabled attenuation state all report auto-attenuation
                    // as enabled.
                    return InstrumentSettings.StateElement.NewAutoAttenuationEnabled(!sub.AutoAttenuationState.Equals((object)Messages.AutoAttenuationState.Disabled, LanguagePrimitives.GenericEqualityComparer));
                }

                internal static readonly akj bnv = new akj();
            }

            [Serializable]
            internal class akk : FSharpFunc<State.IAttenuationState, InstrumentSettings.StateElement>
            {
                internal akk()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IAttenuationState sub)
                {
                    // Narrower than the enabled flag above: true only while the state equals
                    // Running, so an enabled but idle attenuator gives false here.
                    return InstrumentSettings.StateElement.NewAutoAttenuationRunning(sub.AutoAttenuationState.Equals((object)Messages.AutoAttenuationState.Running, LanguagePrimitives.GenericEqualityComparer));
                }

                internal static readonly akk bnw = new akk();
            }

            [Serializable]
            internal class akl : FSharpFunc<State.IAttenuationState, InstrumentSettings.StateElement>
            {
                internal akl()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IAttenuationState sub)
                {
                    // The units are stripped, the bare number is rounded to five decimals and the
                    // units are put back, so levels that differ only by tiny float noise compare
                    // equal; for example 0.1234567 becomes 0.12346, and Math.Round's default
                    // to-even rule decides exact midpoints.
                    return InstrumentSettings.StateElement.NewAttenuationLevel(MeasurementUnits.addUnits(Math.Round(MeasurementUnits.stripUnits(sub.Level), 5)));
                }

                internal static readonly akl bnx = new akl();
            }

            [Serializable]
            internal class akm : FSharpFunc<State.ILaserState, InstrumentSettings.StateElement>
            {
                internal akm()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ILaserState sub)
                {
                    return InstrumentSettings.StateElement.NewLaserEnabled(sub.Enabled);
                }

                internal static readonly akm bny = new akm();
            }

            [Serializable]
            internal class akn : FSharpFunc<State.ILaserState, InstrumentSettings.StateElement>
            {
                internal akn()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ILaserState sub)
                {
                    return InstrumentSettings.StateElement.NewLaserPower(sub.Power);
                }

                internal static readonly akn bnz = new akn();
            }

            [Serializable]
            internal class ako : FSharpFunc<State.ILaserState, InstrumentSettings.StateElement>
            {
                internal ako()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ILaserState sub)
                {
                    return InstrumentSettings.StateElement.NewLaserDither(sub.DitherEnabled);
                }

                internal static readonly ako boa = new ako();
            }

            [Serializable]
            internal class akp : FSharpFunc<State.ITemperatureState, InstrumentSettings.StateElement>
            {
                internal akp()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ITemperatureState sub)
                {
                    // Only the target is carried, so a ramp-rate change alone does not alter this
                    // element; the next converter includes both values.
                    return InstrumentSettings.StateElement.NewTemperatureTarget(sub.Target);
                }

                internal static readonly akp bob = new akp();
            }

            [Serializable]
            internal class akq : FSharpFunc<State.ITemperatureState, InstrumentSettings.StateElement>
            {
                internal akq()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ITemperatureState sub)
                {
                    // Builds one element from two fields, so it differs whenever either the target
                    // or the ramp rate differs.
                    return InstrumentSettings.StateElement.NewTemperatureTargetWithRampRate(sub.Target, sub.RampRate);
                }

                internal static readonly akq boc = new akq();
            }

            [Serializable]
            internal class akr : FSharpFunc<State.ITemperatureState, InstrumentSettings.StateElement>
            {
                internal akr()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ITemperatureState sub)
                {
                    return InstrumentSettings.StateElement.NewTemperatureLocked(sub.Locked);
                }

                internal static readonly akr bod = new akr();
            }

            [Serializable]
            internal class aks : FSharpFunc<State.ICorrelatorState, InstrumentSettings.StateElement>
            {
                internal aks()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ICorrelatorState sub)
                {
                    return InstrumentSettings.StateElement.NewDlsIntegrationTime(sub.IntegrationTime);
                }

                internal static readonly aks boe = new aks();
            }

            [Serializable]
            internal class akt : FSharpFunc<State.IOpticalFiberState, InstrumentSettings.StateElement>
            {
                internal akt()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IOpticalFiberState sub)
                {
                    // Reduces the fiber state to whether it is the External case; every other case
                    // maps to false.
                    return InstrumentSettings.StateElement.NewOpticalFiberExternal(sub.State.IsExternal);
                }

                internal static readonly akt bof = new akt();
            }

            [Serializable]
            internal class aku : FSharpFunc<State.IAlarmOutSwitchState, InstrumentSettings.StateElement>
            {
                internal aku()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IAlarmOutSwitchState sub)
                {
                    // Reduces the alarm output switch state to whether it is the Low case; every
                    // other case maps to false.
                    return InstrumentSettings.StateElement.NewAlarmOutPolarity(sub.State.IsLow);
                }

                internal static readonly aku bog = new aku();
            }

            [Serializable]
            internal class akv : FSharpFunc<State.ILaserState, InstrumentSettings.StateElement>
            {
                internal akv()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ILaserState sub)
                {
                    return InstrumentSettings.StateElement.NewConstantCurrentMode(sub.ConstantCurrentMode);
                }

                internal static readonly akv boh = new akv();
            }

            [Serializable]
            internal class akw : FSharpFunc<State.IDlsAngleState, InstrumentSettings.StateElement>
            {
                internal akw()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IDlsAngleState sub)
                {
                    return InstrumentSettings.StateElement.NewDlsAngleState(sub.State);
                }

                internal static readonly akw boi = new akw();
            }

            [Serializable]
            internal class akx : FSharpFunc<State.ICuvetteState, InstrumentSettings.StateElement>
            {
                internal akx()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.ICuvetteState sub)
                {
                    return InstrumentSettings.StateElement.NewCuvette(sub.CuvetteId);
                }

                internal static readonly akx boj = new akx();
            }

            [Serializable]
            internal class aky : FSharpFunc<State.IPressurizationState, InstrumentSettings.StateElement>
            {
                internal aky()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IPressurizationState sub)
                {
                    return InstrumentSettings.StateElement.NewPressurizationState(sub.State);
                }

                internal static readonly aky bok = new aky();
            }

            [Serializable]
            internal class akz : FSharpFunc<State.IPressurizationState, InstrumentSettings.StateElement>
            {
                internal akz()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IPressurizationState sub)
                {
                    return InstrumentSettings.StateElement.NewPressureLocked(sub.Locked);
                }

                internal static readonly akz bol = new akz();
            }

            [Serializable]
            internal class ala : FSharpFunc<State.IElsDetectorState, InstrumentSettings.StateElement>
            {
                internal ala()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IElsDetectorState sub)
                {
                    return InstrumentSettings.StateElement.NewElsDetectorSaturated(sub.IsSaturated);
                }

                internal static readonly ala bom = new ala();
            }

            [Serializable]
            internal class alb : FSharpFunc<State.IStageState, InstrumentSettings.StateElement>
            {
                internal alb()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IStageState sub)
                {
                    return InstrumentSettings.StateElement.NewStageMoving(sub.StageMoving);
                }

                internal static readonly alb bon = new alb();
            }

            [Serializable]
            internal class alc : FSharpFunc<State.IStageState, InstrumentSettings.StateElement>
            {
                internal alc()
                {
                }

                public override InstrumentSettings.StateElement Invoke(State.IStageState sub)
                {
                    return InstrumentSettings.StateElement.NewWellCount(sub.WellCount);
                }

                internal static readonly alc boo = new alc();
            }

            [Serializable]
            internal class ald : FSharpFunc<ElementType, bool>
            {
                /// <summary>
                /// The element being removed; captured per use, so this predicate, unlike the
                /// converters, has no shared instance.
                /// </summary>
                public ElementType elemToRemove;

                internal ald(ElementType elemToRemove)
                {
                    this.elemToRemove = elemToRemove;
                }

                /// <summary>
                /// Returns false only when storedElem is the same entry as elemToRemove and true
                /// otherwise, so filtering a list with it keeps every element except the match.
                /// </summary>
                public override bool Invoke(ElementType storedElem)
                {
                    // Elements of different kinds never match: a notification against a monitoring
                    // element, or the reverse, always gives true.
                    if (storedElem is ElementType.NotificationElement)
                    {
                        var storedNote = (ElementType.NotificationElement)storedElem;
                        if (elemToRemove is ElementType.NotificationElement)
                        {
                            var removeNote = (ElementType.NotificationElement)elemToRemove;
                            var storedItem = storedNote.item;
                            var removeItem = removeNote.item;
                            // Two notifications count as the same only when their state elements
                            // share an Index and their stored actor references are equal under F#
                            // generic equality.
                            bool indexDiffers = !(storedItem.bnn.Index == removeItem.bnn.Index);
                            bool receiverDiffers = !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<IActorRef<StateBadMsg>>(storedItem.bno, removeItem.bno);
                            // A difference in either the index or the actor reference is enough to
                            // keep the stored element.
                            if (indexDiffers
                            || receiverDiffers)
                                return true;

                            // Same index and same actor reference: this is the notification being
                            // removed.
                            return false;
                        }
                        else
                        {
                            // elemToRemove is a monitoring element, so this stored notification
                            // cannot match it.
                            return true;
                        }
                    }
                    else
                    {
                        // Any stored element that is not a notification is cast to a monitoring
                        // element; a third ElementType case would make this cast throw.
                        var storedMonitor = (ElementType.MonitoringElement)storedElem;
                        if (elemToRemove is ElementType.MonitoringElement)
                        {
                            var removeMonitor = (ElementType.MonitoringElement)elemToRemove;
                            var storedState = storedMonitor.item;
                            var removeState = removeMonitor.item;
                            // Monitoring elements match on Index alone, with no actor reference
                            // involved.
                            return !(storedState.Index == removeState.Index);
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }

            [Serializable]
            internal class ale : FSharpFunc<ElementType, string>
            {
                internal ale()
                {
                }

                public override string Invoke(ElementType e)
                {
                    // Relies on the union's own ToString for the text of each element.
                    return e.ToString();
                }

                internal static readonly ale bop = new ale();
            }

            [Serializable]
            internal class alf : FSharpFunc<ElementType, InstrumentSettings.StateElement>
            {
                internal alf()
                {
                }

                /// <summary>
                /// Gives back the StateElement inside either kind of element: for a notification it
                /// is the element part of the carried item, and for a monitoring element it is the
                /// item itself.
                /// </summary>
                public override InstrumentSettings.StateElement Invoke(ElementType _arg1)
                {
                    if (_arg1 is ElementType.NotificationElement)
                    {
                        var notification = (ElementType.NotificationElement)_arg1;
                        return notification.item.bnn;
                    }
                    else
                    {
                        // As in the removal predicate, anything that is not a notification is cast
                        // to a monitoring element.
                        return ((ElementType.MonitoringElement)_arg1).item;
                    }
                }

                internal static readonly alf boq = new alf();
            }

            [Serializable]
            internal partial class alg : FSharpFunc<WaiterMsg, Effect<WaiterMsg>>
            {
                /// <summary>
                /// Waiter's identifying index, also used in its logger name.
                /// </summary>
                public int index;

                /// <summary>
                /// Full list of elements the waiter was created with.
                /// </summary>
                public FSharpList<ElementType> elements;

                /// <summary>
                /// Actor that the StateWaitResult is addressed to.
                /// </summary>
                public IActorRef<StateWaitResult> recv;

                /// <summary>
                /// Logger created per waiter when the actor starts.
                /// </summary>
                public Logger log;

                /// <summary>
                /// Handle of the scheduled Timeout message; null stands for None when no timeout
                /// was requested.
                /// </summary>
                public FSharpOption<ICancelable> cancel;

                /// <summary>
                /// Elements still counted as unmet; at start it holds the whole list, as the setup
                /// closure below passes elements twice.
                /// </summary>
                public FSharpList<ElementType> badElems;

                /// <summary>
                /// Captures the complete waiter state, so each change of state is made by building
                /// a new instance with new values.
                /// </summary>
                internal alg(int index, FSharpList<ElementType> elements, IActorRef<StateWaitResult> recv, Logger log, FSharpOption<ICancelable> cancel, FSharpList<ElementType> badElems)
                {
                    this.index = index;
                    this.elements = elements;
                    this.recv = recv;
                    this.log = log;
                    this.cancel = cancel;
                    this.badElems = badElems;
                }
            }

            [Serializable]
            internal class alh : FSharpFunc<Actor<WaiterMsg>, Effect<WaiterMsg>>
            {
                /// <summary>
                /// Name used as the first part of the waiter's logger name.
                /// </summary>
                public string name;

                public int index;

                public FSharpList<ElementType> elements;

                /// <summary>
                /// Optional wait limit; null means the waiter never schedules a Timeout.
                /// </summary>
                public FSharpOption<TimeSpan> timeout;

                public IActorRef<StateWaitResult> recv;

                internal alh(string name, int index, FSharpList<ElementType> elements, FSharpOption<TimeSpan> timeout, IActorRef<StateWaitResult> recv)
                {
                    this.name = name;
                    this.index = index;
                    this.elements = elements;
                    this.timeout = timeout;
                    this.recv = recv;
                }

                /// <summary>
                /// Runs once when the actor is spawned: it creates the logger, logs the request,
                /// arms the optional timeout and then switches to the waiter behaviour.
                /// </summary>
                public override Effect<WaiterMsg> Invoke(Actor<WaiterMsg> ctx)
                {
                    // The logger name is formed by putting name and index into the format's two
                    // %P() holes, so each waiter logs under its own name.
                    var log = LogManager.GetLogger(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, int>>("TORRETO.DynamoCore.Collection.StateMonitor.%P().waiter.%P()", new object[] { name, index }, null)));
                    // Records the receiver, the index and a printed form of the requested elements
                    // at debug level.
                    log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<IActorRef<StateWaitResult>, int, string>>("New waiter for: %P(), %P(), [%P()]", new object[] { recv, index, printElems(elements) }, null)));
                    // If a timeout is given, ctx.Schedule sends WaiterMsg.Timeout to this actor
                    // after that span and the returned ICancelable is kept so the timer can be
                    // cancelled; elements is passed both as the full list and as the initial list
                    // of unmet elements.
                    return new Akkling.Actors.Become<WaiterMsg>(waiter(index, elements, recv, log, (timeout != null) ? FSharpOption<ICancelable>.Some(ctx.Schedule<WaiterMsg>(timeout.Value, ctx.Self, WaiterMsg.Timeout)) : null, elements));
                }
            }
        }
    }
}
