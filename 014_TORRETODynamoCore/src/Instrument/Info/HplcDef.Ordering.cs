using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The ordering and equality steps that HplcDef.InstState and InternalStateHplc (hplcDef.cs)
    /// hand on to but that no piece writes. They run over the fields in declaration order from the
    /// first field the caller has not compared yet, with F# generic comparison / equality (ER
    /// equality, NaN = NaN, where no comparer is given); the InstState tails end in the written
    /// compareFromIpAddress / equalsFromHighPressureLimit helpers.
    /// </summary>
    internal static partial class HplcDef
    {
        private static object[] instHead(InstState s) => new object[]
        {
            s._startingUp, s._startupFailed, s._pumpPower, s._pumpConnected, s._pumpInitialized, s._flowRatios,
            s._flowRate, s._highPressureLimit, s._lowPressureLimit, s._controlClients
        };

        private static object[] internalFields(InternalStateHplc s) => new object[]
        {
            s._pumpPower, s._pumpConnected, s._pumpInitialized, s._flowRatios, s._flowRate, s._highPressureLimit,
            s._lowPressureLimit, s._network, s._configuration
        };

        private static int compareRange(IComparer comp, object[] a, object[] b, int start, int end)
        {
            for (int i = start; i < end; i++)
            {
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<object>(comp, a[i], b[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        private static bool equalRange(IEqualityComparer comp, object[] a, object[] b, int start, int end)
        {
            for (int i = start; i < end; i++)
            {
                bool eq = comp == null
                    ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(a[i], b[i])
                    : LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, a[i], b[i]);
                if (!eq) return false;
            }
            return true;
        }

        /// <summary>InstState.CompareTo(InstState): startingUp .. controlClients, then compareFromIpAddress.</summary>
        internal static int bvs(InstState @this, InstState obj, Unit unitVar)
        {
            int c = compareRange(LanguagePrimitives.GenericComparer, instHead(@this), instHead(obj), 0, 10);
            return c != 0 ? c : compareFromIpAddress(@this, obj, null);
        }

        /// <summary>InstState.CompareTo(object, IComparer); a null other sorts first.</summary>
        internal static int bvw(IComparer comp, InstState @this, object obj, InstState objTemp, Unit unitVar)
        {
            if (objTemp == null) return 1;
            int c = compareRange(comp, instHead(@this), instHead(objTemp), 0, 10);
            return c != 0 ? c : compareFromIpAddressWith(comp, @this, objTemp, null);
        }

        /// <summary>InstState.Equals(InstState) (this not null): startingUp .. flowRate, then equalsFromHighPressureLimit.</summary>
        internal static bool bwa(InstState @this, InstState obj, Unit unitVar)
        {
            if (obj == null) return false;
            return equalRange(null, instHead(@this), instHead(obj), 0, 7) && equalsFromHighPressureLimit(@this, obj, null);
        }

        /// <summary>InternalStateHplc ordering after pumpConnected (a positive earlier result stands).</summary>
        internal static int bwc(InternalStateHplc @this, InternalStateHplc obj, int connectedOrder, Unit unitVar)
        {
            if (connectedOrder > 0) return connectedOrder;
            object[] a = internalFields(@this);
            return compareRange(LanguagePrimitives.GenericComparer, a, internalFields(obj), 2, a.Length);
        }

        internal static int bwe(IComparer comp, InternalStateHplc @this, InternalStateHplc obj, int connectedOrder, Unit unitVar)
        {
            if (connectedOrder > 0) return connectedOrder;
            object[] a = internalFields(@this);
            return compareRange(comp, a, internalFields(obj), 2, a.Length);
        }

        /// <summary>InternalStateHplc equality after pumpPower, with the caller's comparer.</summary>
        internal static bool bwg(InternalStateHplc @this, InternalStateHplc obj, IEqualityComparer comp, Unit unitVar)
        {
            object[] a = internalFields(@this);
            return equalRange(comp, a, internalFields(obj), 1, a.Length);
        }

        /// <summary>InternalStateHplc ER equality after flowRatios.</summary>
        internal static bool bwh(InternalStateHplc @this, InternalStateHplc obj, Unit unitVar)
        {
            object[] a = internalFields(@this);
            return equalRange(null, a, internalFields(obj), 4, a.Length);
        }
    }
}
