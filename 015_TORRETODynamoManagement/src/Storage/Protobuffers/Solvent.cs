/*
 * Converts solvent definitions between the protocol-buffer Solvent message and the domain
 * Solvents.Solvent, with P2D reading and D2P writing. Viscosity is exchanged as a single value at
 * 20.0. Reading rebuilds either a constant model or an aqueous model anchored at 20.0. The
 * dielectric constant is either a fixed number or the aqueous model, and reading clamps fixed
 * values to at least 1.0.
 */
using TORRETO.FsUtilities;
using static TORRETO.DynamoCore.Common.Solvents;
using Viscosity = TORRETO.DynamoCore.Common.Solvents.Viscosity;
using M = TORRETO.DynamoCore.Common.Solvents;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
  public static class Solvent
  {
    internal static NLog.Logger log { get; } =
      NLog.LogManager.GetLogger("TORRETO.Dynamo.Management.Storage.Protobuffers.Solvent");

    public static class P2D {

      public static M.Solvent extractSolvent(ProtocolBuffers.Solvent.Solvent solvent) {
        // Every extracted solvent gets id 0; the message's id, if any, is not consulted.
        int id = 0;
        string name = solvent.Name;
        double refractiveIndex = solvent.RefractiveIndex589Nm20C;
        Viscosity v;
        // Only Constant is tested, so Aqueous and any other model value build an aqueous viscosity
        // anchored at 20.0; the ViscosityTemperature field that D2P writes is not read back.
        switch (solvent.ViscosityTemperatureModel){
          case ProtocolBuffers.Solvent.Solvent.Types.ViscosityTemperatureModel.Constant:
            v = Viscosity.NewConstant(MeasurementUnits.addUnits(solvent.Viscosity));
            break;
          default:
            v = Viscosity.NewAqueous(
              MeasurementUnits.addUnits(solvent.Viscosity),
              20.0);
            break;
        }
        DielectricConstant dc;
        switch (solvent.DielectricConstantModel){
          case ProtocolBuffers.Solvent.Solvent.Types.DielectricConstantModel.Fixed:
            // Values below 1.0 are raised to 1.0, e.g. 0.5 becomes 1.0, while 80.0 is kept.
            dc = DielectricConstant.NewFixedDielectricConstant(solvent.DielectricConstant >= 1.0 ? solvent.DielectricConstant : 1.0);
            break;
          case ProtocolBuffers.Solvent.Solvent.Types.DielectricConstantModel.Aqueous:
            dc = DielectricConstant.AqueousDielectricConstant;
            break;
          default:
            log.Warn($"Solvent {solvent.Name} has unknown dielectric constant model, setting to Fixed 1.0");
            dc = DielectricConstant.NewFixedDielectricConstant(1);
            break;
        }

        return new M.Solvent(
          id,
          name,
          refractiveIndex,
          v,
          dc);
      }
    }

    public static class D2P {
      
      /// <summary>
      /// Mirrors extractSolvent so that a written solvent reads back to the same viscosity and
      /// dielectric models.
      /// </summary>
      public static ProtocolBuffers.Solvent.Solvent makeSolvent(M.Solvent solv) {
        ProtocolBuffers.Solvent.Solvent result = new ProtocolBuffers.Solvent.Solvent();
        result.Name = solv.name;
        // Evaluates the viscosity at 20.0, the same reference temperature P2D uses, so an aqueous
        // model round-trips to the same anchor value.
        result.Viscosity = MeasurementUnits.stripUnits(solv.viscosity.ForTemperature(20.0));
        result.ViscosityTemperature = MeasurementUnits.stripUnits(20.0);
        result.ViscosityTemperatureModel = solv.viscosity.IsAqueous ? ProtocolBuffers.Solvent.Solvent.Types.ViscosityTemperatureModel.Aqueous : 
          ProtocolBuffers.Solvent.Solvent.Types.ViscosityTemperatureModel.Constant;
        result.RefractiveIndex589Nm20C = solv.refractiveIndex;
        result.DielectricConstantModel = solv.dielectricConstant.IsAqueousDielectricConstant
          ? ProtocolBuffers.Solvent.Solvent.Types.DielectricConstantModel.Aqueous : ProtocolBuffers.Solvent.Solvent.Types.DielectricConstantModel.Fixed;
        // Aqueous solvents write 0, which P2D ignores because its Aqueous case does not read the
        // number; the cast relies on every non-aqueous constant being FixedDielectricConstant.
        result.DielectricConstant = !solv.dielectricConstant.IsAqueousDielectricConstant
          ? ((DielectricConstant.FixedDielectricConstant) solv.dielectricConstant).value : 0;
        return result;
      }
    }
  }
}
