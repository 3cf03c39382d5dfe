/*
 * Defines message and settings types with F#-style value semantics. ExportStoreRequestMsg is a
 * tagged union whose integer tag picks one of twelve request cases; each New… factory builds the
 * case object, and the Is… properties test the tag. Comparison and equality on every type check
 * for null first, then compare a leading value (the union tag, the bool bxl, or the first field),
 * and only on a tie compare the rest. Structural printing goes through the F# %A formatter, except
 * for UsernameAndPassword, which prints its username and a masked password.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public partial class ExportStoreRequestMsg : System.IEquatable<ExportStoreRequestMsg>, System.Collections.IStructuralEquatable, IComparable<ExportStoreRequestMsg>, IComparable, System.Collections.IStructuralComparable {
    /// <summary>
    /// Case discriminator in the range 0 to 11, set once in the constructor. Every Is… property,
    /// Tag, CompareTo and Equals read it, so case identity rests on this value alone and not on the
    /// runtime subclass.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// Shared instance for the field-less case with tag 1. The DownloadExperiments property always
    /// returns this one object, so no second instance is created for that case.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ExportStoreRequestMsg _unique_DownloadExperiments = new ExportStoreRequestMsg(1);
    /// <summary>
    /// Internal so that only the factories, the shared instance and code in this assembly choose a
    /// tag. A tag that does not match the case it is given to would break every Is… test.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal ExportStoreRequestMsg(int _tag) {
      this._tag = _tag;
    }
    /// <summary>
    /// Tag 0. Returns an ExportToDrive object carrying the experiment name, id, drive name and
    /// replace flag, typed as the base union.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ExportStoreRequestMsg NewExportToDrive(string _experimentName, int _experimentId, string _driveName, bool _replace) {
      return new ExportToDrive(_experimentName, _experimentId, _driveName, _replace);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsExportToDrive {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 0);
      }
    }
    /// <summary>
    /// Tag 1. Callers get the shared instance, so any two DownloadExperiments values are the same
    /// reference and compare equal by tag alone.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public static ExportStoreRequestMsg DownloadExperiments {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      get {
        return _unique_DownloadExperiments;
      }
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsDownloadExperiments {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 1);
      }
    }
    /// <summary>
    /// Tag 2, and tags 3, 5, 6, 7 and 8 below, each wrap a single bool in their own case object.
    /// Only the tag tells these cases apart, so two of them holding the same bool are still
    /// unequal.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ExportStoreRequestMsg NewSetNetworkExportEnabled(bool item) {
      return new SetNetworkExportEnabled(item);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSetNetworkExportEnabled {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 2);
      }
    }
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static ExportStoreRequestMsg NewSetUSBSaveEnabled(bool item) {
      return new SetUSBSaveEnabled(item);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSetUSBSaveEnabled {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 3);
      }
    }
    /// <summary>
    /// Tag 4. The credentials are an F# option, so "no credentials" is None and not a null
    /// UsernameAndPassword.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static ExportStoreRequestMsg NewSetNetworkExportLocation(string _location, FSharpOption<UsernameAndPassword> _usernameAndPassword) {
      return new SetNetworkExportLocation(_location, _usernameAndPassword);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSetNetworkExportLocation {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 4);
      }
    }
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static ExportStoreRequestMsg NewSetUSBAutoDeleteEnabled(bool item) {
      return new SetUSBAutoDeleteEnabled(item);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSetUSBAutoDeleteEnabled {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 5);
      }
    }
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static ExportStoreRequestMsg NewSetQRAutoDeleteEnabled(bool item) {
      return new SetQRAutoDeleteEnabled(item);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSetQRAutoDeleteEnabled {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 6);
      }
    }
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static ExportStoreRequestMsg NewSetQRDownloadEnabled(bool item) {
      return new SetQRDownloadEnabled(item);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSetQRDownloadEnabled {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 7);
      }
    }
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static ExportStoreRequestMsg NewSetNetworkExportAutoDeleteEnabled(bool item) {
      return new SetNetworkExportAutoDeleteEnabled(item);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSetNetworkExportAutoDeleteEnabled {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 8);
      }
    }
    /// <summary>
    /// Tag 9 takes the same two values as tag 4. Keeping them as separate tags means a validate
    /// request never compares equal to a set request.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static ExportStoreRequestMsg NewValidateNetworkExportLocation(string _location, FSharpOption<UsernameAndPassword> _usernameAndPassword) {
      return new ValidateNetworkExportLocation(_location, _usernameAndPassword);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsValidateNetworkExportLocation {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 9);
      }
    }
    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    public static ExportStoreRequestMsg NewEnableMobile(bool _enable) {
      return new EnableMobile(_enable);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsEnableMobile {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 10);
      }
    }
    /// <summary>
    /// Tag 11, the highest tag, so in ordering this case sorts after all the others.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    public static ExportStoreRequestMsg NewSizeAsDiameter(bool item) {
      return new SizeAsDiameter(item);
    }
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSizeAsDiameter {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return (_tag == 11);
      }
    }
    /// <summary>
    /// Raw discriminator, useful for a switch over all twelve cases. Its values match the numbers
    /// in the UnionCase attributes.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag {
      [System.Diagnostics.DebuggerNonUserCode]
      get {
        return _tag;
      }
    }
    /// <summary>
    /// Used by the DebuggerDisplay attribute on the class to show the value in a debugger through
    /// the F# structured format printer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportStoreRequestMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Prints the case name and its fields through the F# %A structured printer.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportStoreRequestMsg, string>, Unit, string, string, ExportStoreRequestMsg>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders first by tag, then by case contents. A null sorts before any value, and two nulls are
    /// equal.
    /// </summary>
    public int CompareTo(ExportStoreRequestMsg obj) {
      if (this != null) {
        if (obj != null) {
          int tagDiff;
          ExportStoreRequestMsg objTemp = (ExportStoreRequestMsg)obj;
          // Tags stay within 0..11, so the subtraction cannot overflow. For example, ExportToDrive
          // (0) against SizeAsDiameter (11) gives -11, so ExportToDrive sorts first.
          tagDiff = (_tag - objTemp._tag);
          if (tagDiff == 0) {
            // Only reached when both values are the same case. bml is handed both values and
            // decides the order from their fields.
            return Shared.bml(this, obj, null);
          }
          else {
            return tagDiff;
          }
        }
        else {
          return 1;
        }
      }
      else if (obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
    /// <summary>
    /// Passing an object of another type throws InvalidCastException at the cast. A null argument
    /// becomes a null reference and so returns 1.
    /// </summary>
    public int CompareTo(object obj) {
      return CompareTo((ExportStoreRequestMsg)obj);
    }
    /// <summary>
    /// Structural-comparison overload. It uses the same tag-first rule and passes the caller's
    /// comparer on to bmm for the same-case tie-break.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp) {
      ExportStoreRequestMsg objTemp = (ExportStoreRequestMsg)obj;
      if (this != null) {
        if ((ExportStoreRequestMsg)obj != null) {
          int tagDiff;
          tagDiff = (_tag - objTemp._tag);
          if (tagDiff == 0) {
            // The cast is done once into objTemp, and the null checks above test the same
            // reference.
            return Shared.bmm(comp, this, objTemp, null);
          }
          else {
            return tagDiff;
          }
        }
        else {
          return 1;
        }
      }
      else if ((ExportStoreRequestMsg)obj != null) {
        return -1;
      }
      else {
        return 0;
      }
    }
    /// <summary>
    /// Hashing is left entirely to bmn, which receives the comparer. Because equal values must hash
    /// alike, bmn and the Equals helpers have to agree on which fields count.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) {
      if (this != null) {
        return Shared.bmn(comp, this, null);
      }
      else {
        return 0;
      }
    }
    /// <summary>
    /// The parameterless form uses the F# generic equality comparer, so dictionary keys hash the
    /// same way that F# structural equality compares.
    /// </summary>
    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Non-union objects and different tags return false before any field is inspected.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
      if (this != null) {
        ExportStoreRequestMsg objTemp = (obj as ExportStoreRequestMsg);
        if (objTemp != null) {
          int tagEq;
          tagEq = (_tag - objTemp._tag);
          if (tagEq == 0) {
            // Same-case fields are compared by exportStoreRequestMsgEqualsWithComparer using the
            // caller's comparer.
            return Shared.exportStoreRequestMsgEqualsWithComparer(this, (ExportStoreRequestMsg)objTemp, comp, null);
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        // Returns true only when both sides are null.
        return (obj == null);
      }
    }
    /// <summary>
    /// Typed equality. It uses the same tag check as above, then calls exportStoreRequestMsgEquals
    /// without a comparer.
    /// </summary>
    public bool Equals(ExportStoreRequestMsg obj) {
      if (this != null) {
        if (obj != null) {
          int tagEq;
          tagEq = (_tag - obj._tag);
          if (tagEq == 0) {
            return Shared.exportStoreRequestMsgEquals(this, obj, null);
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      else {
        return (obj == null);
      }
    }
    /// <summary>
    /// A null or a non-ExportStoreRequestMsg argument gives false. Otherwise the typed Equals
    /// decides.
    /// </summary>
    public sealed override bool Equals(object obj) {
      ExportStoreRequestMsg objTemp = (obj as ExportStoreRequestMsg);
      if (objTemp != null) {
        return Equals(objTemp);
      }
      else {
        return false;
      }
    }
  }

  public sealed partial class ExportSettings : System.IEquatable<ExportSettings>, System.Collections.IStructuralEquatable, IComparable<ExportSettings>, IComparable, System.Collections.IStructuralComparable {
    /// <summary>
    /// Prints the whole settings value with the F# %A structured printer.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExportSettings, string>, Unit, string, string, ExportSettings>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Orders by the bool bxl first, with false before true, and only on a tie asks bmf for the
    /// rest. A null sorts first.
    /// </summary>
    public int CompareTo(ExportSettings obj) {
      if (this != null) {
        if (obj != null) {
          int num;
          IComparer comparer = LanguagePrimitives.GenericComparer;
          bool flag = bxl;
          bool flag2 = obj.bxl;
          // bxl is a bool, so num is -1, 0 or 1. For example, bxl false here and true on obj gives
          // 0 - 1 = -1 and returns at once.
          num = (flag ? 1 : 0) - (flag2 ? 1 : 0);
          if (num < 0) {
            return num;
          }
          if (num > 0) {
            return num;
          }
          // Both bxl values are equal here, so the order comes wholly from bmf.
          return Shared.bmf(this, obj, null);
        }
        return 1;
      }
      if (obj != null) {
        return -1;
      }
      return 0;
    }
    public int CompareTo(object obj) {
      return CompareTo((ExportSettings)obj);
    }
    /// <summary>
    /// Throws InvalidCastException for a non-ExportSettings argument. A negative bxl difference
    /// returns straight away; otherwise the difference is passed with both objects to bmh, which
    /// produces the result.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      ExportSettings exportSettings = (ExportSettings)obj;
      if (this != null) {
        if ((ExportSettings)obj != null) {
          bool flag = bxl;
          bool flag2 = exportSettings.bxl;
          int num = (flag ? 1 : 0) - (flag2 ? 1 : 0);
          if (num < 0) {
            return num;
          }
          return Shared.bmh(this, exportSettings, num, null);
        }
        return 1;
      }
      if ((ExportSettings)obj != null) {
        return -1;
      }
      return 0;
    }
    /// <summary>
    /// The comparer argument is not forwarded. bmi computes the hash from this object alone.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        return Shared.bmi(this, null);
      }
      return 0;
    }
    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// A bxl mismatch is rejected before bmj compares the remaining contents.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        ExportSettings exportSettings = obj as ExportSettings;
        if (exportSettings != null) {
          if (bxl == exportSettings.bxl) {
            return Shared.bmj(this, exportSettings, null);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
    /// <summary>
    /// Unlike the comparer overload, this does not check bxl first. The whole comparison is
    /// delegated to bmk.
    /// </summary>
    public bool Equals(ExportSettings obj) {
      if (this != null) {
        if (obj != null) {
          return Shared.bmk(this, obj, null);
        }
        return false;
      }
      return obj == null;
    }
    public sealed override bool Equals(object obj) {
      ExportSettings exportSettings = obj as ExportSettings;
      if (exportSettings != null) {
        return Equals(exportSettings);
      }
      return false;
    }
  }

  /// <summary>
  /// Record with one bool. Ordering, hashing and equality all read only _n2PurgeAlwaysOn.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class TemperatureSettings : System.IEquatable<TemperatureSettings>, System.Collections.IStructuralEquatable, IComparable<TemperatureSettings>, IComparable, System.Collections.IStructuralComparable {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal bool _n2PurgeAlwaysOn;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool n2PurgeAlwaysOn {
      get {
        return _n2PurgeAlwaysOn;
      }
    }
    /// <summary>
    /// The value is fixed at construction. The public n2PurgeAlwaysOn property has only a getter.
    /// </summary>
    public TemperatureSettings(bool n2PurgeAlwaysOn) {
      _n2PurgeAlwaysOn = n2PurgeAlwaysOn;
    }
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TemperatureSettings, string>, Unit, string, string, TemperatureSettings>("%+A")).Invoke(this);
    }
    /// <summary>
    /// false sorts before true, and the result is always -1, 0 or 1. A null sorts before any
    /// instance.
    /// </summary>
    public int CompareTo(TemperatureSettings obj) {
      if (this != null) {
        if (obj != null) {
          IComparer comparer = LanguagePrimitives.GenericComparer;
          bool flag = _n2PurgeAlwaysOn;
          bool flag2 = obj._n2PurgeAlwaysOn;
          return (flag ? 1 : 0) - (flag2 ? 1 : 0);
        }
        return 1;
      }
      if (obj != null) {
        return -1;
      }
      return 0;
    }
    public int CompareTo(object obj) {
      return CompareTo((TemperatureSettings)obj);
    }
    public int CompareTo(object obj, IComparer comp) {
      TemperatureSettings temperatureSettings = (TemperatureSettings)obj;
      if (this != null) {
        if ((TemperatureSettings)obj != null) {
          bool flag = _n2PurgeAlwaysOn;
          bool flag2 = temperatureSettings._n2PurgeAlwaysOn;
          return (flag ? 1 : 0) - (flag2 ? 1 : 0);
        }
        return 1;
      }
      if ((TemperatureSettings)obj != null) {
        return -1;
      }
      return 0;
    }
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        // Single-field hash fold starting from num = 0, so the shift terms vanish. true gives
        // -1640531527 + 1 = -1640531526, and false gives -1640531527.
        num = -1640531527 + ((_n2PurgeAlwaysOn ? 1 : 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      return 0;
    }
    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// The comparer is not consulted. Plain bool equality on the one field decides.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        TemperatureSettings temperatureSettings = obj as TemperatureSettings;
        if (temperatureSettings != null) {
          return _n2PurgeAlwaysOn == temperatureSettings._n2PurgeAlwaysOn;
        }
        return false;
      }
      return obj == null;
    }
    public bool Equals(TemperatureSettings obj) {
      if (this != null) {
        if (obj != null) {
          return _n2PurgeAlwaysOn == obj._n2PurgeAlwaysOn;
        }
        return false;
      }
      return obj == null;
    }
    public sealed override bool Equals(object obj) {
      TemperatureSettings temperatureSettings = obj as TemperatureSettings;
      if (temperatureSettings != null) {
        return Equals(temperatureSettings);
      }
      return false;
    }
  }

  /// <summary>
  /// Record holding credentials. StructuredFormatDisplay routes %A printing through StringDisplay,
  /// so the password is masked in both ToString and structured output.
  /// </summary>
  [Serializable]
  [StructuredFormatDisplay("{StringDisplay}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class UsernameAndPassword : System.IEquatable<UsernameAndPassword>, System.Collections.IStructuralEquatable, IComparable<UsernameAndPassword>, IComparable, System.Collections.IStructuralComparable {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _username;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _password;
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string username {
      get {
        return _username;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string password {
      get {
        return _password;
      }
    }
    /// <summary>
    /// Both strings are stored as given, and null is accepted. Ordering, hashing and equality all
    /// handle null fields.
    /// </summary>
    public UsernameAndPassword(string username, string password) {
      _username = username;
      _password = password;
    }
    /// <summary>
    /// Orders by username and uses the password only as a tie-break. string.CompareOrdinal ranks a
    /// null string before any non-null string.
    /// </summary>
    public int CompareTo(UsernameAndPassword obj) {
      if (this != null) {
        if (obj != null) {
          int num;
          IComparer comparer = LanguagePrimitives.GenericComparer;
          // The comparison is ordinal, not culture-aware, so "B" (code 66) sorts before "a" (code
          // 97).
          num = string.CompareOrdinal(_username, obj._username);
          if (num < 0) {
            return num;
          }
          if (num > 0) {
            return num;
          }
          comparer = LanguagePrimitives.GenericComparer;
          return string.CompareOrdinal(_password, obj._password);
        }
        return 1;
      }
      if (obj != null) {
        return -1;
      }
      return 0;
    }
    public int CompareTo(object obj) {
      return CompareTo((UsernameAndPassword)obj);
    }
    /// <summary>
    /// Same rule as the typed CompareTo. The comparer argument is not used.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      UsernameAndPassword usernameAndPassword = (UsernameAndPassword)obj;
      if (this != null) {
        if ((UsernameAndPassword)obj != null) {
          int num = string.CompareOrdinal(_username, usernameAndPassword._username);
          if (num < 0) {
            return num;
          }
          if (num > 0) {
            return num;
          }
          return string.CompareOrdinal(_password, usernameAndPassword._password);
        }
        return 1;
      }
      if ((UsernameAndPassword)obj != null) {
        return -1;
      }
      return 0;
    }
    /// <summary>
    /// Folds the password hash first and the username hash second into the running value. A null
    /// string contributes 0, so null fields still hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this != null) {
        int num = 0;
        int num2 = -1640531527;
        string text = _password;
        object obj;
        if (text == null) {
          obj = null;
        }
        else {
          // string.GetHashCode can differ between processes on .NET Core, so these hash values
          // should not be stored or sent elsewhere.
          obj = text.GetHashCode();
        }
        // The shift-and-add mixes the earlier value in, so swapping the username and password
        // changes the hash.
        num = num2 + (((obj == null) ? 0 : ((int)obj)) + ((num << 6) + (num >> 2)));
        int num3 = -1640531527;
        text = _username;
        object obj2;
        if (text == null) {
          obj2 = null;
        }
        else {
          obj2 = text.GetHashCode();
        }
        // Second step of the fold. The running num now holds the password contribution.
        num = num3 + (((obj2 == null) ? 0 : ((int)obj2)) + ((num << 6) + (num >> 2)));
        return num;
      }
      return 0;
    }
    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Uses ordinal string.Equals on both fields, username first, and ignores the comparer. Two
    /// null usernames count as equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      if (this != null) {
        UsernameAndPassword usernameAndPassword = obj as UsernameAndPassword;
        if (usernameAndPassword != null) {
          if (string.Equals(_username, usernameAndPassword._username)) {
            return string.Equals(_password, usernameAndPassword._password);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
    /// <summary>
    /// Only the username is inserted into the text. The password part is a fixed run of #
    /// characters, so its length and content never appear in logs or debugger output.
    /// </summary>
    public override string ToString() {
      return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("{username = %s; password = ########}")).Invoke(_username);
    }
    /// <summary>
    /// Target of the StructuredFormatDisplay attribute. It returns ToString, so %A printing keeps
    /// the password masked.
    /// </summary>
    public string StringDisplay {
      get {
        return ToString();
      }
    }
    /// <summary>
    /// Typed equality uses the same two ordinal field checks as the comparer overload.
    /// </summary>
    public bool Equals(UsernameAndPassword obj) {
      if (this != null) {
        if (obj != null) {
          if (string.Equals(_username, obj._username)) {
            return string.Equals(_password, obj._password);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }
    /// <summary>
    /// A null or an object of another type gives false. Otherwise the typed Equals decides.
    /// </summary>
    public sealed override bool Equals(object obj) {
      UsernameAndPassword usernameAndPassword = obj as UsernameAndPassword;
      if (usernameAndPassword != null) {
        return Equals(usernameAndPassword);
      }
      return false;
    }
  }
}
}
