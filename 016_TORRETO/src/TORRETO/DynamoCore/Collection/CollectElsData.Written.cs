// Written for the build: constantCurrentMode, which currentFieldMode calls and nothing defined.
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class CollectElsData
    {
        /// <summary>
        /// Constant-current field mode giving the wanted field strength: the inverse of the
        /// analysis' E = I * phaseFactor / (conductivity * electrodeArea).
        /// </summary>
        internal static InstrumentActions.ElsFieldMode constantCurrentMode(double conductivity, double fieldStrength, ElsReadingActor.AdaptiveElsParameters ps) =>
            InstrumentActions.ElsFieldMode.NewConstantCurrent(
                fieldStrength * conductivity * ps.electrodeInfo.electrodeArea / ps.electrodeInfo.phaseFactor);
    }
}
