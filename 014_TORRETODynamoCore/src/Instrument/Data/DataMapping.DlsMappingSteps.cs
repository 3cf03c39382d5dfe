/*
 * Builds a DlsMapping by finding where each DLS measurement sits in the slice elements. The work
 * is a chain of methods: each one resolves a single mapping, then passes everything it received
 * plus that new mapping on to the next method. The order is MapTemperature, system temperature,
 * bench temperature, pals amplitude, DLS intensity, N2 pressure, SLS, fan speed, laser drive
 * current and laser drive temperature, and the finished set goes to dcw. Temperature, DLS
 * intensity and N2 pressure are required. The other mappings are optional. A missing optional name
 * gives Ok(None), but a configured name that can't be resolved gives an error. The first error
 * stops the chain and is returned unchanged.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;

namespace TORRETO.DynamoCore.Instrument.Data {
  using TORRETO.DynamoCore.Daemon;
  using static TORRETO.DynamoCore.Daemon.DaemonTypes;

  public static partial class DataMapping {

    internal static partial class Internal {

      /// <summary>
      /// Last link of the chain. It resolves the optional laser drive temperature, then calls dcw
      /// with every value gathered so far plus this one, and returns dcw's result as its own.
      /// Unlike the current, pals, bench and system steps, it does not build a SingleValueMapping
      /// from an index. It takes the mapping directly from dcr, which is given the single function.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapLaserDriveTemperature(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping, FSharpOption<SingleValueMapping> benchTemperatureMapping, FSharpOption<SingleValueMapping> palsAmplitudeMapping, SingleValueMapping dlsIntensityMapping, SingleValueMapping n2PressureMapping, FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>> slsMapping, FSharpOption<MultiValueMapping> fanSpeedMapping, FSharpOption<SingleValueMapping> laserDriveCurrentMapping) {
        // Holds the outcome that decides whether dcw is reached at all.
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> checkedMapping;
        // An F# None option is represented as null at runtime, so the null test below is the "not
        // configured" case.
        FSharpOption<string> configuredName = dlsInfo.dar.dao;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> laserDriveTemperatureMapping;
        if (configuredName is null) {
          // An unconfigured laser drive temperature is not a failure. The slot receives None and
          // the chain carries on.
          laserDriveTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(null);
        } else {
          string daemonName = configuredName.Value;
          // The lookup uses the same dcr call as the required temperature, DLS intensity and N2
          // pressure steps. The only difference is that its absence is tolerated.
          FSharpResult<SingleValueMapping, string> lookup = dcr(sliceElements, dlsInfo.daq, daemonName, single);
          if (lookup.IsOk) {
            SingleValueMapping mapping = lookup.ResultValue;
            laserDriveTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(FSharpOption<SingleValueMapping>.Some(mapping));
          }
          else {
            // The error text from dcr is kept as is. It becomes the message of the whole
            // DlsMapping result.
            laserDriveTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewError(lookup.ErrorValue);
          }
        }

        checkedMapping = laserDriveTemperatureMapping;
        // When the lookup failed, dcw is never called, so no partial DlsMapping is produced.
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The order of arguments here matches the order the chain collected them. The new mapping
        // goes last, as an option that may be None.
        return dcw(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, dlsIntensityMapping, n2PressureMapping, slsMapping, fanSpeedMapping, laserDriveCurrentMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the optional laser drive current from dam and passes it to
      /// MapLaserDriveTemperature. The mapping pairs the configured name with the index that dcq
      /// returns. For example, if dcq returns Ok 4 for name "x", the mapping is
      /// SingleValueMapping("x", 4).
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapLaserDriveCurrent(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping, FSharpOption<SingleValueMapping> benchTemperatureMapping, FSharpOption<SingleValueMapping> palsAmplitudeMapping, SingleValueMapping dlsIntensityMapping, SingleValueMapping n2PressureMapping, FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>> slsMapping, FSharpOption<MultiValueMapping> fanSpeedMapping) {
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> checkedMapping;
        // dam is an option, so its null (None) value marks a current that is not configured.
        FSharpOption<string> configuredName = dlsInfo.dar.dam;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> laserDriveCurrentMapping;
        if (configuredName is null) {
          // Not configured counts as success. Later steps receive None for the laser drive
          // current.
          laserDriveCurrentMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(null);
        } else {
          string daemonName = configuredName.Value;
          // dcq yields only an index. Unlike dcr, the single function is not used, so the mapping
          // is built here from the name and that index.
          FSharpResult<int, string> indexLookup = dcq(sliceElements, dlsInfo.daq, daemonName);
          if (indexLookup.IsOk) {
            int index = indexLookup.ResultValue;
            SingleValueMapping mapping = new SingleValueMapping(daemonName, index);
            laserDriveCurrentMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(FSharpOption<SingleValueMapping>.Some(mapping));
          }
          else {
            // An unresolvable configured name ends the chain here with dcq's message. Laser drive
            // temperature is then never looked up.
            laserDriveCurrentMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewError(indexLookup.ErrorValue);
          }
        }

        checkedMapping = laserDriveCurrentMapping;
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The current mapping becomes the last argument of MapLaserDriveTemperature.
        return MapLaserDriveTemperature(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, dlsIntensityMapping, n2PressureMapping, slsMapping, fanSpeedMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the optional fan speed. This is the only mapping in the chain that covers a run
      /// of values, not a single one. dcp returns a whole SliceElement, and both its index and its
      /// count go into a MultiValueMapping. For example, an element with index 10 and count 3 gives
      /// MultiValueMapping(name, 10, 3).
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapFanSpeed(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping, FSharpOption<SingleValueMapping> benchTemperatureMapping, FSharpOption<SingleValueMapping> palsAmplitudeMapping, SingleValueMapping dlsIntensityMapping, SingleValueMapping n2PressureMapping, FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>> slsMapping) {
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.MultiValueMapping>, string> checkedMapping;
        // dal is the configured fan speed name. Null means None, meaning no fan speed is
        // configured.
        FSharpOption<string> configuredName = dlsInfo.dar.dal;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.MultiValueMapping>, string> fanSpeedMapping;
        if (configuredName is null) {
          // With no fan speed configured, later steps receive None, and dcw gets None in the fan
          // speed position.
          fanSpeedMapping = FSharpResult<FSharpOption<MultiValueMapping>, string>.NewOk(null);
        } else {
          string daemonName = configuredName.Value;
          FSharpResult<SliceElement, string> elementLookup = dcp(sliceElements, dlsInfo.daq, daemonName);
          if (elementLookup.IsOk) {
            SliceElement element = elementLookup.ResultValue;
            // The count from the element is kept, so the mapping spans every value of that
            // element, not just its first index.
            MultiValueMapping mapping = new MultiValueMapping(daemonName, element.index, element.count);
            fanSpeedMapping = FSharpResult<FSharpOption<MultiValueMapping>, string>.NewOk(FSharpOption<MultiValueMapping>.Some(mapping));
          }
          else {
            // A failed element lookup stops the chain, and MapLaserDriveCurrent is not reached.
            fanSpeedMapping = FSharpResult<FSharpOption<MultiValueMapping>, string>.NewError(elementLookup.ErrorValue);
          }
        }

        checkedMapping = fanSpeedMapping;
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // From here on, the optional fan speed travels as a MultiValueMapping option, not a
        // SingleValueMapping option.
        return MapLaserDriveCurrent(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, dlsIntensityMapping, n2PressureMapping, slsMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the optional SLS mapping, which is done in two stages. dak holds an
      /// SlsMappingInfo&lt;string&gt;. Its czz name is resolved first through dcr. Only if that
      /// succeeds is dcu called with the info and that resolved mapping. dcu's result, which may
      /// itself be Ok or Error, becomes the SLS outcome.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapSls(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping, FSharpOption<SingleValueMapping> benchTemperatureMapping, FSharpOption<SingleValueMapping> palsAmplitudeMapping, SingleValueMapping dlsIntensityMapping, SingleValueMapping n2PressureMapping) {
        FSharpResult<FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>>, string> checkedMapping;
        FSharpOption<SlsMappingInfo<string>> configuredSls = dlsInfo.dar.dak;
        FSharpResult<FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>>, string> slsMapping;
        // No SLS information configured means Ok(None). Neither dcr nor dcu is called.
        if (configuredSls is null) {
          slsMapping = FSharpResult<FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>>, string>.NewOk(null);
        } else {
          SlsMappingInfo<string> slsName = configuredSls.Value;
          // Only czz is looked up here. The rest of the SlsMappingInfo is handed whole to dcu
          // below.
          FSharpResult<SingleValueMapping, string> statusLookup = dcr(sliceElements, dlsInfo.daq, slsName.czz, single);
          if (statusLookup.IsOk) {
            SingleValueMapping slsStatus = statusLookup.ResultValue;
            // dcu returns the triple-valued aia option directly, so its Ok or Error passes
            // straight into the check below.
            slsMapping = dcu(sliceElements, single, dlsInfo, slsName, slsStatus);
          }
          else {
            // If czz can't be resolved, dcu is skipped and this step fails with dcr's message.
            slsMapping = FSharpResult<FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>>, string>.NewError(statusLookup.ErrorValue);
          }
        }

        checkedMapping = slsMapping;
        // This one check covers both stages: the failure can come from dcr or from dcu.
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The SLS result, possibly None, becomes the last argument of MapFanSpeed.
        return MapFanSpeed(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, dlsIntensityMapping, n2PressureMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the N2 pressure, which is required. daj is passed to dcr as a plain name, not an
      /// option, so there is no None branch. Whatever dcr returns either continues the chain or
      /// ends it.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapN2Pressure(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping, FSharpOption<SingleValueMapping> benchTemperatureMapping, FSharpOption<SingleValueMapping> palsAmplitudeMapping, SingleValueMapping dlsIntensityMapping) {
        Microsoft.FSharp.Core.FSharpResult<DataMapping.Internal.SingleValueMapping, string> checkedMapping = dcr(sliceElements, dlsInfo.daq, dlsInfo.dar.daj, single);
        // An unresolved N2 pressure ends the whole mapping, so none of the optional steps after it
        // run.
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The N2 mapping is passed as a bare SingleValueMapping, not an option, so MapSls and the
        // steps after it can rely on it being present.
        return MapSls(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, dlsIntensityMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the required DLS intensity from daf. This follows the same pattern as N2 pressure
      /// and temperature: a single dcr call, with failure ending the chain.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapDlsIntensity(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping, FSharpOption<SingleValueMapping> benchTemperatureMapping, FSharpOption<SingleValueMapping> palsAmplitudeMapping) {
        Microsoft.FSharp.Core.FSharpResult<DataMapping.Internal.SingleValueMapping, string> checkedMapping = dcr(sliceElements, dlsInfo.daq, dlsInfo.dar.daf, single);
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // DLS intensity joins the arguments as a required value, after the three optional
        // temperature and amplitude mappings.
        return MapN2Pressure(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, palsAmplitudeMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the optional pals amplitude from dan. It follows the same index-based pattern as
      /// bench and system temperature: dcq finds an index, and the mapping pairs the configured
      /// name with it.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapPalsAmplitude(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping, FSharpOption<SingleValueMapping> benchTemperatureMapping) {
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> checkedMapping;
        FSharpOption<string> configuredName = dlsInfo.dar.dan;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> palsAmplitudeMapping;
        // No pals amplitude configured means Ok(None). No lookup is made.
        if (configuredName is null) {
          palsAmplitudeMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(null);
        } else {
          string daemonName = configuredName.Value;
          FSharpResult<int, string> indexLookup = dcq(sliceElements, dlsInfo.daq, daemonName);
          if (indexLookup.IsOk) {
            int index = indexLookup.ResultValue;
            SingleValueMapping mapping = new SingleValueMapping(daemonName, index);
            palsAmplitudeMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(FSharpOption<SingleValueMapping>.Some(mapping));
          }
          else {
            // A configured but unknown pals amplitude name stops the chain before DLS intensity is
            // looked up.
            palsAmplitudeMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewError(indexLookup.ErrorValue);
          }
        }

        checkedMapping = palsAmplitudeMapping;
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The pals amplitude option becomes the last argument of MapDlsIntensity.
        return MapDlsIntensity(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, benchTemperatureMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the optional bench temperature from dai, using the same index lookup as system
      /// temperature. It then forwards the result to MapPalsAmplitude.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapBenchTemperature(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping, FSharpOption<SingleValueMapping> systemTemperatureMapping) {
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> checkedMapping;
        FSharpOption<string> configuredName = dlsInfo.dar.dai;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> benchTemperatureMapping;
        // A null dai means the bench temperature is not configured. The mapping continues with
        // None.
        if (configuredName is null) {
          benchTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(null);
        } else {
          string daemonName = configuredName.Value;
          FSharpResult<int, string> indexLookup = dcq(sliceElements, dlsInfo.daq, daemonName);
          if (indexLookup.IsOk) {
            int index = indexLookup.ResultValue;
            SingleValueMapping mapping = new SingleValueMapping(daemonName, index);
            benchTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(FSharpOption<SingleValueMapping>.Some(mapping));
          }
          else {
            // Failure keeps dcq's error text and returns it as the result for the whole
            // DlsMapping.
            benchTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewError(indexLookup.ErrorValue);
          }
        }

        checkedMapping = benchTemperatureMapping;
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The bench temperature travels onward as an option, so dcw can receive None for it.
        return MapPalsAmplitude(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, systemTemperatureMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Resolves the optional system temperature from dah. It is the first optional step in the
      /// chain and is reached only after the required temperature has resolved.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapSystemTemperature(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags, SingleValueMapping temperatureMapping) {
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> checkedMapping;
        FSharpOption<string> configuredName = dlsInfo.dar.dah;
        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpOption<DataMapping.Internal.SingleValueMapping>, string> systemTemperatureMapping;
        // No system temperature name means Ok(None). dcq is not called.
        if (configuredName is null) {
          systemTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(null);
        } else {
          string daemonName = configuredName.Value;
          FSharpResult<int, string> indexLookup = dcq(sliceElements, dlsInfo.daq, daemonName);
          if (indexLookup.IsOk) {
            int index = indexLookup.ResultValue;
            // The configured name and the index found for it make up the mapping. For example,
            // index 7 for name "s" gives SingleValueMapping("s", 7).
            SingleValueMapping mapping = new SingleValueMapping(daemonName, index);
            systemTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(FSharpOption<SingleValueMapping>.Some(mapping));
          }
          else {
            // Stops at this step with dcq's message. Bench temperature and everything after it are
            // not looked up.
            systemTemperatureMapping = FSharpResult<FSharpOption<SingleValueMapping>, string>.NewError(indexLookup.ErrorValue);
          }
        }

        checkedMapping = systemTemperatureMapping;
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The system temperature option is appended as the last argument of MapBenchTemperature.
        return MapBenchTemperature(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, temperatureMapping, checkedMapping.ResultValue);
      }

      /// <summary>
      /// Attempts to extract data-mapping instructions for
      /// DLS daemon measurements.
      /// </summary>
      internal static FSharpResult<DlsMapping, string> MapTemperature(FSharpMap<DaemonType, SliceElement[]> sliceElements, FSharpFunc<string, FSharpFunc<int, SingleValueMapping>> single, DlsMappingSingleDaemon dlsInfo, SingleValueMapping integrationTimeIndex, SliceElement acfElem, SingleValueMapping acfFlags) {
        // Entry step of the chain. integrationTimeIndex, acfElem and acfFlags arrive already
        // resolved and are passed through every later step unchanged until they reach dcw. Here
        // the required temperature is resolved from dag through dcr.
        Microsoft.FSharp.Core.FSharpResult<DataMapping.Internal.SingleValueMapping, string> checkedMapping = dcr(sliceElements, dlsInfo.daq, dlsInfo.dar.dag, single);
        // Without a temperature mapping the chain does not start, and no optional mapping is
        // looked up.
        if (checkedMapping.IsOk == false) {
          return FSharpResult<DlsMapping, string>.NewError(checkedMapping.ErrorValue);
        }

        // The resolved temperature becomes the last argument of MapSystemTemperature, which
        // continues the chain.
        return MapSystemTemperature(sliceElements, single, dlsInfo, integrationTimeIndex, acfElem, acfFlags, checkedMapping.ResultValue);
      }
    }
  }
}
