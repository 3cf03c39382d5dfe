/*
 * Converts a domain measurement into the legacy protobuf measurement message. The timestamp is
 * written as text, each DLS acquisition is converted by LegacyReading.D2P.makeLegacyAcquisition
 * using the caller's instrument-state-to-int map, and ELS and pressurization data are set only
 * when the measurement has them. Unlike Measurement.D2P, no calculated results are written.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DlsAcquisitionData = TORRETO.DynamoCore.Common.Measurements.DlsAcquisition;
using DomainMeasurement = TORRETO.DynamoCore.Common.Measurements.Measurement;
using InstrumentState = TORRETO.DynamoCore.Common.Measurements.InstrumentState;
using PbLegacyDlsAcquisition = TORRETO.Dynamo.ProtocolBuffers.Readings.LegacyDlsAcquisition;
using PbLegacyMeasurement = TORRETO.Dynamo.ProtocolBuffers.Measurement.LegacyMeasurement;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class LegacyMeasurement
    {
        public static class D2P
        {
            public static PbLegacyMeasurement makeLegacyMeasurement(FSharpMap<InstrumentState, int> instStateMap, DomainMeasurement meas)
            {
                var inst = new PbLegacyMeasurement();
                // The pattern keeps whole seconds and drops fractions and time zone, so two
                // measurements within the same second get the same text. Measurement.P2D parses
                // this same pattern back.
                inst.Timestamp = meas.timestamp.ToString("yyyyMMddTHHmmss", System.Globalization.CultureInfo.InvariantCulture);

                // ListModule.Map keeps the order of meas.acqs, so the message lists acquisitions
                // in the same order.
                inst.DlsAcquisitions.Add(
                    ListModule.Map(
                        FuncConvert.FromFunc<DlsAcquisitionData, PbLegacyDlsAcquisition>(acq => LegacyReading.D2P.makeLegacyAcquisition(instStateMap, acq)),
                        meas.acqs));

                // In compiled F#, an FSharpOption that is None is null, so this test means "has
                // ELS data". When there is none, Els stays unset in the message.
                if (meas.els != null)
                {
                    inst.Els = LegacyReading.D2P.makeLegacyEls(meas.els.Value);
                }

                if (meas.pressurization != null)
                {
                    inst.Pressurization = Reading.D2P.makePressurization(meas.pressurization.Value);
                }

                return inst;
            }
        }
    }
}
