/*
 * Builds the daemon's slice mappings by resolving element names to positions inside the slice
 * elements that each daemon reports. A lookup first finds the daemon's element array in the map,
 * then finds the element by name, and then turns the name and index into a mapping through a
 * caller-supplied two-argument function. Every step returns an F# Result, and the first failure
 * passes its error message unchanged up to the top-level caller. The SLS triple and the optional
 * electric-field voltage are resolved this way before everything is assembled into a single-daemon
 * DlsMapping.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;

namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class DataMapping
  {
    internal static partial class Internal
    {
      /// <summary>
      /// Finds the named element in one daemon's element array and fails with a message that names
      /// both the element and the daemon when the name is absent.
      /// </summary>
      internal static FSharpResult<SliceElement, string> lookupSliceElement(DaemonType daemon, string name,
          SliceElement[] elems)
      {
        // TryFind returns the first match, so when a name is duplicated the earlier element wins.
        // String == is an ordinal, case-sensitive comparison. An empty array always gives None.
        var maybeElem = ArrayModule.TryFind<SliceElement>(
          FuncConvert.FromFunc<SliceElement, bool>(e => e.name == name), elems);
        // requireSome turns None into Error carrying the formatted message. The message is
        // formatted before the option is checked, so it is built even when the lookup succeeds.
        return FsToolkit.ErrorHandling.Result.requireSome<string, SliceElement>(
          PrintfModule.PrintFormatToStringThen<string>(
            new PrintfFormat<string, Unit, string, string, Tuple<string, DaemonType>>(
              "Missing slice element '%s%P()' in daemon %A%P()", new object[2]
              {
                name,
                daemon
              }, new Type[1]
              {
                typeof (DaemonType)
              })), maybeElem);
      }

      /// <summary>
      /// Two-stage lookup: the daemon key must exist in the map before its elements are searched by
      /// name.
      /// </summary>
      internal static FSharpResult<SliceElement, string> dcp(
        FSharpMap<DaemonType, SliceElement[]> sliceElements, DaemonType daemon, string name)
      {
        // A daemon missing from the map gives its own "Missing … daemon" error, which lets callers
        // tell an absent daemon apart from an absent element.
        FSharpResult<SliceElement[], string> fsharpResult1 = FsToolkit.ErrorHandling.Result.requireSome<string, SliceElement[]>(
          PrintfModule.PrintFormatToStringThen<string>(
            new PrintfFormat<string, Unit, string, string, DaemonType>("Missing %A%P() daemon", new object[1]
            {
              daemon
            }, new Type[1]
            {
              typeof (DaemonType)
            })), MapModule.TryFind<DaemonType, SliceElement[]>(daemon, sliceElements));
        // Tag 0 is the Ok case of FSharpResult and any other tag is Error. The same test is used
        // by every switch below.
        switch (fsharpResult1.Tag)
        {
          case 0:
            return Internal.lookupSliceElement(daemon, name, fsharpResult1.ResultValue);
          default:
            return FSharpResult<SliceElement, string>.NewError(fsharpResult1.ErrorValue);
        }
      }

      /// <summary>
      /// Reduces a resolved element to its index alone and passes any lookup error through
      /// unchanged.
      /// </summary>
      internal static FSharpResult<int, string> dcq(
        FSharpMap<DaemonType, SliceElement[]> sliceElements, DaemonType daemon, string name)
      {
        FSharpResult<SliceElement, string> fsharpResult1 =
          Internal.dcp(sliceElements, daemon, name);
        switch (fsharpResult1.Tag)
        {
          case 0:
            var resultValue = fsharpResult1.ResultValue;
            return FSharpResult<int, string>.NewOk(resultValue.index);
          default:
            return FSharpResult<int, string>.NewError(fsharpResult1.ErrorValue);
        }
      }

      /// <summary>
      /// Resolves a name to its index and feeds the name and index to the curried transform. For
      /// example, an element named "x" at index 7 gives Ok(transform "x" 7). The transform is never
      /// called when the lookup fails.
      /// </summary>
      internal static FSharpResult<T, string> dcr<T>(
        FSharpMap<DaemonType, SliceElement[]> sliceElements, DaemonType daemon, string name,
        FSharpFunc<string, FSharpFunc<int, T>> transform)
      {
        FSharpResult<int, string> fsharpResult1 =
          Internal.dcq(sliceElements, daemon, name);
        switch (fsharpResult1.Tag)
        {
          case 0:
            // InvokeFast applies both curried arguments in one call instead of invoking the
            // partial function twice.
            return FSharpResult<T, string>.NewOk(
              FSharpFunc<string, int>.InvokeFast<T>(transform, name, fsharpResult1.ResultValue));
          default:
            return FSharpResult<T, string>.NewError(fsharpResult1.ErrorValue);
        }
      }

      /// <summary>
      /// Returns a curried factory that fixes the daemon, so it can serve as a transform for dcr
      /// and produce mappings tagged with that daemon.
      /// </summary>
      internal static 
          FSharpFunc<string, FSharpFunc<int, DataMapping.Internal.SingleValueMappingWithDaemon>>
          dcs(DaemonType daemon)
      {
        return FuncConvert.FromFunc<string, int, SingleValueMappingWithDaemon>(
          (name, index) => new SingleValueMappingWithDaemon(daemon, name, index));
      }

      /// <summary>
      /// Completes the SLS triple once the forward monitor has been resolved, by looking up the
      /// laser monitor element in the same daemon.
      /// </summary>
      internal static 
          FSharpResult<
              FSharpOption<
                  aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                      DataMapping.Internal.SingleValueMapping>>, string> dlsSlsMappingInfo(
              FSharpMap<DaemonType, SliceElement[]> sliceElements,
              FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo,
              SlsMappingInfo<string> slsInfo, 
              SingleValueMapping slsIntensityMapping, SingleValueMapping forwardMonitorMapping)
      {
        // The laser monitor is looked up in dlsInfo.daemon's elements, not in any daemon named by
        // slsInfo.
        FSharpResult<SingleValueMapping, string> fsharpResult1 =
          Internal.dcr<SingleValueMapping>(sliceElements, dlsInfo.daemon, slsInfo.laserMonitor, single);
        switch (fsharpResult1.Tag)
        {
          case 0:
            var resultValue = fsharpResult1.ResultValue;
            // The triple is ordered forward monitor, laser monitor, SLS intensity. On success the
            // result is always Some; this path never yields None.
            return FSharpResult<
              FSharpOption<
                  aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                      DataMapping.Internal.SingleValueMapping>>, string>.NewOk(
                FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>>.Some(
                    new aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                      DataMapping.Internal.SingleValueMapping>(forwardMonitorMapping, resultValue, slsIntensityMapping)));
          default:
            return FSharpResult<
              FSharpOption<
                  aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                      DataMapping.Internal.SingleValueMapping>>, string>.NewError(fsharpResult1.ErrorValue);
        }
      }

      /// <summary>
      /// Entry point for the SLS part: it resolves the forward monitor and then hands off to
      /// dlsSlsMappingInfo for the laser monitor.
      /// </summary>
      internal static 
          FSharpResult<
              FSharpOption<
                  aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                      DataMapping.Internal.SingleValueMapping>>, string>
          dcu(
              FSharpMap<DaemonType, SliceElement[]> sliceElements,
              FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo,
              SlsMappingInfo<string> slsInfo, 
              SingleValueMapping slsIntensityMapping)
      {
        // The forward monitor is resolved first, so when both elements are missing the error
        // reports only the forward monitor.
        FSharpResult<SingleValueMapping, string> fsharpResult1 =
          Internal.dcr<SingleValueMapping>(sliceElements, dlsInfo.daemon, slsInfo.forwardMonitor, single);
        switch (fsharpResult1.Tag)
        {
          case 0:
            SingleValueMapping forwardMonitorMapping = fsharpResult1.ResultValue;
            return Internal.dlsSlsMappingInfo(sliceElements, single, dlsInfo, slsInfo,
              slsIntensityMapping, forwardMonitorMapping);
          default:
            return FSharpResult<
              FSharpOption<
                  aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                      DataMapping.Internal.SingleValueMapping>>, string>.NewError(fsharpResult1.ErrorValue);
        }
      }
      
      /// <summary>
      /// Pure assembly step with no lookups. It wraps the finished mappings in
      /// DlsMapping.NewSingleDaemon.
      /// </summary>
      internal static DlsMapping dlsMapping(DlsMappingSingleDaemon dlsInfo,
          SingleValueMapping integrationTimeIndex, SliceElement acfElem,
          SingleValueMapping acfFlags, SingleValueMapping temperatureMapping,
          FSharpOption<SingleValueMapping> systemTemperatureMapping,
          FSharpOption<SingleValueMapping> benchTemperatureMapping,
          FSharpOption<SingleValueMapping> palsAmplitudeMapping, SingleValueMapping dlsIntensityMapping,
          SingleValueMapping n2PressureMapping,
          FSharpOption<
              aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                  DataMapping.Internal.SingleValueMapping>> slsMapping,
          FSharpOption<MultiValueMapping> fanSpeedMapping, FSharpOption<SingleValueMapping> laserDriveCurrentMapping,
          FSharpOption<SingleValueMapping> eFieldCurrentMapping, FSharpOption<SingleValueMapping> eFieldVoltageMapping)
      {
        // The ACF mapping spans acfElem.count values starting at acfElem.index. The constructor
        // takes the electric-field voltage before the current, which is the reverse of this
        // method's parameter order.
        return DataMapping.Internal.DlsMapping.NewSingleDaemon(
          new DataMapping.Internal.DlsSingleDaemonMapping.DlsSliceMapping(dlsInfo.daemon, integrationTimeIndex,
            new MultiValueMapping(dlsInfo.info.acf, acfElem.index, acfElem.count),
            acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping,
            palsAmplitudeMapping,
            dlsIntensityMapping, n2PressureMapping, slsMapping, fanSpeedMapping, laserDriveCurrentMapping,
            eFieldVoltageMapping, eFieldCurrentMapping));
      }

      /// <summary>
      /// Resolves the optional electric-field voltage element and then builds the final DlsMapping
      /// from it and all the mappings already resolved.
      /// </summary>
      internal static 
          FSharpResult<DataMapping.Internal.DlsMapping, string>
          dcw(FSharpMap<DaemonType, SliceElement[]> sliceElements,
              FSharpFunc<string, FSharpFunc<int, DataMapping.Internal.SingleValueMapping>> single,
              DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex,
              SliceElement acfElem, SingleValueMapping acfFlags,
              SingleValueMapping temperatureMapping,
              FSharpOption<SingleValueMapping> systemTemperatureMapping,
              FSharpOption<SingleValueMapping> benchTemperatureMapping, FSharpOption<SingleValueMapping>
                  palsAmplitudeMapping, SingleValueMapping dlsIntensityMapping,
              SingleValueMapping
                  n2PressureMapping,
              FSharpOption<
                  aia<DataMapping.Internal.SingleValueMapping, DataMapping.Internal.SingleValueMapping,
                      DataMapping.Internal.SingleValueMapping>> slsMapping,
              FSharpOption<MultiValueMapping> fanSpeedMapping,
              FSharpOption<SingleValueMapping> laserDriveCurrentMapping,
              FSharpOption<SingleValueMapping> eFieldCurrentMapping)
      {
        FSharpResult<FSharpOption<SingleValueMapping>, string> fsharpResult1;
        // F# represents None as null, so a null here means the daemon info names no voltage
        // element.
        var maybeElem = dlsInfo.info.eFieldVoltage;
        if (maybeElem != null)
        {
          FSharpOption<string> maybeElem2 = maybeElem;
          string elemName = maybeElem2.Value;
          // Once a voltage element is named, it must exist: a missing daemon or element makes the
          // whole dcw call fail rather than falling back to None.
          var found = Internal.dcr<SingleValueMapping>(sliceElements, dlsInfo.daemon,
            elemName, single);
          switch (found.Tag)
          {
            case 0:
              var resultValue = found.ResultValue;
              fsharpResult1 = FSharpResult<
                FSharpOption<SingleValueMapping>,
                string>.NewOk(FSharpOption<SingleValueMapping>.Some(resultValue));
              break;
            default:
              fsharpResult1 = FSharpResult<
                FSharpOption<SingleValueMapping>,
                string>.NewError(found.ErrorValue);
              break;
          }
        }
        else
        {
          // Ok holding null is Ok(None), so an unnamed voltage element is not an error.
          fsharpResult1 = FSharpResult<
            FSharpOption<SingleValueMapping>,
            string>.NewOk(null);
        }
        switch (fsharpResult1.Tag)
        {
          case 0:
            // The resolved voltage option is passed as dlsMapping's last argument, which fills its
            // eFieldVoltageMapping parameter.
            return FSharpResult<
              DataMapping.Internal.DlsMapping, string>.NewOk(Internal.dlsMapping(dlsInfo, integrationTimeIndex,
              acfElem, acfFlags, temperatureMapping,
              systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping,
              dlsIntensityMapping, n2PressureMapping, slsMapping, fanSpeedMapping, laserDriveCurrentMapping,
              eFieldCurrentMapping, fsharpResult1.ResultValue));
          default:
            return FSharpResult<
              DataMapping.Internal.DlsMapping, string>.NewError(fsharpResult1.ErrorValue);
        }
      }
    }
  }
}
