/*
 * Computes a structural hash and two kinds of field-by-field equality for InstState, and a
 * lexicographic ordering for InternalStateNeon. The hash folds every InstState field, from btw
 * down to bsa, into one int. Each equality family is a chain of methods: each one tests a fixed
 * block of fields, returns false at the first mismatch, and otherwise calls the next block, so
 * only the last link returns a true result. The comparer-taking equality chain compares doubles
 * with ==, while the other chain counts two NaNs as equal. The ordering chains return the first
 * non-zero field comparison and fall through to the next method only on a tie.
 */
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using HashCompare = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

#nullable enable
namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class ZetaStarDef
    {
        /// <summary>
        /// Folds each InstState field into one running int. Every step adds a fixed constant, the
        /// field's hash, the running hash shifted left by 6 and the running hash shifted right by
        /// 2. Because each step mixes in the previous value, the field order is part of the result:
        /// moving a line changes the hash of every value. Callers that need hashes to stay stable
        /// across the program must keep this order. The Unit argument is not read.
        /// </summary>
        internal static int InstStateHashWithComparer(IEqualityComparer comp, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, Unit unitVar)
        {
            // Starting at zero makes the first step produce just the constant plus btw's hash,
            // since both shift terms are 0.
            int hash = 0;
            // btw, a value with its own comparer-aware GetHashCode, is folded first; the fold then
            // runs field by field down to bsa at the end.
            hash = -1640531527 + (@this.btw.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The option is hashed through the F# generic hasher with comp, so None and Some
            // values are both handled by the library rather than here.
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.btv) + ((hash << 6) + (hash >> 2)));
            // Booleans contribute 1 for true and 0 for false. For example, with hash at 0 before a
            // step and the flag true, the step yields the constant plus 1.
            hash = -1640531527 + ((@this.btu ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // Int fields are added as they are, with no separate hashing.
            hash = -1640531527 + (@this.btt + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bts ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // Fields passed to GenericHashWithComparerIntrinsic without an explicit type argument
            // are hashed by the F# generic hasher using comp.
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.btr) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.btq) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.btp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bto) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.btn) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.btm ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.btl.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.btk) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.btj) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bti) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.bth.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.btg.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.btf ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.bte.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The map is hashed structurally by the F# generic hasher over its keys and values,
            // using comp.
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<DaemonType, DaemonConfig>>(comp, @this.btd) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.btc ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.btb ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.bta + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bsz ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // The two string fields use their own GetHashCode and not comp; a null string
            // contributes 0.
            hash = -1640531527 + ((@this.bsy == null ? 0 : @this.bsy.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bsx == null ? 0 : @this.bsx.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            // The ControlClient array is hashed by the F# generic hasher with comp rather than by
            // reference.
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<ControlClient[]>(comp, @this.bsw) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.bsv.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bsu ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bst ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bss) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bsr) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bsq) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bsp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bso ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bsn) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bsm) + ((hash << 6) + (hash >> 2)));
            // These four int fields are added directly, one after another, in the order bsl, bsk,
            // bsj, bsi.
            hash = -1640531527 + (@this.bsl + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.bsk + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.bsj + ((hash << 6) + (hash >> 2)));
            // The right shift is arithmetic on int, so a negative running hash stays negative in
            // the hash >> 2 term.
            hash = -1640531527 + (@this.bsi + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bsh) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (@this.bsg.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bsf ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bse ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.bsd) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bsc ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((@this.bsb ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // bsa is the last field folded; its 0 or 1 is the final addition before the result is
            // returned.
            hash = -1640531527 + ((@this.bsa ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // The final running value is returned as the hash with no further mixing.
            return hash;
        }

        /// <summary>
        /// Last link of the comparer-taking equality chain, which InstStateEqualsWithComparerPart3
        /// reaches once all earlier blocks match. It tests bto through btu with ==, then btv
        /// through comp, then btw. The double fields use plain ==, so a NaN in either value makes
        /// the fields unequal, unlike the chain without a comparer. The Unit argument is not read.
        /// </summary>
        internal static bool InstStateEqualsWithComparerTail(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, IEqualityComparer comp, Unit unitVar)
        {
            if (@this.bto == obj.bto)
            {
                if (@this.btp == obj.btp)
                {
                    if (@this.btq == obj.btq)
                    {
                        if (@this.btr == obj.btr)
                        {
                            if (@this.bts == obj.bts)
                            {
                                if (@this.btt == obj.btt)
                                {
                                    if (@this.btu == obj.btu)
                                    {
                                        // The option field is compared with the F# generic
                                        // equality using comp, which compares the wrapped strings
                                        // when both are Some.
                                        if (HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.btv, obj.btv))
                                        {
                                            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState mine = @this.btw;
                                            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState other = obj.btw;
                                            // This is the only place in the comparer chain that
                                            // can return true. The whole result rests on btw's
                                            // comparer-aware Equals once all earlier fields match.
                                            return mine.Equals(other, comp);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Third link of the comparer-taking equality chain. It tests btg, bth and btl through
        /// their own comparer-aware Equals, and bti, btj, btk, btm and btn with ==. On a full match
        /// it hands over to InstStateEqualsWithComparerTail. Any mismatch ends the chain with
        /// false, so later fields are never read.
        /// </summary>
        internal static bool InstStateEqualsWithComparerPart3(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, IEqualityComparer comp, Unit unitVar)
        {
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride mineOverride = @this.btg;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride otherOverride = obj.btg;
            if (mineOverride.Equals(otherOverride, comp))
            {
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle mineAngle = @this.bth;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle otherAngle = obj.bth;
                if (mineAngle.Equals(otherAngle, comp))
                {
                    // bti, btj and btk are compared with ==, so two NaNs count as unequal in this
                    // chain.
                    if (@this.bti == obj.bti)
                    {
                        if (@this.btj == obj.btj)
                        {
                            if (@this.btk == obj.btk)
                            {
                                global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState minePressure = @this.btl;
                                global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState otherPressure = obj.btl;
                                if (minePressure.Equals(otherPressure, comp))
                                {
                                    if (@this.btm == obj.btm)
                                    {
                                        if (@this.btn == obj.btn)
                                        {
                                            // Passing null for the Unit argument is enough, since
                                            // the tail never reads it.
                                            return InstStateEqualsWithComparerTail(@this, obj, comp, null);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Second link of the comparer-taking equality chain, reached from
        /// InstStateEqualsWithComparerPart1. It covers bsy through btf and continues with
        /// InstStateEqualsWithComparerPart3 only when each of them matches.
        /// </summary>
        internal static bool InstStateEqualsWithComparerPart2(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, IEqualityComparer comp, Unit unitVar)
        {
            // The static string.Equals compares by value: two nulls are equal, and a null against
            // a non-null string is not.
            if (string.Equals(@this.bsy, obj.bsy))
            {
                if (@this.bsz == obj.bsz)
                {
                    if (@this.bta == obj.bta)
                    {
                        if (@this.btb == obj.btb)
                        {
                            if (@this.btc == obj.btc)
                            {
                                // The daemon map is compared structurally by the F# generic
                                // equality with comp, so two distinct map instances with the same
                                // entries match.
                                if (HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.btd, obj.btd))
                                {
                                    global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity mine = @this.bte;
                                    global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity other = obj.bte;
                                    // VaporSensitivity supplies its own comparer-aware Equals,
                                    // which is handed comp unchanged.
                                    if (mine.Equals(other, comp))
                                    {
                                        if (@this.btf == obj.btf)
                                        {
                                            // Only after btf matches does the chain move on to the
                                            // block starting at btg.
                                            return InstStateEqualsWithComparerPart3(@this, obj, comp, null);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Link of the comparer-taking equality chain that covers bsq through bsx. It compares bsq,
        /// bsr and bss with ==, the bools bst and bsu directly, bsv with its comparer-aware Equals,
        /// the bsw array through comp, and bsx as a string. On a full match it continues with
        /// InstStateEqualsWithComparerPart2.
        /// </summary>
        internal static bool InstStateEqualsWithComparerPart1(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, IEqualityComparer comp, Unit unitVar)
        {
            // Double fields here use ==, so 0.0 equals -0.0 but NaN never equals NaN.
            if (@this.bsq == obj.bsq)
            {
                if (@this.bsr == obj.bsr)
                {
                    if (@this.bss == obj.bss)
                    {
                        if (@this.bst == obj.bst)
                        {
                            if (@this.bsu == obj.bsu)
                            {
                                global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz mine = @this.bsv;
                                global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz other = obj.bsv;
                                // bsv's comparer-aware Equals is called with comp, so the chain's
                                // comparer reaches nested values too.
                                if (mine.Equals(other, comp))
                                {
                                    // The ControlClient arrays are compared element by element by
                                    // the F# generic equality, not by reference.
                                    if (HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.bsw, obj.bsw))
                                    {
                                        if (string.Equals(@this.bsx, obj.bsx))
                                        {
                                            // The string bsx is the last field in this block; a
                                            // match passes control to the block starting at bsy.
                                            return InstStateEqualsWithComparerPart2(@this, obj, comp, null);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Last link of the equality chain without a comparer, reached from InstStateEqualsPart6.
        /// Unlike the comparer chain, its double fields btq and btr count as equal when both are
        /// NaN. bts through btu are then compared directly, btv through the F# ER equality, and btw
        /// through its own Equals. Its result is the result of the whole chain.
        /// </summary>
        internal static bool InstStateEqualsTail(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, Unit unitVar)
        {
            double mine = @this.btq;
            double other = obj.btq;
            bool firstEqual;
            // Doubles match if == holds or if both are NaN. For example, NaN and NaN give false
            // for ==. Then mine != mine is true, and other != other is true, so the fields match.
            // 1.0 against NaN reaches the same branch only when mine is NaN, and gives false
            // there.
            if (mine == other)
            {
                firstEqual = true;
            }
            else if (mine != mine)
            {
                // Reached only when mine is NaN; the fields are equal only if other is NaN as
                // well.
                firstEqual = (other != other);
            }
            else
            {
                // Both values are ordinary numbers that differ, such as 1.0 and 2.0, so the chain
                // stops here.
                firstEqual = false;
            }
            if (firstEqual)
            {
                mine = @this.btr;
                other = obj.btr;
                bool secondEqual;
                if (mine == other)
                {
                    secondEqual = true;
                }
                else if (mine != mine)
                {
                    // Same NaN rule as for btq, applied to btr.
                    secondEqual = (other != other);
                }
                else
                {
                    secondEqual = false;
                }
                if (secondEqual)
                {
                    if (@this.bts == obj.bts)
                    {
                        if (@this.btt == obj.btt)
                        {
                            if (@this.btu == obj.btu)
                            {
                                // GenericEqualityERIntrinsic is the F# equality that treats NaN as
                                // equal to itself, which matches the rule used for the double
                                // fields in this chain.
                                if (HashCompare.GenericEqualityERIntrinsic(@this.btv, obj.btv))
                                {
                                    // btw is compared with its own Equals; this is the only place
                                    // in this chain that can return true.
                                    return @this.btw.Equals(obj.btw);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Link of the equality chain without a comparer that covers btl through btp. btl is
        /// compared with its own Equals and the bool btm directly. btn, bto and btp use the rule
        /// that two NaNs are equal. On a full match it continues with InstStateEqualsTail.
        /// </summary>
        internal static bool InstStateEqualsPart6(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, Unit unitVar)
        {
            if (@this.btl.Equals(obj.btl))
            {
                if (@this.btm == obj.btm)
                {
                    double mine = @this.btn;
                    double other = obj.btn;
                    bool firstEqual;
                    // Equal by ==, or both NaN. For instance, -0.0 and 0.0 pass by == and need no
                    // NaN check.
                    if (mine == other)
                    {
                        firstEqual = true;
                    }
                    else if (mine != mine)
                    {
                        // Reached only when btn on this side is NaN.
                        firstEqual = (other != other);
                    }
                    else
                    {
                        firstEqual = false;
                    }
                    if (firstEqual)
                    {
                        mine = @this.bto;
                        other = obj.bto;
                        bool secondEqual;
                        // The same double rule is repeated for bto.
                        if (mine == other)
                        {
                            secondEqual = true;
                        }
                        else if (mine != mine)
                        {
                            secondEqual = (other != other);
                        }
                        else
                        {
                            secondEqual = false;
                        }
                        if (secondEqual)
                        {
                            mine = @this.btp;
                            other = obj.btp;
                            bool thirdEqual;
                            // The same double rule is repeated for btp, the last double in this
                            // block.
                            if (mine == other)
                            {
                                thirdEqual = true;
                            }
                            else if (mine != mine)
                            {
                                thirdEqual = (other != other);
                            }
                            else
                            {
                                thirdEqual = false;
                            }
                            if (thirdEqual)
                            {
                                // Every field in this block matched, so the result comes from the
                                // tail starting at btq.
                                return InstStateEqualsTail(@this, obj, null);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Link of the equality chain without a comparer that covers btg through btk. btg and bth
        /// use their own Equals. bti, btj and btk use the NaN-aware double rule, and a full match
        /// continues with InstStateEqualsPart6.
        /// </summary>
        internal static bool InstStateEqualsPart5(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, Unit unitVar)
        {
            if (@this.btg.Equals(obj.btg))
            {
                if (@this.bth.Equals(obj.bth))
                {
                    double mine = @this.bti;
                    double other = obj.bti;
                    bool firstEqual;
                    // A double matches if == holds or if both values are NaN.
                    if (mine == other)
                    {
                        firstEqual = true;
                    }
                    else if (mine != mine)
                    {
                        // Reached only when bti on this side is NaN.
                        firstEqual = (other != other);
                    }
                    else
                    {
                        firstEqual = false;
                    }
                    if (firstEqual)
                    {
                        mine = @this.btj;
                        other = obj.btj;
                        bool secondEqual;
                        if (mine == other)
                        {
                            secondEqual = true;
                        }
                        else if (mine != mine)
                        {
                            // Reached only when btj on this side is NaN.
                            secondEqual = (other != other);
                        }
                        else
                        {
                            secondEqual = false;
                        }
                        if (secondEqual)
                        {
                            mine = @this.btk;
                            other = obj.btk;
                            bool thirdEqual;
                            if (mine == other)
                            {
                                thirdEqual = true;
                            }
                            else if (mine != mine)
                            {
                                // Reached only when btk on this side is NaN.
                                thirdEqual = (other != other);
                            }
                            else
                            {
                                thirdEqual = false;
                            }
                            if (thirdEqual)
                            {
                                // Control passes to the block starting at btl only after all three
                                // doubles match.
                                return InstStateEqualsPart6(@this, obj, null);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Link of the equality chain without a comparer that covers bsx through btf. It compares
        /// both strings by value, bsz through btc directly, the btd map with the F# ER equality,
        /// and bte with its Equals. If btf also matches, it continues with InstStateEqualsPart5.
        /// </summary>
        internal static bool InstStateEqualsPart4(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, Unit unitVar)
        {
            // The static string.Equals treats two nulls as equal and a null against a non-null
            // string as unequal.
            if (string.Equals(@this.bsx, obj.bsx))
            {
                if (string.Equals(@this.bsy, obj.bsy))
                {
                    if (@this.bsz == obj.bsz)
                    {
                        if (@this.bta == obj.bta)
                        {
                            if (@this.btb == obj.btb)
                            {
                                if (@this.btc == obj.btc)
                                {
                                    // The map is compared structurally with the ER equality, so
                                    // double values inside it follow the same NaN rule as this
                                    // chain.
                                    if (HashCompare.GenericEqualityERIntrinsic(@this.btd, obj.btd))
                                    {
                                        if (@this.bte.Equals(obj.bte))
                                        {
                                            if (@this.btf == obj.btf)
                                            {
                                                // Only a match on btf lets control move on to the
                                                // block starting at btg.
                                                return InstStateEqualsPart5(@this, obj, null);
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Link of the equality chain without a comparer that starts at bsr. bsr and bss use the
        /// NaN-aware double rule, bst and bsu are compared directly, bsv uses its own Equals, and
        /// the bsw array uses the F# ER equality. A full match continues with InstStateEqualsPart4.
        /// </summary>
        internal static bool InstStateEqualsPart3(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, Unit unitVar)
        {
            double mine = @this.bsr;
            double other = obj.bsr;
            bool firstEqual;
            if (mine == other)
            {
                firstEqual = true;
            }
            else if (mine != mine)
            {
                // Reached only when bsr on this side is NaN.
                firstEqual = (other != other);
            }
            else
            {
                firstEqual = false;
            }
            if (firstEqual)
            {
                mine = @this.bss;
                other = obj.bss;
                bool secondEqual;
                if (mine == other)
                {
                    secondEqual = true;
                }
                else if (mine != mine)
                {
                    // Reached only when bss on this side is NaN.
                    secondEqual = (other != other);
                }
                else
                {
                    secondEqual = false;
                }
                if (secondEqual)
                {
                    if (@this.bst == obj.bst)
                    {
                        if (@this.bsu == obj.bsu)
                        {
                            // bsv uses its own Equals, not the comparer-aware overload used by the
                            // other chain.
                            if (@this.bsv.Equals(obj.bsv))
                            {
                                // The ControlClient arrays are compared element by element by the
                                // F# ER equality.
                                if (HashCompare.GenericEqualityERIntrinsic(@this.bsw, obj.bsw))
                                {
                                    // Control moves on to the block starting at bsx.
                                    return InstStateEqualsPart4(@this, obj, null);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Link of the equality chain without a comparer that covers bse through bsl. It compares
        /// the bools directly, bsg with its Equals, bsh with the NaN-aware double rule, and the
        /// ints bsi to bsl with ==. When all of them match, it returns whatever bqb returns for the
        /// same pair.
        /// </summary>
        internal static bool InstStateEqualsPart1(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InstState obj, Unit unitVar)
        {
            if (@this.bse == obj.bse)
            {
                if (@this.bsf == obj.bsf)
                {
                    if (@this.bsg.Equals(obj.bsg))
                    {
                        double mine = @this.bsh;
                        double other = obj.bsh;
                        bool valueEqual;
                        // A double matches if == holds or if both values are NaN.
                        if (mine == other)
                        {
                            valueEqual = true;
                        }
                        else if (mine != mine)
                        {
                            // Reached only when bsh on this side is NaN; for example, both NaN
                            // gives true here.
                            valueEqual = (other != other);
                        }
                        else
                        {
                            valueEqual = false;
                        }
                        if (valueEqual)
                        {
                            // The four int fields are compared in the order bsi, bsj, bsk, bsl,
                            // and the first difference ends the chain.
                            if (@this.bsi == obj.bsi)
                            {
                                if (@this.bsj == obj.bsj)
                                {
                                    if (@this.bsk == obj.bsk)
                                    {
                                        if (@this.bsl == obj.bsl)
                                        {
                                            // bqb is passed null for the Unit argument, as every
                                            // call in these chains is.
                                            return bqb(@this, obj, null);
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Last link of the ordering without a caller-supplied comparer, reached from
        /// NeonComparePart3. It compares bur, bus, but and buu in that order and returns the first
        /// non-zero result. If all of them tie, it returns buu's comparison, which may be 0. Each
        /// step uses F#'s LanguagePrimitives.GenericComparer.
        /// </summary>
        internal static int NeonCompareTail(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon obj, Unit unitVar)
        {
            int result = 0;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double left = @this.bur;
            double right = obj.bur;
            // A double comparison takes -1 or 1 from < and >, and 0 from equality. Only when
            // neither holds and the values still differ, which happens when a NaN is involved, is
            // the F# generic comparison asked. For example, 2.0 against 5.0 gives -1 at once, and
            // 3.0 against 3.0 gives 0.
            result = ((left < right) ? (-1) : ((left > right) ? 1 : ((left != right) ? HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, left, right) : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            // The generic comparer is fetched again before each field, though it is the same
            // library value each time.
            genericComparer = LanguagePrimitives.GenericComparer;
            double leftNext = @this.bus;
            double rightNext = obj.bus;
            // The same double rule is applied to bus; a NaN on either side is settled by the
            // generic comparison.
            int result2 = (leftNext < rightNext) ? (-1) : ((leftNext > rightNext) ? 1 : ((leftNext != rightNext) ? HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, leftNext, rightNext) : 0));
            if (result2 < 0)
            {
                return result2;
            }
            if (result2 > 0)
            {
                return result2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            int leftCount = @this.but;
            int rightCount = obj.but;
            // Taking (a > b) minus (a < b) gives -1, 0 or 1 with no subtraction of the values
            // themselves, so extremes like int.MinValue against 1 cannot overflow. For example,
            // but values 3 and 7 give 0 - 1 = -1.
            result = ((((leftCount > rightCount) ? 1 : 0) - ((leftCount < rightCount) ? 1 : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState leftSwitch = @this.buu;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState rightSwitch = obj.buu;
            // The AlarmOutSwitchState comparison is returned as is, including 0 when the two
            // values are equal.
            return leftSwitch.CompareTo((object)rightSwitch, genericComparer);
        }

        /// <summary>
        /// Middle link of the ordering without a caller-supplied comparer, reached from
        /// NeonComparePart1 through bqf. It compares bun, buo, bup and buq through their own
        /// CompareTo with the generic comparer, returning the first non-zero result. On a full tie
        /// it continues with NeonCompareTail.
        /// </summary>
        internal static int NeonComparePart3(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon obj, Unit unitVar)
        {
            int result = 0;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig leftConfig = @this.bun;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig rightConfig = obj.bun;
            // DaemonConfig is passed as object to the comparer-taking CompareTo, so the comparer
            // reaches its nested fields.
            result = leftConfig.CompareTo((object)rightConfig, genericComparer);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity leftSensitivity = @this.buo;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity rightSensitivity = obj.buo;
            // result2 is a separate variable only for this step; it follows the same rule: a
            // negative or positive value ends the comparison.
            int result2 = leftSensitivity.CompareTo((object)rightSensitivity, genericComparer);
            if (result2 < 0)
            {
                return result2;
            }
            if (result2 > 0)
            {
                return result2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride leftOverride = @this.bup;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride rightOverride = obj.bup;
            result = leftOverride.CompareTo((object)rightOverride, genericComparer);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle leftAngle = @this.buq;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle rightAngle = obj.buq;
            // buq is the last field in this block; a non-zero result here decides the order.
            result2 = leftAngle.CompareTo((object)rightAngle, genericComparer);
            if (result2 < 0)
            {
                return result2;
            }
            if (result2 > 0)
            {
                return result2;
            }
            // All four fields tied, so the order is decided by bur onward.
            return NeonCompareTail(@this, obj, null);
        }

        /// <summary>
        /// First shown link of the ordering without a caller-supplied comparer. It compares bug,
        /// then buh, then bui, and returns the first non-zero result. On a tie it returns whatever
        /// bqf gives for the same pair.
        /// </summary>
        internal static int NeonComparePart1(global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon obj, Unit unitVar)
        {
            int result = 0;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            bool leftFlag = @this.bug;
            bool rightFlag = obj.bug;
            // Bools order false before true: true against false gives 1 - 0 = 1, false against
            // true gives -1, and equal flags give 0.
            result = (((leftFlag ? 1 : 0) - (rightFlag ? 1 : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState leftState = @this.buh;
            global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState rightState = obj.buh;
            // AutoAttenuationState is compared through its own CompareTo with the generic
            // comparer.
            result = leftState.CompareTo((object)rightState, genericComparer);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            double left = @this.bui;
            double right = obj.bui;
            // Same double rule as elsewhere: < and > settle ordinary values, and the generic
            // comparison settles the case where a NaN makes both false while the values still
            // differ.
            result = ((left < right) ? (-1) : ((left > right) ? 1 : ((left != right) ? HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, left, right) : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            // bqf is passed the same pair and null for the Unit argument.
            return bqf(@this, obj, null);
        }

        /// <summary>
        /// Last link of the ordering that uses a caller-supplied comparer, reached from
        /// NeonCompareWithComparerPart3. It matches NeonCompareTail field for field, bur, bus, but
        /// and buu, but passes comp instead of the generic comparer. The first non-zero result
        /// wins.
        /// </summary>
        internal static int NeonCompareWithComparerTail(IComparer comp, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon objTemp, Unit unitVar)
        {
            int result = 0;
            double left = @this.bur;
            double right = objTemp.bur;
            // comp decides only the NaN case; ordinary doubles are still settled by < and >
            // without it.
            result = ((left < right) ? (-1) : ((left > right) ? 1 : ((left != right) ? HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right) : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            double leftNext = @this.bus;
            double rightNext = objTemp.bus;
            // bus follows the same rule, and the result variable is reused.
            result = ((leftNext < rightNext) ? (-1) : ((leftNext > rightNext) ? 1 : ((leftNext != rightNext) ? HashCompare.GenericComparisonWithComparerIntrinsic(comp, leftNext, rightNext) : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            int leftCount = @this.but;
            int rightCount = objTemp.but;
            // The int comparison yields -1, 0 or 1 without subtracting the values, so it cannot
            // overflow.
            result = ((((leftCount > rightCount) ? 1 : 0) - ((leftCount < rightCount) ? 1 : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState leftSwitch = @this.buu;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState rightSwitch = objTemp.buu;
            // buu's comparison with comp is the final answer when every earlier field ties.
            return leftSwitch.CompareTo((object)rightSwitch, comp);
        }

        /// <summary>
        /// Middle link of the ordering that uses a caller-supplied comparer. It compares bun, buo,
        /// bup and buq through each type's CompareTo with comp, and returns the first non-zero
        /// result. On a full tie it continues with NeonCompareWithComparerTail.
        /// </summary>
        internal static int NeonCompareWithComparerPart3(IComparer comp, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon objTemp, Unit unitVar)
        {
            int result = 0;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig leftConfig = @this.bun;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig rightConfig = objTemp.bun;
            // comp is handed down to DaemonConfig, so nested comparisons use the same comparer.
            result = leftConfig.CompareTo((object)rightConfig, comp);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity leftSensitivity = @this.buo;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity rightSensitivity = objTemp.buo;
            int result2 = leftSensitivity.CompareTo((object)rightSensitivity, comp);
            if (result2 < 0)
            {
                return result2;
            }
            if (result2 > 0)
            {
                return result2;
            }
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride leftOverride = @this.bup;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride rightOverride = objTemp.bup;
            result = leftOverride.CompareTo((object)rightOverride, comp);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle leftAngle = @this.buq;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle rightAngle = objTemp.buq;
            // buq is the last field in this block; a tie moves the comparison on to bur.
            result2 = leftAngle.CompareTo((object)rightAngle, comp);
            if (result2 < 0)
            {
                return result2;
            }
            if (result2 > 0)
            {
                return result2;
            }
            // All four fields tied, so bur onward decides the order.
            return NeonCompareWithComparerTail(comp, @this, objTemp, null);
        }

        /// <summary>
        /// First shown link of the ordering that uses a caller-supplied comparer. It compares bug,
        /// buh and bui, returns the first non-zero result, and on a tie returns whatever bqm gives.
        /// Unlike NeonComparePart1, comp is passed to every nested comparison.
        /// </summary>
        internal static int NeonCompareWithComparerPart1(IComparer comp, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon @this, global::TORRETO.DynamoCore.Instrument.Info.ZetaStarDef.InternalStateNeon objTemp, Unit unitVar)
        {
            int result = 0;
            bool leftFlag = @this.bug;
            bool rightFlag = objTemp.bug;
            // The bool rule is the same as in NeonComparePart1: true orders after false, and equal
            // flags give 0.
            result = (((leftFlag ? 1 : 0) - (rightFlag ? 1 : 0)));
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState leftState = @this.buh;
            global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState rightState = objTemp.buh;
            // AutoAttenuationState receives comp for its own comparison.
            result = leftState.CompareTo((object)rightState, comp);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }
            double left = @this.bui;
            double right = objTemp.bui;
            // comp is used only when a NaN leaves both < and > false while the values still
            // differ.
            int result2 = (left < right) ? (-1) : ((left > right) ? 1 : ((left != right) ? HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right) : 0));
            if (result2 < 0)
            {
                return result2;
            }
            if (result2 > 0)
            {
                return result2;
            }
            // bqm receives comp and the same pair, with null for the Unit argument.
            return bqm(comp, @this, objTemp, null);
        }
    }
}
