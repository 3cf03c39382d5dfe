using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The structural equality, ordering and hashing helpers that the Nanostar2Def.InstState and
    /// InternalStateNeon members (Nanostar2Def.InstStateCompare.cs, .InstStateEqualsAndNeon.cs, .InternalStateDlsAndOs.cs) hand on to but that no piece
    /// writes. Each works on the record's fields in declaration order, starting after the fields
    /// its caller has already compared; ordering and equality use F# generic comparison / equality
    /// (ER equality, NaN = NaN, where no comparer is given), the hash mixes every field the way
    /// the other records of this module do.
    /// </summary>
    internal static partial class Nanostar2Def
    {
        private static object[] instStateFields(InstState s) => new object[]
        {
            s._startingUp, s._startupFailed, s._laserEnabled, s._laserPower, s._laserDitherEnabled, s._constantCurrentMode,
            s._attenuationAutoState, s._attenuationLevel, s._attenuationLowerTarget, s._attenuationLowerThreshold,
            s._attenuationUpperTarget, s._attenuationUpperThreshold, s._temperatureTarget, s._temperatureRampRate,
            s._temperatureLocked, s._minimumTemperature, s._maximumTemperature, s._temperatureLockRange,
            s._correlatorIntegrationTime, s._doorClosed, s._powerButtonReleased, s._cuvetteId, s._controlClients,
            s._ipAddress, s._subnetMask, s._dhcpEnabled, s._port, s._collectionEnabled, s._usbExportEnabled,
            s._configuration, s._opticalFiber, s._vaporSensitivity, s._vaporDetected, s._aaOverride, s._fwCommunicationError
        };

        private static object[] neonFields(InternalStateNeon s) => new object[]
        {
            s._temperatureTarget, s._temperatureRampRate, s._laserPower, s._laserDither, s._constantCurrentMode, s._cellId,
            s._tempInfo, s._n2Pressure, s._n2PressureLimit, s._coldRoom, s._aaState, s._attenuationLevel,
            s._autoAttenuationConfig, s._network, s._collectionEnabled, s._usbExportEnabled, s._configuration,
            s._opticalFiber, s._vaporSensitivity, s._aaOverride
        };

        private static int compareFrom(IComparer comp, object[] a, object[] b, int start)
        {
            for (int i = start; i < a.Length; i++)
            {
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<object>(comp, a[i], b[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        private static bool equalsFrom(IEqualityComparer comp, object[] a, object[] b, int start)
        {
            for (int i = start; i < a.Length; i++)
            {
                bool eq = comp == null
                    ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(a[i], b[i])
                    : LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, a[i], b[i]);
                if (!eq) return false;
            }
            return true;
        }

        private static int hashAll(IEqualityComparer comp, object[] fields)
        {
            int num = 0;
            for (int i = fields.Length - 1; i >= 0; i--)
            {
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, fields[i]) + ((num << 6) + (num >> 2)));
            }
            return num;
        }

        // InstState (startingUp, startupFailed and laserEnabled are compared by the callers)
        internal static int CompareFields(InstState @this, InstState obj, Unit unitVar) =>
            compareFrom(LanguagePrimitives.GenericComparer, instStateFields(@this), instStateFields(obj), 3);

        internal static int CompareFieldsWith(IComparer comp, InstState @this, InstState obj, Unit unitVar) =>
            compareFrom(comp, instStateFields(@this), instStateFields(obj), 3);

        internal static int HashFields(IEqualityComparer comp, InstState @this, Unit unitVar) =>
            hashAll(comp, instStateFields(@this));

        /// <summary>Equality from laserEnabled on (the caller compared startingUp and startupFailed).</summary>
        internal static bool EqualsFields(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar) =>
            equalsFrom(comp, instStateFields(@this), instStateFields(obj), 2);

        /// <summary>ER equality from laserDitherEnabled on (the caller compared the first four fields).</summary>
        internal static bool byo(InstState @this, InstState obj, Unit unitVar) =>
            equalsFrom(null, instStateFields(@this), instStateFields(obj), 4);

        // InternalStateNeon (temperatureTarget is compared by the callers; a is its result)
        internal static int byu(InternalStateNeon @this, InternalStateNeon obj, int a, Unit unitVar) =>
            a > 0 ? a : compareFrom(LanguagePrimitives.GenericComparer, neonFields(@this), neonFields(obj), 1);

        internal static int bza(IComparer comp, InternalStateNeon @this, InternalStateNeon obj, int b, Unit unitVar) =>
            b > 0 ? b : compareFrom(comp, neonFields(@this), neonFields(obj), 1);

        internal static int bzb(IEqualityComparer comp, InternalStateNeon @this, Unit unitVar) =>
            hashAll(comp, neonFields(@this));

        /// <summary>Equality from cellId on (the caller compared the first five fields).</summary>
        internal static bool bzd(InternalStateNeon @this, InternalStateNeon obj, IEqualityComparer comp, Unit unitVar) =>
            equalsFrom(comp, neonFields(@this), neonFields(obj), 5);

        /// <summary>ER equality of all fields (Equals(InternalStateNeon), nulls handled by the caller).</summary>
        internal static bool bzg(InternalStateNeon @this, InternalStateNeon obj, Unit unitVar) =>
            equalsFrom(null, neonFields(@this), neonFields(obj), 0);
    }
}
