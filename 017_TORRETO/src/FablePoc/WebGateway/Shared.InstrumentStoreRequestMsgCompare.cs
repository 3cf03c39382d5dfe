/*
 * Part of InstrumentStoreRequestMsg, a tagged union of request messages whose cases each have an
 * integer Tag (0 to 23) and, for most cases, a single payload field named item. Here it adds
 * factory methods and Is tests for cases 18 to 23, text formatting for debugging and ToString, and
 * an ordering through CompareTo. CompareTo first orders two messages by Tag and only compares
 * payloads when both messages are the same case. Each payload is compared by its own kind: strings
 * ordinally, booleans as 0/1, doubles numerically, and other types through their structural
 * comparison with the F# generic comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using FSharp = Microsoft.FSharp.Core;
namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
  public partial class InstrumentStoreRequestMsg : IEquatable<InstrumentStoreRequestMsg>, IStructuralEquatable, IComparable<InstrumentStoreRequestMsg>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// True when this value is the SetDateTime case; like every Is property below, it only compares
    /// Tag with the case's fixed number, so it relies on each case's object carrying its matching
    /// tag.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSetDateTime => Tag == 18;

    /// <summary>
    /// Builds a SetPressurize message around the given flag; the New factories here create a fresh
    /// case object on each call, which CompareTo later reads back through its item field.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
    public static InstrumentStoreRequestMsg NewSetPressurize(bool item)
    {
      return new InstrumentStoreRequestMsg.SetPressurize(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSetPressurize => Tag == 19;

    /// <summary>
    /// The OverrideLockout case has no payload, so callers get it through this property instead of
    /// a New factory.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static InstrumentStoreRequestMsg OverrideLockout
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
      get
      {
        // Returns the instance held in _unique_OverrideLockout rather than allocating, so repeated
        // reads of this property yield that same stored object.
        return _unique_OverrideLockout;
      }
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsOverrideLockout => Tag == 20;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
    public static InstrumentStoreRequestMsg NewMoveCameraToWell(CameraWellArgs<Position, WellCount> item)
    {
      return new InstrumentStoreRequestMsg.MoveCameraToWell(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMoveCameraToWell => Tag == 21;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
    public static InstrumentStoreRequestMsg NewMoveLaserToWell(LaserWellArgs<Position, WellCount> item)
    {
      return new InstrumentStoreRequestMsg.MoveLaserToWell(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMoveLaserToWell => Tag == 22;

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
    public static InstrumentStoreRequestMsg NewSetWellPlateCount(WellCount item)
    {
      return new InstrumentStoreRequestMsg.SetWellPlateCount(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSetWellPlateCount => Tag == 23;

    /// <summary>
    /// Exposes the private _tag that CompareTo and every Is property use to tell the cases apart;
    /// the numbers match the CompilationMapping indexes on the factories, for example 21 for
    /// MoveCameraToWell.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Text shown for this value in the debugger; it uses F# structured printing like ToString, but
    /// with the format "%+0.8A", so it differs only in the 0.8 flags.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilerGenerated]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InstrumentStoreRequestMsg, string>, Unit, string, string>("%+0.8A")).Invoke((InstrumentStoreRequestMsg)this);
    }
    /// <summary>
    /// Renders the message with F# structured printing ("%+A"), which prints the case name and its
    /// payload rather than the .NET type name.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InstrumentStoreRequestMsg, string>, Unit, string, string>("%+A")).Invoke((InstrumentStoreRequestMsg)this);
    }
    /// <summary>
    /// Orders two messages: first by null, then by case Tag, then by the case's payload. Callers
    /// should test only the sign of the result, because a difference in tags is returned as a raw
    /// difference and not clamped to -1 or 1.
    /// </summary>
    public int CompareTo(InstrumentStoreRequestMsg obj)
    {
      // Null handling: a non-null value sorts after null, null sorts before any non-null value,
      // and two nulls compare equal.
      if ((object)this != null)
      {
        if (obj != null)
        {
          // Tags are read from the fields directly; because they lie in 0 to 23, subtracting them
          // later cannot overflow.
          int num = this._tag, num2 = obj._tag;
          // Only messages of the same case have payloads of the same type, so payload comparison
          // happens only when the tags match.
          if (num == num2)
          {
            // Each branch casts both sides to the case's own type; this relies on tag equality
            // meaning both objects are that case, and a mismatched tag would make the cast throw
            // InvalidCastException.
            switch (this.Tag)
            {
              case 0:
                {
                  InstrumentStoreRequestMsg.ConnectToInstrument connectToInstrument = (InstrumentStoreRequestMsg.ConnectToInstrument)this;
                  InstrumentStoreRequestMsg.ConnectToInstrument connectToInstrument2 = (InstrumentStoreRequestMsg.ConnectToInstrument)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  // Ordinal comparison uses raw character codes, so "A" (65) sorts before "a" (97)
                  // and culture settings are ignored; a null string sorts before any non-null
                  // string.
                  return StringComparer.Ordinal.Compare(connectToInstrument.item, connectToInstrument2.item);
                }
              case 1:
                {
                  InstrumentStoreRequestMsg.SetAutoAttenuationEnabled setAutoAttenuationEnabled = (InstrumentStoreRequestMsg.SetAutoAttenuationEnabled)this;
                  InstrumentStoreRequestMsg.SetAutoAttenuationEnabled setAutoAttenuationEnabled2 = (InstrumentStoreRequestMsg.SetAutoAttenuationEnabled)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  bool item = setAutoAttenuationEnabled.item;
                  bool item2 = setAutoAttenuationEnabled2.item;
                  // Booleans map to 0 and 1, so true against false gives 1 - 0 = 1, false against
                  // true gives -1, and equal flags give 0.
                  return (item ? 1 : 0) - (item2 ? 1 : 0);
                }
              case 2:
                {
                  InstrumentStoreRequestMsg.SetAttenuationLevel setAttenuationLevel = (InstrumentStoreRequestMsg.SetAttenuationLevel)this;
                  InstrumentStoreRequestMsg.SetAttenuationLevel setAttenuationLevel2 = (InstrumentStoreRequestMsg.SetAttenuationLevel)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  double item3 = setAttenuationLevel.item;
                  double item4 = setAttenuationLevel2.item;
                  // The three explicit tests cover every ordinary double; for example 0.5 against
                  // 2.0 returns -1 here.
                  if (item3 < item4)
                  {
                    return -1;
                  }
                  else if (item3 > item4)
                  {
                    return 1;
                  }
                  else if (item3 == item4)
                  {
                    return 0;
                  }
                  else
                  {
                    // Reached only when at least one value is NaN, since NaN fails <, > and ==, so
                    // how NaN sorts is left to the F# generic comparer.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item3, item4);
                  }
                }
              case 3:
                {
                  InstrumentStoreRequestMsg.SetAttenuationParameters setAttenuationParameters = (InstrumentStoreRequestMsg.SetAttenuationParameters)this;
                  InstrumentStoreRequestMsg.SetAttenuationParameters setAttenuationParameters2 = (InstrumentStoreRequestMsg.SetAttenuationParameters)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  AttenuationParametersArgs<int, int, int, int> item5 = setAttenuationParameters.item;
                  AttenuationParametersArgs<int, int, int, int> item6 = setAttenuationParameters2.item;
                  // The parameter record is compared through the F# generic comparison with the
                  // generic comparer, which uses that record type's own structural ordering.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<AttenuationParametersArgs<int, int, int, int>>(genericComparer, item5, item6);
                }
              case 4:
                {
                  InstrumentStoreRequestMsg.SetLaserEnabled setLaserEnabled = (InstrumentStoreRequestMsg.SetLaserEnabled)this;
                  InstrumentStoreRequestMsg.SetLaserEnabled setLaserEnabled2 = (InstrumentStoreRequestMsg.SetLaserEnabled)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  bool item = setLaserEnabled.item;
                  bool item2 = setLaserEnabled2.item;
                  return (item ? 1 : 0) - (item2 ? 1 : 0);
                }
              case 5:
                {
                  InstrumentStoreRequestMsg.SetLaserPower setLaserPower = (InstrumentStoreRequestMsg.SetLaserPower)this;
                  InstrumentStoreRequestMsg.SetLaserPower setLaserPower2 = (InstrumentStoreRequestMsg.SetLaserPower)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  // Laser power uses the same double scheme as the attenuation level: explicit
                  // less, greater and equal tests first, with the generic comparer only for NaN.
                  double item7 = setLaserPower.item;
                  double item8 = setLaserPower2.item;
                  if (item7 < item8)
                  {
                    return -1;
                  }
                  else if (item7 > item8)
                  {
                    return 1;
                  }
                  else if (item7 == item8)
                  {
                    return 0;
                  }
                  else
                  {
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item7, item8);
                  }
                }
              case 6:
                {
                  InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal setOpticalSwitchIsExternal = (InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal)this;
                  InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal setOpticalSwitchIsExternal2 = (InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  bool item = setOpticalSwitchIsExternal.item;
                  bool item2 = setOpticalSwitchIsExternal2.item;
                  // The optical switch flag, like the other boolean cases in this method, orders
                  // false before true.
                  return (item ? 1 : 0) - (item2 ? 1 : 0);
                }
              case 7:
                {
                  InstrumentStoreRequestMsg.SetAlarmOutPolarity setAlarmOutPolarity = (InstrumentStoreRequestMsg.SetAlarmOutPolarity)this;
                  InstrumentStoreRequestMsg.SetAlarmOutPolarity setAlarmOutPolarity2 = (InstrumentStoreRequestMsg.SetAlarmOutPolarity)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  bool item = setAlarmOutPolarity.item;
                  bool item2 = setAlarmOutPolarity2.item;
                  return (item ? 1 : 0) - (item2 ? 1 : 0);
                }
              case 8:
                {
                  InstrumentStoreRequestMsg.SetVaporSensitivity setVaporSensitivity = (InstrumentStoreRequestMsg.SetVaporSensitivity)this;
                  InstrumentStoreRequestMsg.SetVaporSensitivity setVaporSensitivity2 = (InstrumentStoreRequestMsg.SetVaporSensitivity)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  VaporSensitivity item9 = setVaporSensitivity.item;
                  VaporSensitivity other = setVaporSensitivity2.item;
                  // The payload type supplies a CompareTo overload that takes the comparer, so its
                  // ordering is defined by VaporSensitivity itself and not by this method.
                  return item9.CompareTo(other, genericComparer);
                }
              case 9:
                {
                  InstrumentStoreRequestMsg.SetDlsAngle setDlsAngle = (InstrumentStoreRequestMsg.SetDlsAngle)this;
                  InstrumentStoreRequestMsg.SetDlsAngle setDlsAngle2 = (InstrumentStoreRequestMsg.SetDlsAngle)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  DlsAngle item10 = setDlsAngle.item;
                  DlsAngle other2 = setDlsAngle2.item;
                  return item10.CompareTo(other2, genericComparer);
                }
              case 10:
                {
                  InstrumentStoreRequestMsg.SetTemperatureTarget setTemperatureTarget = (InstrumentStoreRequestMsg.SetTemperatureTarget)this;
                  InstrumentStoreRequestMsg.SetTemperatureTarget setTemperatureTarget2 = (InstrumentStoreRequestMsg.SetTemperatureTarget)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  TemperatureTargetArgs<FSharpOption<double>, FSharpOption<double>> item11 = setTemperatureTarget.item;
                  TemperatureTargetArgs<FSharpOption<double>, FSharpOption<double>> item12 = setTemperatureTarget2.item;
                  // The temperature arguments hold optional doubles, and their order comes from
                  // the payload type's structural comparison through the generic comparer.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TemperatureTargetArgs<FSharpOption<double>, FSharpOption<double>>>(genericComparer, item11, item12);
                }
              case 11:
                {
                  InstrumentStoreRequestMsg.SetMotorDoor setMotorDoor = (InstrumentStoreRequestMsg.SetMotorDoor)this;
                  InstrumentStoreRequestMsg.SetMotorDoor setMotorDoor2 = (InstrumentStoreRequestMsg.SetMotorDoor)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  MotorDoorSetState item13 = setMotorDoor.item;
                  MotorDoorSetState other3 = setMotorDoor2.item;
                  return item13.CompareTo(other3, genericComparer);
                }
              case 12:
                {
                  InstrumentStoreRequestMsg.ValidateIPAddress validateIPAddress = (InstrumentStoreRequestMsg.ValidateIPAddress)this;
                  InstrumentStoreRequestMsg.ValidateIPAddress validateIPAddress2 = (InstrumentStoreRequestMsg.ValidateIPAddress)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  // An address string to be validated is compared ordinally, so two strings that
                  // differ only in letter case still order as different.
                  return StringComparer.Ordinal.Compare(validateIPAddress.item, validateIPAddress2.item);
                }
              case 13:
                {
                  InstrumentStoreRequestMsg.SetNetworkConfig setNetworkConfig = (InstrumentStoreRequestMsg.SetNetworkConfig)this;
                  InstrumentStoreRequestMsg.SetNetworkConfig setNetworkConfig2 = (InstrumentStoreRequestMsg.SetNetworkConfig)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  NetworkConfigArgs<string, string> item14 = setNetworkConfig.item;
                  NetworkConfigArgs<string, string> item15 = setNetworkConfig2.item;
                  // The network configuration payload with its two string-typed parts is compared
                  // through the generic comparison rather than field by field here.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<NetworkConfigArgs<string, string>>(genericComparer, item14, item15);
                }
              case 14:
                {
                  InstrumentStoreRequestMsg.EnableCameraLight enableCameraLight = (InstrumentStoreRequestMsg.EnableCameraLight)this;
                  InstrumentStoreRequestMsg.EnableCameraLight enableCameraLight2 = (InstrumentStoreRequestMsg.EnableCameraLight)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  bool item = enableCameraLight.item;
                  bool item2 = enableCameraLight2.item;
                  return (item ? 1 : 0) - (item2 ? 1 : 0);
                }
              case 15:
                {
                  InstrumentStoreRequestMsg.EnableTopLight enableTopLight = (InstrumentStoreRequestMsg.EnableTopLight)this;
                  InstrumentStoreRequestMsg.EnableTopLight enableTopLight2 = (InstrumentStoreRequestMsg.EnableTopLight)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  bool item = enableTopLight.item;
                  bool item2 = enableTopLight2.item;
                  return (item ? 1 : 0) - (item2 ? 1 : 0);
                }
              // Cases 16 and 17 compare no data, so any two messages of the same one of these
              // cases are equal in this ordering.
              case 16:
                return 0;
              case 17:
                return 0;
              case 18:
                {
                  InstrumentStoreRequestMsg.SetDateTime setDateTime = (InstrumentStoreRequestMsg.SetDateTime)this;
                  InstrumentStoreRequestMsg.SetDateTime setDateTime2 = (InstrumentStoreRequestMsg.SetDateTime)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  // The date and time is carried as a string and compared ordinally, so it orders
                  // by characters and not by time unless every string uses one fixed-width format.
                  return StringComparer.Ordinal.Compare(setDateTime.item, setDateTime2.item);
                }
              case 19:
                {
                  InstrumentStoreRequestMsg.SetPressurize setPressurize = (InstrumentStoreRequestMsg.SetPressurize)this;
                  InstrumentStoreRequestMsg.SetPressurize setPressurize2 = (InstrumentStoreRequestMsg.SetPressurize)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  bool item = setPressurize.item;
                  bool item2 = setPressurize2.item;
                  return (item ? 1 : 0) - (item2 ? 1 : 0);
                }
              // OverrideLockout has no payload, so two values of this case always compare equal.
              case 20:
                return 0;
              case 21:
                {
                  InstrumentStoreRequestMsg.MoveCameraToWell moveCameraToWell = (InstrumentStoreRequestMsg.MoveCameraToWell)this;
                  InstrumentStoreRequestMsg.MoveCameraToWell moveCameraToWell2 = (InstrumentStoreRequestMsg.MoveCameraToWell)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  CameraWellArgs<Position, WellCount> item16 = moveCameraToWell.item;
                  CameraWellArgs<Position, WellCount> item17 = moveCameraToWell2.item;
                  // Camera-to-well arguments, built from a Position and a WellCount, are ordered
                  // by their type's structural comparison.
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CameraWellArgs<Position, WellCount>>(genericComparer, item16, item17);
                }
              case 22:
                {
                  InstrumentStoreRequestMsg.MoveLaserToWell moveLaserToWell = (InstrumentStoreRequestMsg.MoveLaserToWell)this;
                  InstrumentStoreRequestMsg.MoveLaserToWell moveLaserToWell2 = (InstrumentStoreRequestMsg.MoveLaserToWell)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  LaserWellArgs<Position, WellCount> item18 = moveLaserToWell.item;
                  LaserWellArgs<Position, WellCount> item19 = moveLaserToWell2.item;
                  return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LaserWellArgs<Position, WellCount>>(genericComparer, item18, item19);
                }
              case 23:
                {
                  InstrumentStoreRequestMsg.SetWellPlateCount setWellPlateCount = (InstrumentStoreRequestMsg.SetWellPlateCount)this;
                  InstrumentStoreRequestMsg.SetWellPlateCount setWellPlateCount2 = (InstrumentStoreRequestMsg.SetWellPlateCount)obj;
                  IComparer genericComparer = LanguagePrimitives.GenericComparer;
                  WellCount item20 = setWellPlateCount.item;
                  WellCount other4 = setWellPlateCount2.item;
                  // WellCount orders itself through its own comparer-taking CompareTo, just as the
                  // sensitivity, angle and motor door cases do.
                  return item20.CompareTo(other4, genericComparer);
                }
              // A tag outside 0 to 23 is treated as equal rather than raising an error.
              default:
                {
                  return 0;
                }
            }
          }
          else
          {
            // Different cases order by case index, so SetPressurize (19) against OverrideLockout
            // (20) gives 19 - 20 = -1, and ConnectToInstrument (0) against SetWellPlateCount (23)
            // gives -23.
            return num - num2;
          }
        }
        else
        {
          // A non-null message compared with null sorts after it.
          return 1;
        }
      }
      else if (obj != null)
      {
        // This branch is for a null receiver and a non-null argument, which sorts the null side
        // first.
        return -1;
      }
      else
      {
        // Two nulls are treated as equal.
        return 0;
      }
    }

    /// <summary>
    /// Non-generic entry point for IComparable. A null argument passes through the cast and returns
    /// 1 for a non-null receiver, and an object of any other type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((InstrumentStoreRequestMsg)obj);
    }
  }
  }
}
