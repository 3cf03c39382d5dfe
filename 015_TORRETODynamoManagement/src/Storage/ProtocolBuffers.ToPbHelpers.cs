/*
 * Converts in-memory measurement, calibration, ELS, pressurization and parameter records into
 * protocol-buffer message objects for storage. Most helpers strip units from unit-carrying doubles
 * with MeasurementUnits.stripUnits and copy the plain numbers into message fields. Each setter is
 * an extension method that builds one child message and assigns it onto its parent, such as a
 * cuvette, measurement or experiment. F# Seq, List and Option functions are called through
 * FSharpFunc.FromConverter, so small named converters serve as the mapping functions. The convert
 * helpers forward to makeReading, makeAcquisition, makeMeasurement and makeInstState, passing a
 * map from instrument state to integer index so that messages can refer to shared states by
 * number.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.FsUtilities;

using TORRETO.DynamoCore.Common.Cuvettes;
using CommonMeasurements = TORRETO.DynamoCore.Common.Measurements;
using DaqData = TORRETO.DynamoCore.Instrument.Data.Readings;
using TORRETO.DynamoCore.Instrument.Info.Types;
using D        = TORRETO.Dynamo.ProtocolBuffers;

using CommonUserParameters = TORRETO.DynamoCore.Common.UserParameters;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ProtocolBuffers
    {
        /// <summary>
        /// Removes the unit tag from an offset value by delegating to MeasurementUnits.stripUnits.
        /// </summary>
        private static double stripOffsetUnits(double c) => MeasurementUnits.stripUnits(c);

        /// <summary>
        /// Projects a solvent offset to its name, written as a method so it can be handed to a
        /// mapping function.
        /// </summary>
        private static string solventOffsetName(SolventOffset solventOffset) => solventOffset.name;

        /// <summary>
        /// Named converter used by setTurbidityCalibration to strip units from each element of a
        /// voltage or turbidity sequence.
        /// </summary>
        private static double stripValueUnits(double value) => MeasurementUnits.stripUnits(value);

        /// <summary>
        /// Encodes a flag as an integer because the GoodData field stores ints, so [true, false,
        /// true] becomes [1, 0, 1].
        /// </summary>
        private static int goodDataFlag(bool b) => b ? 1 : 0;

        /// <summary>
        /// Builds a new TurbidityCalibration message from the domain calibration and replaces
        /// whatever calibration the cuvette message already held.
        /// </summary>
        private static void setTurbidityCalibration(this TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette cuvette, TORRETO.DynamoCore.Common.Cuvettes.TurbidityCalibration turbidity)
        {
            var buffer = new TORRETO.Dynamo.ProtocolBuffers.Common.TurbidityCalibration();
            buffer.Offset = MeasurementUnits.stripUnits(turbidity.offset);
            buffer.Slope = MeasurementUnits.stripUnits(turbidity.slope);
            buffer.LaserPower = MeasurementUnits.stripUnits(turbidity.laserPower);
            buffer.FilterThreshold = MeasurementUnits.stripUnits(turbidity.filterThreshold);
            // RSquared is copied as-is, without unit stripping.
            buffer.RSquared = turbidity.rSquared;

            // The buffer is new, so clearing only guarantees each repeated field starts empty
            // before it is filled.
            buffer.NormalizedVoltage.Clear();
            // SeqModule.Map is lazy, and Add enumerates the mapped sequence once, keeping element
            // order.
            buffer.NormalizedVoltage
                 .Add(SeqModule.Map(FSharpFunc<double, double>.FromConverter(stripValueUnits), turbidity.normalizedVoltage));

            buffer.TurbidityData.Clear();
            buffer.TurbidityData
                 .Add(SeqModule.Map(FSharpFunc<double, double>.FromConverter(stripValueUnits), turbidity.turbidity));

            buffer.GoodData.Clear();
            // Each boolean flag becomes 1 or 0 through goodDataFlag, in the same order as the
            // source sequence.
            buffer.GoodData
                 .Add(SeqModule.Map(FSharpFunc<bool, int>.FromConverter(goodDataFlag), turbidity.goodData));

            cuvette.TurbidityCalibration = buffer;
        }

        /// <summary>
        /// Copies the daemon index and raw config unchanged. The firmware version is passed in
        /// separately because the source config does not carry it.
        /// </summary>
        private static TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig makeDaemonConfig(CommonMeasurements.DaemonConfig config, string firmwareVersion)
        {
            var pbBuffer = new TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig();
            
            pbBuffer.DaemonIndex     = config.daemonIndex;
            pbBuffer.FirmwareVersion = firmwareVersion;
            pbBuffer.Config          = config.config;

            return pbBuffer;
        }

        /// <summary>
        /// Looks up the firmware version for this daemon index in the instrument constants. If
        /// GetVersion returns None, the result is None and no message is built. If it returns Some
        /// v, the result is a message carrying v.
        /// </summary>
        private static FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig> tryMakeDaemonConfig(
            this CommonMeasurements.DaemonConfig config, InstrumentInfo instInfo) =>
        OptionModule.Map(FSharpFunc<string, TORRETO.Dynamo.ProtocolBuffers.Instrument.DaemonConfig>.FromConverter(v => makeDaemonConfig(config, v))
                       , instInfo.constants.firmwareVersions.GetVersion(config.daemonIndex));

        /// <summary>
        /// The parameters arrive as (id, state), but the tuple is built as (state, id), which is
        /// the order convertInstState reads back through Item1 and Item2.
        /// </summary>
        private static Tuple<CommonMeasurements.InstrumentState, int>
        pairStateWithIndex(int id, CommonMeasurements.InstrumentState instState) =>
        Tuple.Create(instState, id);

        private static CommonMeasurements.InstrumentState acquisitionInstState(CommonMeasurements.DlsAcquisition acq) =>
        acq.instState;

        /// <summary>
        /// Returns one instrument state per acquisition, in acqs order. Duplicate states are kept,
        /// so an index map must be built from this list separately.
        /// </summary>
        private static FSharpList<CommonMeasurements.InstrumentState> measurementInstStates(this CommonMeasurements.Measurement meas) =>
        ListModule.Map(FSharpFunc<CommonMeasurements.DlsAcquisition,
                                  CommonMeasurements.InstrumentState>.FromConverter(acquisitionInstState)
                     , meas.acqs);

        private static TORRETO.Dynamo.ProtocolBuffers.Readings.DlsReading convertReading(CommonMeasurements.DlsReading reading) => makeReading(reading);

        /// <summary>
        /// Reorders the arguments so the acquisition can be used as the extension receiver while
        /// makeAcquisition takes the state map first.
        /// </summary>
        private static TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyDlsAcquisition convertAcquisition(this CommonMeasurements.DlsAcquisition acq
                                                                                 , FSharpMap<CommonMeasurements.InstrumentState, int> instStateMap) =>
        makeAcquisition(instStateMap, acq);

        /// <summary>
        /// Iterator method, so no message is built until the caller enumerates. In setMobilityData
        /// that happens when Readings.AddRange consumes it.
        /// </summary>
        private static IEnumerable<TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading> makeElsReadings(this CommonMeasurements.ElsData mobilityData) {
            var en = ((IEnumerable<DaqData.ElsReading>)mobilityData.readings).GetEnumerator();
            // The try/finally disposes the enumerator even if the consumer stops enumerating early
            // or a conversion throws.
            try {


            while (en.MoveNext()) {
                var r = en.Current;
                var pbReading = new TORRETO.Dynamo.ProtocolBuffers.Readings.ElsReading();
                pbReading.Current       = MeasurementUnits.stripUnits(r.current);
                pbReading.Intensity     = MeasurementUnits.stripUnits(r.intensity);
                pbReading.Temperature   = MeasurementUnits.stripUnits(r.temperature);
                pbReading.Time          = MeasurementUnits.stripUnits(r.time);
                pbReading.Voltage       = MeasurementUnits.stripUnits(r.voltage);
                // Positive and negative sample data are copied element for element, without unit
                // stripping.
                pbReading.PosData.AddRange(r.posData);
                pbReading.NegData.AddRange(r.negData);
                pbReading.PalsAmplitude = MeasurementUnits.stripUnits(r.palsAmplitude);

                yield return pbReading;

            }
            } finally {
                // Disposes only when an enumerator was actually obtained.
                if (!(en is null)) en.Dispose();
            }
        }

        /// <summary>
        /// Describes the frequencies as a start, an increment and a length rather than an explicit
        /// list, then appends every converted reading to any readings already present.
        /// </summary>
        private static void setMobilityData(this TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyElsData els, CommonMeasurements.ElsData mobilityData)
        {
            els.MobilityFrequencies                  = new TORRETO.Dynamo.ProtocolBuffers.Readings.ElsFrequencies();
            els.MobilityFrequencies.Start            = MeasurementUnits.stripUnits(mobilityData.frequencies.start);
            els.MobilityFrequencies.Increment        = MeasurementUnits.stripUnits(mobilityData.frequencies.increment);
            els.MobilityFrequencies.Length           = (uint)mobilityData.frequencies.number;

            els.Readings.AddRange(mobilityData.makeElsReadings());
        }

        private static void setElsData(this TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement measurement, CommonMeasurements.ElsDataAndResults dnr)
        {
            var els = new TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyElsData();

            // eFieldMode is an F# option, and None is represented as null, so ?.Value gives null.
            // Then neither case matches and both amplitude fields keep their message defaults. Any
            // other mode likewise leaves both unset.
            switch (dnr.eFieldMode?.Value)
            {
                case CommonMeasurements.ElsEFieldMode.ConstantVoltage voltage:
                    els.ConstantVoltageV = MeasurementUnits.stripUnits(voltage.voltageAmplitude);
                    break;
                case CommonMeasurements.ElsEFieldMode.ConstantCurrent current:
                    els.ConstantCurrentMAmps = MeasurementUnits.stripUnits(current.currentAmplitude);
                    break;
            }

            // Conductivity is always written, whatever the field mode.
            els.Conductivity = MeasurementUnits.stripUnits(dnr.conductivity);

            // Mobility data is optional. setMobilityData runs only when it is Some; otherwise
            // MobilityFrequencies stays unset and Readings stays empty.
            OptionModule.Iterate(FuncConvert.FromAction<CommonMeasurements.ElsData>(els.setMobilityData)
                                , dnr.mobilityData);

            // Electrode info is always written. The phase factor is copied without unit stripping.
            els.ElectrodeInfo                  = new TORRETO.Dynamo.ProtocolBuffers.Readings.ElectrodeInfo();
            els.ElectrodeInfo.DistanceCm       = MeasurementUnits.stripUnits(dnr.electrodeInfo.distance);
            els.ElectrodeInfo.AreaCm2          = MeasurementUnits.stripUnits(dnr.electrodeInfo.area);
            els.ElectrodeInfo.PhaseFactor      = dnr.electrodeInfo.phaseFactor;

            // Assigned last, replacing any earlier Els message on the measurement.
            measurement.Els = els;
        }

        private static double stripPressureUnits(double p) =>
        MeasurementUnits.stripUnits(p);

        private static void setPressurization(this TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement measurement, CommonMeasurements.PressurizationData pressurization)
        {
            // A fresh Pressurization message is created on each call, so pressures from an earlier
            // call are discarded rather than appended.
            measurement.Pressurization = new TORRETO.Dynamo.ProtocolBuffers.Readings.PressurizationData();
            measurement.Pressurization.Pressure.AddRange(ListModule.Map(FSharpFunc<double, double>.FromConverter(stripPressureUnits)
                                                                      , pressurization.pressure));
        }

        /// <summary>
        /// Passes the shared state-to-index map through so the measurement's acquisitions can refer
        /// to instrument states by index.
        /// </summary>
        private static TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement convertMeasurement(FSharpMap<CommonMeasurements.InstrumentState, int> instStateMap,
                                                                                 CommonMeasurements.Measurement meas) =>
        makeMeasurement(instStateMap, meas);

        /// <summary>
        /// Unpacks the (state, index) tuple produced by pairStateWithIndex and hands both values to
        /// makeInstState together with the instrument info.
        /// </summary>
        private static TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState
        convertInstState(Tuple<CommonMeasurements.InstrumentState, int> tupledArg, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo instInfo)
        {
            CommonMeasurements.InstrumentState instState = tupledArg.Item1;
            int index = tupledArg.Item2;
            return makeInstState(instState, instInfo, index);
        }

        private static void setElsParameters(this TORRETO.Dynamo.ProtocolBuffers.Experiment.LegacyExperiment experiment, CommonUserParameters.ElsParameters els)
        {
            var pbEls = new TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters();

            // Three-way mapping: HenryRFunction maps to Henry, SmoluchowskiModel maps to
            // Smoluchowski, and any other tag falls through to OverrideRh.
            pbEls.ZetaPotentialModel = els.zetaPotentialModel.Tag == CommonUserParameters.ZetaPotentialModel.Tags.HenryRFunction
                ? D.Parameters.ZetaPotentialModel.Henry
                : els.zetaPotentialModel.Tag == CommonUserParameters.ZetaPotentialModel.Tags.SmoluchowskiModel
                      ? D.Parameters.ZetaPotentialModel.Smoluchowski
                      : D.Parameters.ZetaPotentialModel.OverrideRh;
            pbEls.IonicStrength  = MeasurementUnits.stripUnits(els.ionicStrength);
            // The flag is copied as-is. RH below is written whether or not the flag is set.
            pbEls.UseRhFromDlsMeasurement = els.useRhFromDlsMeasurement;
            pbEls.RH = MeasurementUnits.stripUnits(els.rH);
            pbEls.ElsCollectionPeriod = MeasurementUnits.stripUnits(els.elsCollectionPeriod);
            pbEls.ElectricFieldFrequency = MeasurementUnits.stripUnits(els.electricFieldFrequency);
            pbEls.CurrentAmplitude = MeasurementUnits.stripUnits(els.currentAmplitude);
            pbEls.VoltageAmplitude = MeasurementUnits.stripUnits(els.voltageAmplitude);
            pbEls.AdaptiveElsCollectionOn = els.adaptiveElsCollectionOn;
            pbEls.AdaptiveRelativeStdErrorThreshold = MeasurementUnits.stripUnits(els.adaptiveRelStdErrorThreshold);
            pbEls.AdaptiveAbsoluteStdErrorThreshold = MeasurementUnits.stripUnits(els.adaptiveAbsStdErrorThreshold);
            pbEls.MaxElsCollectionPeriod = MeasurementUnits.stripUnits(els.maxElsCollectionPeriod);
            pbEls.ShortNominalFieldStrength = MeasurementUnits.stripUnits(els.shortNominalFieldStrength);
            pbEls.LongNominalFieldStrength  = MeasurementUnits.stripUnits(els.longNominalFieldStrength);

            // Replaces any Els parameters already on the experiment.
            experiment.Els = pbEls;
        }

        [Serializable]
        public sealed partial class MakeExperimentListFromCollectionsProps : IEquatable<ProtocolBuffers.MakeExperimentListFromCollectionsProps>,
                                                                             System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Internal backing fields. The first three are exposed through the read-only
            /// properties below.
            /// </summary>
            internal FSharpList<CommonMeasurements.Measurement> _measurements;
            internal CommonUserParameters.UserParameters _userParameters;
            internal InstrumentInfo _instInfo;
            internal string _fourthField;
            internal string _fifthField;

            public FSharpList<CommonMeasurements.Measurement> measurements => _measurements;

            public CommonUserParameters.UserParameters userParameters => _userParameters;

            public InstrumentInfo instInfo => _instInfo;
        }
    }
}
