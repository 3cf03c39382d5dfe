/*
 * Gives InstrumentStoreRequestMsg values a structural ordering and a structural hash, one case at
 * a time. CompareTo first orders two messages by their internal _tag, and only when the tags match
 * does it compare the single item each case carries. Strings are compared ordinally, bools as 0/1
 * and doubles numerically, while other payloads go either to FSharp's HashCompare helpers or to
 * the payload's own CompareTo, always with the caller's comparer. GetHashCode(comp) seeds each
 * case with its tag number and mixes in a hash of the item; the parameterless GetHashCode forwards
 * to it with FSharp's GenericEqualityComparer. Both methods only read _tag, Tag and each case's
 * item field.
 */
namespace TORRETO.FablePoc.WebGateway {

public static partial class Shared
{
  public partial class InstrumentStoreRequestMsg : global::System.IEquatable<Shared.InstrumentStoreRequestMsg>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Shared.InstrumentStoreRequestMsg>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Returns a negative, zero or positive int; the sign is what callers should rely on, because a
    /// tag mismatch returns a raw difference rather than -1 or 1. The comparer comp is threaded
    /// into every nested comparison that accepts one, so a structural comparer supplied by a caller
    /// also governs payload fields.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      // The cast runs before any null or tag test, so a non-null obj of a different type throws
      // InvalidCastException here instead of returning a result.
      InstrumentStoreRequestMsg obj2 = (InstrumentStoreRequestMsg)obj;
      {
        if (this is not null)
        {
          if ((InstrumentStoreRequestMsg)obj is not null)
          {
            // The raw _tag fields are read for the mismatch path, while the switch below uses the
            // Tag property; every case label assumes these agree for the same instance.
            int objTag = this._tag;
            int otherTag = obj2._tag;
            // Payloads are compared only when both values are the same case, which is what makes
            // the downcasts of obj2 inside each case valid.
            if (objTag == otherTag)
            switch (this.Tag)
            {
              // ConnectToInstrument items compare by String.CompareOrdinal, so the order follows
              // character codes and ignores culture; for example "B" sorts before "a" because 'B'
              // has the lower code.
              case 0:
              {
                InstrumentStoreRequestMsg.ConnectToInstrument TI = (InstrumentStoreRequestMsg.ConnectToInstrument)this;
                InstrumentStoreRequestMsg.ConnectToInstrument _toInstrument = (InstrumentStoreRequestMsg.ConnectToInstrument)obj2;
                return global::System.String.CompareOrdinal(TI.item, _toInstrument.item);
              }

              // A bool is mapped to 0 or 1 before comparing, so false sorts before true; true
              // against false gives 1.CompareTo(0), which is 1.
              case 1:
              {
                InstrumentStoreRequestMsg.SetAutoAttenuationEnabled TI = (InstrumentStoreRequestMsg.SetAutoAttenuationEnabled)this;
                InstrumentStoreRequestMsg.SetAutoAttenuationEnabled _attenuationEnabled = (InstrumentStoreRequestMsg.SetAutoAttenuationEnabled)obj2;
                bool i = TI.item;
                bool i_2 = _attenuationEnabled.item;
                return (i ? 1 : 0).CompareTo((i_2 ? 1 : 0));
              }

              // Doubles take the fast path through <, > and == first; ordinary numbers such as 2.5
              // against 3.0 return -1 at the first test.
              case 2:
              {
                InstrumentStoreRequestMsg.SetAttenuationLevel TI = (InstrumentStoreRequestMsg.SetAttenuationLevel)this;
                InstrumentStoreRequestMsg.SetAttenuationLevel _level = (InstrumentStoreRequestMsg.SetAttenuationLevel)obj2;
                double f0 = TI.item;
                double f1_3 = _level.item;
                if (f0 < f1_3)
                {
                  return -1;
                }
                else
                {
                  if (f0 > f1_3)
                  {
                    return 1;
                  }
                  else
                  {
                    if (f0 == f1_3)
                    {
                      return 0;
                    }
                    else
                    {
                      // This branch is reached only when all three tests are false, which for
                      // doubles happens when at least one side is NaN, so the passed comparer
                      // decides where NaN sorts.
                      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, f0, f1_3);
                    }
                  }
                }
              }

              // The four-int argument record is handed whole to FSharp's generic comparison with
              // comp, which compares it through its own structural comparison rather than field by
              // field in this method.
              case 3:
              {
                InstrumentStoreRequestMsg.SetAttenuationParameters TI = (InstrumentStoreRequestMsg.SetAttenuationParameters)this;
                InstrumentStoreRequestMsg.SetAttenuationParameters _parameters = (InstrumentStoreRequestMsg.SetAttenuationParameters)obj2;
                AttenuationParametersArgs<int, int, int, int> t0 = TI.item;
                AttenuationParametersArgs<int, int, int, int> t1 = _parameters.item;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<AttenuationParametersArgs<int, int, int, int>>(comp, t0, t1);
              }

              case 4:
              {
                InstrumentStoreRequestMsg.SetLaserEnabled TI = (InstrumentStoreRequestMsg.SetLaserEnabled)this;
                InstrumentStoreRequestMsg.SetLaserEnabled _laserEnabled = (InstrumentStoreRequestMsg.SetLaserEnabled)obj2;
                bool i = TI.item;
                bool i_2 = _laserEnabled.item;
                return (i ? 1 : 0).CompareTo((i_2 ? 1 : 0));
              }

              // Same pattern as SetAttenuationLevel: ordinary doubles resolve through <, > and ==,
              // and only a NaN on either side falls through to the comparer.
              case 5:
              {
                InstrumentStoreRequestMsg.SetLaserPower TI = (InstrumentStoreRequestMsg.SetLaserPower)this;
                InstrumentStoreRequestMsg.SetLaserPower _power = (InstrumentStoreRequestMsg.SetLaserPower)obj2;
                double f0 = TI.item;
                double f1_3 = _power.item;
                if (f0 < f1_3)
                {
                  return -1;
                }
                else
                {
                  if (f0 > f1_3)
                  {
                    return 1;
                  }
                  else
                  {
                    if (f0 == f1_3)
                    {
                      return 0;
                    }
                    else
                    {
                      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, f0, f1_3);
                    }
                  }
                }
              }

              case 6:
              {
                InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal TI = (InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal)this;
                InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal _isExternal = (InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal)obj2;
                bool i = TI.item;
                bool i_2 = _isExternal.item;
                return (i ? 1 : 0).CompareTo((i_2 ? 1 : 0));
              }

              case 7:
              {
                InstrumentStoreRequestMsg.SetAlarmOutPolarity TI = (InstrumentStoreRequestMsg.SetAlarmOutPolarity)this;
                InstrumentStoreRequestMsg.SetAlarmOutPolarity _alarmOutIsActiveHigh = (InstrumentStoreRequestMsg.SetAlarmOutPolarity)obj2;
                bool i = TI.item;
                bool i_2 = _alarmOutIsActiveHigh.item;
                return (i ? 1 : 0).CompareTo((i_2 ? 1 : 0));
              }

              case 8:
              {
                InstrumentStoreRequestMsg.SetVaporSensitivity TI = (InstrumentStoreRequestMsg.SetVaporSensitivity)this;
                InstrumentStoreRequestMsg.SetVaporSensitivity _arg = (InstrumentStoreRequestMsg.SetVaporSensitivity)obj2;
                // The vapor sensitivity payload is compared through its own CompareTo(object,
                // IComparer), so that type must implement the structural overload and accept comp.
                return TI.item.CompareTo(_arg.item, comp);
              }

              case 9:
              {
                InstrumentStoreRequestMsg.SetDlsAngle TI = (InstrumentStoreRequestMsg.SetDlsAngle)this;
                InstrumentStoreRequestMsg.SetDlsAngle _arg_2 = (InstrumentStoreRequestMsg.SetDlsAngle)obj2;
                return TI.item.CompareTo(_arg_2.item, comp);
              }

              case 10:
              {
                InstrumentStoreRequestMsg.SetTemperatureTarget TI = (InstrumentStoreRequestMsg.SetTemperatureTarget)this;
                InstrumentStoreRequestMsg.SetTemperatureTarget _arg_3 = (InstrumentStoreRequestMsg.SetTemperatureTarget)obj2;
                // The two option fields of the temperature target payload are compared by FSharp's
                // generic comparison, which also handles None values inside the record.
                TemperatureTargetArgs<global::Microsoft.FSharp.Core.FSharpOption<double>, global::Microsoft.FSharp.Core.FSharpOption<double>> t0 = TI.item;
                TemperatureTargetArgs<global::Microsoft.FSharp.Core.FSharpOption<double>, global::Microsoft.FSharp.Core.FSharpOption<double>> t1 = _arg_3.item;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TemperatureTargetArgs<global::Microsoft.FSharp.Core.FSharpOption<double>, global::Microsoft.FSharp.Core.FSharpOption<double>>>(comp, t0, t1);
              }

              case 11:
              {
                InstrumentStoreRequestMsg.SetMotorDoor TI = (InstrumentStoreRequestMsg.SetMotorDoor)this;
                InstrumentStoreRequestMsg.SetMotorDoor _arg_4 = (InstrumentStoreRequestMsg.SetMotorDoor)obj2;
                return TI.item.CompareTo(_arg_4.item, comp);
              }

              case 12:
              {
                InstrumentStoreRequestMsg.ValidateIPAddress TI = (InstrumentStoreRequestMsg.ValidateIPAddress)this;
                InstrumentStoreRequestMsg.ValidateIPAddress _address = (InstrumentStoreRequestMsg.ValidateIPAddress)obj2;
                return global::System.String.CompareOrdinal(TI.item, _address.item);
              }

              case 13:
              {
                InstrumentStoreRequestMsg.SetNetworkConfig TI = (InstrumentStoreRequestMsg.SetNetworkConfig)this;
                InstrumentStoreRequestMsg.SetNetworkConfig _arg_5 = (InstrumentStoreRequestMsg.SetNetworkConfig)obj2;
                NetworkConfigArgs<string, string> t0 = TI.item;
                NetworkConfigArgs<string, string> t1 = _arg_5.item;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<NetworkConfigArgs<string, string>>(comp, t0, t1);
              }

              case 14:
              {
                InstrumentStoreRequestMsg.EnableCameraLight TI = (InstrumentStoreRequestMsg.EnableCameraLight)this;
                InstrumentStoreRequestMsg.EnableCameraLight _enabled = (InstrumentStoreRequestMsg.EnableCameraLight)obj2;
                bool i = TI.item;
                bool i_2 = _enabled.item;
                return (i ? 1 : 0).CompareTo((i_2 ? 1 : 0));
              }

              case 15:
              {
                InstrumentStoreRequestMsg.EnableTopLight TI = (InstrumentStoreRequestMsg.EnableTopLight)this;
                InstrumentStoreRequestMsg.EnableTopLight _enabled_2 = (InstrumentStoreRequestMsg.EnableTopLight)obj2;
                bool i = TI.item;
                bool i_2 = _enabled_2.item;
                return (i ? 1 : 0).CompareTo((i_2 ? 1 : 0));
              }

              // Case labels jump from 15 to 18 and from 19 to 21; tags 16, 17 and 20 have no
              // payload branch here and fall to the default case.
              case 18:
              {
                InstrumentStoreRequestMsg.SetDateTime TI = (InstrumentStoreRequestMsg.SetDateTime)this;
                InstrumentStoreRequestMsg.SetDateTime _dateTime = (InstrumentStoreRequestMsg.SetDateTime)obj2;
                return global::System.String.CompareOrdinal(TI.item, _dateTime.item);
              }

              case 19:
              {
                InstrumentStoreRequestMsg.SetPressurize TI = (InstrumentStoreRequestMsg.SetPressurize)this;
                InstrumentStoreRequestMsg.SetPressurize _pressurize = (InstrumentStoreRequestMsg.SetPressurize)obj2;
                bool i = TI.item;
                bool i_2 = _pressurize.item;
                return (i ? 1 : 0).CompareTo((i_2 ? 1 : 0));
              }

              case 21:
              {
                InstrumentStoreRequestMsg.MoveCameraToWell TI = (InstrumentStoreRequestMsg.MoveCameraToWell)this;
                InstrumentStoreRequestMsg.MoveCameraToWell _arg_6 = (InstrumentStoreRequestMsg.MoveCameraToWell)obj2;
                // Camera and laser well arguments are generic records over Shared.Position and
                // Shared.WellCount, compared as a whole by FSharp's generic comparison with comp.
                CameraWellArgs<Shared.Position, Shared.WellCount> t0 = TI.item;
                CameraWellArgs<Shared.Position, Shared.WellCount> t1 = _arg_6.item;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<CameraWellArgs<Shared.Position, Shared.WellCount>>(comp, t0, t1);
              }

              case 22:
              {
                InstrumentStoreRequestMsg.MoveLaserToWell TI = (InstrumentStoreRequestMsg.MoveLaserToWell)this;
                InstrumentStoreRequestMsg.MoveLaserToWell _arg_7 = (InstrumentStoreRequestMsg.MoveLaserToWell)obj2;
                LaserWellArgs<Shared.Position, Shared.WellCount> t0 = TI.item;
                LaserWellArgs<Shared.Position, Shared.WellCount> t1 = _arg_7.item;
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LaserWellArgs<Shared.Position, Shared.WellCount>>(comp, t0, t1);
              }

              case 23:
              {
                InstrumentStoreRequestMsg.SetWellPlateCount TI = (InstrumentStoreRequestMsg.SetWellPlateCount)this;
                InstrumentStoreRequestMsg.SetWellPlateCount _arg_8 = (InstrumentStoreRequestMsg.SetWellPlateCount)obj2;
                return TI.item.CompareTo(_arg_8.item, comp);
              }

              // Any tag without a case above, such as 16, 17 or 20, carries nothing to compare
              // here, so two messages of that same tag are treated as equal.
              default:
              {
                return 0;
              }
            }
            else
            {
              // Different tags order by their difference, so case declaration order decides; tag 2
              // against tag 5 returns -3 and tag 23 against tag 0 returns 23. Tags are small
              // non-negative numbers, so the subtraction cannot overflow.
              return objTag - otherTag;
            }
          }
          else
          {
            // A non-null value always sorts after a null one.
            return 1;
          }
        }
        else
        {
          if ((InstrumentStoreRequestMsg)obj is not null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }
    }

    /// <summary>
    /// Each branch starts from hashCode set to the tag, adds -1640531527 to the item's hash and
    /// then adds (hashCode &lt;&lt; 6) + (hashCode &gt;&gt; 2) computed from the tag. The same item
    /// therefore hashes differently under different cases. Additions wrap on overflow in the
    /// default unchecked context.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this is not null)
      {
        // The zero assigned here is overwritten in every branch before use; it only gives the
        // variable a definite value.
        int hashCode = 0;
        switch (this.Tag)
        {
          case 0:
          {
            var TI = (InstrumentStoreRequestMsg.ConnectToInstrument)this;
            // Because the seed for case 0 is 0, the shift-and-add term is 0 and the result is just
            // -1640531527 plus the string's hash.
            hashCode = 0;
            int hash = -1640531527;
            string item = TI.item;
            // A null string contributes 0 instead of calling GetHashCode on it, so
            // ConnectToInstrument with a null item hashes to -1640531527.
            int hashed;
            if (item is null)
            {
              hashed = 0;
            }
            else
            {
              // The string's own GetHashCode is used and comp is ignored, so string payloads hash
              // the same whatever comparer the caller passes.
              hashed = item.GetHashCode();
            }

            int hashed_2 = hashed;
            hashCode = hash + hashed_2 + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 1:
          {
            var TI = (InstrumentStoreRequestMsg.SetAutoAttenuationEnabled)this;
            // Worked example for SetAutoAttenuationEnabled(true): hashed is 1 and hash is
            // -1640531526, then (1 << 6) + (1 >> 2) adds 64, which gives -1640531462. With false
            // the result is 1 lower.
            hashCode = 1;
            var i = TI.item;
            int hashed = i ? 1 : 0;
            int hash = (-1640531527) + hashed;
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 2:
          {
            var TI = (InstrumentStoreRequestMsg.SetAttenuationLevel)this;
            hashCode = 2;
            // The double is hashed through FSharp's generic hash with comp, so the comparer passed
            // in, not double.GetHashCode directly, supplies the value.
            int hash = (-1640531527) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, TI.item);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 3:
          {
            var TI = (InstrumentStoreRequestMsg.SetAttenuationParameters)this;
            hashCode = 3;
            AttenuationParametersArgs<int, int, int, int> t0 = TI.item;
            // The whole four-int record is hashed by FSharp's generic hashing with comp and then
            // offset by the case seed; for tag 3 that mix adds (3 << 6) + (3 >> 2), which is 192.
            int hash = (-1640531527) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<AttenuationParametersArgs<int, int, int, int>>(comp, t0);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 4:
          {
            var TI = (InstrumentStoreRequestMsg.SetLaserEnabled)this;
            hashCode = 4;
            var i = TI.item;
            int hashed = i ? 1 : 0;
            int hash = (-1640531527) + hashed;
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 5:
          {
            var TI = (InstrumentStoreRequestMsg.SetLaserPower)this;
            hashCode = 5;
            int hash = (-1640531527) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, TI.item);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 6:
          {
            var TI = (InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal)this;
            hashCode = 6;
            var i = TI.item;
            int hashed = i ? 1 : 0;
            int hash = (-1640531527) + hashed;
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 7:
          {
            var TI = (InstrumentStoreRequestMsg.SetAlarmOutPolarity)this;
            hashCode = 7;
            var i = TI.item;
            int hashed = i ? 1 : 0;
            int hash = (-1640531527) + hashed;
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 8:
          {
            var TI = (InstrumentStoreRequestMsg.SetVaporSensitivity)this;
            hashCode = 8;
            // The payload's own structural GetHashCode(comp) is used, matching the CompareTo(obj,
            // comp) call in the comparison for this case.
            int hash = (-1640531527) + TI.item.GetHashCode(comp);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 9:
          {
            var TI = (InstrumentStoreRequestMsg.SetDlsAngle)this;
            hashCode = 9;
            int hash = (-1640531527) + TI.item.GetHashCode(comp);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 10:
          {
            var TI = (InstrumentStoreRequestMsg.SetTemperatureTarget)this;
            hashCode = 10;
            TemperatureTargetArgs<global::Microsoft.FSharp.Core.FSharpOption<double>, global::Microsoft.FSharp.Core.FSharpOption<double>> t0 = TI.item;
            int hash = (-1640531527) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TemperatureTargetArgs<global::Microsoft.FSharp.Core.FSharpOption<double>, global::Microsoft.FSharp.Core.FSharpOption<double>>>(comp, t0);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 11:
          {
            var TI = (InstrumentStoreRequestMsg.SetMotorDoor)this;
            hashCode = 11;
            int hash = (-1640531527) + TI.item.GetHashCode(comp);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 12:
          {
            var TI = (InstrumentStoreRequestMsg.ValidateIPAddress)this;
            // For tag 12 the mix term is (12 << 6) + (12 >> 2), which is 768 + 3 = 771, added on
            // top of the constant and the string hash.
            hashCode = 12;
            int hash = -1640531527;
            string item_2 = TI.item;
            int hashed;
            if (item_2 is null)
            {
              hashed = 0;
            }
            else
            {
              hashed = item_2.GetHashCode();
            }

            int hashed_2 = hashed;
            // Unlike the bool and double cases, the string hash is added outside the hash
            // variable, but the sum is the same constant + item hash + mix term.
            hashCode = hash + hashed_2 + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 13:
          {
            var TI = (InstrumentStoreRequestMsg.SetNetworkConfig)this;
            hashCode = 13;
            int hash = (-1640531527) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<NetworkConfigArgs<string, string>>(comp, TI.item);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 14:
          {
            var TI = (InstrumentStoreRequestMsg.EnableCameraLight)this;
            hashCode = 14;
            var i = TI.item;
            int hashed = i ? 1 : 0;
            int hash = (-1640531527) + hashed;
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 15:
          {
            var TI = (InstrumentStoreRequestMsg.EnableTopLight)this;
            hashCode = 15;
            var i = TI.item;
            int hashed = i ? 1 : 0;
            int hash = (-1640531527) + hashed;
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 18:
          {
            var TI = (InstrumentStoreRequestMsg.SetDateTime)this;
            // The SetDateTime payload is a string and is hashed like the other string cases, with
            // null mapped to 0 and comp ignored.
            hashCode = 18;
            int hash = -1640531527;
            string item_3 = TI.item;
            int hashed;
            if (item_3 is null)
            {
              hashed = 0;
            }
            else
            {
              hashed = item_3.GetHashCode();
            }

            int hashed_2 = hashed;
            hashCode = hash + hashed_2 + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 19:
          {
            var TI = (InstrumentStoreRequestMsg.SetPressurize)this;
            hashCode = 19;
            var i = TI.item;
            int hashed = i ? 1 : 0;
            int hash = (-1640531527) + hashed;
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 21:
          {
            var TI = (InstrumentStoreRequestMsg.MoveCameraToWell)this;
            // For tag 21 the mix term is (21 << 6) + (21 >> 2), which is 1344 + 5 = 1349.
            hashCode = 21;
            int hash = (-1640531527) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CameraWellArgs<Shared.Position, Shared.WellCount>>(comp, TI.item);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 22:
          {
            var TI = (InstrumentStoreRequestMsg.MoveLaserToWell)this;
            hashCode = 22;
            int hash = (-1640531527) + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LaserWellArgs<Shared.Position, Shared.WellCount>>(comp, TI.item);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          case 23:
          {
            var TI = (InstrumentStoreRequestMsg.SetWellPlateCount)this;
            hashCode = 23;
            int hash = (-1640531527) + TI.item.GetHashCode(comp);
            hashCode = hash + ((hashCode << 6) + (hashCode >> 2));
            return hashCode;
          }

          default:
          {
            // Tags without a branch, such as 16, 17 or 20, hash to the tag number itself, so two
            // messages of one such case share a hash.
            return this._tag;
          }
        }
      }
      else
      {
        // A null receiver hashes to 0, matching the zero that CompareTo gives when both sides are
        // null.
        return 0;
      }
    }

    /// <summary>
    /// Routes the ordinary hash through FSharp's GenericEqualityComparer, so dictionary and set
    /// lookups get the same structural hash as an explicit call with that comparer.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
  };
}

}
