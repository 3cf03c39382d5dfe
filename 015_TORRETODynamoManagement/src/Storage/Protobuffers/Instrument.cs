/*
 * Translates instrument descriptions and instrument state between F# domain types and
 * protocol-buffer messages, in both directions. P2D reads a stored instrument message back into
 * SLS constants, instrument types and auto-attenuation overrides. D2P builds an instrument message
 * from MakeInstrumentArgs, either directly or through makeInstrumentFromInfo, and builds an
 * instrument-state message. Absent optional values are written as 0 or empty fields, and the
 * readers treat a 0 as unset and substitute defaults. Common maps an instrument type to a
 * wavelength class.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.FsUtilities;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using Info = TORRETO.DynamoCore.Instrument.Info;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using TemperatureLock = TORRETO.DynamoCore.Common.Measurements.TemperatureLock;
using InstrumentState = TORRETO.DynamoCore.Common.Measurements.InstrumentState;
using PbInstrumentState = TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState;

// Helper classes and methods to translate F#-defined/DynamoCore related instrument state and 
// configuration types into their counterparts defined by protocol buffers, and vice versa.
namespace TORRETO.Dynamo.Management.Storage.Protobuffers {

    public static partial class Instrument 
    {
        /**
         *  Converters from Protobuffers types to DynamoCore types.
         */
        public static partial class P2D
        {
            /// <summary>
            /// Turns a stored integer back into an override case; 0 to 3 map to the named cases,
            /// and any other value, including an integer written from an Other case by
            /// aaOverrideToInt, throws.
            /// </summary>
            internal static AutoAttenuationOverride intToAaOverride(int value) {
                switch (value) {
                    case 0: return AutoAttenuationOverride.NoOverride;
                    case 1: return AutoAttenuationOverride.SlsDls;
                    case 2: return AutoAttenuationOverride.DlsOnly;
                    case 3: return AutoAttenuationOverride.Els;
                    default:
                        var errMsg = $"Got unknown value for auto-attenuation override: {value}";
                        throw new Exception(errMsg);

                }
            }

            /**
             *  Extracts SLS constants fields from an instrument message.
             */
            public static InstrumentConstants.SlsConstants extractSlsConstants(Dynamo.ProtocolBuffers.Instrument.Instrument instrument)
            {
                // The scattering angle is read from SlsAngle; a stored 0 means "unset" and falls
                // back to ScatteringAngle, which makeInstrument always writes as 90.
                var scatteringAngle = MeasurementUnits.addUnits(
                    instrument.SlsAngle != 0 ? instrument.SlsAngle : instrument.ScatteringAngle);
                // A stored 0 means makeInstrument had no SLS constants, so a per-type default is
                // used: 10.0 for the raw enum value 5 and 11.35 for Nanostar and every other type.
                // A nonzero stored value such as 12.0 gets units attached and is used as is.
                var intensityLimit =
                    instrument.SlsIntensityLimit != 0
                    ? MeasurementUnits.addUnits(instrument.SlsIntensityLimit)
                    : instrument.InstrumentType switch
                    {
                        Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType.Nanostar => 11.35,
                        (Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType)5 => 10.0,
                        _ => 11.35
                    };
                // The angle and the limit are resolved independently, so a message can supply one
                // while the other falls back to its default.
                return new InstrumentConstants.SlsConstants(scatteringAngle, intensityLimit);
            }

            /**
             *  Converts instrument type enum from Protobuffer to F#-related instrument-state types.
             */
            public static Info.Types.InstrumentType extractInstrumentType(Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType instrumentType)
            {
                // The raw value 5 is paired with Nanostar2 here and in makeInstrument, so the two
                // mappings must be changed together; any other protobuf type, including an unset 0
                // unless it is one of the listed members, throws.
                return instrumentType switch
                {
                    Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType.Nanostar => Info.Types.InstrumentType.Nanostar,
                    (Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType)5 => Info.Types.InstrumentType.Nanostar2,
                    Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType.ZetaStar => Info.Types.InstrumentType.ZetaStar,
                    Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType.Wpr3 => Info.Types.InstrumentType.WPR3,
                    _ => throw new Exception($"Unsupported instrument: {instrumentType}")
                };
            }
        }

        /**
         *  Converters from DynamoCore types to Protobuffers types.
         */
        public static class D2P
        {
            /**
             *  Arguments for building an instrument message.
             */
            public sealed record MakeInstrumentArgs(
                FSharpOption<InstrumentConstants.DlsAngles> dlsAngles,
                FSharpOption<double[]> dlsDelayTimes,
                FSharpOption<InstrumentConstants.ElsConstants> elsConstants,
                InstrumentConstants.FirmwareVersions firmwareVersions,
                string instrumentName,
                Info.Types.InstrumentType instrumentType,
                string networkName,
                string serialNumber,
                FSharpOption<InstrumentConstants.SlsConstants> slsConstants,
                FSharpOption<double> wavelength);

            /// <summary>
            /// Builds a full instrument message from the arguments; each option that is None (null
            /// on the C# side) becomes 0.0 or an empty repeated field rather than being left out,
            /// and the P2D readers rely on that 0.
            /// </summary>
            public static Dynamo.ProtocolBuffers.Instrument.Instrument makeInstrument(MakeInstrumentArgs args)
            {
                // The main daemon's index and version go into their own field, separate from the
                // repeated list filled next.
                var dawnFirmwareVersions = new Dynamo.ProtocolBuffers.Instrument.FirmwareVersions
                {
                    MainDaemon = new Dynamo.ProtocolBuffers.Instrument.FirmwareVersion
                    {
                        DaemonIndex = args.firmwareVersions.mainDaemon.daemonIndex,
                        Version = args.firmwareVersions.mainDaemon.version
                    }
                };

                // Every other daemon is appended in array order; an empty array leaves the
                // repeated field empty.
                Array.ForEach(args.firmwareVersions.otherDaemons,
                    v => dawnFirmwareVersions.OtherDaemons.Add(new Dynamo.ProtocolBuffers.Instrument.FirmwareVersion
                    {
                        DaemonIndex = v.daemonIndex,
                        Version = v.version
                    }));

                // ScatteringAngle is always 90, and SlsAngle and SlsIntensityLimit are 0 when
                // slsConstants is None; extractSlsConstants then falls back to 90 and the per-type
                // limit. Only four type tags are mapped, so tags such as Ec3 or ZetaStarWPC throw
                // here.
                var instrument = new Dynamo.ProtocolBuffers.Instrument.Instrument
                {
                    SerialNumber = args.serialNumber,
                    NetworkName = args.networkName,
                    FirmwareVersions = dawnFirmwareVersions,
                    Model = args.instrumentName,
                    ScatteringAngle = 90,
                    SlsAngle = args.slsConstants != null
                        ? MeasurementUnits.stripUnits(args.slsConstants.Value.scatteringAngle)
                        : 0.0,
                    Wavelength = args.wavelength != null
                        ? MeasurementUnits.stripUnits(args.wavelength.Value)
                        : 0.0,
                    InstrumentType = args.instrumentType switch
                    {
                        { Tag: Info.Types.InstrumentType.Tags.Nanostar } => Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType.Nanostar,
		                { Tag: Info.Types.InstrumentType.Tags.Nanostar2 } => (Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType)5,
                        { Tag: Info.Types.InstrumentType.Tags.ZetaStar } => Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType.ZetaStar,
		                { Tag: Info.Types.InstrumentType.Tags.WPR3 } => Dynamo.ProtocolBuffers.Instrument.Instrument.Types.InstrumentType.Wpr3,
                        _ => throw new Exception($"Unknown instrument type: {args.instrumentType}")
                    },
                    SlsIntensityLimit = args.slsConstants != null
                        ? MeasurementUnits.stripUnits(args.slsConstants.Value.intensityLimit)
                        : 0.0
                };

                // Delay times are stored without units; None adds nothing, so the repeated field
                // stays empty.
                instrument.DelayTimes.Add(args.dlsDelayTimes != null
                    ? MeasurementUnits.removeUnitsFromArray(args.dlsDelayTimes.Value)
                    : Array.Empty<double>());

                // A Single angle becomes a one-element list, and Multiple becomes two elements in
                // the fixed order Normal then Backscatter, so readers must use the same positions.
                // None, or any other case, gives an empty list.
                var dlsAnglesList = args.dlsAngles is { } angles
                    ? angles.Value switch
                    {
                        InstrumentConstants.DlsAngles.Single v => FSharpList<double>.Cons(MeasurementUnits.stripUnits(v.Item), FSharpList<double>.Empty),
                        InstrumentConstants.DlsAngles.Multiple v => FSharpList<double>.Cons(MeasurementUnits.stripUnits(v.Item[DlsAngle.Normal]),
                                                                FSharpList<double>.Cons(MeasurementUnits.stripUnits(v.Item[DlsAngle.Backscatter]),
                                                                                FSharpList<double>.Empty)),
                        _ => FSharpList<double>.Empty
                    }
                    : FSharpList<double>.Empty;
                // Adding an F# list works because it is enumerable; the repeated field takes its
                // elements in order.
                instrument.DlsAngles.Add(dlsAnglesList);

                // ELS constants are written only when present, so the message field stays unset
                // otherwise instead of being zero-filled.
                if (args.elsConstants is { } els)
                {
                    // All four ELS values have their units stripped before they are stored.
                    var ec = els.Value;
                    instrument.ElsConstants = new Dynamo.ProtocolBuffers.Instrument.EmidaTecConstants
                    {
                        Pitch = MeasurementUnits.stripUnits(ec.pitch),
                        Yaw = MeasurementUnits.stripUnits(ec.yaw),
                        CenterFrequency = MeasurementUnits.stripUnits(ec.centerFrequency),
                        LowConductivityThreshold = MeasurementUnits.stripUnits(ec.lowConductivityThreshold)
                    };
                }

                return instrument;
            }

            /// <summary>
            /// Gathers the inputs for makeInstrument from an InstrumentInfo: the model string comes
            /// from the instrument type, and the computer name is stored as the network name.
            /// </summary>
            public static Dynamo.ProtocolBuffers.Instrument.Instrument
                makeInstrumentFromInfo(Info.Types.InstrumentInfo instInfo)
            {
                var serial = instInfo.constants.serialNumber;
                var compName = instInfo.constants.computerName;
                var fwVersions = instInfo.constants.firmwareVersions;
                var model = instrumentName(instInfo.instrumentType);
                var instType = instInfo.instrumentType;
                // Without laser constants the wavelength is None, which makeInstrument writes as
                // 0.0.
                var wavelength = instInfo.constants.laser != null
                    ? FSharpOption<double>.Some(instInfo.constants.laser.Value.wavelength)
                    : null;
                var slsConstants = instInfo.constants.slsConstants;
                // Both the DLS angles and the delay times come from the same dlsConstants, so
                // either both are present or both are written empty.
                var dlsAngles = instInfo.constants.dlsConstants != null
                    ? FSharpOption<InstrumentConstants.DlsAngles>.Some(instInfo.constants.dlsConstants.Value.scatteringAngle)
                    : null;
                var dlsDelayTimes = instInfo.constants.dlsConstants != null
                    ? FSharpOption<double[]>.Some(instInfo.constants.dlsConstants.Value.delayTimes)
                    : null;

                // Arguments are positional and several are strings; compName must stay in the
                // networkName slot and serial in the serialNumber slot, since a swap would still
                // compile.
                return makeInstrument(new MakeInstrumentArgs(
                    dlsAngles, dlsDelayTimes, instInfo.constants.elsConstants, fwVersions, model, instType, compName,
                    serial,
                    slsConstants, wavelength));
            }

            /**
             *  Converts an AutoAttenuationOverride to an integer.
             */
            internal static int aaOverrideToInt(AutoAttenuationOverride value) {
                // Named cases map to 0 to 3, matching intToAaOverride. An Other case passes its
                // own integer through, and anything unmatched falls to 0, which reads back as
                // NoOverride.
                return value switch
                {
                    { IsNoOverride: true } => 0,
                    { IsSlsDls: true } => 1,
                    { IsDlsOnly: true } => 2,
                    { IsEls: true } => 3,
                    { IsOther: true } => ((AutoAttenuationOverride.Other) value).Item,
                    _ => 0
                };
            }

            /**
             *  Converts a TemperatureLock to an integer.
             */
            internal static int tempLockToInt(TemperatureLock value) {
                // Maps the three lock modes to 0, 1 and 2. An unmatched case also yields 0, so it
                // is stored the same as SetAndWait.
                return value switch
                {
                    { IsSetAndWait: true } => 0,
                    { IsSetButDontWait: true } => 1,
                    { IsCurrentTemperature: true } => 2,
                    _ => 0
                };
            }

            /**
             *  Converts DynamoCore.Common.Measurements.InstrumentState into an equivalent 
             *  Protobuf InstrumentState object.
             * 
             *  (i.e. The form of the instrument-state defined on the DynamoCore side will 
             *   be converted into a Protobuf representation.)
             */
            public static PbInstrumentState makeInstState(
                InstrumentState instState,
                InstrumentConstants.FirmwareVersions firmwareVersions, int id)
            {
                // Physical quantities are stored as plain numbers with units stripped.
                // DisposableCuvette is true only for MelsaliaDisposable, and any other cuvette
                // stores false. The DLS angle is encoded as 0 for Normal and 1 for Backscatter,
                // and any other case throws.
                var instrumentStateDaw = new PbInstrumentState
                {
                    Id = id,

                    LaserPower = MeasurementUnits.stripUnits(instState.laserPower),
                    AttenuationLevel = MeasurementUnits.stripUnits(instState.attenuationLevel),
                    TemperatureSetPoint = MeasurementUnits.stripUnits(instState.temperatureSetPoint),
                    TemperatureRampRate = MeasurementUnits.stripUnits(instState.temperatureRampRate),
                    DlsAcqPeriod = MeasurementUnits.stripUnits(instState.dlsAcqPeriod),
                    DisposableCuvette = instState.cuvetteId.Equals(CuvetteId.MelsaliaDisposable),
                    AaOverride = aaOverrideToInt(instState.aaOverride),
                    DlsAngle = instState.dlsAngle switch
                    {
                        { IsNormal: true } => 0,
                        { IsBackscatter: true } => 1,
                        var dlsAngleTag => throw new Exception(
                            $"Received invalid DLS angle of type {dlsAngleTag}")
                    },
                    TemperatureLock = tempLockToInt(instState.temperatureLock),
                    DisableLaser = instState.disableLaser,
                };
                // Each daemon config is kept only when firmwareVersions has a version for its
                // daemon index. A config for an index with no known version is dropped, so the
                // message can hold fewer configs than instState.
                instrumentStateDaw.DaemonConfigs.Add(instState.daemonConfigs
                    .Select(config =>
                        firmwareVersions.GetVersion(config.daemonIndex) is { } v
                            ? new Dynamo.ProtocolBuffers.Instrument.DaemonConfig
                                {
                                    DaemonIndex = config.daemonIndex,
                                    FirmwareVersion = v.Value,
                                    Config = config.config 
                                }
                            : null)
                    .Where(config => config != null));

                // The id passed in is stored unchanged on the returned message.
                return instrumentStateDaw;
            }
        }
        /**
         *  Converters between Protobuffer & DynamoCore types that have a context-independent 
         *  relationship between them. Converter functions in this namespace are not 
         *  specific to Dawn/Corona/Nanostar instruments.
         */
        public static class Common {
            /// <summary>
            /// Never throws: Ec3 shares the ZetaStar class, ZetaStarWPC and any tag not listed fall
            /// to DawnDefault, and each remaining tag gets its own default.
            /// </summary>
            public static InstrumentConstants.WavelengthClass instrumentTypeToWavelengthClass(
                Info.Types.InstrumentType instrumentType) {
                return instrumentType switch
                {
                    { Tag: Info.Types.InstrumentType.Tags.Nanostar } => InstrumentConstants.WavelengthClass.NanostarDefault,
                    { Tag: Info.Types.InstrumentType.Tags.Nanostar2 } => InstrumentConstants.WavelengthClass.Nanostar2Default,
                    { Tag: Info.Types.InstrumentType.Tags.ZetaStar } => InstrumentConstants.WavelengthClass.ZetastarDefault,
                    { Tag: Info.Types.InstrumentType.Tags.Ec3 } => InstrumentConstants.WavelengthClass.ZetastarDefault,
                    { Tag: Info.Types.InstrumentType.Tags.ZetaStarWPC } => InstrumentConstants.WavelengthClass.DawnDefault,
                    { Tag: Info.Types.InstrumentType.Tags.WPR3 } => InstrumentConstants.WavelengthClass.WPRDefault,
                    _ => InstrumentConstants.WavelengthClass.DawnDefault,
                };
            }
        }
    }
}
