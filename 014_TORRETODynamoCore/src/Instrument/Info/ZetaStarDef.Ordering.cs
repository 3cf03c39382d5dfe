using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The links of the structural equality, hashing and ordering chains of ZetaStarDef.InstState
    /// and ZetaStarDef.InternalStateNeon that the other links call but that are written nowhere;
    /// each covers the fields between its caller's and its callee's, in declaration order.
    /// </summary>
    internal static partial class ZetaStarDef
    {
        /// <summary>Ordering of InstState after bsa..bsc.</summary>
        internal static int bpb(InstState @this, InstState obj, Unit unitVar)
        {
            return bpp(LanguagePrimitives.GenericComparer, @this, obj, null);
        }

        /// <summary>Ordering of InstState after bsa..bsc, with the caller's comparer.</summary>
        internal static int bpp(IComparer comp, InstState @this, InstState obj, Unit unitVar)
        {
            int c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsd, obj.bsd)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bse, obj.bse)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsf, obj.bsf)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsg, obj.bsg)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsh, obj.bsh)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsi, obj.bsi)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsj, obj.bsj)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsk, obj.bsk)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsl, obj.bsl)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsm, obj.bsm)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsn, obj.bsn)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bso, obj.bso)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsp, obj.bsp)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsq, obj.bsq)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsr, obj.bsr)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bss, obj.bss)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bst, obj.bst)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsu, obj.bsu)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsv, obj.bsv)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsw, obj.bsw)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsx, obj.bsx)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsy, obj.bsy)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bsz, obj.bsz)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bta, obj.bta)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btb, obj.btb)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btc, obj.btc)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btd, obj.btd)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bte, obj.bte)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btf, obj.btf)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btg, obj.btg)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bth, obj.bth)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bti, obj.bti)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btj, obj.btj)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btk, obj.btk)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btl, obj.btl)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btm, obj.btm)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btn, obj.btn)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bto, obj.bto)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btp, obj.btp)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btq, obj.btq)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btr, obj.btr)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bts, obj.bts)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btt, obj.btt)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btu, obj.btu)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btv, obj.btv)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btw, obj.btw)) != 0) return c;
            return 0;
        }

        internal static int bpq(IEqualityComparer comp, InstState @this, Unit unitVar)
        {
            return InstStateHashWithComparer(comp, @this, null);
        }

        /// <summary>Comparer equality of InstState from bsh to bsp, then Part1 (bsq ...).</summary>
        internal static bool bpv(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsh, obj.bsh) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsi, obj.bsi) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsj, obj.bsj) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsk, obj.bsk) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsl, obj.bsl) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsm, obj.bsm) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsn, obj.bsn) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bso, obj.bso) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsp, obj.bsp) && InstStateEqualsWithComparerPart1(@this, obj, comp, null);
        }

        /// <summary>Equality of InstState from bsm to bsq, then Part3 (bsr ...).</summary>
        internal static bool bqb(InstState @this, InstState obj, Unit unitVar)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.bsm, obj.bsm) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.bsn, obj.bsn) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.bso, obj.bso) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.bsp, obj.bsp) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.bsq, obj.bsq) && InstStateEqualsPart3(@this, obj, null);
        }

        /// <summary>Ordering of InternalStateNeon after btx (a positive earlier result stands), up to buf, then Part1 (bug ...).</summary>
        internal static int bqj(InternalStateNeon @this, InternalStateNeon obj, int n, IComparer notUsed)
        {
            if (n > 0) return n;
            IComparer comp = LanguagePrimitives.GenericComparer;
            int c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bty, obj.bty)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.btz, obj.btz)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bua, obj.bua)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bub, obj.bub)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.buc, obj.buc)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bud, obj.bud)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bue, obj.bue)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.buf, obj.buf)) != 0) return c;
            return NeonComparePart1(@this, obj, null);
        }

        /// <summary>Ordering of InternalStateNeon from buj to bum, then Part3 (bun ...).</summary>
        internal static int bqf(InternalStateNeon @this, InternalStateNeon obj, Unit unitVar)
        {
            IComparer comp = LanguagePrimitives.GenericComparer;
            int c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.buj, obj.buj)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.buk, obj.buk)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bul, obj.bul)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bum, obj.bum)) != 0) return c;
            return NeonComparePart3(@this, obj, null);
        }

        /// <summary>As bqf, with the caller's comparer.</summary>
        internal static int bqm(IComparer comp, InternalStateNeon @this, InternalStateNeon obj, Unit unitVar)
        {
            int c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.buj, obj.buj)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.buk, obj.buk)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bul, obj.bul)) != 0) return c;
            if ((c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.bum, obj.bum)) != 0) return c;
            return NeonCompareWithComparerPart3(comp, @this, obj, null);
        }
    }
}
