using System;
using Microsoft.FSharp.Core;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using Shared = TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Written for the build: the alarms Dispatcher raises itself (firmware communication, stage
  /// moved during a collection) and the description closures of the daemon alarm table in
  /// Alarms.DaemonAlarmDescriptions.cs were missing. The closures' texts are not known; each one
  /// describes its alarm by name and the daemon that reported it.
  /// </summary>
  internal static partial class Alarms
  {
    /// <summary>
    /// The alarm's name, which fwCommunicationError gives to every alarm it builds. Code that
    /// matches this alarm by name should use the constant, so a rename reaches both places.
    /// </summary>
    internal const string FwCommunicationErrorName = "Firmware Communication Error";

    /// <summary>
    /// TrimEnd drops the space left after "failed." when errorMsg is null or empty (null
    /// interpolates as nothing). It also drops any trailing whitespace of errorMsg itself.
    /// "timeout" gives "Communication with the instrument firmware failed. timeout". The severity
    /// is always Critical.
    /// </summary>
    internal static Shared.Alarm fwCommunicationError(string errorMsg) =>
      new Shared.Alarm(FwCommunicationErrorName, Shared.Severity.Critical,
        $"Communication with the instrument firmware failed. {errorMsg}".TrimEnd());

    /// <summary>
    /// Alarms raised during a workflow's collection. Unlike the daemon alarm descriptions below,
    /// they do not take a DaemonType.
    /// </summary>
    internal static class WorkflowAlarms
    {
      /// <summary>
      /// Row and column are both zero-based. The row becomes a letter counted from 'A' and the
      /// column a number counted from 1, so row 2, col 4 gives well C5. The letter is 'A' plus the
      /// row, so only rows 0 to 25 give the letters A to Z. measNum and scanNum are printed as they
      /// are, with no offset.
      /// </summary>
      internal static Shared.Alarm stageMovedDuringCollection(TORRETO.DynamoCore.Common.Plates.CollectionInfo info) =>
        new Shared.Alarm("Stage Moved During Collection", Shared.Severity.Major,
          $"The stage moved while well {(char)('A' + info.well.row)}{info.well.col + 1} was collecting (measurement {info.measNum}, scan {info.scanNum}). Check the data of this well.");
    }

    /// <summary>Describes a daemon alarm by its name and the daemon that reported it.</summary>
    internal abstract class AlarmDescription : FSharpFunc<DaemonType, string>
    {
      private readonly string name;
      /// <summary>
      /// Protected, so only subclasses choose the name, and the name cannot change after
      /// construction.
      /// </summary>
      protected AlarmDescription(string name) { this.name = name; }
      /// <summary>
      /// The name is fixed per subclass, and the daemon is written with DaemonType's ToString. A
      /// subclass built with "Bubble Detected" gives "Bubble Detected alarm reported by the
      /// &lt;daemon&gt; daemon." The text already ends with a period.
      /// </summary>
      public override string Invoke(DaemonType daemon) => $"{name} alarm reported by the {daemon} daemon.";
    }
  }

  /// <summary>
  /// Every class below follows one pattern: sealed, a private constructor and one static readonly
  /// instance. So each alarm name has exactly one description object, created by the class's static
  /// initialization. The instance holds only the name, so one object serves every daemon and every
  /// call. Only the text passed to base differs between these classes, and that text is all their
  /// description says about the alarm.
  /// </summary>
  internal sealed class qc : Alarms.AlarmDescription { internal static readonly qc azs = new qc(); qc() : base("Device I/O") { } }
  internal sealed class qd : Alarms.AlarmDescription { internal static readonly qd azt = new qd(); qd() : base("Abnormal Data") { } }
  internal sealed class qe : Alarms.AlarmDescription { internal static readonly qe azu = new qe(); qe() : base("Device Disconnected") { } }
  internal sealed class qf : Alarms.AlarmDescription { internal static readonly qf azv = new qf(); qf() : base("ADC Timeout") { } }
  internal sealed class qg : Alarms.AlarmDescription { internal static readonly qg azw = new qg(); qg() : base("ADC Checksum Failure") { } }
  internal sealed class qh : Alarms.AlarmDescription { internal static readonly qh azx = new qh(); qh() : base("Auto Inject") { } }
  /// <summary>
  /// Names are plain text. "Purge", "N2 Purge", "IP Purge" and "DP Purge" are separate instances,
  /// so a match on part of a name would catch several of them.
  /// </summary>
  internal sealed class qi : Alarms.AlarmDescription { internal static readonly qi azy = new qi(); qi() : base("Purge") { } }
  internal sealed class qj : Alarms.AlarmDescription { internal static readonly qj azz = new qj(); qj() : base("Inject") { } }
  internal sealed class qk : Alarms.AlarmDescription { internal static readonly qk baa = new qk(); qk() : base("Laser Interlock") { } }
  internal sealed class ql : Alarms.AlarmDescription { internal static readonly ql bab = new ql(); ql() : base("Optical Bench Overheat") { } }
  internal sealed class qm : Alarms.AlarmDescription { internal static readonly qm bac = new qm(); qm() : base("Vapor") { } }
  internal sealed class qn : Alarms.AlarmDescription { internal static readonly qn bad = new qn(); qn() : base("System Pressure Sensor Malfunction") { } }
  internal sealed class qo : Alarms.AlarmDescription { internal static readonly qo bae = new qo(); qo() : base("Vapor Sensor") { } }
  internal sealed class qp : Alarms.AlarmDescription { internal static readonly qp baf = new qp(); qp() : base("Zero In") { } }
  internal sealed class qq : Alarms.AlarmDescription { internal static readonly qq bag = new qq(); qq() : base("Bench Leak") { } }
  internal sealed class qr : Alarms.AlarmDescription { internal static readonly qr bah = new qr(); qr() : base("Front Leak") { } }
  internal sealed class qs : Alarms.AlarmDescription { internal static readonly qs bai = new qs(); qs() : base("Front Panel Leak") { } }
  internal sealed class qt : Alarms.AlarmDescription { internal static readonly qt baj = new qt(); qt() : base("Flow Path Leak") { } }
  internal sealed class qu : Alarms.AlarmDescription { internal static readonly qu bak = new qu(); qu() : base("Recycle Open") { } }
  internal sealed class qv : Alarms.AlarmDescription { internal static readonly qv bal = new qv(); qv() : base("Recycle In") { } }
  internal sealed class qw : Alarms.AlarmDescription { internal static readonly qw bam = new qw(); qw() : base("Recycle") { } }
  internal sealed class qx : Alarms.AlarmDescription { internal static readonly qx ban = new qx(); qx() : base("External") { } }
  internal sealed class qy : Alarms.AlarmDescription { internal static readonly qy bao = new qy(); qy() : base("COMET Sonicating") { } }
  internal sealed class qz : Alarms.AlarmDescription { internal static readonly qz bap = new qz(); qz() : base("COMET Not Sonicating") { } }
  internal sealed class ra : Alarms.AlarmDescription { internal static readonly ra baq = new ra(); ra() : base("COMET Bad Connection") { } }
  internal sealed class rb : Alarms.AlarmDescription { internal static readonly rb bas = new rb(); rb() : base("N2 Pressure") { } }
  internal sealed class rc : Alarms.AlarmDescription { internal static readonly rc bat = new rc(); rc() : base("Dry Gas") { } }
  internal sealed class rd : Alarms.AlarmDescription { internal static readonly rd bau = new rd(); rd() : base("Dry Gas Pressure") { } }
  internal sealed class re : Alarms.AlarmDescription { internal static readonly re bav = new re(); re() : base("Inject Out") { } }
  internal sealed class rf : Alarms.AlarmDescription { internal static readonly rf baw = new rf(); rf() : base("ADC Input Error") { } }
  internal sealed class rg : Alarms.AlarmDescription { internal static readonly rg bax = new rg(); rg() : base("Laser Monitor") { } }
  internal sealed class rh : Alarms.AlarmDescription { internal static readonly rh bay = new rh(); rh() : base("Flow Cell Temperature Lock") { } }
  internal sealed class ri : Alarms.AlarmDescription { internal static readonly ri baz = new ri(); ri() : base("Cell Temperature Lock") { } }
  internal sealed class rj : Alarms.AlarmDescription { internal static readonly rj bba = new rj(); rj() : base("Heated Line Temperature Lock") { } }
  internal sealed class rk : Alarms.AlarmDescription { internal static readonly rk bbb = new rk(); rk() : base("APD Error") { } }
  internal sealed class rl : Alarms.AlarmDescription { internal static readonly rl bbc = new rl(); rl() : base("Flex Cable") { } }
  internal sealed class rm : Alarms.AlarmDescription { internal static readonly rm bbd = new rm(); rm() : base("PDA Start") { } }
  internal sealed class rn : Alarms.AlarmDescription { internal static readonly rn bbe = new rn(); rn() : base("LED Monitor") { } }
  internal sealed class ro : Alarms.AlarmDescription { internal static readonly ro bbf = new ro(); ro() : base("Bubble Detected") { } }
  internal sealed class rp : Alarms.AlarmDescription { internal static readonly rp bbg = new rp(); rp() : base("LED") { } }
  internal sealed class rq : Alarms.AlarmDescription { internal static readonly rq bbh = new rq(); rq() : base("Temperature Probe") { } }
  internal sealed class rr : Alarms.AlarmDescription { internal static readonly rr bbi = new rr(); rr() : base("Peltier") { } }
  internal sealed class rs : Alarms.AlarmDescription { internal static readonly rs bbj = new rs(); rs() : base("Alarm In") { } }
  internal sealed class rt : Alarms.AlarmDescription { internal static readonly rt bbk = new rt(); rt() : base("Purge In") { } }
  internal sealed class ru : Alarms.AlarmDescription { internal static readonly ru bbl = new ru(); ru() : base("Alarm Out") { } }
  internal sealed class rv : Alarms.AlarmDescription { internal static readonly rv bbm = new rv(); rv() : base("Auto Inject Out") { } }
  internal sealed class rw : Alarms.AlarmDescription { internal static readonly rw bbn = new rw(); rw() : base("Thermal Bench Leak") { } }
  internal sealed class rx : Alarms.AlarmDescription { internal static readonly rx bbo = new rx(); rx() : base("Drain Pan Leak") { } }
  internal sealed class ry : Alarms.AlarmDescription { internal static readonly ry bbp = new ry(); ry() : base("Liquid Leak") { } }
  internal sealed class rz : Alarms.AlarmDescription { internal static readonly rz bbq = new rz(); rz() : base("Drain Leak") { } }
  internal sealed class sa : Alarms.AlarmDescription { internal static readonly sa bbr = new sa(); sa() : base("DP Transducer Out of Range") { } }
  internal sealed class sb : Alarms.AlarmDescription { internal static readonly sb bbs = new sb(); sb() : base("IP Transducer Out of Range") { } }
  internal sealed class sc : Alarms.AlarmDescription { internal static readonly sc bbt = new sc(); sc() : base("DP Transducer Toggle Out of Range") { } }
  internal sealed class sd : Alarms.AlarmDescription { internal static readonly sd bbu = new sd(); sd() : base("IP Transducer Toggle Out of Range") { } }
  internal sealed class se : Alarms.AlarmDescription { internal static readonly se bbv = new se(); se() : base("DP Transducer Failure") { } }
  internal sealed class sf : Alarms.AlarmDescription { internal static readonly sf bbw = new sf(); sf() : base("System Over Pressure") { } }
  internal sealed class sg : Alarms.AlarmDescription { internal static readonly sg bbx = new sg(); sg() : base("Bypass") { } }
  internal sealed class sh : Alarms.AlarmDescription { internal static readonly sh bby = new sh(); sh() : base("N2 Purge") { } }
  internal sealed class si : Alarms.AlarmDescription { internal static readonly si bbz = new si(); si() : base("IP Transducer Failure") { } }
  internal sealed class sj : Alarms.AlarmDescription { internal static readonly sj bca = new sj(); sj() : base("Bridge Temperature Lock") { } }
  internal sealed class sk : Alarms.AlarmDescription { internal static readonly sk bcb = new sk(); sk() : base("Tuning Temperature Lock") { } }
  internal sealed class sl : Alarms.AlarmDescription { internal static readonly sl bcc = new sl(); sl() : base("Auto Tuning") { } }
  internal sealed class sm : Alarms.AlarmDescription { internal static readonly sm bcd = new sm(); sm() : base("Auto Tuning Error") { } }
  internal sealed class sn : Alarms.AlarmDescription { internal static readonly sn bce = new sn(); sn() : base("Forward Monitor") { } }
  internal sealed class so : Alarms.AlarmDescription { internal static readonly so bcf = new so(); so() : base("Temperature Lock") { } }
  internal sealed class sp : Alarms.AlarmDescription { internal static readonly sp bcg = new sp(); sp() : base("Bench Temperature Lock") { } }
  internal sealed class sq : Alarms.AlarmDescription { internal static readonly sq bch = new sq(); sq() : base("Peltier Temperature Lock") { } }
  internal sealed class sr : Alarms.AlarmDescription { internal static readonly sr bci = new sr(); sr() : base("DP Purge Valve Malfunction") { } }
  internal sealed class ss : Alarms.AlarmDescription { internal static readonly ss bcj = new ss(); ss() : base("IP Purge Valve Malfunction") { } }
  internal sealed class st : Alarms.AlarmDescription { internal static readonly st bck = new st(); st() : base("IP Purge") { } }
  internal sealed class su : Alarms.AlarmDescription { internal static readonly su bcl = new su(); su() : base("DP Purge") { } }
  internal sealed class sv : Alarms.AlarmDescription { internal static readonly sv bcm = new sv(); sv() : base("Bridge Peltier") { } }
  internal sealed class sw : Alarms.AlarmDescription { internal static readonly sw bcn = new sw(); sw() : base("Bench Peltier") { } }
  internal sealed class sx : Alarms.AlarmDescription { internal static readonly sx bco = new sx(); sx() : base("Tuning Peltier") { } }
  internal sealed class sy : Alarms.AlarmDescription { internal static readonly sy bcp = new sy(); sy() : base("Chassis Temperature High") { } }
  internal sealed class sz : Alarms.AlarmDescription { internal static readonly sz bcq = new sz(); sz() : base("Chassis Temperature Critical") { } }
  internal sealed class ta : Alarms.AlarmDescription { internal static readonly ta bcr = new ta(); ta() : base("Utility Board Disabled") { } }
  internal sealed class tb : Alarms.AlarmDescription { internal static readonly tb bcs = new tb(); tb() : base("Fit Peak Lock") { } }
  internal sealed class tc : Alarms.AlarmDescription { internal static readonly tc bct = new tc(); tc() : base("Disposable Cuvette") { } }
  internal sealed class td : Alarms.AlarmDescription { internal static readonly td bcu = new td(); td() : base("Chassis Temperature Connection") { } }
  internal sealed class te : Alarms.AlarmDescription { internal static readonly te bcv = new te(); te() : base("Cuvette Detection Disabled") { } }
  internal sealed class tf : Alarms.AlarmDescription { internal static readonly tf bcw = new tf(); tf() : base("Cuvette Detection Failed") { } }
  internal sealed class tg : Alarms.AlarmDescription { internal static readonly tg bcx = new tg(); tg() : base("Enable Auto Attenuation") { } }
  internal sealed class th : Alarms.AlarmDescription { internal static readonly th bcy = new th(); th() : base("Power Button Monitor Error") { } }
  internal sealed class ti : Alarms.AlarmDescription { internal static readonly ti bcz = new ti(); ti() : base("Start Up Check Error") { } }
  internal sealed class tj : Alarms.AlarmDescription { internal static readonly tj bda = new tj(); tj() : base("Fan Speed Low") { } }
  internal sealed class tk : Alarms.AlarmDescription { internal static readonly tk bdb = new tk(); tk() : base("Factory Mode") { } }
  internal sealed class tl : Alarms.AlarmDescription { internal static readonly tl bdc = new tl(); tl() : base("Over Pressure") { } }
  internal sealed class tm : Alarms.AlarmDescription { internal static readonly tm bdd = new tm(); tm() : base("Cell Leak") { } }
  internal sealed class tn : Alarms.AlarmDescription { internal static readonly tn bde = new tn(); tn() : base("Zeta Module Overheat") { } }
  internal sealed class to : Alarms.AlarmDescription { internal static readonly to bdf = new to(); to() : base("Laser Temperature") { } }
  internal sealed class tp : Alarms.AlarmDescription { internal static readonly tp bdg = new tp(); tp() : base("Laser Idle") { } }
  internal sealed class tq : Alarms.AlarmDescription { internal static readonly tq bdh = new tq(); tq() : base("ELS Detector Saturated") { } }
  internal sealed class tr : Alarms.AlarmDescription { internal static readonly tr bdi = new tr(); tr() : base("RF Detector Malfunction") { } }
  internal sealed class ts : Alarms.AlarmDescription { internal static readonly ts bdj = new ts(); ts() : base("Laser Wander") { } }
  internal sealed class tt : Alarms.AlarmDescription { internal static readonly tt bdk = new tt(); tt() : base("Laser Monitor Low") { } }
  internal sealed class tu : Alarms.AlarmDescription { internal static readonly tu bdl = new tu(); tu() : base("Optical Fiber Switch Error") { } }
  internal sealed class tv : Alarms.AlarmDescription { internal static readonly tv bdm = new tv(); tv() : base("Zeta Module Temperature Disconnected") { } }
  internal sealed class tw : Alarms.AlarmDescription { internal static readonly tw bdn = new tw(); tw() : base("Optical Bench Temperature Disconnected") { } }
  internal sealed class tx : Alarms.AlarmDescription { internal static readonly tx bdo = new tx(); tx() : base("Camera Failure") { } }
  internal sealed class ty : Alarms.AlarmDescription { internal static readonly ty bdp = new ty(); ty() : base("Laser Tuning Critical") { } }
  internal sealed class tz : Alarms.AlarmDescription { internal static readonly tz bdq = new tz(); tz() : base("Laser Tuning Warning") { } }
}
