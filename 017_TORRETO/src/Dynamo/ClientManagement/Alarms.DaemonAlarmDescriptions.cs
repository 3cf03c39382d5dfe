/*
 * Holds the alarm text used for daemon-reported alarms and for a disk-space alarm. Alarm names map
 * to functions rather than fixed strings, so a caller first finds a name's entry and then passes
 * it a DaemonType to get the description. The same alarm name can therefore read differently for
 * each daemon type. A private helper pairs each name with its describer so the pairs can be turned
 * into an F# list and then an F# map once, when the class is first initialized. The disk-space
 * alarm stands apart: it is a ready-built Alarm whose text does not depend on any daemon type.
 */
namespace TORRETO.Dynamo.ClientManagement;

using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using static TORRETO.FablePoc.WebGateway.Shared;

internal static partial class Alarms {
  /// <summary>
  /// The array is converted to an F# list and then to an immutable F# map keyed by alarm name.
  /// String keys in an F# map use ordinal comparison, so lookups are exact and case-sensitive. For
  /// example, TryFind with "Purge" returns Some of the paired function, while "purge" or any
  /// unlisted name returns None. The caller then invokes the function with a DaemonType. If a name
  /// appeared twice, OfList would add entries in order and the later one would replace the earlier.
  /// </summary>
  internal static readonly FSharpMap<string, FSharpFunc<DaemonType, string>> DaemonAlarmDescriptions =
    MapModule.OfList(ListModule.OfArray(new[] {
      Entry("Device I/O", qc.azs),
      Entry("Abnormal Data", qd.azt),
      Entry("Device Disconnected", qe.azu),
      Entry("ADC Timeout", qf.azv),
      Entry("ADC Checksum Failure", qg.azw),
      Entry("Auto Inject", qh.azx),
      Entry("Purge", qi.azy),
      Entry("Inject", qj.azz),
      Entry("Laser Interlock", qk.baa),
      Entry("Optical Bench Overheat", ql.bab),
      Entry("Vapor", qm.bac),
      Entry("System Pressure Sensor Malfunction", qn.bad),
      Entry("Vapor Sensor", qo.bae),
      Entry("Zero In", qp.baf),
      Entry("Bench Leak", qq.bag),
      Entry("Front Leak", qr.bah),
      Entry("Front Panel Leak", qs.bai),
      Entry("Flow Path Leak", qt.baj),
      Entry("Recycle Open", qu.bak),
      Entry("Recycle In", qv.bal),
      Entry("Recycle", qw.bam),
      Entry("External", qx.ban),
      Entry("COMET Sonicating", qy.bao),
      Entry("COMET Not Sonicating", qz.bap),
      Entry("COMET Bad Connection", ra.baq),
      Entry("N2 Pressure", rb.bas),
      Entry("Dry Gas", rc.bat),
      Entry("Dry Gas Pressure", rd.bau),
      Entry("Inject Out", re.bav),
      Entry("ADC Input Error", rf.baw),
      Entry("Laser Monitor", rg.bax),
      Entry("Flow Cell Temperature Lock", rh.bay),
      Entry("Cell Temperature Lock", ri.baz),
      Entry("Heated Line Temperature Lock", rj.bba),
      Entry("APD Error", rk.bbb),
      Entry("Flex Cable", rl.bbc),
      Entry("PDA Start", rm.bbd),
      Entry("LED Monitor", rn.bbe),
      Entry("Bubble Detected", ro.bbf),
      Entry("LED", rp.bbg),
      Entry("Temperature Probe", rq.bbh),
      Entry("Peltier", rr.bbi),
      Entry("Alarm In", rs.bbj),
      Entry("Purge In", rt.bbk),
      Entry("Alarm Out", ru.bbl),
      Entry("Auto Inject Out", rv.bbm),
      Entry("Thermal Bench Leak", rw.bbn),
      Entry("Drain Pan Leak", rx.bbo),
      Entry("Liquid Leak", ry.bbp),
      Entry("Drain Leak", rz.bbq),
      Entry("DP Transducer Out of Range", sa.bbr),
      Entry("IP Transducer Out of Range", sb.bbs),
      Entry("DP Transducer Toggle Out of Range", sc.bbt),
      Entry("IP Transducer Toggle Out of Range", sd.bbu),
      Entry("DP Transducer Failure", se.bbv),
      Entry("System Over Pressure", sf.bbw),
      Entry("Bypass", sg.bbx),
      Entry("N2 Purge", sh.bby),
      Entry("IP Transducer Failure", si.bbz),
      Entry("Bridge Temperature Lock", sj.bca),
      Entry("Tuning Temperature Lock", sk.bcb),
      Entry("Auto Tuning", sl.bcc),
      Entry("Auto Tuning Error", sm.bcd),
      Entry("Forward Monitor", sn.bce),
      Entry("Temperature Lock", so.bcf),
      Entry("Bench Temperature Lock", sp.bcg),
      Entry("Peltier Temperature Lock", sq.bch),
      Entry("DP Purge Valve Malfunction", sr.bci),
      Entry("IP Purge Valve Malfunction", ss.bcj),
      Entry("IP Purge", st.bck),
      Entry("DP Purge", su.bcl),
      Entry("Bridge Peltier", sv.bcm),
      Entry("Bench Peltier", sw.bcn),
      Entry("Tuning Peltier", sx.bco),
      Entry("Chassis Temperature High", sy.bcp),
      Entry("Chassis Temperature Critical", sz.bcq),
      Entry("Utility Board Disabled", ta.bcr),
      Entry("Fit Peak Lock", tb.bcs),
      Entry("Disposable Cuvette", tc.bct),
      Entry("Chassis Temperature Connection", td.bcu),
      Entry("Cuvette Detection Disabled", te.bcv),
      Entry("Cuvette Detection Failed", tf.bcw),
      Entry("Enable Auto Attenuation", tg.bcx),
      Entry("Power Button Monitor Error", th.bcy),
      Entry("Start Up Check Error", ti.bcz),
      Entry("Fan Speed Low", tj.bda),
      Entry("Factory Mode", tk.bdb),
      Entry("Over Pressure", tl.bdc),
      Entry("Cell Leak", tm.bdd),
      Entry("Zeta Module Overheat", tn.bde),
      Entry("Laser Temperature", to.bdf),
      Entry("Laser Idle", tp.bdg),
      Entry("ELS Detector Saturated", tq.bdh),
      Entry("RF Detector Malfunction", tr.bdi),
      Entry("Laser Wander", ts.bdj),
      Entry("Laser Monitor Low", tt.bdk),
      Entry("Optical Fiber Switch Error", tu.bdl),
      Entry("Zeta Module Temperature Disconnected", tv.bdm),
      Entry("Optical Bench Temperature Disconnected", tw.bdn),
      Entry("Camera Failure", tx.bdo),
      Entry("Laser Tuning Critical", ty.bdp),
      Entry("Laser Tuning Warning", tz.bdq),
    }));

  /// <summary>
  /// This alarm is not part of the map and needs no DaemonType. It is a single shared instance with
  /// Critical severity and a fixed message telling the user to manage past experiments from the
  /// Experiments page.
  /// </summary>
  internal static readonly Alarm DiskSpaceFullAlarm = new Alarm("Disk Space Full"
      , Severity.Critical
      , "Instrument disk space full. Manage past experiments from the Experiments page.");

  /// <summary>
  /// Builds the name-and-describer tuple shape that ListModule.OfArray and MapModule.OfList need.
  /// Item1 becomes the map key and Item2 becomes the value.
  /// </summary>
  private static Tuple<string, FSharpFunc<DaemonType, string>> Entry(string name, FSharpFunc<DaemonType, string> describe) =>
    Tuple.Create(name, describe);
}
