/*
 * Represents how laser attenuation is chosen for a plate measurement as a closed set of cases:
 * manual, carrying a pair of doubles, automatic attenuation, and automatic leveling. The cases
 * compare by value. Callbacks here handle the outcome of setting laser and attenuation states.
 * ReportSetStateResult receives that outcome and passes any error, together with the captured
 * settings list, to LogSetStateFailure. It then returns unit to the event-sourced actor workflow,
 * so the program carries on whether or not the step failed. Logging goes through Private.log,
 * which reads an NLog logger created once in the static constructor of the StartupCode class.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementProgram
    {
        internal static partial class LaserAndAttenuation
        {
            internal abstract partial class AttenuationType : global::System.IEquatable<global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType>, global::System.IComparable, global::System.Collections.IStructuralComparable
            {
                /// <summary>
                /// Value equality: two cases are equal when they are the same case, and for the
                /// manual case also when their payloads are equal. The two auto cases carry no
                /// data, so any two instances of the same auto case are equal.
                /// </summary>
                public bool Equals(global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType obj)
                {
                    // Keeps equality defined for a null receiver: it is equal only to a null
                    // argument.
                    if (this == null)
                    {
                        return obj == null;
                    }

                    // A null argument never equals a non-null receiver.
                    if (obj != null)
                    {
                        // Maps each case to a tag: _AutoLeveling is 2, _AutoAttenuation is 1,
                        // anything else (ManuelAttenuation) is 0. For example, ManuelAttenuation
                        // against _AutoAttenuation gives tags 0 and 1, so the method returns false
                        // without looking at any payload.
                        int num = ((!(this is global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoLeveling))
                            ? ((!(this is global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoAttenuation)) ? 0 : 1)
                            : 2);
                        int num2 = ((obj is global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoLeveling) ? 2 : ((!(obj is global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoAttenuation)) ? 0 : 1));
                        if (num == num2)
                        {
                            // With equal tags, only the manual case has a payload to check. Its
                            // two et<double, double> items are compared with FSharp.Core
                            // structural equality; equal auto cases return true straight away.
                            return this is global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.ManuelAttenuation ? (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.ManuelAttenuation)this).item, ((global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.ManuelAttenuation)obj).item)) : true;
                        }

                        return false;
                    }

                    return false;
                }

                /// <summary>
                /// Any object that is not an AttenuationType, including null, is unequal. Otherwise
                /// the call goes to the typed Equals above. The method is sealed so no case can
                /// change the rule.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    var other = obj as global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType;
                    if (other != null)
                    {
                        return Equals(other);
                    }

                    return false;
                }

                /// <summary>
                /// Manual attenuation case holding one et&lt;double, double&gt; value, which is set
                /// once in the constructor and read through Item.
                /// </summary>
                [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.ManuelAttenuationDebugView)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class ManuelAttenuation : global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType
                {
                    /// <summary>
                    /// The raw field is hidden from the debugger; the Item property and the debug
                    /// view show the same value instead.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly et<double, double> item;

                    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0), global::System.Diagnostics.DebuggerNonUserCode]
                    internal et<double, double> Item
                    {
                        [global::System.Diagnostics.DebuggerNonUserCode]
                        get
                        {
                            return item;
                        }
                    }

                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal ManuelAttenuation(et<double, double> item)
                    {
                        this.item = item;
                    }
                }

                /// <summary>
                /// Automatic attenuation case with no data; Equals tells it apart only by its type.
                /// </summary>
                [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.AutoAttenuationDebugView)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class _AutoAttenuation : global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal _AutoAttenuation()
                    {
                    }
                }

                /// <summary>
                /// Automatic leveling case with no data; Equals tells it apart only by its type.
                /// </summary>
                [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.AutoLevelingDebugView)), global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class _AutoLeveling : global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    internal _AutoLeveling()
                    {
                    }
                }

                /// <summary>
                /// The debugger shows this object in place of a ManuelAttenuation, as named in that
                /// class's DebuggerTypeProxy attribute. Item reads the wrapped instance's field
                /// directly.
                /// </summary>
                [global::System.Runtime.CompilerServices.SpecialName]
                internal class ManuelAttenuationDebugView
                {
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.ManuelAttenuation _obj;

                    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0), global::System.Diagnostics.DebuggerNonUserCode]
                    public et<double, double> Item
                    {
                        [global::System.Diagnostics.DebuggerNonUserCode]
                        get
                        {
                            return _obj.item;
                        }
                    }

                    [global::System.Diagnostics.DebuggerNonUserCode]
                    public ManuelAttenuationDebugView(global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType.ManuelAttenuation obj)
                    {
                        _obj = obj;
                    }
                }

                /// <summary>
                /// Debugger proxy for _AutoAttenuation; it holds the instance but exposes no
                /// members, since the case has no data.
                /// </summary>
                [global::System.Runtime.CompilerServices.SpecialName]
                internal class AutoAttenuationDebugView
                {
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoAttenuation _obj;

                    [global::System.Diagnostics.DebuggerNonUserCode]
                    public AutoAttenuationDebugView(global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoAttenuation obj)
                    {
                        _obj = obj;
                    }
                }

                /// <summary>
                /// Debugger proxy for _AutoLeveling; like the other auto proxy, it only holds the
                /// instance.
                /// </summary>
                [global::System.Runtime.CompilerServices.SpecialName]
                internal class AutoLevelingDebugView
                {
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoLeveling _obj;

                    [global::System.Diagnostics.DebuggerNonUserCode]
                    public AutoLevelingDebugView(global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.AttenuationType._AutoLeveling obj)
                    {
                        _obj = obj;
                    }
                }
            }

            /// <summary>
            /// Function object that takes a workflow error and logs it. It captures the settings
            /// list so the log entry shows what was being applied when the failure happened.
            /// </summary>
            [global::System.Serializable]
            internal sealed class LogSetStateFailure : global::Microsoft.FSharp.Core.FSharpFunc<WorkflowTypes.WorkflowErrorType, global::Microsoft.FSharp.Core.Unit>
            {
                /// <summary>
                /// Settings list captured at construction, logged next to each error passed to
                /// Invoke.
                /// </summary>
                public global::Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> settings;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal LogSetStateFailure(global::Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> settings)
                {
                    this.settings = settings;
                }

                public override global::Microsoft.FSharp.Core.Unit Invoke(WorkflowTypes.WorkflowErrorType err)
                {
                    // Formats the error and the settings with the %P() placeholders, which are
                    // filled in order from the object array, and writes the text at Error level.
                    global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.Private.log.Error(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Tuple<WorkflowTypes.WorkflowErrorType, global::Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings>>>("Failed to set laser and attenuation states: %P(). settings: %P()", new object[]
                    {
                        err,
                        settings
                    }, null)));
                    // In F# the unit value is represented as null, so this is the normal return of
                    // a unit function.
                    return null;
                }
            }

            /// <summary>
            /// Continuation that the actor workflow runs with the result of setting laser and
            /// attenuation states. It only logs: an error does not stop the workflow.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ReportSetStateResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, WorkflowTypes.WorkflowErrorType>, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>>
            {
                public global::Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> settings;

                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ReportSetStateResult(global::Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> settings)
                {
                    this.settings = settings;
                }

                public override global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Core.Unit, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>> Invoke(global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.Unit, WorkflowTypes.WorkflowErrorType> res)
                {
                    // teeError calls LogSetStateFailure only when the result is an error and
                    // returns the result unchanged. The returned value is discarded, because
                    // logging is the only point of this call.
                    _ = global::FsToolkit.ErrorHandling.Result.teeError<WorkflowTypes.WorkflowErrorType, global::Microsoft.FSharp.Core.Unit>(new global::TORRETO.DynamoCore.Collection.PlateMeasurementProgram.LaserAndAttenuation.LogSetStateFailure(settings), res);
                    // Returns unit to the event-sourced workflow in both the success and the error
                    // case.
                    return global::WAkka.EventSourced.actor.Return<global::Microsoft.FSharp.Core.Unit, global::WAkka.EventSourced.EventSourcedExtra<global::WAkka.EventSourced.NoSnapshotExtra>>(null);
                }
            }
        }

        /// <summary>
        /// The AutoOpen module makes log usable without qualification inside
        /// PlateMeasurementProgram code.
        /// </summary>
        [global::Microsoft.FSharp.Core.AutoOpen, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
        internal static class Private
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
            internal static global::NLog.Logger log
            {
                get
                {
                    return global::StartupCode.DynamoCore.Collection.PlateMeasurementProgram.Logger;
                }
            }
        }
    }
}

namespace StartupCode.DynamoCore.Collection
{
    /// <summary>
    /// Holds static state for PlateMeasurementProgram, outside the public namespace.
    /// </summary>
    internal static class PlateMeasurementProgram
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::NLog.Logger Logger;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int initialized;

        /// <summary>
        /// Runs once, before Logger is first read, and creates a logger under the full name of the
        /// program type. All log output from these callbacks therefore shares one logger name for
        /// filtering in NLog configuration.
        /// </summary>
        static PlateMeasurementProgram()
        {
            Logger = global::NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.PlateMeasurementProgram");
        }
    }
}
