/*
 * Converts between protobuf message types and the core F# domain types. makeExperiment goes
 * outward: it builds a LegacyExperiment from measurements and user parameters, and passes one
 * instrument-state map to both the measurement conversion and the instrument-state list. The
 * extract methods go inward, rebuilding domain values from received messages. extractAcquisition
 * relies on extractInstrumentState for its state, and that method relies on intToAaOverride.
 * Unknown enum codes throw, except the temperature-lock code, which falls back to a default.
 */
using System;
using System.Linq;

using Google.Protobuf;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using static TORRETO.FsUtilities.MeasurementUnits;

using static TORRETO.DynamoCore.Daemon.DaemonTypes;

using CommonInfo = TORRETO.DynamoCore.Instrument.Info.Types;
using DynamoCoreInstrument = TORRETO.DynamoCore.Instrument;

using static TORRETO.DynamoCore.Common.Version;

using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Common.UserParameters;

namespace TORRETO.Dynamo.Management.Storage
{
    // <summary>
    // Payloads are encoded with Google Protocol Buffers.  
    // </summary>
    public static partial class ProtocolBuffers
{
        // Get the protobuf type representation of the user parameters in a measurement. Adds
        // the cuvette, solvent, and instrument states
        public static TORRETO.Dynamo.ProtocolBuffers.Experiment.LegacyExperiment makeExperiment(FSharpList<Measurement> measurements, UserParameters userParameters, CommonInfo.InstrumentInfo instInfo)
        {
            // Cuvette and solvent are converted first so the experiment can be created with them
            // through an object initializer; the repeated fields are filled afterwards.
            var cuvette = makeCuvette(userParameters.cuvette);

            var solvent = makeSolvent(userParameters.solvent);

            var experiment = new TORRETO.Dynamo.ProtocolBuffers.Experiment.LegacyExperiment
            {
                Cuvette = cuvette,
                Solvent = solvent
            };
            // The map is keyed by InstrumentState with an int value, so each distinct state
            // appears once; the same map goes to makePMeas and to the InstrumentStates list below.
            var instStateMap = makeInstStateMap(measurements);

            // ListModule.Map keeps list order, so converted measurements are added in the same
            // order as the input list; FromConverter wraps the C# lambda as an F# function.
            experiment.Measurements.Add(ListModule.Map(FSharpFunc<Measurement, TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement>.FromConverter(meas => makePMeas(instStateMap, meas)), measurements));

            // MapModule.ToList yields (state, int) pairs in key order, and each pair becomes one
            // protobuf InstrumentState built with instInfo.
            experiment.InstrumentStates.Add(ListModule.Map(FSharpFunc<Tuple<InstrumentState, int>, TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState>.FromConverter(tuple => makeInstState(instInfo, tuple)), MapModule.ToList(instStateMap)));

            experiment.EquilibrationTime = stripUnits(userParameters.equilibrationTime);

            // Both flags start false and are set to true only when the matching option group is
            // present, so a receiver can tell an absent group from one whose fields are zero.
            var slsParams = new TORRETO.Dynamo.ProtocolBuffers.Parameters.LegacySLSParameters { HasParameters = false, HasParticleConcParameters = false };
            {
                var o = userParameters.slsParameters.MolarMassParams;
                FSharpOption<MolarMassParameters> optTemp;
                MolarMassParameters mmParams;
                // An F# None option is null when seen from C#, so this null test is the None case
                // and leaves the molar-mass fields unset.
                if (o == null) {}
                else {
                    optTemp = o;
                    mmParams = optTemp.Value;
                    slsParams.HasParameters = true;
                    slsParams.A2 = stripUnits(mmParams.A2);
                    slsParams.C = stripUnits(mmParams.C);
                    slsParams.Dndc = stripUnits(mmParams.dndc);
                    // RgModel is copied as is, without stripUnits, unlike the three numeric fields
                    // above.
                    slsParams.RgModel = mmParams.rgModel;
                    }
            }
            {
                var o = userParameters.slsParameters.ParticleConcentrationParams;
                // Same None-as-null test for the particle-concentration option; when it is absent,
                // HasParticleConcParameters stays false.
                if (o == null) {}
                else {
                    FSharpOption<ParticleConcParamaters> pcParamsOpt = o;
                    ParticleConcParamaters pcParams = pcParamsOpt.Value;
                    slsParams.HasParticleConcParameters = true;
                    slsParams.MaterialName = pcParams.material;
                    slsParams.SampleRealRi = pcParams.sampleRealRi;
                    slsParams.SampleImaginaryRi = pcParams.sampleImaginaryRi;
                    // MaterialPropertiesVersion is written as the constant 1 whenever
                    // particle-concentration parameters are present.
                    slsParams.MaterialPropertiesVersion = 1;
                    }
            }
            experiment.SlsParamaters = slsParams;
            // OptionModule.Iterate runs the lambda only for Some, so ElsParamaters stays unset
            // when the user has no ELS parameters; the lambda returns null because F# Unit is null
            // in C#.
            OptionModule.Iterate
            (
                FSharpFunc<ElsParameters, Unit>.FromConverter
                (
                    elsParameters =>
                    {
                        experiment.ElsParamaters = elsParamsProto(elsParameters);
                        return null;
                    }
                ),

            userParameters.elsParameters);
            experiment.DynamoVersion = DynamoVersion;

            return experiment;
        }

        // Converts the auto-attenuation override code received over
        // protobuf into its enum value: 0->NoOverride, 1->SlsDls,
        // 2->DlsOnly, 3->Els
        internal static AutoAttenuationOverride intToAaOverride(int value)
        {
            // Example: 2 returns DlsOnly, while 4 or -1 reach the default branch and throw, which
            // aborts any caller such as extractInstrumentState.
            switch (value)
            {
                case 0:
                    return AutoAttenuationOverride.NoOverride;
                case 1:
                    return AutoAttenuationOverride.SlsDls;
                case 2:
                    return AutoAttenuationOverride.DlsOnly;
                case 3:
                    return AutoAttenuationOverride.Els;
                default:
                    var error = 
                        $"Got unknown value for auto-attenuation override: {value}";
                    throw new Exception(error);
            }
        }

        // extracts relevant InstrumentState information to be 
        // stored in LiteDB database
        public static InstrumentState extractInstrumentState(TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState instState)
        {
            // Each scalar field is passed through addUnits separately before it goes into the
            // constructor.
            var temperature = addUnits(instState.Temperature);
            var tempSetPoint = addUnits(instState.TemperatureSetPoint);
            var laserPower = addUnits(instState.LaserPower);
            var dlsAcqPeriod = addUnits(instState.DlsAcqPeriod);
            var attenLevel = addUnits(instState.AttenuationLevel);
            DynamoCoreInstrument.State.CuvetteId.CuvetteId cuvId;
            // Only two cuvette ids can result: true gives the disposable one, and false gives the
            // quartz one.
            if (instState.DisposableCuvette)
            {
                cuvId = DynamoCoreInstrument.State.CuvetteId.CuvetteId.MelsaliaDisposable;
            }
            else
            {
                cuvId = DynamoCoreInstrument.State.CuvetteId.CuvetteId.MelsaliaQuartz;
            }

            // One DaemonConfig is made per protobuf daemon entry, in message order, and copied
            // into an array.
            var daemons = instState.Daemon.Select
            (
                daemConf => 
                new DaemonConfig(daemConf.Name, daemConf.Command)
            ).ToArray();
            var aaOverride = intToAaOverride(instState.AaOverride);

            var dlsAngle = instState.DlsAngle;
            DlsAngle dlsAngleEnum;
            // 0 maps to Normal and 1 to Backscatter; any other index throws instead of picking a
            // default.
            switch (dlsAngle)
            {
                case 0:
                    dlsAngleEnum = DlsAngle.Normal;
                    break;
                case 1:
                    dlsAngleEnum = DlsAngle.Backscatter;
                    break;
                default: // This shouldn't happen
                    var msg = $"Received invalid DLS angle index of {dlsAngle}";
                    throw new Exception(msg); 
            }

            TemperatureLock temperatureLock;
            // Unlike the angle and override codes, an unrecognised lock code falls back to
            // SetAndWait, so a value of 7 gives the same result as 0.
            switch (instState.TemperatureLock)
            {
                case 0: { temperatureLock = TemperatureLock.SetAndWait; break; }
                case 1: { temperatureLock = TemperatureLock.SetButDontWait; break; }
                case 2: { temperatureLock = TemperatureLock.CurrentTemperature; break; }
                default: { temperatureLock = TemperatureLock.SetAndWait; break; }
            }

            return new InstrumentState
            (
                temperature,
                tempSetPoint,
                laserPower,
                dlsAcqPeriod,
                attenLevel,
                cuvId,
                daemons,
                aaOverride,
                dlsAngleEnum,
                temperatureLock,
                instState.DisableLaser
            );
        }
        
        // extracts relevant DlsAcquistion information to be 
        // stored in LiteDB database
        public static DlsAcquisition extractAcquisition(TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyDlsAcquisition acq, FSharpList<TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState> instStates)
        {

            // The timestamp must match the exact pattern of an eight-digit date, a literal T, then
            // six time digits, using invariant culture; any other shape makes ParseExact throw a
            // FormatException.
            var timestamp = DateTime.ParseExact(acq.Timestamp, "yyyyMMddTHHmmss", System.Globalization.CultureInfo.InvariantCulture);

            
            // TryFind returns the first state in the list whose InstStateIndex equals the
            // acquisition's index, or None if no state matches.
            var foundInstStateOption = ListModule.TryFind(
                FSharpFunc<TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState, bool>.FromConverter(state => state.InstStateIndex == acq.InstStateIndex),
                instStates);
            
            
            InstrumentState instState;
            // None is null here; when no state matches, the acquisition gets
            // defaultInstrumentState rather than failing.
            if (foundInstStateOption == null)
            {
                instState = defaultInstrumentState;
            }
            else
            {
                FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState> foundInstStateTempValue = foundInstStateOption; 
                instState = extractInstrumentState (foundInstStateTempValue.Value);
            }

            // ListModule.OfSeq turns the lazy LINQ projection into an F# list, one DlsReading per
            // protobuf reading, with order kept.
            var dlsReadings = ListModule.OfSeq(acq.DynamoReadings.Select(dlsReading =>
                new DlsReading(
                    dlsReading.ApdSum, //int Intensity
                    dlsReading.RepeatCount, //uint32 NumberOfReads
                    dlsReading.ElapsedTimeMs, //int64 ElapsedMilliseconds
                    dlsReading.CountRateRatio //count rate ratio for SLS/DLS DAemons
                )));

            // Decay fits are copied into an array unchanged, without addUnits.
            var decayFits = acq.DecayFits.ToArray();

            var autoAttenFailed = acq.AutoAttenFailed;
            return new DlsAcquisition(timestamp, instState, dlsReadings, decayFits, autoAttenFailed);
        }


        /// <summary>
        /// Builds a core ElsReading from its protobuf form: scalar fields and the current and
        /// voltage series pass through addUnits, while the positive and negative data arrays are
        /// copied unchanged.
        /// </summary>
        public static TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading extractElsReading(TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading reading)
        {
            var time = addUnits(reading.Time);
            var temp = addUnits(reading.Temperature);
            var intensity = addUnits(reading.Intensity);
            var current = addUnits(reading.Current);
            var voltage = addUnits(reading.Voltage);
            var posData = reading.PosData.ToArray();
            var negData = reading.NegData.ToArray();
           
            var scaledCurrentData = reading.CurrentData.ToArray();
            // The output array is sized to the input, so an empty CurrentData gives an empty
            // array; each element is converted by addUnits at the same index.
            var currentDataTemp = new double[scaledCurrentData.Length];
            for (var i = 0; i < scaledCurrentData.Length; i++)
            {
                var currentDatum = scaledCurrentData[i];
                currentDataTemp[i] = addUnits(currentDatum);
            }

            var currentData = currentDataTemp;

            var scaledVoltageData = reading.VoltageData.ToArray();
            // Same element-by-element addUnits conversion as for current; the order and length of
            // VoltageData are kept.
            var voltageDataTemp = new double[scaledVoltageData.Length];
            for (var i = 0; i < scaledVoltageData.Length; i++)
            {
                var voltageDatum = scaledVoltageData[i];
                voltageDataTemp[i] = addUnits(voltageDatum);
            }

            var voltageData = voltageDataTemp;
            
            // The oscillation count and interval number are cast to int because the constructor
            // takes int.
            var oscillations = (int) reading.NumEFieldOscillations;
            var palsAmp = addUnits(reading.PalsAmplitude);
            var intNum = (int) reading.IntervalNum;
            // The tenth constructor argument is the constant 0, not a value read from the protobuf
            // reading.
            return new TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading
            (
                time,
                temp,
                intensity,
                current,
                voltage,
                currentData,
                voltageData,
                posData,
                negData,
                0,
                oscillations,
                palsAmp,
                intNum
            );
        }
    }
}
