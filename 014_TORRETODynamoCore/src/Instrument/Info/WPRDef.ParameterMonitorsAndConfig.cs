/*
 * Defines equality, ordering and hashing for InternalStateOs, which wraps one DaemonConfig, and
 * the monitors and configuration for the WPR instrument. Each monitor class pairs a Trigger,
 * either a named alarm or a command filter, with a handler that runTriggerHandlers builds from an
 * ordered list of update actions. Each of those actions reads through the control actor reference
 * held by the monitor. WPRConfig declares the instrument type, main daemon, required streams and
 * data mapping. Its CommandActions and StateMonitors both first require a WPRControl entry in the
 * daemon map before handing off to get3Actions or bkj.
 */
namespace TORRETO.DynamoCore.Instrument.Info
{
  using Akkling;
  using static Akkling.ActorRefs;
  using FsToolkit.ErrorHandling;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Reflection;
  using Newtonsoft.Json;
  using NLog;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using TORRETO.AkkaUtilities;
  using static TORRETO.AkkaUtilities.PubSub;
  using TORRETO.DynamoCore.Daemon;
  using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
  using TORRETO.DynamoCore.Daemon.DaemonActions;
  using Actions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
  using static TORRETO.DynamoCore.Daemon.DaemonTypes;
  using static TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
  using TORRETO.DynamoCore.Instrument;
  using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
  using static TORRETO.DynamoCore.Instrument.Control.InstrumentControl;
  using static TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal;
  using static TORRETO.DynamoCore.Instrument.Data.DataMapping;
  using static TORRETO.DynamoCore.Instrument.Info.Types;
  using TORRETO.DynamoCore.Instrument.State;
  using static TORRETO.DynamoCore.Instrument.State.Monitors;
  using static TORRETO.DynamoCore.Instrument.State.StateActor;
  using TORRETO.FsUtilities;
  using static DefUtils.Triggers;
  using static DefUtils.InternalStateElements;
  using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;

  internal static partial class WPRDef
  {
    internal sealed partial class InternalStateOs : IEquatable<InternalStateOs>, IStructuralEquatable, IComparable<InternalStateOs>, IComparable, IStructuralComparable, IConfigurationElement<InternalStateOs>
    {
      /// <summary>
      /// Orders two instances only by their wrapped DaemonConfig, using F# generic comparison. A
      /// null counts as smaller than any instance, so null against an instance gives -1, an
      /// instance against null gives 1, and two nulls give 0.
      /// </summary>
      public int CompareTo(InternalStateOs obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            DaemonConfig x = this.bmr;
            DaemonConfig y = obj.bmr;
            return x.CompareTo((object)y, genericComparer);
          }
          return 1;
        }
        if (obj != null)
        {
          return -1;
        }
        return 0;
      }

      /// <summary>
      /// Casts and hands off to the typed overload. An argument of another type throws
      /// InvalidCastException, while null becomes a null InternalStateOs and so compares as
      /// smaller.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((InternalStateOs)obj);
      }

      /// <summary>
      /// Keeps the same null ordering as the typed CompareTo, but passes the caller's comparer down
      /// to DaemonConfig so that nested comparison uses that comparer rather than the generic one.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        InternalStateOs internalStateOs = (InternalStateOs)obj;
        if (this != null)
        {
          if ((InternalStateOs)obj != null)
          {
            DaemonConfig x = this.bmr;
            DaemonConfig y = internalStateOs.bmr;
            return x.CompareTo((object)y, comp);
          }
          return 1;
        }
        if ((InternalStateOs)obj != null)
        {
          return -1;
        }
        return 0;
      }

      /// <summary>
      /// The hash depends only on bmr, matching Equals. num starts at 0, so the shift terms add
      /// nothing: with a config hash of 10 the result is -1640531527 + 10 = -1640531517.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          var num = 0;
          num = -1640531527 + (bmr.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }

      /// <summary>
      /// Hashes with the F# generic equality comparer, so the result agrees with Equals(object,
      /// IEqualityComparer) under that same comparer.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Two instances are equal when their configs are equal under comp. Two nulls are equal, and
      /// a null is never equal to an instance.
      /// </summary>
      internal bool Equals(InternalStateOs obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            DaemonConfig x = this.bmr;
            DaemonConfig y = obj.bmr;
            return x.Equals(y, comp);
          }
          return false;
        }
        return !(obj != null);
      }

      /// <summary>
      /// Any object that is not an InternalStateOs, null included, is unequal without comp being
      /// consulted.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (!(obj is InternalStateOs))
        {
          return false;
        }
        return this.Equals((InternalStateOs)obj, comp);
      }

      /// <summary>
      /// A new instance is built on each read, so callers never share a Default object. Its
      /// DaemonConfig is built with an empty array of parameter values.
      /// </summary>
      internal static InternalStateOs Default
      {
        get
        {
          return new InternalStateOs(new DaemonConfig("", Array.Empty<ParameterValue>()));
        }
      }

      DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateOs, DaemonConfig>.Value
      {
        get
        {
          return this.bmr;
        }
      }

      /// <summary>
      /// Returns a fresh InternalStateOs holding the new config and leaves this one unchanged, so
      /// state updates produce new elements instead of mutating existing ones.
      /// </summary>
      InternalStateOs IStateElement<ConfigurationStateElementTag, InternalStateOs, DaemonConfig>.Update(DaemonConfig value)
      {
        return new InternalStateOs(value);
      }

      /// <summary>
      /// Compares configs with DaemonConfig's own Equals rather than a supplied comparer. Null
      /// handling matches the comparer overload.
      /// </summary>
      public bool Equals(InternalStateOs obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            return this.bmr.Equals(obj.bmr);
          }
          return false;
        }
        return !(obj != null);
      }

      /// <summary>
      /// Rejects non-InternalStateOs arguments, null included, before falling through to the typed
      /// Equals.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        if (!(obj is InternalStateOs))
        {
          return false;
        }
        return this.Equals((InternalStateOs)obj);
      }
    }

    /// <summary>
    /// Monitor for the control state, raised by the "Parameters updated" alarm. Its handler is
    /// built from three update actions listed in this order: the WPRControl daemon configuration,
    /// the collection-enabled flag and the USB-export-enabled flag.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ControlParametersMonitor<T1, T2> : IAlarmTriggerMonitor<T1, InternalStateControl, T2>
    {
      /// <summary>
      /// The control actor that every handler action reads from. It must be set before Handler is
      /// read, because each read of Handler builds its actions from this reference.
      /// </summary>
      public IActorRef<ControlMsg> control;

      Trigger IAlarmTriggerMonitor<T1, InternalStateControl, T2>.Trigger
      {
        get
        {
          return Trigger.NewAlarm("Parameters updated");
        }
      }

      ActionTypes.Action<ITriggerResult<InternalStateControl>> IAlarmTriggerMonitor<T1, InternalStateControl, T2>.Handler
      {
        get
        {
          return DefUtils.Triggers.runTriggerHandlers<InternalStateControl>(FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateControl>>>.Cons(DefUtils.Triggers.getConfiguration<InternalStateControl>(this.control, DaemonType.WPRControl), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateControl>>>.Cons(DefUtils.Triggers.getCollectionEnabled<InternalStateControl>(this.control), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateControl>>>.Cons(DefUtils.Triggers.getUsbExportEnabled<InternalStateControl>(this.control), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateControl>>>.Empty))));
        }
      }
    }

    /// <summary>
    /// F# predicate over sent commands, which AutoAttenuationMonitor passes to Trigger.NewCommand.
    /// </summary>
    [Serializable]
    internal sealed class AutoAttenuationCommandFilter : FSharpFunc<CommandSent, bool>
    {
      [DebuggerNonUserCode]
      internal AutoAttenuationCommandFilter()
      {
      }

      /// <summary>
      /// Returns true only for the AutoAttenuationConfigChange case, compared with F# generic
      /// structural equality; every other command gives false.
      /// </summary>
      public override bool Invoke(CommandSent command)
      {
        var autoAttenuationChange = CommandSent.AutoAttenuationConfigChange;
        return command.Equals(autoAttenuationChange, LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// A single shared instance serves every AutoAttenuationMonitor, since the filter holds no
      /// state.
      /// </summary>
      internal static readonly AutoAttenuationCommandFilter Instance = new AutoAttenuationCommandFilter();
    }

    /// <summary>
    /// Fires on a matching sent command rather than on an alarm. Its handler refetches only the
    /// auto-attenuation config through control.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class AutoAttenuationMonitor<T1, T2> : IAlarmTriggerMonitor<T1, InternalStateControl, T2>
    {
      public IActorRef<ControlMsg> control;

      Trigger IAlarmTriggerMonitor<T1, InternalStateControl, T2>.Trigger
      {
        get
        {
          return TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.NewCommand(WPRDef.AutoAttenuationCommandFilter.Instance);
        }
      }

      ActionTypes.Action<ITriggerResult<InternalStateControl>> IAlarmTriggerMonitor<T1, InternalStateControl, T2>.Handler
      {
        get
        {
          return DefUtils.Triggers.runTriggerHandlers<InternalStateControl>(FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateControl>>>.Cons(DefUtils.Triggers.getAutoAttenuationConfig<InternalStateControl>(this.control), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateControl>>>.Empty));
        }
      }
    }

    /// <summary>
    /// PR state monitor on the "Parameters updated" alarm. Its handler is built from four actions
    /// in this order: network config, the WAR daemon's configuration, stage state, and temperature
    /// info called with the arguments 0 and 50.0 as given.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class PRParametersMonitor<T1, T2> : IAlarmTriggerMonitor<T1, InternalStatePR, T2>
    {
      public IActorRef<ControlMsg> control;

      Trigger IAlarmTriggerMonitor<T1, InternalStatePR, T2>.Trigger
      {
        get
        {
          return Trigger.NewAlarm("Parameters updated");
        }
      }

      ActionTypes.Action<ITriggerResult<InternalStatePR>> IAlarmTriggerMonitor<T1, InternalStatePR, T2>.Handler
      {
        get
        {
          return DefUtils.Triggers.runTriggerHandlers<InternalStatePR>(FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStatePR>>>.Cons(DefUtils.Triggers.getNetworkConfig<InternalStatePR>(this.control), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStatePR>>>.Cons(DefUtils.Triggers.getConfiguration<InternalStatePR>(this.control, DaemonType.WAR), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStatePR>>>.Cons(DefUtils.Triggers.getStageState<InternalStatePR>(this.control), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStatePR>>>.Cons(DefUtils.Triggers.getTempInfo<InternalStatePR>(this.control, (object)0, 50.0), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStatePR>>>.Empty)))));
        }
      }
    }

    /// <summary>
    /// Raised by the "Stage Moving" alarm. It refreshes only the stage state, which is one of the
    /// four values PRParametersMonitor fetches.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class StageMovingMonitor<T1, T2> : IAlarmTriggerMonitor<T1, InternalStatePR, T2>
    {
      public IActorRef<ControlMsg> control;

      Trigger IAlarmTriggerMonitor<T1, InternalStatePR, T2>.Trigger
      {
        get
        {
          return Trigger.NewAlarm("Stage Moving");
        }
      }

      ActionTypes.Action<ITriggerResult<InternalStatePR>> IAlarmTriggerMonitor<T1, InternalStatePR, T2>.Handler
      {
        get
        {
          return DefUtils.Triggers.runTriggerHandlers<InternalStatePR>(FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStatePR>>>.Cons(DefUtils.Triggers.getStageState<InternalStatePR>(this.control), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStatePR>>>.Empty));
        }
      }
    }

    /// <summary>
    /// Dls state monitor. On "Parameters updated" its handler rereads the integration time first in
    /// its list, then the Dls daemon configuration.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class DlsParametersMonitor<T1, T2> : IAlarmTriggerMonitor<T1, InternalStateDls, T2>
    {
      public IActorRef<ControlMsg> control;

      Trigger IAlarmTriggerMonitor<T1, InternalStateDls, T2>.Trigger
      {
        get
        {
          return Trigger.NewAlarm("Parameters updated");
        }
      }

      ActionTypes.Action<ITriggerResult<InternalStateDls>> IAlarmTriggerMonitor<T1, InternalStateDls, T2>.Handler
      {
        get
        {
          return DefUtils.Triggers.runTriggerHandlers<InternalStateDls>(FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateDls>>>.Cons(DefUtils.Triggers.getDlsIntegrationTime<InternalStateDls>(this.control), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateDls>>>.Cons(DefUtils.Triggers.getConfiguration<InternalStateDls>(this.control, DaemonType.Dls), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateDls>>>.Empty)));
        }
      }
    }

    /// <summary>
    /// OS state monitor. On "Parameters updated" its handler rereads only the OS daemon
    /// configuration, through the same control reference.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class OsParametersMonitor<T1, T2> : IAlarmTriggerMonitor<T1, InternalStateOs, T2>
    {
      public IActorRef<ControlMsg> control;

      Trigger IAlarmTriggerMonitor<T1, InternalStateOs, T2>.Trigger
      {
        get
        {
          return Trigger.NewAlarm("Parameters updated");
        }
      }

      ActionTypes.Action<ITriggerResult<InternalStateOs>> IAlarmTriggerMonitor<T1, InternalStateOs, T2>.Handler
      {
        get
        {
          return DefUtils.Triggers.runTriggerHandlers<InternalStateOs>(FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateOs>>>.Cons(DefUtils.Triggers.getConfiguration<InternalStateOs>(this.control, DaemonType.OS), FSharpList<ActionTypes.Action<ITriggerUpdate<InternalStateOs>>>.Empty));
        }
      }
    }

    /// <summary>
    /// Describes the WPR instrument for the startup code that instantiates it. Each property builds
    /// a new value on every read, so callers get no shared arrays or objects.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class WPRConfig : IInstrumentConfig
    {
      InstrumentType IInstrumentConfig.InstrumentType
      {
        get
        {
          return TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType.WPR3;
        }
      }

      InstrumentCapabilities IInstrumentConfig.Capabilities
      {
        get
        {
          // The 22 flags are passed by position, so each one's meaning follows the parameter order
          // of the InstrumentCapabilities constructor. Reordering them changes which capability
          // each value sets.
          return new InstrumentCapabilities(true, true, true, true, false, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, true, true);
        }
      }

      DaemonType IInstrumentConfig.MainDaemon
      {
        get
        {
          return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.WPRControl;
        }
      }

      StreamType[] IInstrumentConfig.StreamsNeeded
      {
        get
        {
          // All five streams are required and none are optional, and each one is built with its
          // flag set to false.
          return new StreamType[5]
          {
            new StreamType(DaemonType.WPRControl, false),
            new StreamType(DaemonType.PR, false),
            new StreamType(DaemonType.Dls, false),
            new StreamType(DaemonType.OS, false),
            new StreamType(DaemonType.Camera, false)
          };
        }
      }

      StreamType[] IInstrumentConfig.StreamsOptional
      {
        get
        {
          return Array.Empty<StreamType>();
        }
      }

      LockoutType IInstrumentConfig.LockoutType
      {
        get
        {
          return TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.LockoutType.LockoutCommand;
        }
      }

      TORRETO.DynamoCore.Instrument.State.State.IState IInstrumentConfig.StartState
      {
        get
        {
          return WPRDef.InstState.Default;
        }
      }

      ActionTypes.Action<InstrumentConstantsResult> IInstrumentConfig.GetConstants(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
      {
        return WPRDef.makeGetInfoProgram(daemons);
      }

      /// <summary>
      /// Needs the WPRControl daemon in args.ckb. requireSome turns a missing entry into a
      /// MissingDaemonControl error. Tag 0 is Ok in FSharpResult, so any other tag passes the error
      /// through unchanged.
      /// </summary>
      FSharpResult<Actions, ConfigError> IInstrumentConfig.CommandActions(CommandActionsArgs args)
      {
        FSharpResult<IActorRef<ControlMsg>, ConfigError> controlResult = Result.requireSome<ConfigError, IActorRef<ControlMsg>>(ConfigError.NewMissingDaemonControl(DaemonType.WPRControl), args.ckb.TryFind(DaemonType.WPRControl));
        if (controlResult.Tag != 0)
        {
          return FSharpResult<Actions, ConfigError>.NewError(controlResult.ErrorValue);
        }
        else
        {
          return WPRDef.get3Actions(args, controlResult.ResultValue);
        }
      }

      FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> IInstrumentConfig.StateMonitors(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams)
      {
        // Applies the same WPRControl requirement as CommandActions, checked against daemons. On
        // success bkj builds the monitor list from both maps and the control reference.
        FSharpResult<IActorRef<ControlMsg>, ConfigError> controlResult = Result.requireSome<ConfigError, IActorRef<ControlMsg>>(ConfigError.NewMissingDaemonControl(DaemonType.WPRControl), daemons.TryFind(DaemonType.WPRControl));
        if (controlResult.Tag != 0)
        {
          return FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(controlResult.ErrorValue);
        }
        else
        {
          return WPRDef.bkj(daemons, streams, controlResult.ResultValue);
        }
      }

      SliceMappingInfo IInstrumentConfig.DataMap(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
      {
        var cg = SliceMappingInfo.Default;
        // Dls data is aggregated across daemons, with 1.0 passed as given. Four fields name
        // channels directly, temperature is read from the PR daemon, and N2 pressure from
        // WPRControl. The null slots leave the remaining fields unmapped.
        var dls = DlsMappingInfo.NewMultiDaemonAggregation(
          new DlsMappingMultiDaemonAggregation(
            1.0,
            DaemonType.Dls,
            new DlsMappingInfo<MultiDaemonMappingInfo>(
              "Integration Time",
              "Correlation",
              "Flags",
              "Linearized Intensity",
              new MultiDaemonMappingInfo("Temp", DaemonType.PR),
              null,
              null,
              new MultiDaemonMappingInfo("N2 Pressure", DaemonType.WPRControl),
              null,
              null,
              null,
              null,
              null,
              null
            )));
        var camera = new CameraMappingInfo(DaemonType.Camera);
        // Only the Dls mapping and the camera differ from SliceMappingInfo.Default. The other five
        // fields are taken from that default, and the camera mapping reads from the Camera daemon.
        return new SliceMappingInfo(dls, cg.dcg, cg.dch, cg.dci, cg.dcj, cg.dck, FSharpOption<CameraMappingInfo>.Some(camera));
      }
    }
  }
}
