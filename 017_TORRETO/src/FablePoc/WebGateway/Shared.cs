/*
 * Gives ExportSettings and the ExportStoreRequestMsg union an ordering, an equality test and a
 * hash. ExportSettings has boolean fields bxl, bxm and bxp to bxu, and string fields bxn and bxo.
 * Each comparison walks fields in a fixed order and returns the first non-zero result, with false
 * before true and strings compared by ordinal code units. bmf and bmh pass full ties on to bme and
 * bmg. Hashes fold each field into an accumulator with one shift-and-add step, and the union
 * hashes seed it with the case number. The union comparers cast both arguments to the case named
 * by the first argument's Tag, so callers must pass values of the same case.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    /// <summary>
    /// Orders two settings by bxm, then bxn, then bxo, then bxp, and passes a full tie to bme,
    /// whose result is returned unchanged. Each stage returns at the first non-zero value, so a
    /// later field matters only when every earlier one is equal. Boolean stages give only -1, 0 or
    /// 1, but the string stages return CompareOrdinal's value, whose size is not limited to 1, so
    /// callers should test only the sign.
    /// </summary>
    internal static int bmf(ExportSettings @this, ExportSettings obj, Unit unitVar)
    {
      int num;
      bool b1 = @this.bxm;
      bool b2 = obj.bxm;
      // Booleans become 0 or 1 before the subtraction, so false sorts before true: false against
      // true gives 0 - 1 = -1.
      int num1 = b1 ? 1 : 0;
      num = num1 - (b2 ? 1 : 0);
      if (num < 0)
        return num;
      if (num > 0)
        return num;
      // CompareOrdinal compares UTF-16 code units with no culture rules, so "B" (66) sorts before
      // "a" (97). A null string sorts before any non-null string, and two nulls compare equal.
      int ordinal1 = string.CompareOrdinal(@this.bxn, obj.bxn);
      if (ordinal1 < 0)
        return ordinal1;
      if (ordinal1 > 0)
        return ordinal1;
      int ordinal2 = string.CompareOrdinal(@this.bxo, obj.bxo);
      if (ordinal2 < 0)
        return ordinal2;
      if (ordinal2 > 0)
        return ordinal2;
      b1 = @this.bxp;
      b2 = obj.bxp;
      int num2 = b1 ? 1 : 0;
      int num3 = b2 ? 1 : 0;
      int num4 = num2 - num3;
      if (num4 < 0)
        return num4;
      // Only a tie on all four fields reaches bme. The unit argument carries no value and is
      // passed as null.
      return num4 > 0 ? num4 : Shared.bme(@this, obj, null);
    }

    /// <summary>
    /// Same field order as bmf, but an earlier result n is passed in. A non-zero n is returned at
    /// once. A zero n does not stop the walk, and the fields are compared again from
    /// bxm.
    /// </summary>
    internal static int bmh(ExportSettings @this, ExportSettings objTemp, int n, Unit unitVar)
    {
      if (n != 0)
        return n;
      bool b1 = @this.bxm;
      bool b2 = objTemp.bxm;
      int num1 = b1 ? 1 : 0;
      int num2 = num1 - (b2 ? 1 : 0);
      if (num2 < 0)
        return num2;
      if (num2 > 0)
        return num2;
      int ordinal1 = string.CompareOrdinal(@this.bxn, objTemp.bxn);
      if (ordinal1 < 0)
        return ordinal1;
      if (ordinal1 > 0)
        return ordinal1;
      int ordinal2 = string.CompareOrdinal(@this.bxo, objTemp.bxo);
      if (ordinal2 < 0)
        return ordinal2;
      if (ordinal2 > 0)
        return ordinal2;
      b1 = @this.bxp;
      b2 = objTemp.bxp;
      int num3 = b1 ? 1 : 0;
      int num4 = b2 ? 1 : 0;
      int num5 = num3 - num4;
      if (num5 < 0)
        return num5;
      // A tie here goes to bmg, not to bme as in bmf, so bmf and bmh agree on the first four
      // fields and differ only in what follows them.
      return num5 > 0 ? num5 : Shared.bmg(@this, objTemp, null);
    }

    /// <summary>
    /// Hashes all ten fields, bxu first and bxl last, by setting num to -1640531527 + field + (num
    /// &lt;&lt; 6) + (num &gt;&gt; 2) again and again. Each step depends on the previous num, so
    /// reordering these lines changes every hash. Values that bmk finds equal hash alike, because
    /// bmk checks the same ten fields and ordinal-equal strings have equal GetHashCode results.
    /// </summary>
    internal static int bmi(ExportSettings @this, Unit unitVar)
    {
      int num = 0;
      // Worked example with num = 0 and bxu true: (0 << 6) + (0 >> 2) is 0, so num becomes
      // -1640531527 + 1 = -1640531526. Sums past the int range wrap in C#'s default unchecked
      // context.
      num = -1640531527 + ((@this.bxu ? 1 : 0) + ((num << 6) + (num >> 2)));
      // On a negative num, >> is an arithmetic shift that copies the sign bit, so -8 >> 2 is -2,
      // not a large positive value.
      num = -1640531527 + ((@this.bxt ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.bxs ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.bxr ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.bxq ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.bxp ? 1 : 0) + ((num << 6) + (num >> 2)));
      string bxo = @this.bxo;
      // A null string adds 0 here, because calling GetHashCode on null would throw.
      int num13 = bxo == null ? 0 : bxo.GetHashCode();
      num = -1640531527 + (num13 + ((num << 6) + (num >> 2)));
      string bxn = @this.bxn;
      int num16 = bxn == null ? 0 : bxn.GetHashCode();
      num = -1640531527 + (num16 + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.bxm ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this.bxl ? 1 : 0) + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Tests bxm through bxu with short-circuit &amp;&amp;, stopping at the first field that
    /// differs. It never reads bxl, so two settings that differ only in bxl are equal here but
    /// unequal under bmk, and bmi may hash them differently.
    /// </summary>
    internal static bool bmj(
      ExportSettings @this,
      ExportSettings that,
      Unit unitVar)
    {
      // Static string.Equals is ordinal and handles null: two nulls are equal, and null never
      // equals a non-null string.
      if (@this.bxm == that.bxm && string.Equals(@this.bxn, that.bxn) && string.Equals(@this.bxo, that.bxo) && @this.bxp == that.bxp && @this.bxq == that.bxq && @this.bxr == that.bxr && @this.bxs == that.bxs && @this.bxt == that.bxt)
        return @this.bxu == that.bxu;
      return false;
    }

    /// <summary>
    /// Follows the same short-circuit walk as bmj but starts at bxl, so it covers all ten fields
    /// that bmi hashes.
    /// </summary>
    internal static bool bmk(ExportSettings @this, ExportSettings obj,
      Unit unitVar)
    {
      if (@this.bxl == obj.bxl && @this.bxm == obj.bxm && string.Equals(@this.bxn, obj.bxn) && string.Equals(@this.bxo, obj.bxo) && @this.bxp == obj.bxp && @this.bxq == obj.bxq && @this.bxr == obj.bxr && @this.bxs == obj.bxs && @this.bxt == obj.bxt)
        return @this.bxu == obj.bxu;
      return false;
    }

    internal static int bml(ExportStoreRequestMsg @this,
      ExportStoreRequestMsg obj, Unit unitVar)
    {
      switch (@this.Tag)
      {
        case 0:
          ExportStoreRequestMsg.ExportToDrive exportToDrive1 = (ExportStoreRequestMsg.ExportToDrive) @this;
          ExportStoreRequestMsg.ExportToDrive exportToDrive2 = (ExportStoreRequestMsg.ExportToDrive) obj;
          int ordinal1 = string.CompareOrdinal(exportToDrive1._experimentName, exportToDrive2._experimentName);
          if (ordinal1 < 0)
            return ordinal1;
          if (ordinal1 > 0)
            return ordinal1;
          // Ids are compared as (a > b) - (a < b) rather than a - b, because the subtraction can
          // overflow. For a = int.MinValue and b = 1, a - b wraps to int.MaxValue and reports the
          // wrong order, while this form gives 0 - 1 = -1.
          int num1 = exportToDrive1._experimentId;
          int experimentId = exportToDrive2._experimentId;
          int num2 = num1 > experimentId ? 1 : 0;
          int num3 = num1 < experimentId ? 1 : 0;
          int num4 = num2 - num3;
          if (num4 < 0)
            return num4;
          if (num4 > 0)
            return num4;
          int ordinal2 = string.CompareOrdinal(exportToDrive1._driveName, exportToDrive2._driveName);
          if (ordinal2 < 0)
            return ordinal2;
          if (ordinal2 > 0)
            return ordinal2;
          // _replace is the last field, so its boolean difference is returned directly, with false
          // ordered before true.
          bool b1 = exportToDrive1._replace;
          bool b2 = exportToDrive2._replace;
          int num5 = b1 ? 1 : 0;
          return num5 - (b2 ? 1 : 0);
        case 2:
          ExportStoreRequestMsg.SetNetworkExportEnabled exportEnabled1 = (ExportStoreRequestMsg.SetNetworkExportEnabled) @this;
          ExportStoreRequestMsg.SetNetworkExportEnabled exportEnabled2 = (ExportStoreRequestMsg.SetNetworkExportEnabled) obj;
          // This case and the other single-boolean cases (3, 5 to 8, 10 and 11) turn the flag into
          // 0 or 1 and return the difference: -1, 0 or 1.
          bool b3 = exportEnabled1.item;
          bool b4 = exportEnabled2.item;
          int num6 = b3 ? 1 : 0;
          return num6 - (b4 ? 1 : 0);
        case 3:
          ExportStoreRequestMsg.SetUSBSaveEnabled setUsbSaveEnabled1 = (ExportStoreRequestMsg.SetUSBSaveEnabled) @this;
          ExportStoreRequestMsg.SetUSBSaveEnabled setUsbSaveEnabled2 = (ExportStoreRequestMsg.SetUSBSaveEnabled) obj;
          bool b5 = setUsbSaveEnabled1.item;
          bool b6 = setUsbSaveEnabled2.item;
          int num7 = b5 ? 1 : 0;
          return num7 - (b6 ? 1 : 0);
        case 4:
          ExportStoreRequestMsg.SetNetworkExportLocation exportLocation1 = (ExportStoreRequestMsg.SetNetworkExportLocation) @this;
          ExportStoreRequestMsg.SetNetworkExportLocation exportLocation2 = (ExportStoreRequestMsg.SetNetworkExportLocation) obj;
          int ordinal3 = string.CompareOrdinal(exportLocation1._location, exportLocation2._location);
          if (ordinal3 < 0)
            return ordinal3;
          if (ordinal3 > 0)
            return ordinal3;
          // When the locations tie, the optional credentials decide, using F# generic comparison
          // with the global GenericComparer. None sorts before any Some, and two Some values
          // compare their contents through that comparer.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(LanguagePrimitives.GenericComparer, exportLocation1._usernameAndPassword, exportLocation2._usernameAndPassword);
        case 5:
          ExportStoreRequestMsg.SetUSBAutoDeleteEnabled autoDeleteEnabled1 = (ExportStoreRequestMsg.SetUSBAutoDeleteEnabled) @this;
          ExportStoreRequestMsg.SetUSBAutoDeleteEnabled autoDeleteEnabled2 = (ExportStoreRequestMsg.SetUSBAutoDeleteEnabled) obj;
          bool b7 = autoDeleteEnabled1.item;
          bool b8 = autoDeleteEnabled2.item;
          int num8 = b7 ? 1 : 0;
          return num8 - (b8 ? 1 : 0);
        case 6:
          ExportStoreRequestMsg.SetQRAutoDeleteEnabled autoDeleteEnabled3 = (ExportStoreRequestMsg.SetQRAutoDeleteEnabled) @this;
          ExportStoreRequestMsg.SetQRAutoDeleteEnabled autoDeleteEnabled4 = (ExportStoreRequestMsg.SetQRAutoDeleteEnabled) obj;
          bool b9 = autoDeleteEnabled3.item;
          bool b10 = autoDeleteEnabled4.item;
          int num9 = b9 ? 1 : 0;
          return num9 - (b10 ? 1 : 0);
        case 7:
          ExportStoreRequestMsg.SetQRDownloadEnabled qrDownloadEnabled1 = (ExportStoreRequestMsg.SetQRDownloadEnabled) @this;
          ExportStoreRequestMsg.SetQRDownloadEnabled qrDownloadEnabled2 = (ExportStoreRequestMsg.SetQRDownloadEnabled) obj;
          bool b11 = qrDownloadEnabled1.item;
          bool b12 = qrDownloadEnabled2.item;
          int num10 = b11 ? 1 : 0;
          return num10 - (b12 ? 1 : 0);
        case 8:
          ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled autoDeleteEnabled5 = (ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled) @this;
          ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled autoDeleteEnabled6 = (ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled) obj;
          bool b13 = autoDeleteEnabled5.item;
          bool b14 = autoDeleteEnabled6.item;
          int num11 = b13 ? 1 : 0;
          return num11 - (b14 ? 1 : 0);
        case 9:
          ExportStoreRequestMsg.ValidateNetworkExportLocation exportLocation3 = (ExportStoreRequestMsg.ValidateNetworkExportLocation) @this;
          ExportStoreRequestMsg.ValidateNetworkExportLocation exportLocation4 = (ExportStoreRequestMsg.ValidateNetworkExportLocation) obj;
          int ordinal4 = string.CompareOrdinal(exportLocation3._location, exportLocation4._location);
          if (ordinal4 < 0)
            return ordinal4;
          if (ordinal4 > 0)
            return ordinal4;
          // Uses the same location-then-credentials order as the case 4 branch.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(LanguagePrimitives.GenericComparer, exportLocation3._usernameAndPassword, exportLocation4._usernameAndPassword);
        case 10:
          ExportStoreRequestMsg.EnableMobile enableMobile1 = (ExportStoreRequestMsg.EnableMobile) @this;
          ExportStoreRequestMsg.EnableMobile enableMobile2 = (ExportStoreRequestMsg.EnableMobile) obj;
          bool enable1 = enableMobile1._enable;
          bool enable2 = enableMobile2._enable;
          int num12 = enable1 ? 1 : 0;
          return num12 - (enable2 ? 1 : 0);
        case 11:
          ExportStoreRequestMsg.SizeAsDiameter sizeAsDiameter1 = (ExportStoreRequestMsg.SizeAsDiameter) @this;
          ExportStoreRequestMsg.SizeAsDiameter sizeAsDiameter2 = (ExportStoreRequestMsg.SizeAsDiameter) obj;
          bool b15 = sizeAsDiameter1.item;
          bool b16 = sizeAsDiameter2.item;
          int num13 = b15 ? 1 : 0;
          return num13 - (b16 ? 1 : 0);
        // Tag 1 has no branch, so any two values whose tag is 1 or unlisted compare equal without
        // reading a field.
        default:
          return 0;
      }
    }

    /// <summary>
    /// Matches bml case for case. The only difference is that the option comparisons in cases 4 and
    /// 9 use the caller's comp instead of the global GenericComparer. A custom comparer therefore
    /// reaches the credentials but not the strings, ints or booleans, which are always compared
    /// directly.
    /// </summary>
    internal static int bmm(IComparer comp, ExportStoreRequestMsg @this,
      ExportStoreRequestMsg objTemp, Unit unitVar)
    {
      switch (@this.Tag)
      {
        case 0:
          ExportStoreRequestMsg.ExportToDrive exportToDrive1 = (ExportStoreRequestMsg.ExportToDrive) @this;
          ExportStoreRequestMsg.ExportToDrive exportToDrive2 = (ExportStoreRequestMsg.ExportToDrive) objTemp;
          int ordinal1 = string.CompareOrdinal(exportToDrive1._experimentName, exportToDrive2._experimentName);
          if (ordinal1 < 0)
            return ordinal1;
          if (ordinal1 > 0)
            return ordinal1;
          int num1 = exportToDrive1._experimentId;
          int experimentId = exportToDrive2._experimentId;
          int num2 = num1 > experimentId ? 1 : 0;
          int num3 = num1 < experimentId ? 1 : 0;
          int num4 = num2 - num3;
          if (num4 < 0)
            return num4;
          if (num4 > 0)
            return num4;
          int ordinal2 = string.CompareOrdinal(exportToDrive1._driveName, exportToDrive2._driveName);
          if (ordinal2 < 0)
            return ordinal2;
          if (ordinal2 > 0)
            return ordinal2;
          bool b1 = exportToDrive1._replace;
          bool b2 = exportToDrive2._replace;
          int num5 = b1 ? 1 : 0;
          return num5 - (b2 ? 1 : 0);
        case 2:
          ExportStoreRequestMsg.SetNetworkExportEnabled exportEnabled1 = (ExportStoreRequestMsg.SetNetworkExportEnabled) @this;
          ExportStoreRequestMsg.SetNetworkExportEnabled exportEnabled2 = (ExportStoreRequestMsg.SetNetworkExportEnabled) objTemp;
          bool b3 = exportEnabled1.item;
          bool b4 = exportEnabled2.item;
          int num6 = b3 ? 1 : 0;
          return num6 - (b4 ? 1 : 0);
        case 3:
          ExportStoreRequestMsg.SetUSBSaveEnabled setUsbSaveEnabled1 = (ExportStoreRequestMsg.SetUSBSaveEnabled) @this;
          ExportStoreRequestMsg.SetUSBSaveEnabled setUsbSaveEnabled2 = (ExportStoreRequestMsg.SetUSBSaveEnabled) objTemp;
          bool b5 = setUsbSaveEnabled1.item;
          bool b6 = setUsbSaveEnabled2.item;
          int num7 = b5 ? 1 : 0;
          return num7 - (b6 ? 1 : 0);
        case 4:
          ExportStoreRequestMsg.SetNetworkExportLocation exportLocation1 = (ExportStoreRequestMsg.SetNetworkExportLocation) @this;
          ExportStoreRequestMsg.SetNetworkExportLocation exportLocation2 = (ExportStoreRequestMsg.SetNetworkExportLocation) objTemp;
          int ordinal3 = string.CompareOrdinal(exportLocation1._location, exportLocation2._location);
          if (ordinal3 < 0)
            return ordinal3;
          if (ordinal3 > 0)
            return ordinal3;
          // comp is passed straight through. If it is F#'s GenericComparer, the result equals
          // bml's.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(comp, exportLocation1._usernameAndPassword, exportLocation2._usernameAndPassword);
        case 5:
          ExportStoreRequestMsg.SetUSBAutoDeleteEnabled autoDeleteEnabled1 = (ExportStoreRequestMsg.SetUSBAutoDeleteEnabled) @this;
          ExportStoreRequestMsg.SetUSBAutoDeleteEnabled autoDeleteEnabled2 = (ExportStoreRequestMsg.SetUSBAutoDeleteEnabled) objTemp;
          bool b7 = autoDeleteEnabled1.item;
          bool b8 = autoDeleteEnabled2.item;
          int num8 = b7 ? 1 : 0;
          return num8 - (b8 ? 1 : 0);
        case 6:
          ExportStoreRequestMsg.SetQRAutoDeleteEnabled autoDeleteEnabled3 = (ExportStoreRequestMsg.SetQRAutoDeleteEnabled) @this;
          ExportStoreRequestMsg.SetQRAutoDeleteEnabled autoDeleteEnabled4 = (ExportStoreRequestMsg.SetQRAutoDeleteEnabled) objTemp;
          bool b9 = autoDeleteEnabled3.item;
          bool b10 = autoDeleteEnabled4.item;
          int num9 = b9 ? 1 : 0;
          return num9 - (b10 ? 1 : 0);
        case 7:
          ExportStoreRequestMsg.SetQRDownloadEnabled qrDownloadEnabled1 = (ExportStoreRequestMsg.SetQRDownloadEnabled) @this;
          ExportStoreRequestMsg.SetQRDownloadEnabled qrDownloadEnabled2 = (ExportStoreRequestMsg.SetQRDownloadEnabled) objTemp;
          bool b11 = qrDownloadEnabled1.item;
          bool b12 = qrDownloadEnabled2.item;
          int num10 = b11 ? 1 : 0;
          return num10 - (b12 ? 1 : 0);
        case 8:
          ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled autoDeleteEnabled5 = (ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled) @this;
          ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled autoDeleteEnabled6 = (ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled) objTemp;
          bool b13 = autoDeleteEnabled5.item;
          bool b14 = autoDeleteEnabled6.item;
          int num11 = b13 ? 1 : 0;
          return num11 - (b14 ? 1 : 0);
        case 9:
          ExportStoreRequestMsg.ValidateNetworkExportLocation exportLocation3 = (ExportStoreRequestMsg.ValidateNetworkExportLocation) @this;
          ExportStoreRequestMsg.ValidateNetworkExportLocation exportLocation4 = (ExportStoreRequestMsg.ValidateNetworkExportLocation) objTemp;
          int ordinal4 = string.CompareOrdinal(exportLocation3._location, exportLocation4._location);
          if (ordinal4 < 0)
            return ordinal4;
          if (ordinal4 > 0)
            return ordinal4;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(comp, exportLocation3._usernameAndPassword, exportLocation4._usernameAndPassword);
        case 10:
          ExportStoreRequestMsg.EnableMobile enableMobile1 = (ExportStoreRequestMsg.EnableMobile) @this;
          ExportStoreRequestMsg.EnableMobile enableMobile2 = (ExportStoreRequestMsg.EnableMobile) objTemp;
          bool enable1 = enableMobile1._enable;
          bool enable2 = enableMobile2._enable;
          int num12 = enable1 ? 1 : 0;
          return num12 - (enable2 ? 1 : 0);
        case 11:
          ExportStoreRequestMsg.SizeAsDiameter sizeAsDiameter1 = (ExportStoreRequestMsg.SizeAsDiameter) @this;
          ExportStoreRequestMsg.SizeAsDiameter sizeAsDiameter2 = (ExportStoreRequestMsg.SizeAsDiameter) objTemp;
          bool b15 = sizeAsDiameter1.item;
          bool b16 = sizeAsDiameter2.item;
          int num13 = b15 ? 1 : 0;
          return num13 - (b16 ? 1 : 0);
        // As in bml, tag 1 and unlisted tags compare as 0.
        default:
          return 0;
      }
    }

    /// <summary>
    /// Hashes a union value by seeding num with the case number and folding in that case's fields
    /// with the same step as bmi, in reverse of the order bml compares them. comp is used only for
    /// the option fields of cases 4 and 9. Strings use their own GetHashCode, and a null string
    /// gives 0.
    /// </summary>
    internal static int bmn(IEqualityComparer comp, ExportStoreRequestMsg @this,
      Unit unitVar)
    {
      int num = 0;
      switch (@this.Tag)
      {
        case 0:
          ExportStoreRequestMsg.ExportToDrive exportToDrive = (ExportStoreRequestMsg.ExportToDrive) @this;
          // The seed 0 equals this case's tag, in line with the other cases, which seed with their
          // own numbers.
          num = 0;
          num = -1640531527 + ((exportToDrive._replace ? 1 : 0) + ((num << 6) + (num >> 2)));
          string str1 = exportToDrive._driveName;
          int num3 = str1 == null ? 0 : str1.GetHashCode();
          num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
          // _experimentId is added directly as its own hash value.
          num = -1640531527 + (exportToDrive._experimentId + ((num << 6) + (num >> 2)));
          string str2 = exportToDrive._experimentName;
          int num8 = str2 == null ? 0 : str2.GetHashCode();
          num = -1640531527 + (num8 + ((num << 6) + (num >> 2)));
          return num;
        case 2:
          ExportStoreRequestMsg.SetNetworkExportEnabled exportEnabled = (ExportStoreRequestMsg.SetNetworkExportEnabled) @this;
          // Worked example with item true: (2 << 6) + (2 >> 2) is 128 + 0, so num = -1640531527 +
          // 1 + 128 = -1640531398. The same flag in case 3 gives (3 << 6) + (3 >> 2) = 192, so the
          // seed keeps equal flags in different cases apart.
          num = 2;
          num = -1640531527 + ((exportEnabled.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        case 3:
          ExportStoreRequestMsg.SetUSBSaveEnabled setUsbSaveEnabled = (ExportStoreRequestMsg.SetUSBSaveEnabled) @this;
          num = 3;
          num = -1640531527 + ((setUsbSaveEnabled.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        case 4:
          ExportStoreRequestMsg.SetNetworkExportLocation exportLocation = (ExportStoreRequestMsg.SetNetworkExportLocation) @this;
          num = 4;
          // The credentials option goes in before _location. A None value is hashed through comp
          // like any other option value.
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(comp, exportLocation._usernameAndPassword) + ((num << 6) + (num >> 2)));
          string str3 = exportLocation._location;
          int num13 = str3 == null ? 0 : str3.GetHashCode();
          num = -1640531527 + (num13 + ((num << 6) + (num >> 2)));
          return num;
        case 5:
          ExportStoreRequestMsg.SetUSBAutoDeleteEnabled autoDeleteEnabled1 = (ExportStoreRequestMsg.SetUSBAutoDeleteEnabled) @this;
          num = 5;
          num = -1640531527 + ((autoDeleteEnabled1.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        case 6:
          ExportStoreRequestMsg.SetQRAutoDeleteEnabled autoDeleteEnabled2 = (ExportStoreRequestMsg.SetQRAutoDeleteEnabled) @this;
          num = 6;
          num = -1640531527 + ((autoDeleteEnabled2.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        case 7:
          ExportStoreRequestMsg.SetQRDownloadEnabled qrDownloadEnabled = (ExportStoreRequestMsg.SetQRDownloadEnabled) @this;
          num = 7;
          num = -1640531527 + ((qrDownloadEnabled.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        case 8:
          ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled autoDeleteEnabled3 = (ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled) @this;
          num = 8;
          num = -1640531527 + ((autoDeleteEnabled3.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        case 9:
          ExportStoreRequestMsg.ValidateNetworkExportLocation exportLocation1 = (ExportStoreRequestMsg.ValidateNetworkExportLocation) @this;
          num = 9;
          // Uses the same credentials-then-location order as case 4. Only the seed 9 separates the
          // two cases' hashes.
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<UsernameAndPassword>>(comp, exportLocation1._usernameAndPassword) + ((num << 6) + (num >> 2)));
          string str4 = exportLocation1._location;
          int num20 = str4 == null ? 0 : str4.GetHashCode();
          num = -1640531527 + (num20 + ((num << 6) + (num >> 2)));
          return num;
        case 10:
          ExportStoreRequestMsg.EnableMobile enableMobile = (ExportStoreRequestMsg.EnableMobile) @this;
          num = 10;
          num = -1640531527 + ((enableMobile._enable ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        case 11:
          ExportStoreRequestMsg.SizeAsDiameter sizeAsDiameter = (ExportStoreRequestMsg.SizeAsDiameter) @this;
          num = 11;
          num = -1640531527 + ((sizeAsDiameter.item ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        default:
          // Tag 1 and unlisted tags return the _tag field with no mixing, so every value that
          // reaches here hashes only by that field.
          return @this._tag;
      }
    }
  }
}
