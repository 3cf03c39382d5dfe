/*
 * Gathers the control actors of the Dls, ZetaStarNeon, OS and WAR daemons from a daemon map and,
 * if all are found, builds a daemon action that requests instrument info; it also holds a chain of
 * field-by-field comparisons for InstState. The lookups form a chain: makeGetInfoProgram checks
 * Dls, then requireNeon, requireOs and requireWar each check one more daemon before calling the
 * next, so the first missing daemon in that order is the one reported. Each comparison helper
 * compares a few InstState fields in a fixed order, returns the first non-zero result and
 * otherwise hands on to the next helper. The helpers that take an IComparer pass it into nested
 * comparisons, while the others use default comparison.
 */
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static Akkling.ActorRefs;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DaemonActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;

namespace TORRETO.DynamoCore.Instrument.Info
{
  using InstrumentConstantsResult = Types.InstrumentConstantsResult;

  [CompilationMapping(SourceConstructFlags.Module)]
  internal static partial class ZetaStarDef
  {
    /// <summary>
    /// Last link of the lookup chain: succeeds only if WAR is in the map. The tuple it returns is
    /// built from the dls, neon and os actors passed in, in that order. The WAR actor only decides
    /// success and is not part of the tuple.
    /// </summary>
    internal static FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult> requireWar(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, IActorRef<ControlMsg> dls, IActorRef<ControlMsg> neon, IActorRef<ControlMsg> os)
    {
      // Result.requireSome turns the TryFind option into a Result: Some becomes Ok with the actor,
      // and None becomes Error MissingDaemon(WAR).
      var war = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.WAR),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.WAR, daemons));
      if (war.IsError)
      {
        return FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(war.ErrorValue);
      }
      // Item1 is dls, Item2 is neon and Item3 is os; makeGetInfoProgram relies on Item2 being the
      // neon actor.
      return FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewOk(
          new Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>(dls, neon, os));
    }

    /// <summary>
    /// Checks for OS, then continues to the WAR check with the OS actor. If OS is missing, WAR is
    /// never looked up, so only the OS error comes back.
    /// </summary>
    internal static FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult> requireOs(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, IActorRef<ControlMsg> dls, IActorRef<ControlMsg> neon)
    {
      var os = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.OS),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.OS, daemons));
      if (os.IsError)
      {
        return FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(os.ErrorValue);
      }
      // Whatever requireWar returns, Ok or its WAR error, is passed back unchanged.
      return requireWar(daemons, dls, neon, os.ResultValue);
    }


    /// <summary>
    /// Checks for ZetaStarNeon and then continues to requireOs, so the daemons are looked up in the
    /// order Neon, OS, WAR after Dls.
    /// </summary>
    internal static FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult> requireNeon(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, IActorRef<ControlMsg> dls)
    {
      var neon = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.ZetaStarNeon),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.ZetaStarNeon, daemons));
      if (neon.IsError)
      {
        return FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(neon.ErrorValue);
      }
      return requireOs(daemons, dls, neon.ResultValue);
    }

    /// <summary>
    /// Entry point of the chain: looks up Dls first, so a map missing both Dls and OS reports only
    /// Dls. On failure it returns a finished action carrying the error instead of throwing.
    /// </summary>
    internal static DaemonActionTypes.Action<InstrumentConstantsResult> makeGetInfoProgram(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
    {
      var dls = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.Dls),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.Dls, daemons));
      // The Dls error is rewrapped because its Ok type is a single actor, while the chain's Ok
      // type is the three-actor tuple.
      var found = dls.IsError
          ? FSharpResult<Tuple<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(dls.ErrorValue)
          : requireNeon(daemons, dls.ResultValue);
      // A missing daemon is logged and then turned into a Done action with the same MissingDaemon
      // value, so the caller gets the error as the action's result.
      if (found.IsError)
      {
        var err = found.ErrorValue;
        Consts.log.Error($"Couldn't find daemon: {err}");
        return DaemonActionTypes.Action<InstrumentConstantsResult>.NewDone(err);
      }
      var consts = found.ResultValue;
      // The info request is built on the neon actor (Item2), and bindAction chains it with a value
      // built from the whole tuple.
      return RunActions.bindAction<Common.InstrumentInfo, InstrumentConstantsResult>(new jr(consts), Common.getInstrumentInfo(consts.Item2));
    }


    /// <summary>
    /// Continues a comparison split across methods. The caller has already returned on a negative
    /// result, so n is zero or positive. A positive n means self is already ordered after other and
    /// is returned unchanged. Only n equal to 0 goes on to compare boudBufSize, chamFlow, contFlow
    /// and alarmOuts.
    /// </summary>
    internal static int boo(InstState self, InstState other, int n, Unit unitVar)
    {
      if (n > 0)
      {
        return n;
      }

      var num = ((IComparable)self.boudBufSize).CompareTo(other.boudBufSize);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // Booleans are mapped to 1 and 0, so false sorts before true. For example, self false
      // against other true gives 0.CompareTo(1) = -1.
      num = (self.chamFlow ? 1 : 0).CompareTo(other.chamFlow ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // contFlow is an optional string compared with F# generic comparison, where None orders
      // before any Some.
      num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, self.contFlow, other.contFlow);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // Last field of this group, so its result is returned as is, zero included.
      return ((IComparable)self.alarmOuts).CompareTo(other.alarmOuts);
    }


    /// <summary>
    /// Compares prLowState, trapCooled and trapTemp after a positive n from the caller
    /// short-circuits.
    /// </summary>
    internal static int bor(InstState self, InstState other, int n, Unit unitVar)
    {
      if (n > 0)
      {
        return n;
      }

      var num = ((IComparable)self.prLowState).CompareTo(other.prLowState);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.trapCooled ? 1 : 0).CompareTo(other.trapCooled ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // Only a negative trapTemp result returns here. Zero or positive is passed on as n to boq,
      // following the same split pattern as bow into bov.
      num = self.trapTemp.CompareTo(other.trapTemp);
      if (num < 0)
      {
        return num;
      }

      // null is the runtime value of F# unit, so it fills the unit parameter.
      return boq(self, other, num, null);
    }

    /// <summary>
    /// Compares vaporSens, tempCntrlUp, autoAttenOvrd and dlsAngle, and only calls bos when all
    /// four are equal.
    /// </summary>
    internal static int bot(InstState self, InstState other, Unit unitVar)
    {
      var num = ((IComparable)self.vaporSens).CompareTo(other.vaporSens);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.tempCntrlUp ? 1 : 0).CompareTo(other.tempCntrlUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = ((IComparable)self.autoAttenOvrd).CompareTo(other.autoAttenOvrd);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = ((IComparable)self.dlsAngle).CompareTo(other.dlsAngle);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      return bos(self, other, null);
    }


    /// <summary>
    /// Takes the cuvette result from bow as n. For example, self.cuvette after other.cuvette gives
    /// n = 1, which is returned at once without comparing lightChecks. Only n = 0 goes on.
    /// </summary>
    internal static int bov(InstState self, InstState other, int n, Unit unitVar)
    {
      if (n > 0)
      {
        return n;
      }

      var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                  LanguagePrimitives.GenericComparer,
                  self.lightChecks,
                  other.lightChecks);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // string.CompareOrdinal orders by character codes, not culture rules, and puts null before
      // any non-null string.
      num = string.CompareOrdinal(self.instToken, other.instToken);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = string.CompareOrdinal(self.instFirmwareVersion, other.instFirmwareVersion);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // isLegacyWAR is the last field compared here; if all of them are equal, the rest of the
      // ordering is left to bou.
      num = (self.isLegacyWAR ? 1 : 0).CompareTo(other.isLegacyWAR ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      return bou(self, other, null);
    }


    /// <summary>
    /// Starts a group with targetGasFlow, gasFlowUp and chamPresent. Its last field, cuvette,
    /// returns early only when negative.
    /// </summary>
    internal static int bow(InstState self, InstState other, Unit unitVar)
    {
      var num = self.targetGasFlow.CompareTo(other.targetGasFlow);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.gasFlowUp ? 1 : 0).CompareTo(other.gasFlowUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.chamPresent ? 1 : 0).CompareTo(other.chamPresent ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // A zero or positive cuvette result is not returned here but passed to bov, which returns a
      // positive value straight away.
      num = ((IComparable)self.cuvette).CompareTo(other.cuvette);
      if (num < 0)
      {
        return num;
      }

      return bov(self, other, num, null);
    }

    /// <summary>
    /// Compares targetTemp, laserUp, autoAttenUp and autoAttenState, and hands on to bpa when all
    /// are equal.
    /// </summary>
    internal static int bpb(InstState self, InstState other, Unit unitVar)
    {
      var num = self.targetTemp.CompareTo(other.targetTemp);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.laserUp ? 1 : 0).CompareTo(other.laserUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.autoAttenUp ? 1 : 0).CompareTo(other.autoAttenUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = ((IComparable)self.autoAttenState).CompareTo(other.autoAttenState);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      return bpa(self, other, null);

    }

    /// <summary>
    /// Version of the boudBufSize group that threads comp into nested values. Unlike boo it takes
    /// no n and compares serialUp first.
    /// </summary>
    internal static int bpc(IComparer comp, InstState self, InstState objTemp, Unit unitVar)
    {
      var num = (self.serialUp ? 1 : 0).CompareTo(objTemp.serialUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = self.boudBufSize.CompareTo(objTemp.boudBufSize);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.chamFlow ? 1 : 0).CompareTo(objTemp.chamFlow ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // Uses the supplied comparer instead of the global generic comparer, so a custom comp
      // affects how contFlow orders.
      num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, self.contFlow, objTemp.contFlow);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // alarmOuts is compared through its comparer-taking CompareTo, so comp reaches its inner
      // fields.
      return self.alarmOuts.CompareTo(objTemp.alarmOuts, comp);
    }


    /// <summary>
    /// Starts with chamPressure, then prLowState with comp, then trapCooled. Any tie passes control
    /// to bpe.
    /// </summary>
    internal static int bpf(IComparer comp, InstState self, InstState objTemp, Unit unitVar)
    {
      var num = self.chamPressure.CompareTo(objTemp.chamPressure);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // prLowState gets comp, unlike the default path in bor, which casts to IComparable.
      num = self.prLowState.CompareTo(objTemp.prLowState, comp);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.trapCooled ? 1 : 0).CompareTo(objTemp.trapCooled ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      return bpe(comp, self, objTemp, null);
    }

    /// <summary>
    /// Comparer version of bot's fields. Its dlsAngle result returns early only if negative,
    /// otherwise it goes to bpg as n.
    /// </summary>
    internal static int bph(IComparer comp, InstState self, InstState objTemp, Unit unitVar)
    {
      var num = self.vaporSens.CompareTo(objTemp.vaporSens, comp);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // tempCntrlUp is compared through the boxed bool's IComparable, which also orders false
      // before true.
      num = ((IComparable)self.tempCntrlUp).CompareTo(objTemp.tempCntrlUp);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = self.autoAttenOvrd.CompareTo(objTemp.autoAttenOvrd, comp);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // A zero or positive dlsAngle result is passed on, not returned, so bpg must check it.
      num = self.dlsAngle.CompareTo(objTemp.dlsAngle, comp);
      if (num < 0)
      {
        return num;
      }

      return bpg(comp, self, objTemp, num, null);
    }

    /// <summary>
    /// Comparer version of bov. A positive n coming from bpk's cuvette comparison is returned
    /// before lightChecks is examined.
    /// </summary>
    internal static int bpj(IComparer comp, InstState self, InstState objTemp, int n, Unit unitVar)
    {
      if (n > 0)
      {
        return n;
      }

      var num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(
                  comp,
                  self.lightChecks,
                  objTemp.lightChecks);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = string.CompareOrdinal(self.instToken, objTemp.instToken);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = string.CompareOrdinal(self.instFirmwareVersion, objTemp.instFirmwareVersion);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.isLegacyWAR ? 1 : 0).CompareTo(objTemp.isLegacyWAR ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      return bpi(comp, self, objTemp, null);
    }


    /// <summary>
    /// Comparer version of bow. The same field order is kept so that both paths sort the same way
    /// for a default comp.
    /// </summary>
    internal static int bpk(IComparer comp, InstState self, InstState objTemp, Unit unitVar)
    {
      var num = self.targetGasFlow.CompareTo(objTemp.targetGasFlow);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.gasFlowUp ? 1 : 0).CompareTo(objTemp.gasFlowUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }
      num = (self.chamPresent ? 1 : 0).CompareTo(objTemp.chamPresent ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // cuvette uses comp. Its non-negative result goes to bpj as n, where a positive value ends
      // the comparison.
      num = self.cuvette.CompareTo(objTemp.cuvette, comp);
      if (num < 0)
      {
        return num;
      }

      return bpj(comp, self, objTemp, num, null);
    }


    /// <summary>
    /// Comparer version of bpb. It returns the first non-zero of targetTemp, laserUp, autoAttenUp
    /// and autoAttenState.
    /// </summary>
    internal static int bpp(IComparer comp, InstState self, InstState objTemp, Unit unitVar)
    {
      var num = self.targetTemp.CompareTo(objTemp.targetTemp);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.laserUp ? 1 : 0).CompareTo(objTemp.laserUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = (self.autoAttenUp ? 1 : 0).CompareTo(objTemp.autoAttenUp ? 1 : 0);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      num = self.autoAttenState.CompareTo(objTemp.autoAttenState, comp);
      if (num < 0)
      {
        return num;
      }
      if (num > 0)
      {
        return num;
      }

      // Only when all four fields are equal does the ordering continue in bpo with the same comp.
      return bpo(comp, self, objTemp, null);
    }
  }
}
