using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using PlateTypes;

namespace TORRETO.DynamoCore.Instrument.Info;

internal static partial class WPRDef
{
  /// <summary>
  /// Hash for InstState over every field, folded from blr down to bkl. Each step is num =
  /// -1640531527 + (h + (num &lt;&lt; 6)) + (num &gt;&gt; 2), so the result depends on field order.
  /// Reordering these lines changes every hash value.
  /// </summary>
  internal static int biz(IEqualityComparer comp, InstState @this, Unit unitVar_) {
    // Arithmetic here wraps on overflow under C#'s default unchecked context, which is expected
    // for hash mixing. Example: with num = 0 and a field hash h, the first step gives -1640531527
    // + h.
    int num = 0;
    num = (-1640531527 + (@this.blr.GetHashCode(comp) + (num << 6)) + (num >> 2));
    // Booleans contribute 1 or 0. With num = 0 before this line, true would give -1640531527 + 1.
    num = (-1640531527 + ((@this.blq ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.blp.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.blo.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bln.GetHashCode(comp) + (num << 6)) + (num >> 2));
    // Map and array fields go through the F# generic hasher with comp, so their contents are
    // hashed, not their references.
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>>(comp, @this.blm) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bll ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.blk ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.blj + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bli ? 1 : 0) + (num << 6)) + (num >> 2));
    // A null string hashes as 0 so that a null field does not throw. This matches string.Equals in
    // the equality checks, which treats two nulls as equal.
    num = (-1640531527 + ((@this.blh == null ? 0 : @this.blh.GetHashCode()) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.blg == null ? 0 : @this.blg.GetHashCode()) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, @this.blf) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.ble ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bld ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.blc.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.blb) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bla) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bkz) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bky) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bkx ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bkw) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bkv) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bku + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bkt + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bks + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bkr + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bkq) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bkp.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bko ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bkn ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bkm) + (num << 6)) + (num >> 2));
    // The last field is folded into the return value directly, not stored in num.
    return -1640531527 + ((@this.bkl ? 1 : 0) + (num << 6)) + (num >> 2);
  }

  /// <summary>
  /// Second half of the comparer-based InstState equality, called from bjb once blc through blj
  /// match. The checks stop at the first field that differs.
  /// </summary>
  internal static bool bja(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this.blk == obj.blk) {
      if (@this.bll == obj.bll) {
        // Map equality uses comp, so the DaemonConfig values are compared with the same comparer
        // as the outer call.
        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>>(comp, @this.blm, obj.blm)) {
          AutoAttenuationOverride autoAttenuationOverride = @this.bln;
          AutoAttenuationOverride autoAttenuationOverride2 = obj.bln;
          if (autoAttenuationOverride.Equals(autoAttenuationOverride2, comp)) {
            WellCount wellCount = @this.blo;
            WellCount wellCount2 = obj.blo;
            if (wellCount.Equals(wellCount2, comp)) {
              WellPosition wellPosition = @this.blp;
              WellPosition wellPosition2 = obj.blp;
              if (wellPosition.Equals(wellPosition2, comp)) {
                if (@this.blq == obj.blq) {
                  wellPosition = @this.blr;
                  wellPosition2 = obj.blr;
                  return wellPosition.Equals(wellPosition2, comp);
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
  /// Comparer-based InstState equality for blc through blj; it hands off to bja for the remaining
  /// fields. Doubles in this path are compared with ==, so a NaN field never equals itself here,
  /// unlike in the ER path of bjf and bje.
  /// </summary>
  internal static bool bjb(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar_) {
    MotorDoorState motorDoorState = @this.blc;
    MotorDoorState motorDoorState2 = obj.blc;
    if (motorDoorState.Equals(motorDoorState2, comp)) {
      if (@this.bld == obj.bld) {
        if (@this.ble == obj.ble) {
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, @this.blf, obj.blf)) {
            // string.Equals is ordinal and null-tolerant: two nulls are equal, and null does not
            // equal any non-null string.
            if (string.Equals(@this.blg, obj.blg)) {
              if (string.Equals(@this.blh, obj.blh)) {
                if (@this.bli == obj.bli) {
                  if (@this.blj == obj.blj) {
                    return bja(@this, obj, comp, null);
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
  /// Comparer-based equality over bkl through bks, then bjc for the rest. The doubles bkm and bkq
  /// are compared with ==, so NaN makes this return false.
  /// </summary>
  internal static bool bjd(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this.bkl == obj.bkl) {
      if (@this.bkm == obj.bkm) {
        if (@this.bkn == obj.bkn) {
          if (@this.bko == obj.bko) {
            AutoAttenuationState autoAttenuationState = @this.bkp;
            AutoAttenuationState autoAttenuationState2 = obj.bkp;
            if (autoAttenuationState.Equals(autoAttenuationState2, comp)) {
              if (@this.bkq == obj.bkq) {
                if (@this.bkr == obj.bkr) {
                  if (@this.bks == obj.bks) {
                    return bjc(@this, obj, comp, null);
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
  /// Second half of the ER equality for InstState, reached from bjf. Map equality here uses ER
  /// semantics, so NaN values nested inside the configs compare equal.
  /// </summary>
  internal static bool bje(InstState @this, InstState obj, Unit unitVar_) {
    if (@this.bli == obj.bli) {
      if (@this.blj == obj.blj) {
        if (@this.blk == obj.blk) {
          if (@this.bll == obj.bll) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>>(@this.blm, obj.blm)) {
              if (@this.bln.Equals(obj.bln)) {
                if (@this.blo.Equals(obj.blo)) {
                  if (@this.blp.Equals(obj.blp)) {
                    if (@this.blq == obj.blq) {
                      return @this.blr.Equals(obj.blr);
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
  /// ER (structural) equality for InstState. Doubles count as equal when both are NaN, which keeps
  /// Equals consistent with the hash for dictionary keys.
  /// </summary>
  internal static bool bjf(InstState @this, InstState obj, Unit unitVar_) {
    double num = @this.bla;
    double num2 = obj.bla;
    bool num3;
    if (num == num2) {
      num3 = true;
    }
    else if (num != num) {
      num3 = (num2 != num2);
    }
    else {
      num3 = false;
    }
    if (num3) {
      num = @this.blb;
      num2 = obj.blb;
      bool num4;
      if (num == num2) {
        num4 = true;
      }
      else if (num != num) {
        num4 = (num2 != num2);
      }
      else {
        num4 = false;
      }
      if (num4) {
        // The remaining fields are only checked after both doubles match. bje is last because it
        // holds the map comparison, which is the most expensive.
        if (@this.blc.Equals(obj.blc)) {
          if (@this.bld == obj.bld) {
            if (@this.ble == obj.ble) {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(@this.blf, obj.blf)) {
                if (string.Equals(@this.blg, obj.blg)) {
                  if (string.Equals(@this.blh, obj.blh)) {
                    return bje(@this, obj, null);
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
  /// ER equality over bkn through bku, then bjg. bkq uses the NaN-equals-NaN rule.
  /// </summary>
  internal static bool bjh(InstState @this, InstState obj, Unit unitVar_) {
    if (@this.bkn == obj.bkn) {
      if (@this.bko == obj.bko) {
        if (@this.bkp.Equals(obj.bkp)) {
          double num = @this.bkq;
          double num2 = obj.bkq;
          bool num3;
          if (num == num2) {
            num3 = true;
          }
          else if (num != num) {
            num3 = (num2 != num2);
          }
          else {
            num3 = false;
          }
          if (num3) {
            if (@this.bkr == obj.bkr) {
              if (@this.bks == obj.bks) {
                if (@this.bkt == obj.bkt) {
                  if (@this.bku == obj.bku) {
                    return bjg(@this, obj, null);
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
  /// Tail of a comparison for InternalStateControl. A positive n from earlier fields is returned
  /// unchanged. Otherwise the comparison continues with blz, bma, bmb and bmc in that order.
  /// </summary>
  internal static int bji(InternalStateControl @this, InternalStateControl obj, int n, Unit unitVar_) {
    if (n > 0) {
      return n;
    }
    int num;
    // Each field is compared with the F# generic comparer, not a caller-supplied comparer.
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    DaemonConfig daemonConfig = @this.blz;
    DaemonConfig daemonConfig2 = obj.blz;
    num = daemonConfig.CompareTo(daemonConfig2, genericComparer);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num3;
    AutoAttenuationOverride autoAttenuationOverride = @this.bma;
    AutoAttenuationOverride autoAttenuationOverride2 = obj.bma;
    num3 = autoAttenuationOverride.CompareTo(autoAttenuationOverride2, genericComparer);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num5;
    bool blb = @this.bmb;
    bool blb2 = obj.bmb;
    // Booleans order false before true. Example: true vs false gives 1 - 0 = 1, and false vs true
    // gives -1.
    num5 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    if (num5 < 0) {
      return num5;
    }
    if (num5 > 0) {
      return num5;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    blb = @this.bmc;
    blb2 = obj.bmc;
    return (blb ? 1 : 0) - (blb2 ? 1 : 0);
  }

  /// <summary>
  /// Comparer-based ordering over bly, blz, bma, bmb and bmc. The first nonzero field result
  /// decides the order.
  /// </summary>
  internal static int bjl(IComparer comp, InternalStateControl @this, InternalStateControl objTemp, Unit unitVar_) {
    int num;
    AutoAttenuationConfig autoAttenuationConfig = @this.bly;
    AutoAttenuationConfig autoAttenuationConfig2 = objTemp.bly;
    num = autoAttenuationConfig.CompareTo(autoAttenuationConfig2, comp);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    int num3;
    DaemonConfig daemonConfig = @this.blz;
    DaemonConfig daemonConfig2 = objTemp.blz;
    num3 = daemonConfig.CompareTo(daemonConfig2, comp);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    int num5;
    AutoAttenuationOverride autoAttenuationOverride = @this.bma;
    AutoAttenuationOverride autoAttenuationOverride2 = objTemp.bma;
    num5 = autoAttenuationOverride.CompareTo(autoAttenuationOverride2, comp);
    if (num5 < 0) {
      return num5;
    }
    if (num5 > 0) {
      return num5;
    }
    int num7;
    bool blb = @this.bmb;
    bool blb2 = objTemp.bmb;
    num7 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    if (num7 < 0) {
      return num7;
    }
    if (num7 > 0) {
      return num7;
    }
    blb = @this.bmc;
    blb2 = objTemp.bmc;
    return (blb ? 1 : 0) - (blb2 ? 1 : 0);
  }

  /// <summary>
  /// Comparer-based ordering that starts with bls, blt, blu and blv. bjm then finishes the
  /// comparison, receiving blv's result as n.
  /// </summary>
  internal static int bjn(IComparer comp, InternalStateControl @this, InternalStateControl objTemp, Unit unitVar_) {
    int num;
    AutoAttenuationState autoAttenuationState = @this.bls;
    AutoAttenuationState autoAttenuationState2 = objTemp.bls;
    num = autoAttenuationState.CompareTo(autoAttenuationState2, comp);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    int num3;
    double blt = @this.blt;
    double objb = objTemp.blt;
    int num2;
    // The <, > and == tests decide every ordinary double. Only NaN reaches the generic comparer in
    // the else branch, which gives NaN a defined position instead of leaving the pair unordered.
    if (blt < objb) {
      num2 = -1;
    }
    else if (blt > objb) {
      num2 = 1;
    }
    else if (blt == objb) {
      num2 = 0;
    }
    else {
      num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, blt, objb);
    }
    num3 = num2;
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    int num6;
    bool blb = @this.blu;
    bool blb2 = objTemp.blu;
    num6 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    if (num6 < 0) {
      return num6;
    }
    if (num6 > 0) {
      return num6;
    }
    blb = @this.blv;
    blb2 = objTemp.blv;
    int num5;
    num5 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    // A negative blv result is returned here. A zero or positive result is passed to bjm as n.
    if (num5 < 0) {
      return num5;
    }
    return bjm(comp, @this, objTemp, num5, null);
  }

  /// <summary>
  /// Hash for InternalStateControl, folded from bmc back to bls with the same mixing step as biz.
  /// </summary>
  internal static int bjo(IEqualityComparer comp, InternalStateControl @this, Unit unitVar_) {
    int num = 0;
    num = (-1640531527 + ((@this.bmc ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bmb ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bma.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.blz.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bly.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.blx) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.blw) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.blv ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.blu ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.blt) + (num << 6)) + (num >> 2));
    return -1640531527 + (@this.bls.GetHashCode(comp) + (num << 6)) + (num >> 2);
  }

  /// <summary>
  /// Comparer-based equality for InternalStateControl. blw and blx are compared with ==, so NaN
  /// makes this return false.
  /// </summary>
  internal static bool bjp(InternalStateControl @this, InternalStateControl obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this.blv == obj.blv) {
      if (@this.blw == obj.blw) {
        if (@this.blx == obj.blx) {
          AutoAttenuationConfig autoAttenuationConfig = @this.bly;
          AutoAttenuationConfig autoAttenuationConfig2 = obj.bly;
          if (autoAttenuationConfig.Equals(autoAttenuationConfig2, comp)) {
            DaemonConfig daemonConfig = @this.blz;
            DaemonConfig daemonConfig2 = obj.blz;
            if (daemonConfig.Equals(daemonConfig2, comp)) {
              AutoAttenuationOverride autoAttenuationOverride = @this.bma;
              AutoAttenuationOverride autoAttenuationOverride2 = obj.bma;
              if (autoAttenuationOverride.Equals(autoAttenuationOverride2, comp)) {
                if (@this.bmb == obj.bmb) {
                  return @this.bmc == obj.bmc;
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
  /// ER equality for InternalStateControl. blw and blx count as equal when both are NaN.
  /// </summary>
  internal static bool bjq(InternalStateControl @this, InternalStateControl obj, Unit unitVar_) {
    double num = @this.blw;
    double num2 = obj.blw;
    bool num3;
    if (num == num2) {
      num3 = true;
    }
    else if (num != num) {
      num3 = (num2 != num2);
    }
    else {
      num3 = false;
    }
    if (num3) {
      num = @this.blx;
      num2 = obj.blx;
      bool num4;
      if (num == num2) {
        num4 = true;
      }
      else if (num != num) {
        num4 = (num2 != num2);
      }
      else {
        num4 = false;
      }
      if (num4) {
        if (@this.bly.Equals(obj.bly)) {
          if (@this.blz.Equals(obj.blz)) {
            if (@this.bma.Equals(obj.bma)) {
              if (@this.bmb == obj.bmb) {
                return @this.bmc == obj.bmc;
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
  /// Ordering tail for InternalStatePR over bml, bmm, bmn and bmo, using the F# generic comparer.
  /// </summary>
  internal static int bjr(InternalStatePR @this, InternalStatePR obj, Unit unitVar_) {
    int num;
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    double bml = @this.bml;
    double objl = obj.bml;
    int num2;
    if (bml < objl) {
      num2 = -1;
    }
    else if (bml > objl) {
      num2 = 1;
    }
    else if (bml == objl) {
      num2 = 0;
    }
    else {
      // Reached only when at least one side is NaN.
      num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, bml, objl);
    }
    num = num2;
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num4;
    bool bmm = @this.bmm;
    bool bmm2 = obj.bmm;
    num4 = (bmm ? 1 : 0) - (bmm2 ? 1 : 0);
    if (num4 < 0) {
      return num4;
    }
    if (num4 > 0) {
      return num4;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num6;
    NetworkConfig bmn = @this.bmn;
    NetworkConfig bmn2 = obj.bmn;
    num6 = bmn.CompareTo(bmn2, genericComparer);
    if (num6 < 0) {
      return num6;
    }
    if (num6 > 0) {
      return num6;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    MotorDoorState bmo = @this.bmo;
    MotorDoorState bmo2 = obj.bmo;
    return bmo.CompareTo(bmo2, genericComparer);
  }

  /// <summary>
  /// Ordering head for InternalStatePR over bmf, bmg and bmh. bjs then decides ties.
  /// </summary>
  internal static int bjt(InternalStatePR @this, InternalStatePR obj, Unit unitVar_) {
    int num;
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    DaemonConfig bmf = @this.bmf;
    DaemonConfig bmf2 = obj.bmf;
    num = bmf.CompareTo(bmf2, genericComparer);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num3;
    WellPosition bmg = @this.bmg;
    WellPosition bmg2 = obj.bmg;
    num3 = bmg.CompareTo(bmg2, genericComparer);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num5;
    double bmh = @this.bmh;
    double bmh2 = obj.bmh;
    int num4;
    if (bmh < bmh2) {
      num4 = -1;
    }
    else if (bmh > bmh2) {
      num4 = 1;
    }
    else if (bmh == bmh2) {
      num4 = 0;
    }
    else {
      num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, bmh, bmh2);
    }
    num5 = num4;
    if (num5 < 0) {
      return num5;
    }
    if (num5 > 0) {
      return num5;
    }
    return bjs(@this, obj, null);
  }

  /// <summary>
  /// Same field order as bjr, but it uses the caller's comparer throughout.
  /// </summary>
  internal static int bju(IComparer comp, InternalStatePR @this, InternalStatePR objTemp, Unit unitVar_) {
    int num;
    double bml = @this.bml;
    double bml2 = objTemp.bml;
    int num2;
    if (bml < bml2) {
      num2 = -1;
    }
    else if (bml > bml2) {
      num2 = 1;
    }
    else if (bml == bml2) {
      num2 = 0;
    }
    else {
      num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, bml, bml2);
    }
    num = num2;
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    int num4;
    bool bmm = @this.bmm;
    bool bmm2 = objTemp.bmm;
    num4 = (bmm ? 1 : 0) - (bmm2 ? 1 : 0);
    if (num4 < 0) {
      return num4;
    }
    if (num4 > 0) {
      return num4;
    }
    int num6;
    NetworkConfig bmn = @this.bmn;
    NetworkConfig bmn2 = objTemp.bmn;
    num6 = bmn.CompareTo(bmn2, comp);
    if (num6 < 0) {
      return num6;
    }
    if (num6 > 0) {
      return num6;
    }
    MotorDoorState bmo = @this.bmo;
    MotorDoorState bmo2 = objTemp.bmo;
    return bmo.CompareTo(bmo2, comp);
  }

  /// <summary>
  /// Same field order as bjt, but it uses the caller's comparer throughout. bjv then decides ties.
  /// </summary>
  internal static int bjw(IComparer comp, InternalStatePR @this, InternalStatePR objTemp, Unit unitVar_) {
    int num;
    DaemonConfig bmf = @this.bmf;
    DaemonConfig bmf2 = objTemp.bmf;
    num = bmf.CompareTo(bmf2, comp);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    int num3;
    WellPosition bmg = @this.bmg;
    WellPosition bmg2 = objTemp.bmg;
    num3 = bmg.CompareTo(bmg2, comp);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    int num5;
    double bmh = @this.bmh;
    double bmh2 = objTemp.bmh;
    int num4;
    if (bmh < bmh2) {
      num4 = -1;
    }
    else if (bmh > bmh2) {
      num4 = 1;
    }
    else if (bmh == bmh2) {
      num4 = 0;
    }
    else {
      num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, bmh, bmh2);
    }
    num5 = num4;
    if (num5 < 0) {
      return num5;
    }
    if (num5 > 0) {
      return num5;
    }
    return bjv(comp, @this, objTemp, null);
  }

  /// <summary>
  /// Hash for InternalStatePR, folded from bmo back to bmd.
  /// </summary>
  internal static int bjx(IEqualityComparer comp, InternalStatePR @this, Unit unitVar_) {
    int num = 0;
    num = (-1640531527 + (@this.bmo.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bmn.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.bmm ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bml) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bmk) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bmj.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bmi) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.bmh) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bmg.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bmf.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.bme.GetHashCode(comp) + (num << 6)) + (num >> 2));
    return -1640531527 + (@this.bmd.GetHashCode(comp) + (num << 6)) + (num >> 2);
  }

  /// <summary>
  /// Comparer-based equality for InternalStatePR from bmh onward. The doubles are compared with ==,
  /// so NaN makes this return false.
  /// </summary>
  internal static bool bjy(InternalStatePR @this, InternalStatePR obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this.bmh == obj.bmh) {
      if (@this.bmi == obj.bmi) {
        TempCtrlInfo tempCtrlInfo = @this.bmj;
        TempCtrlInfo tempCtrlInfo2 = obj.bmj;
        if (tempCtrlInfo.Equals(tempCtrlInfo2, comp)) {
          if (@this.bmk == obj.bmk) {
            if (@this.bml == obj.bml) {
              if (@this.bmm == obj.bmm) {
                NetworkConfig networkConfig = @this.bmn;
                NetworkConfig networkConfig2 = obj.bmn;
                if (networkConfig.Equals(networkConfig2, comp)) {
                  MotorDoorState motorDoorState = @this.bmo;
                  MotorDoorState motorDoorState2 = obj.bmo;
                  return motorDoorState.Equals(motorDoorState2, comp);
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
}
