/*
 * Hashing, equality and ordering helpers for three state records: InstState, InternalStateControl
 * and InternalStatePR. The hash methods fold each field into one int with the same shift-and-add
 * step, so the order in which fields are mixed is part of the result. Equality and ordering are
 * split into chained pieces: one method tests a group of fields and, only when all match or tie,
 * returns whatever the next method gives. Methods taking an IEqualityComparer or IComparer pass it
 * into nested field calls; the others use default Equals or LanguagePrimitives.GenericComparer.
 * The trailing Unit parameter is never read, and the calls shown pass null.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using static TORRETO.DynamoCore.Instrument.PlateTypes;

namespace TORRETO.DynamoCore.Instrument.Info;

internal static partial class WPRDef
{
  /// <summary>
  /// Hashes the InstState fields listed below into one int, with comp used for the nested record
  /// values, the configuration map, the client array and the doubles. The equality chain starting
  /// at bjb compares fields of the same state, so any field added to that chain also belongs here;
  /// otherwise two equal states could hash differently.
  /// </summary>
  internal static int biz(IEqualityComparer comp, InstState @this, Unit unitVar_) {
    int num = 0;
    // Each step is constant + fieldHash + (num << 6) + (num >> 2). Starting from num = 0, a first
    // field hash of 5 gives -1640531527 + 5 = -1640531522. The next step shifts that value left 6
    // and arithmetically right 2 before adding the next field, so swapping two lines changes every
    // later value.
    num = (-1640531527 + (@this._cameraPosition.GetHashCode(comp) + (num << 6)) + (num >> 2));
    // Booleans add 1 or 0 directly instead of calling a hash method.
    num = (-1640531527 + ((@this._stageMoving ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._wellPosition.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._wellCount.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._aaOverride.GetHashCode(comp) + (num << 6)) + (num >> 2));
    // The map is hashed by F#'s generic structural hashing with comp, so two maps with equal
    // contents give the same value even when they are different objects.
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>>(comp, @this._configurations) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._usbExportEnabled ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._collectionEnabled ? 1 : 0) + (num << 6)) + (num >> 2));
    // _port is an int and is mixed in as its own value, so port 80 adds 80 before the shifts.
    num = (-1640531527 + (@this._port + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._dhcpEnabled ? 1 : 0) + (num << 6)) + (num >> 2));
    // A null string contributes 0 instead of throwing. The string's own GetHashCode is used here,
    // not comp.
    num = (-1640531527 + ((@this._subnetMask == null ? 0 : @this._subnetMask.GetHashCode()) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._ipAddress == null ? 0 : @this._ipAddress.GetHashCode()) + (num << 6)) + (num >> 2));
    // The ControlClient array is hashed structurally by F# generic hashing, not by reference, so
    // equal contents give equal hashes.
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, @this._controlClients) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._powerButtonReleased ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._doorClosed ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._motorDoorState.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._integrationTime) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._lockRange) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._maximumTemperature) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._minimumTemperature) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._temperatureLocked ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._rampRate) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._temperatureTarget) + (num << 6)) + (num >> 2));
    // The upper and lower thresholds and targets are ints and, like _port, are added as their raw
    // values.
    num = (-1640531527 + (@this._upperThreshold + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._upperTarget + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._lowerThreshold + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._lowerTarget + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._attenuationLevel) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this._autoAttenuationState.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._constantCurrentMode ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this._laserDitherEnabled ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._laserPower) + (num << 6)) + (num >> 2));
    // The last field is folded in by the return expression instead of a final assignment.
    return -1640531527 + ((@this._laserEnabled ? 1 : 0) + (num << 6)) + (num >> 2);
  }

  /// <summary>
  /// Second half of the comparer-based InstState equality, reached from bjb only after the door,
  /// client and network fields match. It checks the two export and collection flags, the
  /// configuration map, the override, the well count, the well position, stageMoving and
  /// cameraPosition, and returns false at the first mismatch. The boolean flags are tested first,
  /// so a state that differs in either flag returns before the map is walked.
  /// </summary>
  internal static bool bja(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this._collectionEnabled == obj._collectionEnabled) {
      if (@this._usbExportEnabled == obj._usbExportEnabled) {
        // The map comparison uses F# generic equality with comp, so nested values are compared
        // under the same comparer as the rest of the record.
        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>>(comp, @this._configurations, obj._configurations)) {
          AutoAttenuationOverride autoAttenuationOverride = @this._aaOverride;
          AutoAttenuationOverride autoAttenuationOverride2 = obj._aaOverride;
          if (autoAttenuationOverride.Equals(autoAttenuationOverride2, comp)) {
            WellCount wellCount = @this._wellCount;
            WellCount wellCount2 = obj._wellCount;
            if (wellCount.Equals(wellCount2, comp)) {
              WellPosition wellPosition = @this._wellPosition;
              WellPosition wellPosition2 = obj._wellPosition;
              if (wellPosition.Equals(wellPosition2, comp)) {
                if (@this._stageMoving == obj._stageMoving) {
                  // The WellPosition locals are reused for _cameraPosition because it has the same
                  // type as _wellPosition.
                  wellPosition = @this._cameraPosition;
                  wellPosition2 = obj._cameraPosition;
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
  /// Comparer-based InstState equality for the motor door, door, power button, control clients, IP
  /// address, subnet mask, DHCP flag and port. Only when all of these match does it return bja's
  /// answer, so the two methods together act as one long left-to-right comparison.
  /// </summary>
  internal static bool bjb(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar_) {
    MotorDoorState motorDoorState = @this._motorDoorState;
    MotorDoorState motorDoorState2 = obj._motorDoorState;
    if (motorDoorState.Equals(motorDoorState2, comp)) {
      if (@this._doorClosed == obj._doorClosed) {
        if (@this._powerButtonReleased == obj._powerButtonReleased) {
          // The ControlClient arrays are compared element by element through F# generic equality
          // with comp, so arrays of different length or order are unequal.
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, @this._controlClients, obj._controlClients)) {
            // Static string.Equals compares ordinally: two nulls are equal, and null against any
            // string, including "", is not.
            if (string.Equals(@this._ipAddress, obj._ipAddress)) {
              if (string.Equals(@this._subnetMask, obj._subnetMask)) {
                if (@this._dhcpEnabled == obj._dhcpEnabled) {
                  if (@this._port == obj._port) {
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
  /// Compares the laser and attenuation fields and then returns bjc's answer. Doubles here use
  /// plain ==, so two states that both hold NaN in _laserPower or _attenuationLevel are reported
  /// unequal. bjf and bjh follow a different rule.
  /// </summary>
  internal static bool bjd(InstState @this, InstState obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this._laserEnabled == obj._laserEnabled) {
      if (@this._laserPower == obj._laserPower) {
        if (@this._laserDitherEnabled == obj._laserDitherEnabled) {
          if (@this._constantCurrentMode == obj._constantCurrentMode) {
            AutoAttenuationState autoAttenuationState = @this._autoAttenuationState;
            AutoAttenuationState autoAttenuationState2 = obj._autoAttenuationState;
            if (autoAttenuationState.Equals(autoAttenuationState2, comp)) {
              // Example: both _attenuationLevel values are NaN, so NaN == NaN is false and the
              // method returns false.
              if (@this._attenuationLevel == obj._attenuationLevel) {
                if (@this._lowerTarget == obj._lowerTarget) {
                  if (@this._lowerThreshold == obj._lowerThreshold) {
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
  /// Default-equality counterpart of bja, with no comparer. It also opens with _dhcpEnabled and
  /// _port, which bjb checks in its own chain. Record fields use their plain Equals overloads.
  /// </summary>
  internal static bool bje(InstState @this, InstState obj, Unit unitVar_) {
    if (@this._dhcpEnabled == obj._dhcpEnabled) {
      if (@this._port == obj._port) {
        if (@this._collectionEnabled == obj._collectionEnabled) {
          if (@this._usbExportEnabled == obj._usbExportEnabled) {
            // The map uses F#'s equivalence-relation mode of generic equality, in which NaN floats
            // compare equal to themselves, unlike the comparer path in bja.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>>(@this._configurations, obj._configurations)) {
              if (@this._aaOverride.Equals(obj._aaOverride)) {
                if (@this._wellCount.Equals(obj._wellCount)) {
                  if (@this._wellPosition.Equals(obj._wellPosition)) {
                    if (@this._stageMoving == obj._stageMoving) {
                      return @this._cameraPosition.Equals(obj._cameraPosition);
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
  /// Default-equality InstState check over lock range, integration time, door, power button,
  /// clients, address and mask, then returns bje's answer. Each double counts as equal when ==
  /// holds or when both sides are NaN.
  /// </summary>
  internal static bool bjf(InstState @this, InstState obj, Unit unitVar_) {
    double num = @this._lockRange;
    double num2 = obj._lockRange;
    bool num3;
    // Traces: 2.0 vs 2.0 takes the first branch and is true. NaN vs NaN fails ==, then num != num
    // is true and num2 != num2 is true, so the result is true. NaN vs 1.0 gives false, and 1.0 vs
    // NaN falls to the final else, which is also false.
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
      num = @this._integrationTime;
      num2 = obj._integrationTime;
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
        if (@this._motorDoorState.Equals(obj._motorDoorState)) {
          if (@this._doorClosed == obj._doorClosed) {
            if (@this._powerButtonReleased == obj._powerButtonReleased) {
              // The array is compared in equivalence-relation mode, matching the NaN rule used for
              // the doubles above.
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(@this._controlClients, obj._controlClients)) {
                if (string.Equals(@this._ipAddress, obj._ipAddress)) {
                  if (string.Equals(@this._subnetMask, obj._subnetMask)) {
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
  /// Default-equality check over dither, constant-current mode, attenuation state, attenuation
  /// level, and the int targets and thresholds, then returns bjg's answer. Like bjf, it treats a
  /// NaN _attenuationLevel as equal to another NaN.
  /// </summary>
  internal static bool bjh(InstState @this, InstState obj, Unit unitVar_) {
    if (@this._laserDitherEnabled == obj._laserDitherEnabled) {
      if (@this._constantCurrentMode == obj._constantCurrentMode) {
        if (@this._autoAttenuationState.Equals(obj._autoAttenuationState)) {
          double num = @this._attenuationLevel;
          double num2 = obj._attenuationLevel;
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
            if (@this._lowerTarget == obj._lowerTarget) {
              if (@this._lowerThreshold == obj._lowerThreshold) {
                if (@this._upperTarget == obj._upperTarget) {
                  if (@this._upperThreshold == obj._upperThreshold) {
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
  /// Continues an InternalStateControl ordering from an earlier result n. A positive n is returned
  /// unchanged. Otherwise the method compares configuration, aaOverride, collectionEnabled and
  /// usbExportEnabled in that order and returns the first nonzero result, or the last difference.
  /// </summary>
  internal static int bji(InternalStateControl @this, InternalStateControl obj, int n, Unit unitVar_) {
    if (n > 0) {
      return n;
    }
    int num;
    // GenericComparer is fetched again before each field, but only the configuration and override
    // comparisons read it.
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    DaemonConfig daemonConfig = @this.configuration;
    DaemonConfig daemonConfig2 = obj.configuration;
    num = daemonConfig.CompareTo(daemonConfig2, genericComparer);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num3;
    AutoAttenuationOverride autoAttenuationOverride = @this.aaOverride;
    AutoAttenuationOverride autoAttenuationOverride2 = obj.aaOverride;
    num3 = autoAttenuationOverride.CompareTo(autoAttenuationOverride2, genericComparer);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num5;
    bool blb = @this.collectionEnabled;
    bool blb2 = obj.collectionEnabled;
    // Booleans order false before true. For example, this = false and obj = true gives 0 - 1 = -1,
    // and the reverse gives 1.
    num5 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    if (num5 < 0) {
      return num5;
    }
    if (num5 > 0) {
      return num5;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    blb = @this.usbExportEnabled;
    blb2 = obj.usbExportEnabled;
    return (blb ? 1 : 0) - (blb2 ? 1 : 0);
  }

  /// <summary>
  /// Comparer-based ordering of the InternalStateControl fields autoAttenuationConfig,
  /// configuration, aaOverride, collectionEnabled and usbExportEnabled, compared lexicographically.
  /// The first nonzero result wins, so a difference in autoAttenuationConfig decides the result
  /// whatever the later fields hold.
  /// </summary>
  internal static int bjl(IComparer comp, InternalStateControl @this, InternalStateControl objTemp, Unit unitVar_) {
    int num;
    AutoAttenuationConfig autoAttenuationConfig = @this.autoAttenuationConfig;
    AutoAttenuationConfig autoAttenuationConfig2 = objTemp.autoAttenuationConfig;
    num = autoAttenuationConfig.CompareTo(autoAttenuationConfig2, comp);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    int num3;
    DaemonConfig daemonConfig = @this.configuration;
    DaemonConfig daemonConfig2 = objTemp.configuration;
    num3 = daemonConfig.CompareTo(daemonConfig2, comp);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    int num5;
    AutoAttenuationOverride autoAttenuationOverride = @this.aaOverride;
    AutoAttenuationOverride autoAttenuationOverride2 = objTemp.aaOverride;
    num5 = autoAttenuationOverride.CompareTo(autoAttenuationOverride2, comp);
    if (num5 < 0) {
      return num5;
    }
    if (num5 > 0) {
      return num5;
    }
    int num7;
    bool blb = @this.collectionEnabled;
    bool blb2 = objTemp.collectionEnabled;
    num7 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    if (num7 < 0) {
      return num7;
    }
    if (num7 > 0) {
      return num7;
    }
    blb = @this.usbExportEnabled;
    blb2 = objTemp.usbExportEnabled;
    return (blb ? 1 : 0) - (blb2 ? 1 : 0);
  }

  /// <summary>
  /// Comparer-based ordering that starts with aaState, laserPower, laserDither and
  /// constantCurrentMode, then passes the remaining decision to bjm.
  /// </summary>
  internal static int bjn(IComparer comp, InternalStateControl @this, InternalStateControl objTemp, Unit unitVar_) {
    int num;
    AutoAttenuationState autoAttenuationState = @this.aaState;
    AutoAttenuationState autoAttenuationState2 = objTemp.aaState;
    num = autoAttenuationState.CompareTo(autoAttenuationState2, comp);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    int num3;
    double blt = @this.laserPower;
    double objb = objTemp.laserPower;
    int num2;
    // Plain <, > and == settle every pair of ordinary doubles. For example, 2.5 vs 3.0 gives -1.
    // Only a NaN on either side reaches the last branch, which leaves the order to F# generic
    // comparison with comp.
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
    bool blb = @this.laserDither;
    bool blb2 = objTemp.laserDither;
    num6 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    if (num6 < 0) {
      return num6;
    }
    if (num6 > 0) {
      return num6;
    }
    blb = @this.constantCurrentMode;
    blb2 = objTemp.constantCurrentMode;
    int num5;
    num5 = (blb ? 1 : 0) - (blb2 ? 1 : 0);
    // Negative results return here, so the num5 handed on is 0 or 1, and bjm receives it as the
    // result so far.
    if (num5 < 0) {
      return num5;
    }
    return bjm(comp, @this, objTemp, num5, null);
  }

  /// <summary>
  /// Hashes InternalStateControl over the eleven fields below with the same shift-and-add step as
  /// biz. The doubles go through F# generic hashing with comp, and the booleans add 1 or 0.
  /// </summary>
  internal static int bjo(IEqualityComparer comp, InternalStateControl @this, Unit unitVar_) {
    int num = 0;
    num = (-1640531527 + ((@this.usbExportEnabled ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.collectionEnabled ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.aaOverride.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.configuration.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.autoAttenuationConfig.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.integrationTime) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.attenuationLevel) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.constantCurrentMode ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.laserDither ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.laserPower) + (num << 6)) + (num >> 2));
    return -1640531527 + (@this.aaState.GetHashCode(comp) + (num << 6)) + (num >> 2);
  }

  /// <summary>
  /// Comparer-based InternalStateControl equality over constant-current mode, attenuation level,
  /// integration time, the attenuation config, configuration, override and the two flags. The
  /// doubles use ==, so NaN on both sides is unequal here.
  /// </summary>
  internal static bool bjp(InternalStateControl @this, InternalStateControl obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this.constantCurrentMode == obj.constantCurrentMode) {
      if (@this.attenuationLevel == obj.attenuationLevel) {
        if (@this.integrationTime == obj.integrationTime) {
          AutoAttenuationConfig autoAttenuationConfig = @this.autoAttenuationConfig;
          AutoAttenuationConfig autoAttenuationConfig2 = obj.autoAttenuationConfig;
          if (autoAttenuationConfig.Equals(autoAttenuationConfig2, comp)) {
            DaemonConfig daemonConfig = @this.configuration;
            DaemonConfig daemonConfig2 = obj.configuration;
            if (daemonConfig.Equals(daemonConfig2, comp)) {
              AutoAttenuationOverride autoAttenuationOverride = @this.aaOverride;
              AutoAttenuationOverride autoAttenuationOverride2 = obj.aaOverride;
              if (autoAttenuationOverride.Equals(autoAttenuationOverride2, comp)) {
                if (@this.collectionEnabled == obj.collectionEnabled) {
                  return @this.usbExportEnabled == obj.usbExportEnabled;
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
  /// Default-equality counterpart of bjp over the same fields. Here attenuationLevel and
  /// integrationTime also count as equal when both are NaN, as traced in bjf.
  /// </summary>
  internal static bool bjq(InternalStateControl @this, InternalStateControl obj, Unit unitVar_) {
    double num = @this.attenuationLevel;
    double num2 = obj.attenuationLevel;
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
      num = @this.integrationTime;
      num2 = obj.integrationTime;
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
        if (@this.autoAttenuationConfig.Equals(obj.autoAttenuationConfig)) {
          if (@this.configuration.Equals(obj.configuration)) {
            if (@this.aaOverride.Equals(obj.aaOverride)) {
              if (@this.collectionEnabled == obj.collectionEnabled) {
                return @this.usbExportEnabled == obj.usbExportEnabled;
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
  /// Orders InternalStatePR by humidity, then air pressure, then network config, then motor door
  /// state, using GenericComparer. The last comparison's result is returned as is, even when it is
  /// zero.
  /// </summary>
  internal static int bjr(InternalStatePR @this, InternalStatePR obj, Unit unitVar_) {
    int num;
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    double bml = @this.humidityValue;
    double objl = obj.humidityValue;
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
      // Reached only when NaN is involved. The NaN ordering is left to F# generic comparison.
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
    bool bmm = @this.airPressureValue;
    bool bmm2 = obj.airPressureValue;
    // airPressureValue is a bool, so it sorts false before true by the 0/1 difference.
    num4 = (bmm ? 1 : 0) - (bmm2 ? 1 : 0);
    if (num4 < 0) {
      return num4;
    }
    if (num4 > 0) {
      return num4;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num6;
    NetworkConfig bmn = @this.networkConfigValue;
    NetworkConfig bmn2 = obj.networkConfigValue;
    num6 = bmn.CompareTo(bmn2, genericComparer);
    if (num6 < 0) {
      return num6;
    }
    if (num6 > 0) {
      return num6;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    MotorDoorState bmo = @this.motorDoorStateValue;
    MotorDoorState bmo2 = obj.motorDoorStateValue;
    return bmo.CompareTo(bmo2, genericComparer);
  }

  /// <summary>
  /// Orders InternalStatePR by configuration, camera position and sample temperature, then returns
  /// bjs's answer for the remaining fields. Each step returns at once on a nonzero result.
  /// </summary>
  internal static int bjt(InternalStatePR @this, InternalStatePR obj, Unit unitVar_) {
    int num;
    IComparer genericComparer = LanguagePrimitives.GenericComparer;
    DaemonConfig bmf = @this.configurationValue;
    DaemonConfig bmf2 = obj.configurationValue;
    num = bmf.CompareTo(bmf2, genericComparer);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num3;
    WellPosition bmg = @this.cameraPositionValue;
    WellPosition bmg2 = obj.cameraPositionValue;
    num3 = bmg.CompareTo(bmg2, genericComparer);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    genericComparer = LanguagePrimitives.GenericComparer;
    int num5;
    double bmh = @this.sampleTempValue;
    double bmh2 = obj.sampleTempValue;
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
  /// Same ordering as bjr, except that the supplied comp is used for the nested records and for the
  /// NaN branch instead of GenericComparer.
  /// </summary>
  internal static int bju(IComparer comp, InternalStatePR @this, InternalStatePR objTemp, Unit unitVar_) {
    int num;
    double bml = @this.humidityValue;
    double bml2 = objTemp.humidityValue;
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
    bool bmm = @this.airPressureValue;
    bool bmm2 = objTemp.airPressureValue;
    num4 = (bmm ? 1 : 0) - (bmm2 ? 1 : 0);
    if (num4 < 0) {
      return num4;
    }
    if (num4 > 0) {
      return num4;
    }
    int num6;
    NetworkConfig bmn = @this.networkConfigValue;
    NetworkConfig bmn2 = objTemp.networkConfigValue;
    num6 = bmn.CompareTo(bmn2, comp);
    if (num6 < 0) {
      return num6;
    }
    if (num6 > 0) {
      return num6;
    }
    MotorDoorState bmo = @this.motorDoorStateValue;
    MotorDoorState bmo2 = objTemp.motorDoorStateValue;
    return bmo.CompareTo(bmo2, comp);
  }

  /// <summary>
  /// Comparer-based form of bjt: configuration, camera position, sample temperature, then bjv with
  /// the same comp.
  /// </summary>
  internal static int bjw(IComparer comp, InternalStatePR @this, InternalStatePR objTemp, Unit unitVar_) {
    int num;
    DaemonConfig bmf = @this.configurationValue;
    DaemonConfig bmf2 = objTemp.configurationValue;
    num = bmf.CompareTo(bmf2, comp);
    if (num < 0) {
      return num;
    }
    if (num > 0) {
      return num;
    }
    int num3;
    WellPosition bmg = @this.cameraPositionValue;
    WellPosition bmg2 = objTemp.cameraPositionValue;
    num3 = bmg.CompareTo(bmg2, comp);
    if (num3 < 0) {
      return num3;
    }
    if (num3 > 0) {
      return num3;
    }
    int num5;
    double bmh = @this.sampleTempValue;
    double bmh2 = objTemp.sampleTempValue;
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
  /// Hashes all twelve InternalStatePR fields listed below with the same shift-and-add step. The
  /// temperatures, humidity and control time go through F# generic hashing with comp, and the
  /// nested records use their own comparer-aware hashes.
  /// </summary>
  internal static int bjx(IEqualityComparer comp, InternalStatePR @this, Unit unitVar_) {
    int num = 0;
    num = (-1640531527 + (@this.motorDoorStateValue.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.networkConfigValue.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + ((@this.airPressureValue ? 1 : 0) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.humidityValue) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.tempCtrlTimeValue) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.tempCtrlInfoValue.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.baseTempValue) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.sampleTempValue) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.cameraPositionValue.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.configurationValue.GetHashCode(comp) + (num << 6)) + (num >> 2));
    num = (-1640531527 + (@this.wellPositionValue.GetHashCode(comp) + (num << 6)) + (num >> 2));
    return -1640531527 + (@this.wellCountValue.GetHashCode(comp) + (num << 6)) + (num >> 2);
  }

  /// <summary>
  /// Comparer-based InternalStatePR equality over sample and base temperature, temperature-control
  /// info and time, humidity, air pressure, network config and motor door state, returning false at
  /// the first mismatch. The doubles use ==, so a NaN reading makes two states unequal even when
  /// both hold NaN.
  /// </summary>
  internal static bool bjy(InternalStatePR @this, InternalStatePR obj, IEqualityComparer comp, Unit unitVar_) {
    if (@this.sampleTempValue == obj.sampleTempValue) {
      if (@this.baseTempValue == obj.baseTempValue) {
        TempCtrlInfo tempCtrlInfo = @this.tempCtrlInfoValue;
        TempCtrlInfo tempCtrlInfo2 = obj.tempCtrlInfoValue;
        if (tempCtrlInfo.Equals(tempCtrlInfo2, comp)) {
          if (@this.tempCtrlTimeValue == obj.tempCtrlTimeValue) {
            if (@this.humidityValue == obj.humidityValue) {
              if (@this.airPressureValue == obj.airPressureValue) {
                NetworkConfig networkConfig = @this.networkConfigValue;
                NetworkConfig networkConfig2 = obj.networkConfigValue;
                if (networkConfig.Equals(networkConfig2, comp)) {
                  MotorDoorState motorDoorState = @this.motorDoorStateValue;
                  MotorDoorState motorDoorState2 = obj.motorDoorStateValue;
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
