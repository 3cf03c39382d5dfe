/*
 * Converts parameter values between the protocol-buffer message types and the core domain types,
 * in both directions. P2D methods read proto enums and messages and return domain values; each
 * maps the listed cases one to one and sends every other value to a fixed fallback. D2P methods go
 * the other way by testing the domain value in an if-chain or conditional, and map whatever is not
 * matched earlier to the last proto member. The fallbacks differ between the two directions, so an
 * unmatched value does not come back unchanged after a round trip. The only shared state is the
 * read-only adaptiveElsConstants tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.Dynamo.ProtocolBuffers;
using ProtoParameters = TORRETO.Dynamo.ProtocolBuffers.Parameters;
using ProtoUserParameters = TORRETO.Dynamo.ProtocolBuffers.UserParameters;
using ProtoPlate = TORRETO.Dynamo.ProtocolBuffers.Plate;
using CommonUserParameters = TORRETO.DynamoCore.Common.UserParameters;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{ 

  public static partial class Parameters
  {
    /// <summary>
    /// Five fixed values held as one tuple. Callers read them by name; the names follow the
    /// alphabetical field order of the record they stand for.
    /// </summary>
    public static (double absoluteStandardErrorThreshold, double, double maxCollectionPeriod, double, double relativeStandardErrorThreshold) adaptiveElsConstants { get; } =
        ValueTuple.Create(0.5, 9.0, 60.0, 20.0, 9.0);

    public static partial class P2D
    {
        /// <summary>
        /// Smoluchowski, Huckel and Henry map by name. Any other proto value, such as an enum
        /// number the parser kept but this switch does not list, becomes Smoluchowski.
        /// </summary>
        public static CommonUserParameters.ZetaPotentialModel extractZetaPotentialModel(ProtoParameters.ZetaPotentialModel zpModel)
        {
            switch (zpModel)
            {
                case ProtoParameters.ZetaPotentialModel.Smoluchowski:
                    return CommonUserParameters.ZetaPotentialModel.Smoluchowski;
                case ProtoParameters.ZetaPotentialModel.Huckel:
                    return CommonUserParameters.ZetaPotentialModel.Huckel;
                case ProtoParameters.ZetaPotentialModel.Henry:
                    return CommonUserParameters.ZetaPotentialModel.Henry;
                default:
                    return CommonUserParameters.ZetaPotentialModel.Smoluchowski;
            }
        }

        /// <summary>
        /// The four field-strength levels map by name. Any other value becomes Medium, while
        /// makeElsParameters sends unmatched domain values to VeryLow.
        /// </summary>
        public static CommonUserParameters.ElsAdaptiveFieldStrength extractAdaptiveFieldStrength(
           ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength adaptiveFieldStrength)
        {
            switch (adaptiveFieldStrength)
            {
                case ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.High:
                    return CommonUserParameters.ElsAdaptiveFieldStrength.High;
                case ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.Medium:
                    return CommonUserParameters.ElsAdaptiveFieldStrength.Medium;
                case ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.Low:
                    return CommonUserParameters.ElsAdaptiveFieldStrength.Low;
                case ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.VeryLow:
                    return CommonUserParameters.ElsAdaptiveFieldStrength.VeryLow;
                default:
                    return CommonUserParameters.ElsAdaptiveFieldStrength.Medium;
            }
        }

        /// <summary>
        /// The proto WprDefault member maps to the domain member spelled WPRDefault. Any value not
        /// listed becomes NanostarDefault.
        /// </summary>
        public static DynamoCore.Instrument.InstrumentConstants.WavelengthClass extractWavelengthClass(ProtoParameters.WavelengthClass wavelengthClass)
        {
            switch (wavelengthClass)
            {
                case ProtoParameters.WavelengthClass.NanostarDefault:
                    return DynamoCore.Instrument.InstrumentConstants.WavelengthClass.NanostarDefault;
                case ProtoParameters.WavelengthClass.Nanostar2Default:
                    return DynamoCore.Instrument.InstrumentConstants.WavelengthClass.Nanostar2Default;
                case ProtoParameters.WavelengthClass.ZetastarDefault:
                    return DynamoCore.Instrument.InstrumentConstants.WavelengthClass.ZetastarDefault;
                case ProtoParameters.WavelengthClass.DawnDefault:
                    return DynamoCore.Instrument.InstrumentConstants.WavelengthClass.DawnDefault;
                case ProtoParameters.WavelengthClass.WprDefault:
                    return DynamoCore.Instrument.InstrumentConstants.WavelengthClass.WPRDefault;
                default:
                    return DynamoCore.Instrument.InstrumentConstants.WavelengthClass.NanostarDefault;
            }
        }

        /// <summary>
        /// An unlisted lock value falls back to SetAndWait, the first case, rather than to
        /// CurrentTemperature.
        /// </summary>
        public static CommonUserParameters.TemperatureLock extractTemperatureLock(ProtoParameters.TemperatureLock temperatureLock)
        {
            switch (temperatureLock)
            {
                case ProtoParameters.TemperatureLock.SetAndWait:
                    return CommonUserParameters.TemperatureLock.SetAndWait;
                case ProtoParameters.TemperatureLock.SetButDontWait:
                    return CommonUserParameters.TemperatureLock.SetButDontWait;
                case ProtoParameters.TemperatureLock.CurrentTemperature:
                    return CommonUserParameters.TemperatureLock.CurrentTemperature;
                default:
                    return CommonUserParameters.TemperatureLock.SetAndWait;
            }
        }

        /// <summary>
        /// For ZetastarDefault the stored name is returned as is. For other classes, the exact
        /// names "Protein" and "Extracellular Vesicle" are renamed only when
        /// MaterialPropertiesVersion is 0, and every other name passes through. Example: a
        /// Nanostar2Default message with "Protein" and version 0 yields "Other", the same with
        /// version 2 yields "Protein", and "Latex" with version 0 yields "Latex".
        /// </summary>
        public static string extractPcMaterialName(
           ProtoParameters.ParticleConcParameters pcParams, DynamoCore.Instrument.InstrumentConstants.WavelengthClass wavelengthClass)
        {
            var materialName = pcParams.MaterialName;

            if (wavelengthClass.Equals(TORRETO.DynamoCore.Instrument.InstrumentConstants.WavelengthClass.ZetastarDefault))
                return pcParams.MaterialName;
            else if (materialName == "Protein" || materialName == "Extracellular Vesicle")
            {
                // The string compares above are ordinal and case-sensitive, so "protein" skips
                // this branch. An int field that was never set in a proto3 message also reads as 0
                // and is renamed here.
                if (pcParams.MaterialPropertiesVersion == 0)
                    return "Other";
                else return materialName;
            }
            else
                return materialName;
        }

        /// <summary>
        /// FixedTemp carries no target. The two ramp kinds each need a TemperatureTarget, which
        /// they get from extractTemperatureTarget with a null second argument.
        /// </summary>
        public static CommonUserParameters.TemperatureRamp extractTemperatureRamp(ProtoUserParameters.PlateUserParameters userParams)
        {
            // Both ramp cases reuse this variable. A null reference here is F#'s None, meaning no
            // target was produced.
            FSharpOption<CommonUserParameters.TemperatureTarget> tempTarget;
            switch (userParams.TemperatureRamp)
            {
                case ProtoParameters.TemperatureRamp.FixedTemp:
                    return CommonUserParameters.TemperatureRamp.FixedTemp;
                case ProtoParameters.TemperatureRamp.ContinuousTempRamp:
                    tempTarget = extractTemperatureTarget(userParams, null);
                    // When no target comes back, the ramp kind is dropped and FixedTemp is
                    // returned instead of an error. For example, ContinuousTempRamp with no target
                    // yields FixedTemp.
                    return tempTarget == null
                        ? CommonUserParameters.TemperatureRamp.FixedTemp
                        : CommonUserParameters.TemperatureRamp.NewContinuousTempRamp(tempTarget.Value);
                case ProtoParameters.TemperatureRamp.DiscreteTempIncrement:
                    tempTarget = extractTemperatureTarget(userParams, null);
                    return tempTarget == null
                        ? CommonUserParameters.TemperatureRamp.FixedTemp
                        : CommonUserParameters.TemperatureRamp.NewDiscreteTempIncrement(tempTarget.Value);
                // Any unlisted ramp value is read as FixedTemp.
                default:
                    return CommonUserParameters.TemperatureRamp.FixedTemp;
            }
        }

        /// <summary>
        /// The proto members _96, _384 and _1536 map to W96, W384 and W1536. Any other value falls
        /// back to W96, the smallest plate.
        /// </summary>
        public static DynamoCore.Instrument.PlateTypes.WellCount extractWellCount(ProtoPlate.WellCount wellCount)
        {
            switch (wellCount)
            {
                case ProtoPlate.WellCount._96:
                    return DynamoCore.Instrument.PlateTypes.WellCount.W96;
                case ProtoPlate.WellCount._384:
                    return DynamoCore.Instrument.PlateTypes.WellCount.W384;
                case ProtoPlate.WellCount._1536:
                    return DynamoCore.Instrument.PlateTypes.WellCount.W1536;
                default:
                    return DynamoCore.Instrument.PlateTypes.WellCount.W96;
            }
        }

        /// <summary>
        /// Some names differ between the two sides: proto MolarMassAndSize becomes domain
        /// MolarMass, and ParticleConcentrationAndSize becomes ParticleConcentration. makeWorkflow
        /// undoes these two renames. Unlisted values become Size.
        /// </summary>
        public static CommonUserParameters.Workflow extractWorkflow(ProtoParameters.Workflow workflow)
        {
            switch (workflow)
            {
                case ProtoParameters.Workflow.Size:
                    return CommonUserParameters.Workflow.Size;
                case ProtoParameters.Workflow.MolarMassAndSize:
                    return CommonUserParameters.Workflow.MolarMass;
                case ProtoParameters.Workflow.ParticleConcentrationAndSize:
                    return CommonUserParameters.Workflow.ParticleConcentration;
                case ProtoParameters.Workflow.Els:
                    return CommonUserParameters.Workflow.Els;
                case ProtoParameters.Workflow.ElsAndParticleConcentration:
                    return CommonUserParameters.Workflow.ElsAndParticleConcentration;
                case ProtoParameters.Workflow.PlateSls:
                    return CommonUserParameters.Workflow.PlateSls;
                default:
                    return CommonUserParameters.Workflow.Size;
            }
        }
    }

    public static partial class D2P
    {
        /// <summary>
        /// Smoluchowski and Huckel are tested by equality. Every other model, Henry included,
        /// yields Henry.
        /// </summary>
        public static ProtoParameters.ZetaPotentialModel makeZetaPotentialModel(CommonUserParameters.ZetaPotentialModel model)
        {
            if (model == CommonUserParameters.ZetaPotentialModel.Smoluchowski)
                return ProtoParameters.ZetaPotentialModel.Smoluchowski;
            else if (model == CommonUserParameters.ZetaPotentialModel.Huckel)
                return ProtoParameters.ZetaPotentialModel.Huckel;
            else
                return ProtoParameters.ZetaPotentialModel.Henry;
        }

        /// <summary>
        /// Builds the message field by field. stripUnits removes the F# unit of measure and leaves
        /// the raw double. CurrentAmplitude and VoltageAmplitude are always written as the literals
        /// 3.0 and 2.5, whatever the input holds. The single nominalFieldStrength is copied into
        /// the short, long and plain nominal fields, so all three are equal. The nested conditional
        /// tests High, then Medium, then Low, and sends anything else to VeryLow, the reverse of
        /// extractAdaptiveFieldStrength except for the fallback.
        /// </summary>
        public static ProtoParameters.ElsParameters makeElsParameters(CommonUserParameters.ElsParameters userInput)
            => new ProtoParameters.ElsParameters {
                ZetaPotentialModel = makeZetaPotentialModel(userInput.zetaPotentialModel),
                IonicStrength = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.ionicStrength),
                UseRhFromDlsMeasurement = userInput.useRhFromDlsMeasurement,
                RH = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.rH),

                ElsCollectionPeriod = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.elsCollectionPeriod),
                ElectricFieldFrequency = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.electricFieldFrequency),
                CurrentAmplitude = TORRETO.FsUtilities.MeasurementUnits.stripUnits(3.0),
                VoltageAmplitude = TORRETO.FsUtilities.MeasurementUnits.stripUnits(2.5),

                AdaptiveElsCollectionOn = userInput.adaptiveElsCollectionOn,
                AdaptiveRelativeStdErrorThreshold = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.adaptiveRelStdErrorThreshold),
                AdaptiveAbsoluteStdErrorThreshold = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.adaptiveAbsStdErrorThreshold),
                MaxElsCollectionPeriod = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.maxElsCollectionPeriod),

                ShortNominalFieldStrength = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.nominalFieldStrength),
                LongNominalFieldStrength = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.nominalFieldStrength),
                NominalFieldStrength = TORRETO.FsUtilities.MeasurementUnits.stripUnits(userInput.nominalFieldStrength),
                AdaptiveFieldStrength = userInput.adaptiveFieldStrength == CommonUserParameters.ElsAdaptiveFieldStrength.High
                                        ? ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.High
                                        : userInput.adaptiveFieldStrength == CommonUserParameters.ElsAdaptiveFieldStrength.Medium
                                          ? ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.Medium
                                          : userInput.adaptiveFieldStrength == CommonUserParameters.ElsAdaptiveFieldStrength.Low
                                            ? ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.Low
                                            : ProtoParameters.ElsParameters.Types.AdaptiveFieldStrength.VeryLow
            };

        /// <summary>
        /// Four classes are tested in turn. WPRDefault and any other class reach the final else and
        /// become WprDefault.
        /// </summary>
        public static ProtoParameters.WavelengthClass makeWavelengthClass(DynamoCore.Instrument.InstrumentConstants.WavelengthClass wavelengthClass)
        {
            if (wavelengthClass == DynamoCore.Instrument.InstrumentConstants.WavelengthClass.NanostarDefault)
                return ProtoParameters.WavelengthClass.NanostarDefault;
            else if (wavelengthClass == DynamoCore.Instrument.InstrumentConstants.WavelengthClass.Nanostar2Default)
                return ProtoParameters.WavelengthClass.Nanostar2Default;
            else if (wavelengthClass == DynamoCore.Instrument.InstrumentConstants.WavelengthClass.ZetastarDefault)
                return ProtoParameters.WavelengthClass.ZetastarDefault;
            else if (wavelengthClass == DynamoCore.Instrument.InstrumentConstants.WavelengthClass.DawnDefault)
                return ProtoParameters.WavelengthClass.DawnDefault;
            else
                return ProtoParameters.WavelengthClass.WprDefault;
        }

        /// <summary>
        /// A null option (F# None) is written as 0, and Some 37.0 is written as 37.0 once units are
        /// stripped. A stored 0 therefore cannot be told apart from a set point that really was 0.
        /// </summary>
        public static double makePostCollectionSetPoint(FSharpOption<double> postCollectionSetPoint)
            => postCollectionSetPoint == null ? 0 : TORRETO.FsUtilities.MeasurementUnits.stripUnits(postCollectionSetPoint.Value);

        /// <summary>
        /// SetAndWait and SetButDontWait are tested by equality. Anything else becomes
        /// CurrentTemperature.
        /// </summary>
        public static ProtoParameters.TemperatureLock makeTemperatureLock(CommonUserParameters.TemperatureLock temperatureLock)
        {
            if (temperatureLock == CommonUserParameters.TemperatureLock.SetAndWait)
                return ProtoParameters.TemperatureLock.SetAndWait;
            else if (temperatureLock == CommonUserParameters.TemperatureLock.SetButDontWait)
                return ProtoParameters.TemperatureLock.SetButDontWait;
            else
                return ProtoParameters.TemperatureLock.CurrentTemperature;
        }

        /// <summary>
        /// Uses the union's Is* case tests in order. PlateSls is reached as the final else, so any
        /// case not tested earlier is also written as PlateSls.
        /// </summary>
        public static ProtoParameters.Workflow makeWorkflow(CommonUserParameters.Workflow workflow)
        {
            if (workflow.IsSize)
                return ProtoParameters.Workflow.Size;
            else if (workflow.IsMolarMass)
                return ProtoParameters.Workflow.MolarMassAndSize;
            else if (workflow.IsParticleConcentration)
                return ProtoParameters.Workflow.ParticleConcentrationAndSize;
            else if (workflow.IsEls)
                return ProtoParameters.Workflow.Els;
            else if (workflow.IsElsAndParticleConcentration)
                return ProtoParameters.Workflow.ElsAndParticleConcentration;
            else
                return ProtoParameters.Workflow.PlateSls;
        }

        /// <summary>
        /// Copies each position's row and col into a new Position message, keeping list order and
        /// any duplicates; an empty list gives an empty array. ToArray runs the projection at once,
        /// so the result does not depend on lazy evaluation.
        /// </summary>
        public static IEnumerable<ProtoPlate.Position> makeSelectedWells(FSharpList<DynamoCore.Instrument.PlateTypes.Position> selectedWells)
            => selectedWells.Select(pos => new ProtoPlate.Position { Row = pos.row, Col = pos.col }).ToArray();

        /// <summary>
        /// W96 and W384 are tested by case. Every other well count, W1536 included, becomes _1536.
        /// </summary>
        public static ProtoPlate.WellCount makeWellCount(DynamoCore.Instrument.PlateTypes.WellCount wellCount)
        {
            if (wellCount.IsW96)
                return ProtoPlate.WellCount._96;
            else if (wellCount.IsW384)
                return ProtoPlate.WellCount._384;
            else
                return ProtoPlate.WellCount._1536;
        }
    }
  }
}
