/*
 * Gives InstState its ordering, equality and hashing, plus a default value. Both CompareTo
 * overloads rank states on three boolean fields first and pass any tie to CompareFields or
 * CompareFieldsWith. Equality checks two of those flags directly and leaves the rest to
 * EqualsFields. Hashing always goes through HashFields. Default builds a fresh state from fixed
 * constructor arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.DynamoCore.Instrument.Info
{
  using AutoAttenuationState = TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState;
  using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId;
  using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;
  using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
  using DaemonConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig;
  using OpticalFiberState = TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState;
  using VaporSensitivity = TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity;
  using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;

  [CompilationMapping(SourceConstructFlags.Module)]
  internal static partial class Nanostar2Def
  {
    /** <summary>A type describing the (readable) central state values for a Nanostar2 instrument.</summary> */
    internal sealed partial class InstState :
      IEquatable<InstState>, IStructuralEquatable,
      IComparable<InstState>, IComparable, IStructuralComparable, State.State.IVaporState, State.State.IOpticalFiberState, State.State.IConfigurationState, State.State.ISPModeSettingsState, State.State.INetworkState, State.State.IPowerButtonState, State.State.IControlState, State.State.ICuvetteState, State.State.IDoorState, State.State.ICorrelatorState, State.State.ITemperatureState, State.State.IAttenuationState, State.State.ILaserState, State.State.IStartupState, State.State.IState
    {
      /// <summary>
      /// Null handling is done here and the flags are compared inline, so the module-level
      /// CompareFields only ever gets two non-null states that tie on all three flags.
      /// </summary>
      public int CompareTo(InstState obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            // Flags compare as 0 or 1, so a set flag orders after a clear one; _startingUp, then _startupFailed, then
            // _laserEnabled decide before any other field is looked at.
            int result = (_startingUp ? 1 : 0) - (obj._startingUp ? 1 : 0);
            // Example: if this state has _startingUp true and obj has it false, result is 1 - 0 =
            // 1. This state then sorts after obj and no other field is read.
            if (result != 0)
            {
              return result;
            }
            result = (_startupFailed ? 1 : 0) - (obj._startupFailed ? 1 : 0);
            if (result != 0)
            {
              return result;
            }
            result = (_laserEnabled ? 1 : 0) - (obj._laserEnabled ? 1 : 0);
            if (result != 0)
            {
              return result;
            }
            return Nanostar2Def.CompareFields(this, obj, null);
          }
          // Any instance orders after null. The branch below puts null before an instance and
          // treats two nulls as equal, so the ordering stays antisymmetric.
          return 1;
        }
        return obj != null ? -1 : 0;
      }

      public int CompareTo(object obj)
      {
        // The cast throws InvalidCastException for an object that is not an InstState. A null
        // argument passes through the cast and is then ranked by the null rules above.
        return CompareTo((InstState)obj);
      }

      public int CompareTo(object obj, IComparer comp)
      {
        InstState other = (InstState)obj;
        if (this != null)
        {
          if (other != null)
          {
            // The three flags are compared directly here and never go through comp. A custom
            // comparer therefore cannot change how these flags order; it only reaches the fields
            // handled by CompareFieldsWith.
            int result = (_startingUp ? 1 : 0) - (other._startingUp ? 1 : 0);
            if (result != 0)
            {
              return result;
            }
            result = (_startupFailed ? 1 : 0) - (other._startupFailed ? 1 : 0);
            if (result != 0)
            {
              return result;
            }
            result = (_laserEnabled ? 1 : 0) - (other._laserEnabled ? 1 : 0);
            if (result != 0)
            {
              return result;
            }
            return Nanostar2Def.CompareFieldsWith(comp, this, other, null);
          }
          return 1;
        }
        return other != null ? -1 : 0;
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          // The comparer is handed on to HashFields, so a structural comparer decides how the
          // nested field values hash.
          return Nanostar2Def.HashFields(comp, this, null);
        }
        return 0;
      }

      public sealed override int GetHashCode()
      {
        // Passing F#'s generic equality comparer sends the ordinary hash through the same
        // HashFields path as structural hashing. Both routes give one hash for one state.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      internal bool Equals(InstState obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          // A null argument is unequal to any instance. The && chain that follows stops at the
          // first mismatched flag, so EqualsFields runs only when both flags match.
          if (obj == null)
          {
            return false;
          }
          // Equality checks _startingUp and _startupFailed directly but not _laserEnabled, while ordering compares all three,
          // so two states _doorClosed differ in ordering yet compare equal unless EqualsFields covers _laserEnabled.
          return _startingUp == obj._startingUp
            && _startupFailed == obj._startupFailed
            && Nanostar2Def.EqualsFields(this, obj, comp, null);
        }
        return obj == null;
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        // The as-cast yields null both for a null argument and for an object of another type. Both
        // cases return false here rather than throwing, unlike CompareTo(object).
        InstState other = obj as InstState;
        if (other != null)
        {
          return Equals(other, comp);
        }
        return false;
      }

      internal static InstState Default
      {
        get
        {
          // Each read of Default builds a new InstState. Control clients get an empty array and
          // I/O groups an empty map, but the last argument is null rather than an empty value.
          return new InstState(
            /* broken                                  */ true,
            /* startup                                 */ false,
            /* improperShutdownFlag                    */ false,
            /* temperature                             */ 0.0,
            /* doorOpen                                */ false,
            /* laserOutput                             */ false,
            /* autoAttenuation                         */ AutoAttenuationState.Disabled,
            /* autoAttenuationResult                   */ 0.0,
            /* numSamples                              */ 0,
            /* measurementCount                        */ 0,
            /* measurementCountInfinity                */ 0,
            /* continuousMeasurement                   */ 0,
            /* ccr1                                    */ 0.0,
            /* ccr2                                    */ 0.0,
            /* ccr1Population                          */ false,
            /* cpsMin                                  */ 0.0,
            /* cpsMax                                  */ 0.0,
            /* oldAttValid                             */ 0.5,
            /* oldAttCps                               */ 0.0,
            /* cuvetteInSlot                           */ false,
            /* cuvetteLocked                           */ false,
            /* cuvetteId                               */ CuvetteId.yz.NoCuvette,
            /* controlClients                          */ Array.Empty<ControlClient>(),
            /* nsname                                  */ string.Empty,
            /* comPort                                 */ string.Empty,
            /* tcpConnect                              */ false,
            /* tcpPort                                 */ 9004,
            /* rlyConnect                              */ true,
            /* plcConnect                              */ true,
            /* ioGroups                                */ MapModule.Empty<DaemonType, DaemonConfig>(),
            /* vaporOutlet                             */ OpticalFiberState.NotSwitchable,
            /* vaporSens                               */ VaporSensitivity.Medium,
            /* opmSwitchable                           */ false,
            /* opmAutoAttenuationOverride              */ AutoAttenuationOverride.NoOverride,
            /* cuvetteSenseThresholds                  */ null
          );
        }
      }
    }
  }
}
