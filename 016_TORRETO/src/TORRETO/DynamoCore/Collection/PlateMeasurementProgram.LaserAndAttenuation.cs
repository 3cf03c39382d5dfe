/*
 * Builds the workflow actions that a plate measurement runs to set up the laser and attenuation
 * and to set and monitor instrument state. getAttenuationType turns user parameters into an
 * AttenuationType. makeLaserAndAttenuationSettings expands that value into an ordered list of
 * instrument settings, which setStates applies through the workflow's SetStateWithError action.
 * The Progress function objects chain workflow actions with CommonActions.bindBase:
 * SetStateAndMonitor sets the state built by makeSettings, then starts monitoring the elements
 * those settings map to, then logs. DelayThenNotify runs the workflow's Delay for a number of
 * seconds, and AttenuationType orders, compares and hashes values by case tag and, for the manual
 * case, by its stored item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using TORRETO.AkkaUtilities;
using WAkka;
using WAkka.Common;
using static WAkka.EventSourced;
using WAkka.Logging;
using static TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Instrument;
using static WAkka.Common.CommonActions;
using static Akkling.ActorRefs;


namespace TORRETO.DynamoCore.Collection {
    /// <summary>
    /// Defines the <see cref="PlateMeasurementProgram" />.
    /// </summary>
    public static partial class PlateMeasurementProgram
    {
        /// <summary>
        /// Defines the <see cref="Progress" />.
        /// Provides access to common operations for tracking and
        /// managing the progress of a plate measurement.
        /// </summary>
        internal static partial class Progress
        {
            /// <summary>
            /// Waits for the given duration and then continues with the notification to the receiver.
            /// </summary>
            /// <typeparam name="T"></typeparam>
            [Serializable]
            internal sealed class DelayThenNotify<T> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
            {
                /// <summary>
                /// State captured when the function object is built. Invoke reads these public,
                /// non-readonly fields each time it runs, so changing them after construction
                /// changes what later invocations do.
                /// </summary>
                public WorkflowActions.IWorkflowActions wfActions;
                public IActorRef<T> recv;
                /// <summary>
                /// Length of the wait in seconds, because Invoke converts it with
                /// TimeSpan.FromSeconds; for example 2.5 gives a 2.5 second delay.
                /// </summary>
                public double duration;
                /// <summary>
                /// Maps a double to the message type T. It is handed, together with recv, to the
                /// object passed to Delay, and is not called directly here.
                /// </summary>
                public FSharpFunc<double, T> toMsg;

                [System.Diagnostics.DebuggerNonUserCode]
                internal DelayThenNotify(WorkflowActions.IWorkflowActions wfActions, IActorRef<T> recv, double duration, FSharpFunc<double, T> toMsg)
                {
                    this.wfActions = wfActions;
                    this.recv = recv;
                    this.duration = duration;
                    this.toMsg = toMsg;
                }

                public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _arg1)  {
                    // The workflow's Delay action runs first and ReturnUnit is its continuation,
                    // so the combined action yields unit once the delay action completes. Dividing
                    // by 1.0 leaves the value unchanged.
                    return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(ReturnUnit.Instance, wfActions.Delay(TimeSpan.FromSeconds(duration / 1.0), new eg<T>(recv, toMsg)));
                }
            }

            /// <summary>
            /// Defines the <see cref="SettingToElement" />.
            /// </summary>
            [Serializable]
            internal sealed class SettingToElement : FSharpFunc<InstrumentSettings.Settings, FSharpOption<InstrumentSettings.StateElement>>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal SettingToElement()
                {
                }

                /// <summary>
                /// InstrumentSettings.settingToElement decides which settings have a state element.
                /// Settings without one give None, which is how ListModule.Choose drops them.
                /// </summary>
                public override FSharpOption<InstrumentSettings.StateElement> Invoke(InstrumentSettings.Settings setting)  {
                    return InstrumentSettings.settingToElement(setting);
                }

                /// <summary>
                /// Shared instance; the function holds no state, so one object serves every call.
                /// </summary>
                internal static readonly SettingToElement Instance = new SettingToElement();
            }

            /// <summary>
            /// Defines the <see cref="LogStateSet" />.
            /// </summary>
            [Serializable]
            internal sealed class LogStateSet : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal LogStateSet()
                {
                }

                /// <summary>
                /// Runs as the last step after StartMonitoringState. It only logs and returns the
                /// empty action, so the whole chain yields unit.
                /// </summary>
                public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _arg3)  {
                    Private.log.Info("Set instrument state and started monitoring");
                    return actor.Zero<EventSourcedExtra<NoSnapshotExtra>>();
                }

                internal static readonly LogStateSet Instance = new LogStateSet();
            }

            /// <summary>
            /// Defines the <see cref="StartMonitoring" />.
            /// </summary>
            [Serializable]
            internal sealed class StartMonitoring : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
            {
                public WorkflowActions.IWorkflowActions wfActions;
                /// <summary>
                /// Settings that were just applied; only those that map to a state element are
                /// monitored.
                /// </summary>
                public FSharpList<InstrumentSettings.Settings> settings;

                [System.Diagnostics.DebuggerNonUserCode]
                internal StartMonitoring(WorkflowActions.IWorkflowActions wfActions, FSharpList<InstrumentSettings.Settings> settings)
                {
                    this.wfActions = wfActions;
                    this.settings = settings;
                }

                public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _arg2)  {
                    // Settings with no matching state element are dropped, so the monitored list
                    // keeps the relative order of the settings and may be shorter or empty.
                    FSharpList<InstrumentSettings.StateElement> tupledArg = ListModule.Choose<InstrumentSettings.Settings, InstrumentSettings.StateElement>(SettingToElement.Instance, settings);
                    // Monitoring is started with StateChangeError as the error kind to report, and
                    // LogStateSet runs once that action completes.
                    return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(LogStateSet.Instance, wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StateChangeError, tupledArg));
                }
            }

            /// <summary>
            /// Defines the <see cref="SetStateAndMonitor" />.
            /// </summary>
            [Serializable]
            internal sealed class SetStateAndMonitor : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
            {
                public PlateMeasurementTypes.PlateMeasurementParameters parameters;
                public WorkflowActions.IWorkflowActions wfActions;

                [System.Diagnostics.DebuggerNonUserCode]
                internal SetStateAndMonitor(PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions)
                {
                    this.parameters = parameters;
                    this.wfActions = wfActions;
                }

                public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _arg1)  {
                    Private.log.Info("Started monitoring door");
                    // The settings are built once from parameters.bhu, and this same list is used
                    // both to set the state and, through StartMonitoring, to choose what to
                    // monitor. What is monitored therefore matches what was set.
                    FSharpList<InstrumentSettings.Settings> settings = makeSettings(parameters.bhu);
                    // SetState runs first and StartMonitoring is its continuation, so monitoring
                    // begins only after the set-state action has finished.
                    return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(new StartMonitoring(wfActions, settings), wfActions.SetState(settings));
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="LaserAndAttenuation" />.
        /// </summary>
        internal static partial class LaserAndAttenuation
        {
            /// <summary>
            /// The getAttenuationType.
            /// </summary>
            /// <param name="parameters">The parameters<see cref="PlateUserParameters"/>.</param>
            /// <returns>The <see cref="AttenuationType"/>.</returns>
            internal static AttenuationType getAttenuationType(PlateUserParameters parameters)
            {
                // With auto attenuation enabled, any manual level or power in the parameters is
                // ignored and only the workflow tag picks the automatic mode.
                if (parameters.autoAttenuationEnabled)
                {
                    // Workflow tags 1, 2 and 5 give AutoLeveling. Any other tag, for example 3,
                    // gives AutoAttenuation.
                    if (parameters.workflow.Tag == 1 ? true : (parameters.workflow.Tag == 2 ? true : (parameters.workflow.Tag == 5)))
                        return AttenuationType.AutoLeveling;
                    else
                        return AttenuationType.AutoAttenuation;
                }
                else
                {
                    // A missing F# option is null at runtime, so a missing level falls through to
                    // the lambda. The lambda logs an error and yields 0.0 instead of throwing, and
                    // the call goes on with that default.
                    double attenuationLevel = !((object)parameters.attenuationLevel == null) ? parameters.attenuationLevel.Value : ((Func<double>)(() =>
          {
              Private.log.Error("Attenuation level must be set when auto attenuation is disabled. Defaulting to 0%.");         
              return 0.0;
          }))();
                    // Laser power is checked the same way and independently, so one call can log
                    // both errors and return a manual case holding 0.0 and 0.0.
                    double laserPower = !((object)parameters.laserPower == null) ? parameters.laserPower.Value : ((Func<double>)(() =>
          {
              Private.log.Error("Laser power must be set when auto attenuation is disabled. Defaulting to 0%.");         
              return 0.0;
          }))();

                    // The level is passed first and the power second;
                    // makeLaserAndAttenuationSettings reads them back by the item's
                    // attenuationLevel and laserPower fields.
                    return AttenuationType.NewManuelAttenuation(new et<double, double>(attenuationLevel, laserPower));
                }
            }

    /// <summary>
    /// The makeLaserAndAttenuationSettings.
    /// </summary>
    /// <param name="attenuationType">The attenuationType<see cref="AttenuationType"/>.</param>
    /// <returns>The <see cref="FSharpList{InstrumentSettings.Settings}"/>.</returns>
    internal static FSharpList<InstrumentSettings.Settings> makeLaserAndAttenuationSettings(AttenuationType attenuationType)
            {
                // ListCollector is a mutable struct, so it must stay in this local variable for
                // the Add calls to change it. Close turns the collected items into a list in
                // insertion order.
                ListCollector<InstrumentSettings.Settings> listCollector = default;

                // Every result starts with enabling the laser, whatever the attenuation type.
                listCollector.Add(InstrumentSettings.Settings.NewLaserEnabled(true));

                AttenuationType here = attenuationType;
                // AutoAttenuation turns auto attenuation on; both other cases turn it off.
                if (!(here is AttenuationType._AutoAttenuation))
                {
                    // AutoLeveling, the remaining case, gets only the disabled flag and no level
                    // or power settings.
                    if (!(here is AttenuationType.ManuelAttenuation manuelAttenuation))
                        listCollector.Add(InstrumentSettings.Settings.NewAutoAttenuationEnabled(false));
                    else
                    {
                        et<double, double> item = manuelAttenuation.item;
                        // For example, a manual item with level 30 and power 50 yields
                        // LaserEnabled true, AutoAttenuationEnabled false, AttenuationLevel 30 and
                        // LaserPower 50, in that order.
                        listCollector.Add(InstrumentSettings.Settings.NewAutoAttenuationEnabled(false));
                        listCollector.Add(InstrumentSettings.Settings.NewAttenuationLevel(item.attenuationLevel));
                        listCollector.Add(InstrumentSettings.Settings.NewLaserPower(item.laserPower));
                    }
                }
                else
                    listCollector.Add(InstrumentSettings.Settings.NewAutoAttenuationEnabled(true));

                return listCollector.Close();
            }

    /// <summary>
    /// The setStates.
    /// </summary>
    /// <param name="wfActions">The wfActions<see cref="WorkflowActions.IWorkflowActions"/>.</param>
    /// <param name="attenuationType">The attenuationType<see cref="AttenuationType"/>.</param>
    /// <returns>The <see cref="ActionBase{Unit, EventSourcedExtra{NoSnapshotExtra}}"/>.</returns>
    internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> setStates(WorkflowActions.IWorkflowActions wfActions, AttenuationType attenuationType)
            {
                FSharpList<InstrumentSettings.Settings> settings = PlateMeasurementProgram.LaserAndAttenuation.makeLaserAndAttenuationSettings(attenuationType);
                // SetStateWithError yields an FSharpResult of unit or WorkflowErrorType. That
                // result is passed to the continuation built with the same settings list, and the
                // combined action yields unit.
                return CommonActions.bindBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, Unit, EventSourcedExtra<NoSnapshotExtra>>(new eq(settings), wfActions.SetStateWithError(settings));
            }

            /// <summary>
            /// Defines the <see cref="AttenuationType" />.
            /// </summary>
            [Serializable]
            [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal abstract partial class AttenuationType : IEquatable<AttenuationType>, IStructuralEquatable, IComparable<AttenuationType>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// AutoAttenuation and AutoLeveling carry no data, so each has one shared instance,
                /// which its property returns. ManuelAttenuation objects are created per call.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal static readonly AttenuationType _unique_AutoAttenuation = new _AutoAttenuation();

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal static readonly AttenuationType _unique_AutoLeveling = new _AutoLeveling();

                [System.Diagnostics.DebuggerNonUserCode]
                internal AttenuationType()
                {
                }

                /// <summary>
                /// Each call wraps the item in a new object. Two calls with equal items give
                /// distinct objects that still compare equal under the structural Equals and
                /// CompareTo below.
                /// </summary>
                internal static AttenuationType NewManuelAttenuation(et<double, double> item)
                {
                    return new ManuelAttenuation(item);
                }

                [System.Diagnostics.DebuggerNonUserCode]
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal bool IsManuelAttenuation => this is ManuelAttenuation;

                [System.Diagnostics.DebuggerNonUserCode]
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal static AttenuationType AutoAttenuation
                {
                    get
                    {
                        return _unique_AutoAttenuation;
                    }
                }

                [System.Diagnostics.DebuggerNonUserCode]
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal bool IsAutoAttenuation => this is _AutoAttenuation;

                [System.Diagnostics.DebuggerNonUserCode]
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal static AttenuationType AutoLeveling
                {
                    get
                    {
                        return _unique_AutoLeveling;
                    }
                }

                [System.Diagnostics.DebuggerNonUserCode]
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal bool IsAutoLeveling => this is _AutoLeveling;

                /// <summary>
                /// Case number used by ordering, equality and hashing: ManuelAttenuation is 0,
                /// AutoAttenuation 1 and AutoLeveling 2.
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCode]
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal int Tag => this is _AutoLeveling ? 2 : (this is _AutoAttenuation ? 1 : 0);

                [System.Runtime.CompilerServices.SpecialName]
                [System.Diagnostics.DebuggerNonUserCode]
                internal System.Object __DebugDisplay()
                {
                    // Debugger text comes from the %+0.8A format, which is separate from ToString
                    // and its Printing.show output.
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AttenuationType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return TORRETO.DynamoCore.Collection.Printing.show(this);
                }

                public int CompareTo(AttenuationType obj)
                {
                    // Null sorts before any value. Null against null gives 0, a value against null
                    // gives 1, and null against a value gives -1.
                    if (this != null)
                    {
                        if (obj != (AttenuationType)null)
                        {
                            // Cases are ordered first by tag, so ManuelAttenuation sorts before
                            // AutoAttenuation, which sorts before AutoLeveling. For example,
                            // ManuelAttenuation against AutoLeveling gives 0 - 2 = -2.
                            int num = this is _AutoLeveling ? 2 : (this is _AutoAttenuation ? 1 : 0);
                            int num2 = obj is _AutoLeveling ? 2 : (obj is _AutoAttenuation ? 1 : 0);
                            if (num == num2)
                            {
                                if (this is ManuelAttenuation manuelAttenuation)
                                {
                                    // The cast holds because equal tags of 0 mean obj is also
                                    // ManuelAttenuation. The two items are then compared with the
                                    // generic comparer.
                                    ManuelAttenuation manuelAttenuation2 = (ManuelAttenuation)obj;
                                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<et<double, double>>(LanguagePrimitives.GenericComparer, manuelAttenuation.item, manuelAttenuation2.item);
                                }
                                // Two AutoAttenuation values, or two AutoLeveling values, always
                                // compare as 0, since these cases hold no data.
                                return 0;
                            }
                            return num - num2;
                        }
                        return 1;
                    }
                    if (!(obj == (AttenuationType)null))
                    {
                        return -1;
                    }
                    return 0;
                }

                public int CompareTo(System.Object obj)
                {
                    // The cast throws InvalidCastException for an object of another type. A null
                    // object becomes a null AttenuationType, which the typed overload handles.
                    return this.CompareTo((AttenuationType)obj);
                }

                public int CompareTo(System.Object obj, IComparer comp)
                {
                    // Same ordering as the typed overload, except that manual items are compared
                    // with the supplied comparer. The cast throws for an object that is not an
                    // AttenuationType.
                    AttenuationType attenuationType = (AttenuationType)obj;
                    if (this != null)
                    {
                        if (((AttenuationType)obj) != (AttenuationType)null)
                        {
                            int num = this is _AutoLeveling ? 2 : (this is _AutoAttenuation ? 1 : 0);
                            int num2 = attenuationType is _AutoLeveling ? 2 : (attenuationType is _AutoAttenuation ? 1 : 0);
                            if (num == num2)
                            {
                                if (this is ManuelAttenuation manuelAttenuation)
                                {
                                    ManuelAttenuation manuelAttenuation2 = (ManuelAttenuation)attenuationType;
                                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<et<double, double>>(comp, manuelAttenuation.item, manuelAttenuation2.item);
                                }
                                return 0;
                            }
                            return num - num2;
                        }
                        return 1;
                    }
                    if (((AttenuationType)obj) != (AttenuationType)null)
                    {
                        return -1;
                    }
                    return 0;
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        int num = 0;
                        if (this is ManuelAttenuation manuelAttenuation)
                        {
                            num = 0;
                            et<double, double> item = manuelAttenuation.item;
                            // num is still 0 here, so both shift terms add nothing. The hash is
                            // the constant plus the item's hash under comp.
                            num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<et<double, double>>(comp, item) + (num << 6) + (num >> 2);
                            return num;
                        }
                        // The cases without data hash to their tag, 1 or 2. This matches equality,
                        // which treats all instances of one such case as equal.
                        return this is _AutoLeveling ? 2 : (this is _AutoAttenuation ? 1 : 0);
                    }
                    return 0;
                }

                [System.Diagnostics.DebuggerNonUserCode]
                public sealed override int GetHashCode()
                {
                    // Uses the generic equality comparer, so this hash agrees with the structural
                    // Equals that takes an IEqualityComparer.
                    return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(System.Object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        // An object that is not an AttenuationType, including null, is never equal
                        // to a non-null value.
                        if (obj is AttenuationType attenuationType)
                        {
                            int num = this is _AutoLeveling ? 2 : (this is _AutoAttenuation ? 1 : 0);
                            int num2 = attenuationType is _AutoLeveling ? 2 : (attenuationType is _AutoAttenuation ? 1 : 0);
                            // Different tags are never equal. Equal tags without data are always
                            // equal, and manual items are compared with comp.
                            if (num == num2)
                            {
                                if (this is ManuelAttenuation manuelAttenuation)
                                {
                                    ManuelAttenuation manuelAttenuation2 = (ManuelAttenuation)attenuationType;
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<et<double, double>>(comp, manuelAttenuation.item, manuelAttenuation2.item);
                                }
                                return true;
                            }
                            return false;
                        }
                        return false;
                    }
                    // A null receiver equals only null.
                    return obj == null;
                }
            }
        }
    }
}
