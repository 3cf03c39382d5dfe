// Written new for the build: module functions of DataMapping that the DataMapping pieces call by
// their short names but that were not among the sources (the mapping builders at the ends of the
// lookup chains, the multi-daemon lookup, the tails of some record comparisons and the sequence
// behind SliceMappingInfo.NeededDaemons). Written from their callers.
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;

namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class DataMapping
  {
    /// <summary>
    /// Fields of a SliceMappingInfo after dls and mals (els, hplc, hplcConnect, pressurization,
    /// camera), compared in declaration order.
    /// </summary>
    internal static int CompareSliceMappingInfoTail(SliceMappingInfo @this, SliceMappingInfo obj, Unit unitVar) =>
      CompareSliceMappingInfoTailWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);

    /// <summary>
    /// Compares els, hplc, hplcConnect, pressurization and camera in that order and returns the
    /// first non-zero result. Absent parts are null options and go through F# generic comparison
    /// like present ones.
    /// </summary>
    internal static int CompareSliceMappingInfoTailWith(IComparer comp, SliceMappingInfo @this, SliceMappingInfo obj, Unit unitVar)
    {
      int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ElsMappingInfo>>(comp, @this.dch, obj.dch);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<HplcMappingInfo>>(comp, @this.dci, obj.dci);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<HplcConnectMappingInfo>>(comp, @this.dcj, obj.dcj);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PressurizationMappingInfo>>(comp, @this.dck, obj.dck);
      if (result != 0)
        return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<CameraMappingInfo>>(comp, @this.dcl, obj.dcl);
    }

    /// <summary>
    /// The daemons whose slice elements a SliceMappingInfo reads: the DLS daemon (and, for a
    /// multi-daemon aggregation, the daemon of every element), then the daemon of each optional
    /// part that is present.
    /// </summary>
    internal sealed class SliceNeededDaemonsSequence : IEnumerable<DaemonType>
    {
      /// <summary>
      /// Each enumeration reads the parts of info as they are at that moment. Nothing is cached
      /// between enumerations.
      /// </summary>
      internal SliceMappingInfo info;

      internal SliceNeededDaemonsSequence(SliceMappingInfo info, IEnumerator<DaemonType> enumerator, int pc, DaemonType current)
      {
        this.info = info;
      }

      /// <summary>
      /// Daemons come in a fixed order: the DLS daemon or daemons first, then mals, els, hplc,
      /// hplcConnect, pressurization and camera. Duplicates are kept, so a daemon shared by several
      /// parts appears once per part.
      /// </summary>
      public IEnumerator<DaemonType> GetEnumerator()
      {
        // A dcf that is neither case yields no DLS daemon, and enumeration continues with the
        // optional parts.
        switch (info.dcf)
        {
          case DlsMappingInfo.SingleDaemon single:
            yield return single.item.daemon;
            break;
          case DlsMappingInfo.MultiDaemonAggregation multi:
            yield return multi.item.dlsDaemon;
            // For an aggregation the DLS daemon is followed by dag and daj, which are always
            // yielded, then by the optional elements.
            DlsMappingInfo<MultiDaemonMappingInfo> elems = multi.item.elements;
            yield return elems.dag.daemon;
            yield return elems.daj.daemon;
            // Absent elements are skipped, and present ones come in this listed order.
            foreach (FSharpOption<MultiDaemonMappingInfo> optional in new[] { elems.dah, elems.dai, elems.dal, elems.dam, elems.dan, elems.dao, elems.dap })
              if (optional != null)
                yield return optional.Value.daemon;
            // The three parts of dak are yielded together or not at all.
            if (elems.dak != null)
            {
              yield return elems.dak.Value.czz.daemon;
              yield return elems.dak.Value.daa.daemon;
              yield return elems.dak.Value.dab.daemon;
            }
            break;
        }
        // Each optional part adds its daemon only when it is present.
        if (info.dcg != null)
          yield return info.dcg.Value.daemon;
        if (info.dch != null)
          yield return info.dch.Value.daemon;
        if (info.dci != null)
          yield return info.dci.Value.dbm;
        if (info.dcj != null)
          yield return info.dcj.Value.dbt;
        if (info.dck != null)
          yield return info.dck.Value.dby;
        if (info.dcl != null)
          yield return info.dcl.Value.daemon;
      }

      IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal static partial class Internal
    {
      /// <summary>Tail of SliceMapping ordering: mals, els, hplc, hplcConnect, pressurization.</summary>
      internal static int dcm(SliceMapping @this, SliceMapping obj, Unit unitVar) =>
        dcn(LanguagePrimitives.GenericComparer, @this, obj, unitVar);

      /// <summary>
      /// Compares mals, els, hplc, hplcConnect and pressurization in that order, and the first
      /// non-zero result wins. Camera is not compared here.
      /// </summary>
      internal static int dcn(IComparer comp, SliceMapping @this, SliceMapping obj, Unit unitVar)
      {
        int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<MalsMapping>>(comp, @this._mals, obj._mals);
        if (result != 0)
          return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<ElsMapping>>(comp, @this._els, obj._els);
        if (result != 0)
          return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<HplcMapping>>(comp, @this._hplc, obj._hplc);
        if (result != 0)
          return result;
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<HplcConnectMapping>>(comp, @this._hplcConnect, obj._hplcConnect);
        if (result != 0)
          return result;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PressurizationMapping>>(comp, @this._pressurization, obj._pressurization);
      }

      /// <summary>
      /// Looks up a value of one element of a multi-daemon DLS mapping in its own daemon's slice.
      /// </summary>
      internal static FSharpResult<SingleValueMappingWithDaemon, string> ddj(FSharpMap<DaemonType, SliceElement[]> sliceElements, MultiDaemonMappingInfo info) =>
        dcr<SingleValueMappingWithDaemon>(sliceElements, info.dat, info.das, dcs(info.dat));

      /// <summary>
      /// Always returns Some. The element's index and count are copied into the mapping next to
      /// info.dat and info.das.
      /// </summary>
      internal static FSharpOption<MultiValueMappingWithDaemon> ddm(MultiDaemonMappingInfo info, SliceElement elem) =>
        FSharpOption<MultiValueMappingWithDaemon>.Some(new MultiValueMappingWithDaemon(info.dat, info.das, elem.index, elem.count));

      /// <summary>
      /// This builder and the four after it always return Some. Multi-value parts take their index
      /// and count from the given slice element, and single-value mappings pass through unchanged.
      /// </summary>
      internal static FSharpOption<MalsMapping> deb(MalsMappingInfo mals, SingleValueMapping temperatureMapping, SliceElement lsDetectorsElem, SingleValueMapping laserMonitorMapping, SingleValueMapping forwardMonitorMapping, SliceElement auxInputsElem, FSharpOption<SingleValueMapping> autoInjectCounterMapping) =>
        FSharpOption<MalsMapping>.Some(new MalsMapping(mals.dax, temperatureMapping, new MultiValueMapping(mals.daz, lsDetectorsElem.index, lsDetectorsElem.count), laserMonitorMapping, forwardMonitorMapping, new MultiValueMapping(mals.dbc, auxInputsElem.index, auxInputsElem.count), autoInjectCounterMapping));

      internal static FSharpOption<ElsMapping> dei(ElsMappingInfo els, SingleValueMapping intervalIndexMapping, SingleValueMapping temperatureMapping, SingleValueMapping elsDetectorMapping, SingleValueMapping fieldCurrentMapping, SingleValueMapping fieldVoltageMapping, SingleValueMapping palsAmplitudeMapping) =>
        FSharpOption<ElsMapping>.Some(new ElsMapping(els.dbf, intervalIndexMapping, temperatureMapping, elsDetectorMapping, fieldCurrentMapping, fieldVoltageMapping, palsAmplitudeMapping));

      internal static FSharpOption<HplcMapping> deo(HplcMappingInfo hplc, SingleValueMapping pumpPowerMapping, SingleValueMapping pumpInitializedMapping, SliceElement flowRatiosElem, SingleValueMapping flowRateMapping, SingleValueMapping highPressureLimitMapping, SingleValueMapping lowPressureLimitMapping) =>
        FSharpOption<HplcMapping>.Some(new HplcMapping(hplc.dbm, pumpPowerMapping, pumpInitializedMapping, new MultiValueMapping(hplc.dbp, flowRatiosElem.index, flowRatiosElem.count), flowRateMapping, highPressureLimitMapping, lowPressureLimitMapping));

      internal static FSharpOption<HplcConnectMapping> deu(HplcConnectMappingInfo hplc, SingleValueMapping pressureMapping, SingleValueMapping rippleMapping, SingleValueMapping flowRateMapping, SliceElement uvElem) =>
        FSharpOption<HplcConnectMapping>.Some(new HplcConnectMapping(hplc.dbt, pressureMapping, rippleMapping, flowRateMapping, new MultiValueMapping(hplc.dbx, uvElem.index, uvElem.count)));

      internal static FSharpOption<PressurizationMapping> dey(PressurizationMappingInfo pressurization, SingleValueMapping pressureMapping, SingleValueMapping highResolutionPressureMapping, SingleValueMapping chassisTemperatureMapping, SingleValueMapping electronicsTemperatureMapping, SliceElement valveTemperaturesElem, SingleValueMapping valveTempControlPowerMapping) =>
        FSharpOption<PressurizationMapping>.Some(new PressurizationMapping(pressurization.dby, pressureMapping, highResolutionPressureMapping, chassisTemperatureMapping, electronicsTemperatureMapping, new MultiValueMapping(pressurization.dcd, valveTemperaturesElem.index, valveTemperaturesElem.count), valveTempControlPowerMapping));

      internal static partial class DlsMultiDaemonMapping
      {
        /// <summary>Tail of DlsSliceMapping ordering: sls, fanSpeed, laserDriveCurrent, eFieldCurrent, eFieldVoltage.</summary>
        internal static int dhk(DlsSliceMapping @this, DlsSliceMapping obj, IComparer comp) =>
          dhl(comp ?? LanguagePrimitives.GenericComparer, @this, obj, null);

        /// <summary>
        /// Compares dhx, dhy, dhz, dia and dib in that order, and the first non-zero result wins.
        /// When reached through dhk, comp is never null because dhk substitutes the generic
        /// comparer.
        /// </summary>
        internal static int dhl(IComparer comp, DlsSliceMapping @this, DlsSliceMapping obj, Unit unitVar)
        {
          int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon>>>(comp, @this.dhx, obj.dhx);
          if (result != 0)
            return result;
          result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<MultiValueMappingWithDaemon>>(comp, @this.dhy, obj.dhy);
          if (result != 0)
            return result;
          result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<SingleValueMappingWithDaemon>>(comp, @this.dhz, obj.dhz);
          if (result != 0)
            return result;
          result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<SingleValueMappingWithDaemon>>(comp, @this.dia, obj.dia);
          if (result != 0)
            return result;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<SingleValueMappingWithDaemon>>(comp, @this.dib, obj.dib);
        }
      }
    }
  }
}
