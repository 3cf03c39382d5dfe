/*
 * Runs an adaptive ELS measurement as an actor. start spawns an event-sourced actor that creates a
 * pub/sub channel and a mobility calculator child, subscribes itself to the channel's results, and
 * then loops in handleMessages. Readings that reach the actor are forwarded to the calculator. Run
 * is a loop that takes each ElsReading, checks its temperature, voltage and current, builds the
 * field and sample parameters, calls calculateMobility, and sends back either the average shift or
 * an error string. Good shifts build up in an immutable State. Once the minimum count is reached,
 * the standard error is checked against the relative and then the absolute threshold; when one is
 * met, StopMeasurement goes to the receiver and the actor stops.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using NLog;

using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.Analysis.Els;
using static TORRETO.FsUtilities.MeasurementUnits;

using IActorRefFactory = Akka.Actor.IActorRefFactory;
using CommonActions = WAkka.Common.CommonActions;
using Props = WAkka.Common.Props;
using Spawn = WAkka.Spawn;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using Receive = WAkka.Simple.Actions.Receive;
using EsActions = WAkka.EventSourced.Actions;
using NoSnapshotExtra = WAkka.EventSourced.NoSnapshotExtra;
using EsExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using CalcChildren = System.Tuple<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading>, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<ElsReadingActor.Private.MobilityCalculatorMsg>>>;

using Viscosity = TORRETO.DynamoCore.Common.Solvents.Viscosity;
using DielectricConstant = TORRETO.DynamoCore.Common.Solvents.DielectricConstant;
using ZetaPotentialModel = TORRETO.DynamoCore.Common.UserParameters.ZetaPotentialModel;
using ElsAdaptiveFieldStrength = TORRETO.DynamoCore.Common.UserParameters.ElsAdaptiveFieldStrength;
using ElsFieldMode = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ElsFieldMode;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;

public static partial class ElsReadingActor
{
    /// <summary>
    /// Accepts only finite numbers. Positive or negative infinity and NaN become Error BadData; any
    /// other value, including zero and negatives, passes through unchanged as Ok.
    /// runMobilityCalculation checks the reading's temperature, voltage and current through here.
    /// </summary>
    public static FSharpResult<double, FitError> validateValue(double value)
    {
        if (double.IsInfinity(value) || double.IsNegativeInfinity(value) || double.IsNaN(value))
        {
            return FSharpResult<double, FitError>.NewError(FitError.BadData);
        }
        return FSharpResult<double, FitError>.NewOk(value);
    }

    /// <summary>
    /// Builds the actor as a chain of bound actions that run in a fixed order. getActor yields this
    /// actor's own ref. createChild starts the pub/sub system and the calculator child in one
    /// factory call. The Subscribe message then registers this actor, retyped to
    /// MobilityCalculatorMsg, with the channel. Only after that does handleMessages start, with
    /// empty reading and shift lists. Because subscribing comes before the loop begins, results
    /// published later reach this actor.
    /// </summary>
    public static IActorRef<a> start<a>(IActorRefFactory parent, IActorRef<StopMeasurement> recv,
        AdaptiveElsParameters ps, CalculatedAdaptiveElsParameters calcPs, int minimumNoOfReadings)
    {
        return Spawn.spawn<a>(parent, Props.Named("els-reading-handler"),
            Spawn.eventSourced(
                CommonActions.bindBase(
                    FSharpFunc<IActorRef<object>, CommonActions.ActionBase<Unit, EsExtra>>.FromConverter(self =>
                        CommonActions.bindBase(
                            FSharpFunc<CalcChildren, CommonActions.ActionBase<Unit, EsExtra>>.FromConverter(children =>
                                CommonActions.bindBase(
                                    FSharpFunc<Unit, CommonActions.ActionBase<Unit, EsExtra>>.FromConverter(subscribed =>
                                        CommonActions.bindBase(
                                            FSharpFunc<Unit, CommonActions.ActionBase<Unit, EsExtra>>.FromConverter(finished =>
                                                WAkka.EventSourced.actor.Return<Unit, EsExtra>(null)),
                                            EsActions.persistSimple<Unit, NoSnapshotExtra>(
                                                Private.handleMessages<Unit>(new Private.State(recv, ps, calcPs, children.Item1,
                                                    FSharpList<ElsReading>.Empty, minimumNoOfReadings, FSharpList<double>.Empty))))),
                                    CommonActions.send<Subscribe<Private.MobilityCalculatorMsg>, EsExtra>(children.Item2,
                                        Subscribe<Private.MobilityCalculatorMsg>.NewSubscribe(self.Retype<Private.MobilityCalculatorMsg>())))),
                            CommonActions.createChild<CalcChildren, EsExtra>(
                                FSharpFunc<IActorRefFactory, CalcChildren>.FromConverter(childParent =>
                                {
                                    // The pub end is handed to the calculator child; the sub end
                                    // is returned in the tuple so the Subscribe message can be
                                    // sent to it.
                                    var pubSub = startPubSubSystemAlwaysUpdateInitial<object, Private.MobilityCalculatorMsg>(childParent, null, null);
                                    // Item1 is the ref that handleMessages forwards every reading
                                    // to; Item2 is the subscribe endpoint, used once right after
                                    // creation.
                                    return new CalcChildren(
                                        Private.startMobilityCalculator<ElsReading>(childParent, pubSub.pub, ps, calcPs),
                                        pubSub.sub);
                                })))),
                    CommonActions.getActor<object, EsExtra>())));
    }

    /// <summary>
    /// Message sent to the recv ref when a standard-error target is met. The constructor is
    /// internal, so code outside the assembly can only use the shared Instance.
    /// </summary>
    public sealed class StopMeasurement
    {
        public static StopMeasurement Instance { get; } = new StopMeasurement();

        internal StopMeasurement()
        {
        }

        /// <summary>
        /// Text formatting is delegated to the shared Printing.show helper, as in every type here.
        /// </summary>
        public override string? ToString()
        {
            return TORRETO.DynamoCore.Collection.Printing.show(this);
        }
    }

    /// <summary>
    /// Electrode geometry for the field model in runMobilityCalculation: distance and phaseFactor
    /// feed the constant-voltage case, while area and phaseFactor feed the constant-current case.
    /// </summary>
    public class ElectrodeInfo
    {
        public double electrodeDistance { get; }
        public double electrodeArea { get; }
        public double phaseFactor { get; }

        public ElectrodeInfo(double electrodeDistance, double electrodeArea, double phaseFactor)
        {
            this.electrodeDistance = electrodeDistance;
            this.electrodeArea = electrodeArea;
            this.phaseFactor = phaseFactor;
        }

        public override string? ToString()
        {
            return TORRETO.DynamoCore.Collection.Printing.show(this);
        }
            
    }

    /// <summary>
    /// Sample properties copied into SampleParams for each calculation. viscosity and
    /// dielectricConstant are evaluated at each reading's validated temperature; refractiveIndex
    /// and ionicStrength are used as stored.
    /// </summary>
    public class SampleInfo
    {
        public double refractiveIndex { get; }

        /// <summary>
        /// relationship between viscosity and temperature
        /// This is an object because there could be many ways to determine viscosity.
        /// The realtionships being types offer the client many ways to
        /// GetViscosityForTemperature
        /// </summary>
        public Viscosity viscosity { get; }

        /// <summary>
        /// this is an object because there could be many ways to determine dielectric constant
        /// </summary>
        public DielectricConstant dielectricConstant { get; }
        public double ionicStrength { get; }

        public SampleInfo(double refractiveIndex, Viscosity viscosity, DielectricConstant dielectricConstant, double ionicStrength)
        {
            this.refractiveIndex = refractiveIndex;
            this.viscosity = viscosity;
            this.dielectricConstant = dielectricConstant;
            this.ionicStrength = ionicStrength;
        }

        public override string? ToString()
        {
            return TORRETO.DynamoCore.Collection.Printing.show(this);
        }
        
    }

    /// <summary>
    /// zetaPotentialModel selects Smoluchowski, Huckel or Henry in CalcMobilityForShellActivation.
    /// The two thresholds decide when handleMessages stops the measurement, and wavelength goes
    /// into InstParams.
    /// </summary>
    public class ElsParameters
    {
        public ZetaPotentialModel zetaPotentialModel { get; }
        /// <summary>
        /// Compared with &lt;= against the relative standard error. It is checked before the
        /// absolute threshold, and meeting either one stops the measurement.
        /// </summary>
        public double relativeStandardErrorThreshold { get; }
        public double absoluteStandardErrorThreshold { get; }
        public double wavelength { get; }

        public ElsParameters(ZetaPotentialModel zetaPotentialModel, double relativeStandardErrorThreshold, double absoluteStandardErrorThreshold, double wavelength)
        {
            this.zetaPotentialModel = zetaPotentialModel;
            this.relativeStandardErrorThreshold = relativeStandardErrorThreshold;
            this.absoluteStandardErrorThreshold = absoluteStandardErrorThreshold;
            this.wavelength = wavelength;
        }

        public override string? ToString()
        {
            return TORRETO.DynamoCore.Collection.Printing.show(this);
        }
    }

    /// <summary>
    /// yaw and pitch go into InstParams together with the wavelength; centerFrequency is the first
    /// argument to calculateMobility.
    /// </summary>
    public class InstParameters
    {
        public double yaw { get; }
        public double pitch { get; }
        public double centerFrequency { get; }

        public InstParameters(double yaw, double pitch, double centerFrequency)
        {
            this.yaw = yaw;
            this.pitch = pitch;
            this.centerFrequency = centerFrequency;
        }

        public override string? ToString()
        {
            return TORRETO.DynamoCore.Collection.Printing.show(this);
        }
    }

    /// <summary>
    /// Remembers the instrument parameters that the user cared about
    /// when the start message was sent.  At that time the user intended
    /// to collect data measurements according to a fixed schedule provided
    /// by the user.
    /// </summary>
    public class AdaptiveElsParameters
    {
        /// <summary>
        /// Particle radius passed into SampleParams for every mobility calculation.
        /// </summary>
        public double radius { get; }
        public ElectrodeInfo electrodeInfo { get; }
        public SampleInfo sampleInfo { get; }
        public ElsParameters elsParameters { get; }
        public InstParameters instParameters { get; }
        public double nominalFieldStrength { get; }
        public ElsAdaptiveFieldStrength adaptiveFieldStrength { get; }

        public AdaptiveElsParameters(double radius, ElectrodeInfo electrodeInfo, SampleInfo sampleInfo,
            ElsParameters elsParameters, InstParameters instParameters,
            double nominalFieldStrength, ElsAdaptiveFieldStrength adaptiveFieldStrength)
        {
            this.radius = radius;
            this.electrodeInfo = electrodeInfo;
            this.sampleInfo = sampleInfo;
            this.elsParameters = elsParameters;
            this.instParameters = instParameters;
            this.nominalFieldStrength = nominalFieldStrength;
            this.adaptiveFieldStrength = adaptiveFieldStrength;
        }

        public override string? ToString()
        {
            return TORRETO.DynamoCore.Collection.Printing.show(this);
        }
    }

    /// <summary>
    /// Values derived for the run. conductivity is read only in constant-current mode.
    /// elsFrequencies is given to calculateMobility for both of its frequency arguments. eFieldMode
    /// decides which field model runMobilityCalculation builds.
    /// </summary>
    public class CalculatedAdaptiveElsParameters
    {
        public double conductivity { get; }
        public double[] elsFrequencies { get; }
        public ElsFieldMode eFieldMode { get; }

        public CalculatedAdaptiveElsParameters(double conductivity, double[] elsFrequencies, ElsFieldMode eFieldMode)
        {
            this.conductivity = conductivity;
            this.elsFrequencies = elsFrequencies;
            this.eFieldMode = eFieldMode;
        }

        public override string? ToString()
        {
            return TORRETO.DynamoCore.Collection.Printing.show(this);
        }
    }

    [AutoOpen]
    internal static partial class Private
    {
        /// <summary>
        /// Shared logger. Failed calculations are logged at Info level and returned as Error
        /// values; no exception is raised.
        /// </summary>
        internal static Logger log { get; } = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Fit settings read once from ElsReadingSettings and passed unchanged to every
        /// calculateMobility call.
        /// </summary>
        internal static FitSettings fitSettings { get; } = TORRETO.DynamoCore.Collection.ElsReadingSettings.fitSettings;

        /// <summary>
        /// Last step of the validation chain that runMobilityCalculation starts. It checks the
        /// reading's current and, if the current is finite, returns the already checked temperature
        /// as Ok(Ok(temp)), so a fully valid reading hands its temperature on to the calculation.
        /// </summary>
        internal static FSharpResult<FSharpResult<double, string>, FitError>
            MakeMobilityCalculation(ElsReading elsReading, double temp, double voltage)
        {
            FSharpResult<double, FitError> curResult = validateValue(elsReading.current);
            if (curResult.IsError)
            {
                return FSharpResult<FSharpResult<double, string>, FitError>.NewError(curResult.ErrorValue);
            }
            else
            {
                // The inner Ok has the Result<double,string> shape that defaultWith unwraps in
                // runMobilityCalculation.
                return FSharpResult<FSharpResult<double, string>, FitError>.NewOk(FSharpResult<double, string>.NewOk(temp));
            }
        }

        /// <summary>
        /// Middle step of the chain. It checks the voltage and goes on to the current check only if
        /// the voltage is finite. For example, a NaN voltage gives Error BadData and the current is
        /// never examined.
        /// </summary>
        internal static FSharpResult<FSharpResult<double, string>, FitError> MakeMobilityCalculation_0(
            ElsReading elsReading, double temp)
        {
            FSharpResult<double, FitError> voltResult = validateValue(elsReading.voltage);
            if (voltResult.IsError)
            {
                return FSharpResult<FSharpResult<double, string>, FitError>.NewError(voltResult.ErrorValue);
            }
            else
            {
                return MakeMobilityCalculation(elsReading, temp, voltResult.ResultValue);
            }
        }

        /// <summary>
        /// Performs the actual mobility calculation and returns the result.
        /// If an error occurs, an error message is returned.
        /// </summary>
        internal static FSharpResult<double, string> CalcMobilityForShellActivation(AdaptiveElsParameters ps,
            CalculatedAdaptiveElsParameters calcPs, ElsReading elsReading, double[] posData, double[] negData,
                EFieldParams eField, double temp)
        {
            var temperature = temp;
            var refractiveIndex = ps.sampleInfo.refractiveIndex;
            // Viscosity and dielectric constant depend on temperature, so they are looked up for
            // this reading's validated temperature instead of once for the whole measurement.
            var viscosity = ps.sampleInfo.viscosity.ForTemperature(temp);
            var radius = ps.radius;
            var dielectricConstant = ps.sampleInfo.dielectricConstant.ForTemperature(temp);
            var ionicStrength = ps.sampleInfo.ionicStrength;

            // Any model that is neither Smoluchowski nor Huckel falls through to Henry.
            ZetaModel zetaModel = ps.elsParameters.zetaPotentialModel.IsSmoluchowski
                ? ZetaModel.Smoluchowski
                : ps.elsParameters.zetaPotentialModel.IsHuckel
                    ? ZetaModel.Huckel
                    : ZetaModel.Henry;
            // Argument order follows the SampleParams constructor: temperature, refractive index,
            // viscosity, radius, dielectric constant, ionic strength, then the zeta model.
            SampleParams sampleParams = new SampleParams(temperature, refractiveIndex, viscosity, radius, dielectricConstant, ionicStrength, zetaModel);
            var wavelength = ps.elsParameters.wavelength;
            
            InstParams instParams = new InstParams(wavelength, ps.instParameters.yaw, ps.instParameters.pitch);
            // The elsFrequencies array is passed for both frequency arguments. posData and negData
            // are the unit-converted arrays built in runMobilityCalculation.
            FSharpResult<MobilityResult,FitError> calculationResult =
                calculateMobility(ps.instParameters.centerFrequency, calcPs.elsFrequencies, 
                    calcPs.elsFrequencies, posData, 
                    negData, eField, sampleParams, 
                    instParams, fitSettings);
            if (calculationResult.IsOk)
            {
                var calculation = calculationResult.ResultValue;
                // Only avgShift is kept from the MobilityResult; it is the value that
                // handleMessages accumulates for the standard-error check.
                return FSharpResult<double, string>.NewOk(calculation.avgShift);
            }
            else
            {
                var err = calculationResult.ErrorValue;
                // The detailed FitError is only logged, and callers receive a fixed message. The
                // reading's intervalNum here is the only use of elsReading in this method.
                log.Info($"ELS Reading {elsReading.intervalNum} was not able to calculate mobility. Error={err}");
                return FSharpResult<double, string>.NewError("Mobilioty calculation failed");
            }
        }

        /// <summary>
        /// Sends the data to the calculateMobility function that
        /// performs the actual calculation and returns the result.
        /// If an error occurs, an error message is returned.
        /// </summary>
        internal static FSharpResult<double, string> runMobilityCalculation(AdaptiveElsParameters ps,
            CalculatedAdaptiveElsParameters calcPs,
            ElsReading elsReading)
        {
            // Both arrays are converted with addUnits before validation, so this work is done even
            // for readings that then fail the checks below.
            double[] posData = elsReading.posData.Select(addUnits).ToArray();
            double[] negData = elsReading.negData.Select(addUnits).ToArray();
            // The field model follows calcPs.eFieldMode. Constant voltage uses the reading's
            // voltage with electrode distance and phase factor; any other mode uses the reading's
            // current with conductivity, electrode area and phase factor. It is built from raw
            // values but reaches calculateMobility only after temperature, voltage and current all
            // pass validation.
            EFieldParams eField = calcPs.eFieldMode.IsConstantVoltage
                ? EFieldParams.NewConstantVoltage(new ConstantVoltageParams(elsReading.voltage, ps.electrodeInfo.electrodeDistance, ps.electrodeInfo.phaseFactor))
                : EFieldParams.NewConstantCurrent(new ConstantCurrentParams(elsReading.current, calcPs.conductivity, ps.electrodeInfo.electrodeArea, ps.electrodeInfo.phaseFactor));
            // Turns any FitError from validation into a logged Error string; the FitError value
            // itself is discarded.
            FSharpFunc<FitError, FSharpResult<double, string>> err = FSharpFunc<FitError, FSharpResult<double, string>>.FromConverter(_ =>
            {
                log.Info($"ELS Reading {elsReading.intervalNum} was not able to" +
                         $" calculate mobility. Incoming data was bad.");
                return FSharpResult<double, string>.NewError("Incoming data was bad");
            });

            // Validation runs temperature first, then voltage in MakeMobilityCalculation_0, then
            // current in MakeMobilityCalculation. The first non-finite value stops the chain.
            FSharpResult<double, FitError> tempResult = validateValue(elsReading.temperature);
            FSharpResult<FSharpResult<double, string>, FitError> tempOrFitError = tempResult.IsError
                ? FSharpResult<FSharpResult<double, string>, FitError>.NewError(tempResult.ErrorValue)
                : MakeMobilityCalculation_0(elsReading, tempResult.ResultValue);

            // defaultWith unwraps an Ok to its inner Result<double,string> and passes an Error
            // FitError through err, which flattens the two levels into one Result. For example,
            // temperature 25, voltage 10 and an infinite current give Error BadData, which err
            // turns into Error "Incoming data was bad".
            FSharpResult<double, string> tempOrError = FsToolkit.ErrorHandling.Result.defaultWith(err, tempOrFitError);

            if (tempOrError.IsError)
            {
                return FSharpResult<double, string>.NewError(tempOrError.ErrorValue);
            }
            else
            {
                // On success the value carried in tempOrError is the validated temperature, and
                // the calculation uses it for the temperature-dependent properties.
                return CalcMobilityForShellActivation(ps, calcPs, elsReading, posData, negData, eField, tempOrError.ResultValue);
            }
        }

        /// <summary>
        /// Waits for a reading, runs the mobility calculation on it, publishes the result
        /// and then waits for the next reading.
        /// </summary>
        internal static CommonActions.ActionBase<b, SimpleExtra>
            Run<b>(IActorRef<MobilityCalculatorMsg> calcResPub, AdaptiveElsParameters ps,
                CalculatedAdaptiveElsParameters calcPs, Unit unit) =>
            CommonActions.bindBase(
                FSharpFunc<ElsReading, CommonActions.ActionBase<b, SimpleExtra>>.FromConverter(reading =>
                {
                    // The calculation runs inside this action, so readings are handled one at a
                    // time and results are sent in the order the readings arrived. Failures are
                    // sent as well, as Error strings, and handleMessages decides what to do with
                    // them.
                    FSharpResult<double, string> calcResult = runMobilityCalculation(ps, calcPs, reading);
                    // The send completes before the recursive Run call, which then waits on
                    // Receive.Only for the next ElsReading.
                    return CommonActions.bindBase(
                        FSharpFunc<Unit, CommonActions.ActionBase<b, SimpleExtra>>.FromConverter(sent =>
                            Run<b>(calcResPub, ps, calcPs, null)),
                        CommonActions.send<MobilityCalculatorMsg, SimpleExtra>(calcResPub,
                            MobilityCalculatorMsg.NewCalculationDone(calcResult)));
                }),
                Receive.Only<ElsReading>(null));

        /// <summary>
        /// Process messages to the actor.  If the message is from
        /// the ELS instrument (type ElsReading), then forward the
        /// message to the calculation pool.  When a message is complete,
        /// the actor gets the calculation result. If the result is good,
        /// it is added to the average shifts and the measurement is stopped
        /// once the standard error reaches its target.
        /// </summary>
        internal static CommonActions.ActionBase<a, SimpleExtra> handleMessages<a>(State state) =>
            CommonActions.bindBase(
                FSharpFunc<object, CommonActions.ActionBase<a, SimpleExtra>>.FromConverter(message =>
                {
                    // Receive.Any delivers each message as object, so dispatch is by runtime type.
                    // Every branch ends by re-entering handleMessages with either the same State
                    // or an updated one, which keeps the actor looping.
                    switch (message)
                    {
                        case ElsReading reading:
                        {
                            // The reading is forwarded to the calculator unchanged and the state
                            // is kept as it is. The reply arrives later as a MobilityCalculatorMsg
                            // through the subscription made in start.
                            return CommonActions.bindBase(
                                FSharpFunc<Unit, CommonActions.ActionBase<a, SimpleExtra>>.FromConverter(sent =>
                                    handleMessages<a>(state)),
                                CommonActions.send<ElsReading, SimpleExtra>(state.calcActor, reading));
                        }
                        case MobilityCalculatorMsg msg:
                        {
                            // The message carries either an Ok average shift or an Error string.
                            FSharpResult<double, string> calcResult = msg.item;
                            if (calcResult.IsOk)
                            {
                                var result = calcResult.ResultValue;

                                // Cons prepends, so the newest shift comes first; the list length
                                // is the number of good results so far.
                                var newAvgShifts = FSharpList<double>.Cons(result, state.avgShifts);
                                CommonActions.ActionBase<Unit, SimpleExtra> stopCheck;
                                // The standard error is checked only once enough good results
                                // exist. For example, with minNoOfReadings 3, the first two good
                                // shifts are stored without a check, and the third triggers
                                // calculateStandardError over all three. Failed calculations never
                                // add to the list, so they do not count toward the minimum.
                                if (newAvgShifts.Length >= state.minNoOfReadings)
                                {
                                    // Computed over every accumulated shift, not just the latest,
                                    // each time a new good result arrives past the minimum.
                                    StandardErrorResult stdError = calculateStandardError(newAvgShifts);
                                    // The relative threshold is tried first; if it is met, the
                                    // absolute one is not evaluated. Both comparisons use <=, so a
                                    // value exactly at the target stops the measurement.
                                    if (stdError.relativeStandardError <= state.ps.elsParameters.relativeStandardErrorThreshold)
                                    {
                                        log.Info($"Stopping Mobility measurement. Relative standard error = {stdError.relativeStandardError}. The target is {state.ps.elsParameters.relativeStandardErrorThreshold}");
                                        // StopMeasurement is sent to recv before the stop action
                                        // runs, so the receiver is told that the target was
                                        // reached.
                                        stopCheck = CommonActions.bindBase(
                                            FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(sent =>
                                                CommonActions.stop<Unit, SimpleExtra>()),
                                            CommonActions.send<StopMeasurement, SimpleExtra>(state.recv, StopMeasurement.Instance));
                                    }
                                    else if (stdError.absoluteStandardError <= state.ps.elsParameters.absoluteStandardErrorThreshold)
                                    {
                                        log.Info($"Stopping Mobility measurement. Standard error = {stdError.absoluteStandardError}. The target is {state.ps.elsParameters.absoluteStandardErrorThreshold}");
                                        stopCheck = CommonActions.bindBase(
                                            FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(sent =>
                                                CommonActions.stop<Unit, SimpleExtra>()),
                                            CommonActions.send<StopMeasurement, SimpleExtra>(state.recv, StopMeasurement.Instance));
                                    }
                                    else
                                    {
                                        // Neither threshold is met. Zero is a no-op action, and
                                        // the loop continues with the longer list.
                                        stopCheck = WAkka.Simple.actor.Zero<SimpleExtra>();
                                    }
                                }
                                else
                                {
                                    // Below the minimum count: no standard-error check yet.
                                    stopCheck = WAkka.Simple.actor.Zero<SimpleExtra>();
                                }

                                // stopCheck runs first, and then the loop resumes with a new State
                                // that differs only in avgShifts. State is immutable, so each
                                // update builds a fresh instance.
                                return CommonActions.bindBase(
                                    FSharpFunc<Unit, CommonActions.ActionBase<a, SimpleExtra>>.FromConverter(checkedStop =>
                                        handleMessages<a>(new State(state.recv, state.ps, state.calcPs, state.calcActor,
                                            state.readings, state.minNoOfReadings, newAvgShifts))),
                                    stopCheck);
                            }
                            else
                            {
                                // An Error result is dropped without further logging here. The
                                // state stays the same, and so does the count toward
                                // minNoOfReadings.
                                return handleMessages<a>(state);
                            }
                        }
                        default:
                        {
                            // Any other message type is ignored, and the loop continues with the
                            // same state.
                            return handleMessages<a>(state);
                        }
                    }
                }),
                Receive.Any());

        /// <summary>
        /// Single-case message carrying one calculation result. Tag is always 0, and
        /// NewCalculationDone is the factory Run uses to build it.
        /// </summary>
        internal class MobilityCalculatorMsg
        {
            internal readonly FSharpResult<double, string> item;
            internal static MobilityCalculatorMsg NewCalculationDone(FSharpResult<double, string> item)
            {
                return new MobilityCalculatorMsg(item);
            }

            internal MobilityCalculatorMsg(FSharpResult<double, string> item)
            {
                this.item = item;
            }

            internal FSharpResult<double, string> Item => this.item;
            
            internal int Tag => 0;

            public override string ToString() => 
                TORRETO.DynamoCore.Collection.Printing.show(this);
        }

        /// <summary>
        /// Pair of values compared in handleMessages: the absolute error against
        /// absoluteStandardErrorThreshold and the relative error against
        /// relativeStandardErrorThreshold.
        /// </summary>
        internal class StandardErrorResult
        {
            internal double absoluteStandardError { get; }
            internal double relativeStandardError { get; }

            internal StandardErrorResult(double absoluteStandardError, double relativeStandardError)
            {
                this.absoluteStandardError = absoluteStandardError;
                this.relativeStandardError = relativeStandardError;
            }

            public override string ToString() => 
                TORRETO.DynamoCore.Collection.Printing.show(this);
        }
            
        /// <summary>
        /// Loop state for handleMessages, replaced rather than modified when a result is added.
        /// recv receives StopMeasurement, calcActor receives forwarded readings, and avgShifts
        /// holds the good shifts, newest first.
        /// </summary>
        internal class State
        {
            internal IActorRef<StopMeasurement> recv { get; }
            internal AdaptiveElsParameters ps { get; }
            internal CalculatedAdaptiveElsParameters calcPs { get; }
            internal IActorRef<ElsReading> calcActor { get; }
            internal FSharpList<ElsReading> readings { get; }
            /// <summary>
            /// Number of good shifts required before any standard-error check. With 0 or 1,
            /// checking begins at the first good result.
            /// </summary>
            internal int minNoOfReadings { get; }
            internal FSharpList<double> avgShifts { get; }

            internal State(IActorRef<StopMeasurement> recv, AdaptiveElsParameters ps,
                CalculatedAdaptiveElsParameters calcPs, IActorRef<ElsReading> calcActor,
                FSharpList<ElsReading> readings, int minNoOfReadings, FSharpList<double> avgShifts)
            {
                this.recv = recv;
                this.ps = ps;
                this.calcPs = calcPs;
                this.calcActor = calcActor;
                this.readings = readings;
                this.minNoOfReadings = minNoOfReadings;
                this.avgShifts = avgShifts;
            }

            public override string ToString() => 
                TORRETO.DynamoCore.Collection.Printing.show(this);
        }
    }
}
