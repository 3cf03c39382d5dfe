/*
 * Orders values of the Messages.Change class hierarchy, where each nested subclass carries one
 * kind of instrument state change and an integer Tag tells the kinds apart. CompareTo first
 * settles the same-reference and null-argument cases, then orders by the difference of the two
 * tags, so values of different kinds never reach their payloads. Only when the tags match does it
 * downcast both sides to the one subclass for that tag and compare the payloads. Booleans, ints
 * and doubles are compared inline, strings ordinally, arrays and options through the F#
 * LanguagePrimitives comparer, and nested state types through their own CompareTo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
  public static partial class Messages
  {
    public partial class Change : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Returns a negative, zero or positive number in the usual IComparable sense. Callers must
      /// test only the sign: the value is exactly -1, 0 or 1 in the payload branches, but it can be
      /// any tag difference when the kinds differ. The result is a lexicographic order: first by
      /// Tag, then by payload. Two values of the same kind carrying equal payloads therefore
      /// compare as 0 even when they are distinct instances.
      /// </summary>
      public int CompareTo(global::TORRETO.DynamoCore.Instrument.State.Messages.Change obj) {
        // The casts to object force a plain reference test, so any == operator overload on Change
        // cannot take part. The same instance always compares as 0 before any payload is read. As
        // a result, a LaserPower holding NaN compared with itself returns 0 here. Two distinct
        // NaN-holding instances instead go on to the NaN fallback further down.
        if ((object)this == (object)obj) {
          return 0;
        }
        else if ((object)obj == null) {
          // A null argument sorts before every real Change, so sorting a list that holds one value
          // and one null puts the null first. The receiver cannot be null inside an instance call,
          // so this branch covers the only remaining null case.
          return 1;
        }
        else {
          // The tag difference decides the order across kinds. For example, an
          // AttenuationAutoState value (tag 5) compared with a LaserEnabled value (tag 2) gives 3.
          // That positive value means the first sorts after the second, and the payloads are never
          // looked at.
          int tagDiff = Tag - obj.Tag;
          if (tagDiff != 0) {
            return tagDiff;
          }
          else {
            // By this point both tags are equal, so switching on this.Tag also selects obj's kind.
            // The downcasts in every case rely on equal tags meaning the same subclass. If two
            // subclasses shared a tag, the cast of obj would throw InvalidCastException.
            switch (this.Tag) {
              // The bool payload uses Boolean.CompareTo, which ranks false before true. For
              // example, StartingUp(false) compared with StartingUp(true) gives a negative result,
              // and equal flags give 0.
              case 0: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._starting;
                bool s_tail = _obj._starting;
                return (r_tail.CompareTo(s_tail));
              }
              // Same boolean rule, applied to the _failed flag. A StartupFailed with the flag set
              // sorts after one with it cleared.
              case 1: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._failed;
                bool s_tail = _obj._failed;
                return (r_tail.CompareTo(s_tail));
              }
              // The _enabled flag orders LaserEnabled values, with a disabled value first. Because
              // the tag was already checked, this never compares against the _enabled field of
              // another kind such as LaserDitherEnabled or DHCPEnabled.
              case 2: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._enabled;
                bool s_tail = _obj._enabled;
                return (r_tail.CompareTo(s_tail));
              }
              // The double payload is ordered by three explicit tests. For example, 1.5 against
              // 2.0 hits a < b and returns -1, while 2.0 against 1.5 returns 1.
              case 3: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  // This point is reached only when none of <, > or == held, which for doubles
                  // means at least one side is NaN. The decision is then handed to the F# generic
                  // comparer instead of being forced to a fixed value here.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Dither on/off is ordered like the other flags, with false before true.
              case 4: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._enabled;
                bool s_tail = _obj._enabled;
                return (r_tail.CompareTo(s_tail));
              }
              // The payload's own CompareTo decides the order of two AttenuationAutoState values.
              // The order among its states is therefore whatever that type defines, not anything
              // chosen here.
              case 5: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // Same double pattern as LaserPower. For example, levels 3.0 and 3.0 return 0 via
              // the equality test, and only NaN falls through to the comparer.
              case 6: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  // Reached only for a NaN on either side, as in the other double cases.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The int payload is compared with a ternary that yields exactly -1, 0 or 1. Unlike
              // a subtraction, this cannot wrap: int.MinValue against 1 still gives -1. For
              // example, targets 7 and 3 give 1.
              case 7: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                int a = _this.item;
                int b = _obj.item;
                return a > b ? 1 : a < b ? -1 : 0;
              }
              // Same overflow-free int comparison, for the lower threshold. Thresholds 0 and 0
              // return 0.
              case 8: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                int a = _this.item;
                int b = _obj.item;
                return a > b ? 1 : a < b ? -1 : 0;
              }
              // Same int rule for the upper target. For example, 100 against 250 returns -1.
              case 9: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                int a = _this.item;
                int b = _obj.item;
                return a > b ? 1 : a < b ? -1 : 0;
              }
              // Same int rule for the upper threshold. Negative values order normally, so -5 sorts
              // before 5.
              case 10: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                int a = _this.item;
                int b = _obj.item;
                return a > b ? 1 : a < b ? -1 : 0;
              }
              // Double comparison for the temperature target. For example, 25.0 against 37.5
              // returns -1, and 25.0 against 25.0 returns 0 through the equality test.
              case 11: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  // NaN fallback, as in the other double cases.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Ramp rates follow the same double ordering. For example, 0.5 against 0.25 returns
              // 1.
              case 12: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The lock flag orders unlocked before locked.
              case 13: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._locked;
                bool s_tail = _obj._locked;
                return (r_tail.CompareTo(s_tail));
              }
              // Minimum temperature uses the three-way double test. Only NaN reaches the comparer
              // fallback.
              case 14: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Maximum temperature is compared the same way. It is never compared against a
              // MinimumTemperature value, because their tags (15 and 14) differ first and give 1.
              case 15: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The lock range uses the same double ordering. For example, 0.1 against 0.2 returns
              // -1.
              case 16: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Integration times compare numerically. For example, 10.0 against 2.0 returns 1,
              // because doubles, unlike strings, compare by value.
              case 17: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The door flag orders open (false) before closed (true).
              case 18: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._closed;
                bool s_tail = _obj._closed;
                return (r_tail.CompareTo(s_tail));
              }
              // The order among door states is delegated to the payload's own CompareTo.
              case 19: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // Released flags order false before true, as with every bool case here.
              case 20: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._released;
                bool s_tail = _obj._released;
                return (r_tail.CompareTo(s_tail));
              }
              // The payload is compared through its own CompareTo, so its order comes entirely
              // from that type.
              case 21: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The array payload goes through the F# generic comparer, which compares arrays
              // structurally rather than by reference. Two different array instances with matching
              // contents can therefore return 0.
              case 22: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] a = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] b = _obj.item;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, a, b);
              }
              // The string payload uses String.CompareOrdinal, which compares UTF-16 code units
              // and ranks null before any non-null string. Order is textual, not numeric: the
              // strings "10" and "9" compare by '1' against '9', so "10" sorts first.
              case 23: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                return System.String.CompareOrdinal(_this.item, _obj.item);
              }
              // Same ordinal string rule for the mask. Case matters, because 'A' (65) sorts before
              // 'a' (97).
              case 24: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                return System.String.CompareOrdinal(_this.item, _obj.item);
              }
              // The DHCP flag orders disabled before enabled.
              case 25: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._enabled;
                bool s_tail = _obj._enabled;
                return (r_tail.CompareTo(s_tail));
              }
              // Port numbers use the overflow-free int comparison. For example, 80 against 443
              // returns -1.
              case 26: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                int a = _this.item;
                int b = _obj.item;
                return a > b ? 1 : a < b ? -1 : 0;
              }
              // The collection flag follows the boolean rule, false first.
              case 27: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._enabled;
                bool s_tail = _obj._enabled;
                return (r_tail.CompareTo(s_tail));
              }
              // The export flag follows the same boolean rule, false first.
              case 28: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._enabled;
                bool s_tail = _obj._enabled;
                return (r_tail.CompareTo(s_tail));
              }
              // This case carries two fields and compares them in order. The daemon field decides
              // first, and the config field is compared only when the daemon field ties.
              case 29: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType r_tail = _this._daemon;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType s_tail = _obj._daemon;
                // The daemon comparison result is kept so it can be returned as-is when nonzero.
                // In that case the config comparison is skipped entirely.
                int tail_cmp = r_tail.CompareTo(s_tail);
                if(tail_cmp != 0) {
                  return tail_cmp;
                }
                else {
                  IComparer comp_tail = LanguagePrimitives.GenericComparer;
                  global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig _this_item = _this._config;
                  global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig _obj_item = _obj._config;
                  // Reached only when both values name equal daemons. The config's own CompareTo
                  // then gives the final answer.
                  return _this_item.CompareTo(_obj_item);
                }
              }
              // Fiber switch states are ordered by the payload's own CompareTo.
              case 30: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState r_tail = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The alarm output state is delegated to its own CompareTo.
              case 31: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState r_tail = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The sensitivity level is delegated to its own CompareTo. Any ranking of levels
              // comes from that type, not from this switch.
              case 32: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity r_tail = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The detection flag orders false before true.
              case 33: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._detected;
                bool s_tail = _obj._detected;
                return (r_tail.CompareTo(s_tail));
              }
              // The idle-mode flag orders not allowed (false) before allowed (true).
              case 34: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IdleModeAllowed _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IdleModeAllowed)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IdleModeAllowed _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IdleModeAllowed)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._allowed;
                bool s_tail = _obj._allowed;
                return (r_tail.CompareTo(s_tail));
              }
              // The override payload decides its own order through CompareTo.
              case 35: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride r_tail = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The constant-current flag follows the boolean rule.
              case 36: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._constantCurrent;
                bool s_tail = _obj._constantCurrent;
                return (r_tail.CompareTo(s_tail));
              }
              // The optional payload is compared by the F# generic comparer, which ranks None
              // before any Some. For example, Leak with None sorts before Leak with Some value.
              // Two Some values are ordered by comparing their contents.
              case 37: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Leak _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Leak)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Leak _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Leak)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected> a = _this.item;
                global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected> b = _obj.item;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>>(comp, a, b);
              }
              // The Comet payload is compared through its own CompareTo. This is the nested
              // Messages.Comet type, not the Change.Comet case.
              case 38: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Comet _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Comet)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Comet _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Comet)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Comet r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Comet s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The connection flag orders disconnected before connected.
              case 39: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpConnected _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpConnected)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpConnected _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpConnected)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._connected;
                bool s_tail = _obj._connected;
                return (r_tail.CompareTo(s_tail));
              }
              // The initialization flag follows the same false-before-true rule.
              case 40: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpInitialized _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpInitialized)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpInitialized _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpInitialized)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._initialized;
                bool s_tail = _obj._initialized;
                return (r_tail.CompareTo(s_tail));
              }
              case 41: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpPower _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpPower)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpPower _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpPower)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState a = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState b = _obj.item;
                // The payload is compared by its underlying integer value after the casts, not by
                // name. For example, members with values 0 and 2 give -1, whatever order they are
                // declared in.
                return ((int)a) > ((int)b) ? 1 : ((int)a) < ((int)b) ? -1 : 0;
              }
              // The array of doubles is handed to the F# generic comparer, so the contents decide
              // the order rather than array identity.
              case 42: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRatios _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRatios)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRatios _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRatios)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double[] a = _this.item;
                double[] b = _obj.item;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, a, b);
              }
              // Flow rates use the three-way double test. For example, 1.0 against 1.0 returns 0,
              // and NaN goes to the comparer.
              case 43: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRate _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRate)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRate _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRate)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // High pressure limit compares numerically, with the NaN fallback as before.
              case 44: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HighPressureLimit _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HighPressureLimit)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HighPressureLimit _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HighPressureLimit)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Low pressure limit compares numerically. It never meets a HighPressureLimit
              // payload, because tags 45 and 44 differ first.
              case 45: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LowPressureLimit _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LowPressureLimit)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LowPressureLimit _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LowPressureLimit)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The angle payload is delegated to its own CompareTo.
              case 46: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitch _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitch)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitch _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitch)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle r_tail = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // Electrode distance uses the double ordering. For example, 0.2 against 0.3 returns
              // -1.
              case 47: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistance _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistance)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistance _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistance)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Electrode area uses the same double ordering and NaN fallback.
              case 48: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeArea _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeArea)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeArea _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeArea)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Phase factors compare as doubles. A negative factor such as -1.0 sorts before 0.0.
              case 49: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactor _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactor)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactor _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactor)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The pressure state is delegated to its own CompareTo.
              case 50: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationState _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationState)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationState _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationState)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState r_tail = _this.item;
                global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // This case stores its flag in item rather than a named field, but the rule is the
              // same: false before true.
              case 51: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresent _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresent)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresent _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresent)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this.item;
                bool s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // Durations compare as doubles. For example, 30.0 against 60.0 returns -1.
              case 52: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDuration _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDuration)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDuration _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDuration)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Equilibration duration follows the same double ordering.
              case 53: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDuration _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDuration)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDuration _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDuration)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // Leak-check duration follows the same double ordering. Only NaN reaches the
              // comparer.
              case 54: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDuration _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDuration)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDuration _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDuration)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The drop threshold uses the three-way double test.
              case 55: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThreshold _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThreshold)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThreshold _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThreshold)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The bias value uses the three-way double test, with the NaN fallback.
              case 56: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBias _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBias)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBias _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBias)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                double a = _this.item;
                double b = _obj.item;
                if (a < b) {
                  return -1;
                }
                else if (a > b) {
                  return 1;
                }
                else if (a == b) {
                  return 0;
                }
                else {
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
                }
              }
              // The pressure lock flag orders unlocked before locked. It is separate from
              // TemperatureLocked, because tags 57 and 13 differ first.
              case 57: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLocked _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLocked)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLocked _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLocked)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this._locked;
                bool s_tail = _obj._locked;
                return (r_tail.CompareTo(s_tail));
              }
              // Injection counts use the overflow-free int comparison. For example, 0 against 5
              // returns -1.
              case 58: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCount _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCount)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCount _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCount)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                int a = _this.item;
                int b = _obj.item;
                return a > b ? 1 : a < b ? -1 : 0;
              }
              // The saturation flag in item follows the boolean rule.
              case 59: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturated _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturated)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturated _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturated)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this.item;
                bool s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The optional message goes through the F# generic comparer: None sorts before any
              // Some. Two Some values are ordered by comparing their strings.
              case 60: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::Microsoft.FSharp.Core.FSharpOption<string> a = _this.item;
                global::Microsoft.FSharp.Core.FSharpOption<string> b = _obj.item;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<string>>(comp, a, b);
              }
              // The running status is delegated to its own CompareTo.
              case 61: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HplcConnectRunningState _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HplcConnectRunningState)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HplcConnectRunningState _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HplcConnectRunningState)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.State.Messages.HplcConnectRunningStatus r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.State.Messages.HplcConnectRunningStatus s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The well position is delegated to its own CompareTo.
              case 62: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The well count is delegated to its own CompareTo.
              case 63: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // The moving flag in item orders stopped (false) before moving (true).
              case 64: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                bool r_tail = _this.item;
                bool s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // This case holds the same payload type as WellPosition, so two CameraPosition
              // values order exactly like two positions. A CameraPosition against a WellPosition
              // never reaches the payloads, because tags 66 and 62 give 4 first.
              case 66: {
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition _this = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition)this;
                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition _obj = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition)obj;
                IComparer comp = LanguagePrimitives.GenericComparer;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition r_tail = _this.item;
                global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition s_tail = _obj.item;
                return (r_tail.CompareTo(s_tail));
              }
              // Any tag without its own case, such as 65 or anything above 66, lands here once
              // both tags match. Two such values then compare as 0 whatever else they hold.
              default: {
                return 0;
              }
            }
          }
        }
      }
    }
  }
}
