/*
 * Converts sample parameters in both directions between the protocol-buffer Sample message and the
 * domain record M.Sample. P2D reads a message and builds the record; D2P builds a fresh message
 * from a record. Enum-like fields are mapped one case at a time. Unrecognised incoming values are
 * logged through the shared logger and replaced by the matching value from M.Default. The outgoing
 * mappings use nested conditionals, where the last branch takes every case not tested before it.
 * Quantities with units go through MeasurementUnits.addUnits when read and
 * MeasurementUnits.stripUnits when written, so the two directions are meant to mirror each other.
 */
using System;
using TORRETO.FsUtilities;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Common;
using M = TORRETO.DynamoCore.Common.UserParameters.Samples;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{ 
  public static class Sample
  {
    /// <summary>
    /// Shared by P2D to report enum or string values it cannot map before falling back to defaults.
    /// </summary>
    internal static NLog.Logger log { get; } =
      NLog.LogManager.GetLogger("TORRETO.Dynamo.Management.Storage.Protobuffers.Sample");

    public static class P2D {
      /// <summary>
      /// Builds the domain sample field by field from the message; no field aborts the conversion,
      /// since every unknown value degrades to a default plus a warning.
      /// </summary>
      public static M.Sample extractSample(ProtocolBuffers.Sample.Sample protoSample) {
        string name = protoSample.Name;

        string sampleName = name;
        // Searches Solvents.defaultSolvents for the first entry whose name equals the message's
        // solvent string exactly, with case counting; the converter returns null, which F# treats
        // as None, so TryPick keeps looking.
        FSharpOption<string> solvent =  ListModule.TryPick(
          FSharpFunc<Solvents.Solvent, FSharpOption<string>>.FromConverter(candidate =>
            string.Equals(candidate.name, protoSample.Solvent)
              ? FSharpOption<string>.Some(candidate.name)
              : null),
          Solvents.defaultSolvents);
        // With no match the sample falls back to water's name, so any solvent name that is absent
        // from defaultSolvents is not carried into the domain sample.
        string solvent1 =  (solvent != null ? solvent.Value : Solvents.water.name);
        double concentration1 = MeasurementUnits.addUnits(protoSample.Concentration);
        double dndc = MeasurementUnits.addUnits(protoSample.Dndc);
        double ionicStrength = MeasurementUnits.addUnits(protoSample.IonicStrength);
        string materialName = protoSample.MaterialName;
        double realRi = protoSample.RealRI;
        double imaginaryRi = protoSample.ImaginaryRI;
        TORRETO.DynamoCore.Common.UserParameters.ZetaPotentialModel zetaPotentialModel;
        // The zeta model arrives as free text and must match one of these three spellings exactly;
        // any other text, including a different capitalisation, is logged and replaced by
        // M.Default.zetaPotentialModel.
        switch (protoSample.ZetaPotentialModel){
          case "Smoluchowski":
            zetaPotentialModel = DynamoCore.Common.UserParameters.ZetaPotentialModel.Smoluchowski;
            break;
          case "Huckel":
            zetaPotentialModel = DynamoCore.Common.UserParameters.ZetaPotentialModel.Huckel;
            break;
          case "Henry":
            zetaPotentialModel = DynamoCore.Common.UserParameters.ZetaPotentialModel.Henry;
            break;
          default:
            log.Warn($"Unknown zeta potential model: {protoSample.ZetaPotentialModel}");
            zetaPotentialModel = M.Default.zetaPotentialModel;
            break;
        }

        double zetaRh = MeasurementUnits.addUnits(protoSample.ZetaRH);
        TORRETO.DynamoCore.Common.Common.MwRModel mwRModel;
        // Only these four enum values are mapped; any other numeric value of the generated enum is
        // logged and replaced by M.Default.mwRModel.
        switch (protoSample.MwRModel)
        {
          case ProtocolBuffers.Sample.MwRModel.GlobularProteins:
            mwRModel = DynamoCore.Common.Common.MwRModel.GlobularProteins;
            break;
          case ProtocolBuffers.Sample.MwRModel.LinearPolymers:
            mwRModel = DynamoCore.Common.Common.MwRModel.LinearPolymers;
            break;
          case ProtocolBuffers.Sample.MwRModel.BranchedPolymers:
            mwRModel = DynamoCore.Common.Common.MwRModel.BranchedPolymers;
            break;
          case ProtocolBuffers.Sample.MwRModel.StarburstPolymers:
            mwRModel = DynamoCore.Common.Common.MwRModel.StarburstPolymers;
            break;
          default:
            log.Warn($"Unknown MwR model: {protoSample.MwRModel}");
            mwRModel = M.Default.mwRModel;
            break;
        }
        
        double a2 = MeasurementUnits.addUnits(protoSample.A2);
        TORRETO.DynamoCore.Common.Common.RgModel rgModel;
        // Seven Rg models are recognised, from HollowSphere to the five-arm regular star; any
        // other enum value falls back to M.Default.rgModel.
        switch (protoSample.RgModel)
        {
          case ProtocolBuffers.Sample.RgModel.HollowSphere:
            rgModel = DynamoCore.Common.Common.RgModel.HollowSphere;
            break;
          case ProtocolBuffers.Sample.RgModel.SphereModel:
            rgModel = DynamoCore.Common.Common.RgModel.SphereModel;
            break;
          case ProtocolBuffers.Sample.RgModel.RandomCoil:
            rgModel = DynamoCore.Common.Common.RgModel.RandomCoil;
            break;
          case ProtocolBuffers.Sample.RgModel.RegularStar2Arms:
            rgModel = DynamoCore.Common.Common.RgModel.RegularStar2Arms;
            break;
          case ProtocolBuffers.Sample.RgModel.RegularStar3Arms:
            rgModel = DynamoCore.Common.Common.RgModel.RegularStar3Arms;
            break;
          case ProtocolBuffers.Sample.RgModel.RegularStar4Arms:
            rgModel = DynamoCore.Common.Common.RgModel.RegularStar4Arms;
            break;
          case ProtocolBuffers.Sample.RgModel.RegularStar5Arms:
            rgModel = DynamoCore.Common.Common.RgModel.RegularStar5Arms;
            break;
          default:
            log.Warn($"Unknown Rg model: {protoSample.RgModel}");
            rgModel = M.Default.rgModel;
            break;
        }
        

        bool useInternalStandard = protoSample.UseInternalStandard;
        double internalStandardRh = MeasurementUnits.addUnits(protoSample.InternalStandardRh);
        double internalStandardRhMin = MeasurementUnits.addUnits(protoSample.InternalStandardRhMin);
        double internalStandardRhMax = MeasurementUnits.addUnits(protoSample.InternalStandardRhMax);
        bool particleConcentrationCalculation = protoSample.ParticleConcentrationCalculation;
        TORRETO.DynamoCore.Common.Common.ParticleShape particleShape;
        // The message names differ from the domain names here: SphereShape becomes Sphere, while
        // CoatedSphere keeps its name.
        switch (protoSample.ParticleShape)
        {
          case ProtocolBuffers.Sample.ParticleShape.SphereShape:
            particleShape = DynamoCore.Common.Common.ParticleShape.Sphere;
            break;
          case ProtocolBuffers.Sample.ParticleShape.CoatedSphere:
            particleShape = DynamoCore.Common.Common.ParticleShape.CoatedSphere;
            break;
          default:
            log.Warn($"Unknown particle shape: {protoSample.ParticleShape}");
            particleShape = M.Default.particleShape;
            break;
        }

        // Arguments are positional and many are doubles, so swapping two of them, for example dndc
        // and ionicStrength, would still compile; the order must track the M.Sample constructor.
        return new M.Sample(sampleName, solvent1, concentration1, dndc, ionicStrength, materialName, realRi,
          imaginaryRi, zetaPotentialModel, zetaRh, mwRModel, a2, rgModel, useInternalStandard, internalStandardRh,
          internalStandardRhMin, internalStandardRhMax, particleConcentrationCalculation, particleShape);
      }

    }

    public static class D2P
    {
      /// <summary>
      /// Inverse of P2D.extractSample, writing every field into a newly allocated message.
      /// </summary>
      public static ProtocolBuffers.Sample.Sample makeSample(
        M.Sample sample) {
        ProtocolBuffers.Sample.Sample result = new ProtocolBuffers.Sample.Sample();
        // The solvent name is written unchanged, but P2D only keeps it on reading if it is in
        // defaultSolvents.
        result.Solvent = sample.solvent;
        result.Concentration = MeasurementUnits.stripUnits(sample.concentration);
        result.Dndc = MeasurementUnits.stripUnits(sample.dndc);
        result.IonicStrength = MeasurementUnits.stripUnits(sample.ionicStrength);
        result.Name = sample.name;
        result.MaterialName = sample.materialName;
        result.RealRI = sample.realRi;
        result.ImaginaryRI = sample.imaginaryRi;
        // Anything that is neither Smoluchowski nor Huckel is written as "Henry"; these strings
        // must match the cases in P2D's switch for a round trip to keep the model.
        result.ZetaPotentialModel = sample.zetaPotentialModel.IsSmoluchowski
            ? "Smoluchowski"
            : sample.zetaPotentialModel.IsHuckel
                ? "Huckel"
                : "Henry";
        result.ZetaRH = MeasurementUnits.stripUnits(sample.zetaRH);
        // StarburstPolymers is the final else, so it also receives any MwR case not tested above.
        result.MwRModel = sample.mwRModel.IsGlobularProteins
            ? ProtocolBuffers.Sample.MwRModel.GlobularProteins
            : sample.mwRModel.IsLinearPolymers
                ? ProtocolBuffers.Sample.MwRModel.LinearPolymers
                : sample.mwRModel.IsBranchedPolymers
                    ? ProtocolBuffers.Sample.MwRModel.BranchedPolymers
                    : ProtocolBuffers.Sample.MwRModel.StarburstPolymers;
        result.A2 = MeasurementUnits.stripUnits(sample.a2);
        // The chain tests six cases in turn and writes RegularStar5Arms for whatever remains.
        result.RgModel = sample.rgModel.IsHollowSphere
            ? ProtocolBuffers.Sample.RgModel.HollowSphere
            : sample.rgModel.IsSphereModel
                ? ProtocolBuffers.Sample.RgModel.SphereModel
                : sample.rgModel.IsRandomCoil
                    ? ProtocolBuffers.Sample.RgModel.RandomCoil
                    : sample.rgModel.IsRegularStar2Arms
                        ? ProtocolBuffers.Sample.RgModel.RegularStar2Arms
                        : sample.rgModel.IsRegularStar3Arms
                            ? ProtocolBuffers.Sample.RgModel.RegularStar3Arms
                            : sample.rgModel.IsRegularStar4Arms
                                ? ProtocolBuffers.Sample.RgModel.RegularStar4Arms
                                : ProtocolBuffers.Sample.RgModel.RegularStar5Arms;
        result.UseInternalStandard = sample.useInternalStandard;
        result.InternalStandardRh = MeasurementUnits.stripUnits(sample.internalStandardRh);
        result.InternalStandardRhMin = MeasurementUnits.stripUnits(sample.internalStandardRhMin);
        result.InternalStandardRhMax = MeasurementUnits.stripUnits(sample.internalStandardRhMax);
        result.ParticleConcentrationCalculation = sample.particleConcentrationCalculation;
        // Only Sphere is tested; every other shape is written as CoatedSphere.
        result.ParticleShape = sample.particleShape.IsSphere ? ProtocolBuffers.Sample.ParticleShape.SphereShape : ProtocolBuffers.Sample.ParticleShape.CoatedSphere;
        return result;
      }
    }
  }
}
