/*
 * Computes structural hash codes and field-by-field equality for the Neon and Atlas internal state
 * records, and builds the monitor bundle for each of the Neon, Atlas, Dls, OS and WAR units. The
 * hash functions fold the state's fields one after another into a single int using a shift-and-add
 * mix seeded with zero. The equality functions compare fields in a fixed order and return false at
 * the first mismatch. The Neon comparison is split into a head method that calls a tail method
 * only once its own fields have matched. Each monitorsX method passes a daemon type, the control
 * and stream actor refs, an initial state, slice monitors, trigger monitors and a data-monitoring
 * setting to the ub constructor, and every trigger monitor it creates holds the same control ref.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;

using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using NLog;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using TORRETO.DynamoCore.Daemon.Streaming;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using static TORRETO.DynamoCore.Instrument.State.Monitors;
using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.AlarmSliceMonitors;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.DataMonitoring;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class ZetaStarDef
    {
        /// <summary>
        /// Builds the hash one field at a time, from buu down to btx. Each step sets num to the
        /// constant plus the field's hash plus (num &lt;&lt; 6) + (num &gt;&gt; 2), so both the
        /// field values and their order change the result. Fields that are not primitives hash
        /// through their own GetHashCode(comp), and doubles go through the F# generic hash with the
        /// same comparer.
        /// </summary>
        internal static int hashNeon(IEqualityComparer comp, ZetaStarDef.InternalStateNeon @this, Unit unitVar)
        {
            // Seeding with zero means the first step reduces to the constant plus buu's hash,
            // because (0 << 6) + (0 >> 2) is 0.
            int num = 0;
            // Worked example: if buu hashes to 0, num becomes -1640531527. At the next step num >>
            // 2 is an arithmetic shift on a negative int, giving -410132882, and num << 6 drops
            // the high bits. In the default unchecked context these additions wrap instead of
            // throwing.
            num = -1640531527 + (@this.buu.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.but + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bus) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bur) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.buq.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.bup.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.buo.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.bun.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // A bool adds 1 for true and 0 for false, so flipping bum changes the mix by exactly
            // one before the later steps spread it.
            num = -1640531527 + ((@this.bum ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((@this.bul ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.buk.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.buj.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bui) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.buh.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((@this.bug ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.buf) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bue) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.bud.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // An int field is added as its raw value, with no extra hashing.
            num = -1640531527 + (@this.buc + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((@this.bub ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((@this.bua ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.btz) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bty) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.btx) + ((num << 6) + (num >> 2)));
            // The result can be any int, negative included. Callers should not assume a range.
            return num;
        }

        /// <summary>
        /// This is the second half of the comparer-based Neon equality and is reached only from
        /// neonEqualsWith after its fields have matched. It checks bun, buo, bup and buq through
        /// their comparer-aware Equals, then the doubles bur and bus, then but, and finishes with
        /// buu.
        /// </summary>
        internal static bool neonEqualsTailWith(InternalStateNeon @this, InternalStateNeon obj, IEqualityComparer comp, Unit unitVar)
        {
            DaemonConfig a = @this.bun;
            DaemonConfig b = obj.bun;

            if (a.Equals(b, comp))
            {
                VaporSensitivity c = @this.buo;
                VaporSensitivity d = obj.buo;

                if (c.Equals(d, comp))
                {
                    AutoAttenuationOverride e = @this.bup;
                    AutoAttenuationOverride f = obj.bup;

                    if (e.Equals(f, comp))
                    {
                        DlsAngle i = @this.buq;
                        DlsAngle n = obj.buq;

                        if (i.Equals(n, comp))
                        {
                            // Plain != on doubles means that two NaN values compare unequal here.
                            // That differs from neonEqualsTail, which treats two NaN values as
                            // equal.
                            if (@this.bur != obj.bur)
                                return false;

                            if (@this.bus != obj.bus)
                                return false;

                            if (@this.but != obj.but)
                                return false;

                            AlarmOutSwitchState o = @this.buu;
                            AlarmOutSwitchState r = obj.buu;
                            // The result of buu's comparison is the final answer once every
                            // earlier field has matched.
                            return o.Equals(r, comp);
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Comparer-based equality for InternalStateNeon. It checks buf, bug, buh, bui, buj, buk,
        /// bul and bum in that order and returns false at the first difference. When all of them
        /// match, it delegates the remaining fields to neonEqualsTailWith.
        /// </summary>
        internal static bool neonEqualsWith(InternalStateNeon @this, InternalStateNeon obj, IEqualityComparer comp, Unit unitVar)
        {
            // buf and bui are doubles compared with !=, so a NaN in either record makes the two
            // records unequal under this comparer path.
            if (@this.buf != obj.buf)
                return false;

            if (@this.bug != obj.bug)
                return false;

            AutoAttenuationState a = @this.buh;
            AutoAttenuationState b = obj.buh;

            // Record-typed fields compare through Equals(other, comp), so the supplied comparer
            // also governs how their own nested fields are compared.
            if (a.Equals(b, comp))
            {
                if (@this.bui != obj.bui)
                    return false;

                AutoAttenuationConfig c = @this.buj;
                AutoAttenuationConfig d = obj.buj;

                if (c.Equals(d, comp))
                {
                    NetworkConfig e = @this.buk;
                    NetworkConfig f = obj.buk;

                    if (e.Equals(f, comp))
                    {
                        if (@this.bul != obj.bul)
                            return false;

                        // The tail runs only when bum matches. It receives null for its Unit
                        // argument, as every internal call here does.
                        if (@this.bum != obj.bum)
                            return false;
                        else
                            return neonEqualsTailWith(@this, obj, comp, null);
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Second half of the comparer-free Neon equality, called from neonEquals. It compares buo,
        /// bup and buq, then bur and bus, then but, and returns buu's Equals result.
        /// </summary>
        internal static bool neonEqualsTail(InternalStateNeon @this, InternalStateNeon obj, Unit unitVar)
        {
            if (!@this.buo.Equals(obj.buo))
                return false;

            if (!@this.bup.Equals(obj.bup))
                return false;

            if (!@this.buq.Equals(obj.buq))
                return false;

            // A double matches when the values are == or when both are NaN. For example, NaN
            // against NaN passes, while NaN against 0.0 fails.
            if (!(@this.bur == obj.bur || (double.IsNaN(@this.bur) && double.IsNaN(obj.bur))))
                return false;

            if (!(@this.bus == obj.bus || (double.IsNaN(@this.bus) && double.IsNaN(obj.bus))))
                return false;

            if (@this.but != obj.but)
                return false;
            else
                return @this.buu.Equals(obj.buu);
        }

        /// <summary>
        /// Comparer-free equality for InternalStateNeon. It starts at bug and checks buh, bui, buj,
        /// buk, bul, bum and bun before handing off to neonEqualsTail, stopping at the first
        /// mismatch.
        /// </summary>
        internal static bool neonEquals(InternalStateNeon @this, InternalStateNeon obj, Unit unitVar)
        {
            if (@this.bug != obj.bug)
                return false;

            if (!@this.buh.Equals(obj.buh))
                return false;

            // bui uses the same NaN rule as the tail, so two states that both hold NaN here still
            // compare equal.
            if (!(@this.bui == obj.bui || (double.IsNaN(@this.bui) && double.IsNaN(obj.bui))))
                return false;

            if (!@this.buj.Equals(obj.buj))
                return false;

            if (!@this.buk.Equals(obj.buk))
                return false;

            if (@this.bul != obj.bul)
                return false;

            if (@this.bum != obj.bum)
                return false;

            // bun is the last field checked in this half, and the tail is reached only when every
            // field above has matched.
            if (!@this.bun.Equals(obj.bun))
                return false;
            else
                return neonEqualsTail(@this, obj, null);
        }

        /// <summary>
        /// Uses the same shift-and-add mix as hashNeon, with zero as the seed. It folds the doubles
        /// bve through bva, then buz's comparer hash, then buy as 1 or 0, and ends with bux's
        /// comparer hash.
        /// </summary>
        internal static int hashAtlas(IEqualityComparer comp, ZetaStarDef.InternalStateAtlas @this, Unit unitVar)
        {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bve) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bvd) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bvc) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bvb) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bva) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.buz.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + ((@this.buy ? 1 : 0) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (@this.bux.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Comparer-based equality for InternalStateAtlas. It checks bux, then buy, then buz, then
        /// the doubles bva through bve with plain !=, so a NaN in any of those doubles makes the
        /// records unequal. The first mismatch returns false.
        /// </summary>
        internal static bool atlasEqualsWith(InternalStateAtlas @this, InternalStateAtlas obj, IEqualityComparer comp, Unit unitVar)
        {
            PressureState a = @this.bux;
            PressureState b = obj.bux;

            if (a.Equals(b, comp))
            {
                if (@this.buy != obj.buy)
                    return false;

                DaemonConfig c = @this.buz;
                DaemonConfig d = obj.buz;

                if (c.Equals(d, comp))
                {
                    // The five doubles are checked in the order bva, bvb, bvc, bvd, bve, and the
                    // last comparison is returned directly.
                    if (@this.bva != obj.bva)
                        return false;

                    if (@this.bvb != obj.bvb)
                        return false;

                    if (@this.bvc != obj.bvc)
                        return false;

                    if (@this.bvd != obj.bvd)
                        return false;
                    else
                        return @this.bve == obj.bve;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Wraps the control ref in a ReadElectrodeGap instance, which is an F# function from c to
        /// a daemon Action that yields a list of Change. monitorsNeon uses it with c = int.
        /// </summary>
        internal static FSharpFunc<c, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<FSharpList<Change>>> cellIdFirstAction<c>(IActorRef<DaemonControl.ControlMsg> control)
        {
            return new ZetaStarDef.ReadElectrodeGap<c>(control);
        }

        /// <summary>
        /// Works like cellIdFirstAction but builds a CellParameterReader on the same control ref.
        /// It is the second of the two functions that monitorsNeon combines for cellId.
        /// </summary>
        internal static FSharpFunc<c, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<FSharpList<Change>>> cellIdSecondAction<c>(IActorRef<DaemonControl.ControlMsg> control)
        {
            return new ZetaStarDef.CellParameterReader<c>(control);
        }

        /// <summary>
        /// The [1, 1] argument counts mark this as the compiled form of an F# function with two
        /// curried arguments, control and stream, each taking one value.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
          1,
          1
        })]
        internal static ub<a, ZetaStarDef.InternalStateNeon, b> monitorsNeon<a, b>(IActorRef<DaemonControl.ControlMsg> control, IActorRef<Subscribe<DataStreamer.DataMsg>> stream)
        {
            // The Neon unit starts from InternalStateNeon.Default. The slice monitors, the two
            // trigger monitors (parameters updated, network config), and the data elements are all fixed lists built once per
            // call. laserEnabled, temperatureLock and n2Pressure receive false as their flag.
            return new ub<a, InternalStateNeon, b>(DaemonType.ZetaStarNeon, control, stream, InternalStateNeon.Default, ListModule.OfArray(new IAlarmSliceMonitor<InternalStateNeon>[]
            {
              startupCheckRunning<ZetaStarDef.InternalStateNeon>(),
              startupCheckError<ZetaStarDef.InternalStateNeon>(),
              laserEnabled<ZetaStarDef.InternalStateNeon>(false),
              temperatureLock<ZetaStarDef.InternalStateNeon>(false),
              doorOpen<ZetaStarDef.InternalStateNeon>(),
              vaporDetected<ZetaStarDef.InternalStateNeon>(),
              autoInjectionState<ZetaStarDef.InternalStateNeon>(),
              elsDetectorSaturated<ZetaStarDef.InternalStateNeon>()
            }), ListModule.OfArray(new IAlarmTriggerMonitor<a, InternalStateNeon, b>[]
            {
              new ZetaStarDef.ParametersUpdatedMonitor<a, b> { control = control },
              new ZetaStarDef.NetworkConfigMonitor<a, b> { control = control }
            }), monitorDataElements<InternalStateNeon>(ListModule.OfArray(new IDataSliceElementFactory<InternalStateNeon>[]
            {
              autoAttenuationState<InternalStateNeon>(),
              laserPower<InternalStateNeon>(),
              attenuationLevel<InternalStateNeon>(),
              n2Pressure<InternalStateNeon>(false),
              cellId<InternalStateNeon>(new ZetaStarDef.CombineCellChanges(ListModule.OfArray(new FSharpFunc<int, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<FSharpList<Change>>>[]
              {
                ZetaStarDef.cellIdFirstAction<int>(control),
                ZetaStarDef.cellIdSecondAction<int>(control)
              })))
            })));
        }

        /// <summary>
        /// Creates one AtlasPressureMonitor that stores both the control ref and the trig string.
        /// monitorsAtlas calls it once per string it passes.
        /// </summary>
        internal static IAlarmTriggerMonitor<c, ZetaStarDef.InternalStateAtlas, d> atlasPressureTrigger<c, d>(IActorRef<DaemonControl.ControlMsg> control, string trig)
        {
            return new ZetaStarDef.AtlasPressureMonitor<c, d> { control = control, trig = trig };
        }

        /// <summary>
        /// Builds the Atlas monitor bundle from InternalStateAtlas.Default with no slice monitors
        /// and no data monitoring. Its trigger monitors are one AtlasParametersMonitor plus four
        /// pressure monitors, one for each of "Flush", "Leak Check", "Load" and "Pressurized".
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
          1,
          1
        })]
        internal static ub<a, ZetaStarDef.InternalStateAtlas, b> monitorsAtlas<a, b>(IActorRef<DaemonControl.ControlMsg> control, IActorRef<Subscribe<DataStreamer.DataMsg>> stream)
        {
            // The trigger list keeps the order written here, with the parameters monitor first and
            // the four pressure triggers after it.
            return new ub<a, InternalStateAtlas, b>(DaemonType.Atlas, control, stream, InternalStateAtlas.Default, FSharpList<IAlarmSliceMonitor<InternalStateAtlas>>.Empty, ListModule.OfArray(new IAlarmTriggerMonitor<a, InternalStateAtlas, b>[]
            {
              new ZetaStarDef.AtlasParametersMonitor<a, b> { control = control },
              ZetaStarDef.atlasPressureTrigger<a, b>(control, "Flush"),
              ZetaStarDef.atlasPressureTrigger<a, b>(control, "Leak Check"),
              ZetaStarDef.atlasPressureTrigger<a, b>(control, "Load"),
              ZetaStarDef.atlasPressureTrigger<a, b>(control, "Pressurized")
            }), noDataMonitoring<InternalStateAtlas>());
        }

        /// <summary>
        /// Builds the Dls monitor bundle. It has no slice monitors, a single DlsParametersMonitor
        /// as its only trigger, and no data monitoring.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
          1,
          1
        })]
        internal static ub<a, ZetaStarDef.InternalStateDls, b> monitorsDls<a, b>(IActorRef<DaemonControl.ControlMsg> control, IActorRef<Subscribe<DataStreamer.DataMsg>> stream)
        {
            // The initial state is built inline from 0.0 and a DaemonConfig made from an empty
            // string and an empty ParameterValue array, not from a Default value.
            return new ub<a, InternalStateDls, b>(DaemonType.Dls, control, stream, new ZetaStarDef.InternalStateDls(0.0, new DaemonConfig("", new ParameterValue[0])), FSharpList<IAlarmSliceMonitor<InternalStateDls>>.Empty, FSharpList<IAlarmTriggerMonitor<a, InternalStateDls, b>>.Cons(new ZetaStarDef.DlsParametersMonitor<a, b> { control = control }, FSharpList<IAlarmTriggerMonitor<a, InternalStateDls, b>>.Empty), noDataMonitoring<InternalStateDls>());
        }

        /// <summary>
        /// Builds the OS monitor bundle. It has one slice monitor, powerButtonReleased, one trigger
        /// monitor, OsParametersMonitor, and no data monitoring.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
          1,
          1
        })]
        internal static ub<a, ZetaStarDef.InternalStateOs, b> monitorsOs<a, b>(IActorRef<DaemonControl.ControlMsg> control, IActorRef<Subscribe<DataStreamer.DataMsg>> stream)
        {
            // The initial InternalStateOs is built from false and a DaemonConfig made from an
            // empty string and an empty ParameterValue array.
            return new ub<a, InternalStateOs, b>(DaemonType.OS, control, stream, new ZetaStarDef.InternalStateOs(false, new DaemonConfig("", new ParameterValue[0])), FSharpList<IAlarmSliceMonitor<InternalStateOs>>.Cons(AlarmSliceMonitors.powerButtonReleased<ZetaStarDef.InternalStateOs>(), FSharpList<IAlarmSliceMonitor<InternalStateOs>>.Empty), FSharpList<IAlarmTriggerMonitor<a, InternalStateOs, b>>.Cons(new ZetaStarDef.OsParametersMonitor<a, b> { control = control }, FSharpList<IAlarmTriggerMonitor<a, InternalStateOs, b>>.Empty), noDataMonitoring<InternalStateOs>());
        }

        /// <summary>
        /// Builds the WAR monitor bundle. It has no slice monitors, WarParametersMonitor as its
        /// only trigger, and no data monitoring.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
          1,
          1
        })]
        internal static ub<a, ZetaStarDef.InternalStateWAR, b> monitorsWAR<a, b>(IActorRef<DaemonControl.ControlMsg> control, IActorRef<Subscribe<DataStreamer.DataMsg>> stream)
        {
            // InternalStateWAR is built from nothing but a DaemonConfig, here one made from an
            // empty string and an empty ParameterValue array.
            return new ub<a, InternalStateWAR, b>(DaemonType.WAR, control, stream, new ZetaStarDef.InternalStateWAR(new DaemonConfig("", new ParameterValue[0])), FSharpList<IAlarmSliceMonitor<InternalStateWAR>>.Empty, FSharpList<IAlarmTriggerMonitor<a, InternalStateWAR, b>>.Cons(new ZetaStarDef.WarParametersMonitor<a, b> { control = control }, FSharpList<IAlarmTriggerMonitor<a, InternalStateWAR, b>>.Empty), noDataMonitoring<InternalStateWAR>());
        }

        /// <summary>
        /// SourceConstructFlags.Value marks this property as the compiled form of an F#
        /// module-level value rather than a function.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Types.IInstrumentConfig zetaStar
        {
            // This returns the module-level value configInstance (ZetaStarDef.ParameterMonitorsAndConfig.cs), so every
            // read yields that same stored value.
            get
            {
                return ZetaStarDef.configInstance;
            }
        }
    }
}
