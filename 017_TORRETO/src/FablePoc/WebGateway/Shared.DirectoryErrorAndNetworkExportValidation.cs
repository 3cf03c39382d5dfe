/*
 * Defines the failures a network export check can report, the check's result value, and an
 * immutable record of export settings. The DirectoryError cases here come from shared static
 * instances and are told apart only by an integer Tag, so their equality, ordering and hashing all
 * reduce to that Tag. NetworkExportValidationResponse is either one shared Success value or an
 * Error wrapping a DirectoryError. Its comparison orders by case first, putting Error before
 * Success, and for two Errors it uses the wrapped DirectoryError's tag comparison. ExportSettings
 * only stores its ten constructor arguments and exposes each one through a read-only property.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway;

public static partial class Shared
{
  public sealed partial class DirectoryError : IEquatable<DirectoryError>, IStructuralEquatable, IComparable<DirectoryError>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Returns a shared static instance rather than a new object on each call; its case index is 2,
    /// the value IsUnauthorizedAccess tests.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static DirectoryError UnauthorizedAccess
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get
        {
          return _unique_UnauthorizedAccess;
        }
      }

    /// <summary>
    /// Tests the stored tag rather than the runtime type, because the class is sealed and every
    /// case is the same DirectoryError type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsUnauthorizedAccess
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 2;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static DirectoryError InvalidCredentials
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get
        {
          return _unique_InvalidCredentials;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsInvalidCredentials
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 3;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static DirectoryError NotOnNetwork
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get
        {
          return _unique_NotOnNetwork;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsNotOnNetwork
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 4;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static DirectoryError NetworkPathNotFound
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        get
        {
          return _unique_NetworkPathNotFound;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsNetworkPathNotFound
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 5;
        }
      }

    /// <summary>
    /// UnknownError has case index 6, so CompareTo sorts it after the cases with tags 2 to 5.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static DirectoryError UnknownError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        get
        {
          return _unique_UnknownError;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsUnknownError
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 6;
        }
      }

    /// <summary>
    /// Tag is the only value that equality, ordering and hashing read, and every Is* property
    /// compares against it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return _tag;
        }
      }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectoryError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DirectoryError, string>, Unit, string, string, DirectoryError>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag difference. UnauthorizedAccess (2) against UnknownError (6) gives 2 - 6 = -4,
    /// so callers must test only the sign. A null argument makes a non-null instance compare
    /// greater and return 1.
    /// </summary>
    public int CompareTo(DirectoryError obj) {
      DirectoryError unionClassStructuralComparisonObject = this;
      if (unionClassStructuralComparisonObject != null)
      {
        if (obj != null)
        {
          int thisTag = unionClassStructuralComparisonObject._tag;
          int otherTag = obj._tag;
          if (thisTag == otherTag)
          {
            return 0;
          }

          return thisTag - otherTag;
        }

        return 1;
      }

      if (obj != null)
      {
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Casts without a type check, so any object that is not a DirectoryError throws
    /// InvalidCastException; null passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj) {
      return CompareTo((DirectoryError)obj);
    }

    /// <summary>
    /// The comparer is never consulted because only tags are compared, so the result matches the
    /// typed CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      DirectoryError other = (DirectoryError)obj;
      DirectoryError unionClassStructuralComparisonObject = this;
      if (unionClassStructuralComparisonObject != null)
      {
        if (other != null)
        {
          int thisTag = unionClassStructuralComparisonObject._tag;
          int otherTag = other._tag;
          if (thisTag == otherTag)
          {
            return 0;
          }

          return thisTag - otherTag;
        }

        return 1;
      }

      if (other != null)
      {
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// The hash is the tag itself, so equal cases hash equally; for example, every NotOnNetwork
    /// hashes to 4. The comparer is not used.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      DirectoryError unionClassStructuralComparisonObject = this;
      if (unionClassStructuralComparisonObject != null)
      {
        return unionClassStructuralComparisonObject._tag;
      }

      return 0;
    }

    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Ignores the comparer and compares tags; null or an object of any other type returns false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      DirectoryError unionClassStructuralEqualityObject = this;
      if (unionClassStructuralEqualityObject != null)
      {
        if (obj is DirectoryError other)
        {
          int thisTag = unionClassStructuralEqualityObject._tag;
          int otherTag = other._tag;
          return thisTag == otherTag;
        }

        return false;
      }

      return !(obj != null);
    }

    /// <summary>
    /// True exactly when both tags match; a null argument gives false for a non-null instance.
    /// </summary>
    public bool Equals(DirectoryError obj) {
      DirectoryError unionClassStructuralEqualityObject = this;
      if (unionClassStructuralEqualityObject != null)
      {
        if (obj != null)
        {
          int thisTag = unionClassStructuralEqualityObject._tag;
          int otherTag = obj._tag;
          return thisTag == otherTag;
        }

        return false;
      }

      return !(obj != null);
    }

    /// <summary>
    /// The pattern test rejects null and foreign types before the typed Equals compares tags.
    /// </summary>
    public sealed override bool Equals(object obj) {
      if (!(obj is DirectoryError other))
      {
        return false;
      }

      return Equals(other);
    }
  }

  /// <summary>
  /// A two-case result: Error (case 0) carries a DirectoryError, and Success (case 1) carries
  /// nothing. Tag is derived from the runtime subclass, not stored in a field.
  /// </summary>
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [Serializable]
  public abstract class NetworkExportValidationResponse : IEquatable<NetworkExportValidationResponse>, IStructuralEquatable, IComparable<NetworkExportValidationResponse>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Holds the DirectoryError that explains the failure; the constructor is internal, so outside
    /// code obtains instances through NewError.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(ErrorDebugTypeProxy))]
    [SpecialName]
    public class Error : NetworkExportValidationResponse
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DirectoryError item;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public DirectoryError Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

      [DebuggerNonUserCode]
      internal Error(DirectoryError item)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Success has no fields, and one instance is created into _unique_Success; the Success
    /// property returns that instance.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [DebuggerTypeProxy(typeof(SuccessDebugTypeProxy))]
    [SpecialName]
    internal class _Success : NetworkExportValidationResponse
    {
      [DebuggerNonUserCode]
      internal _Success()
      {
      }
    }

    /// <summary>
    /// Lets the debugger show Item for an Error while the backing field stays hidden.
    /// </summary>
    [SpecialName]
    internal class ErrorDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Error _obj;

      [DebuggerNonUserCode]
      public ErrorDebugTypeProxy(Error obj)
      {
        _obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public DirectoryError Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
    }

    /// <summary>
    /// Gives Success a debugger view; it exposes no members because the case has no data.
    /// </summary>
    [SpecialName]
    internal class SuccessDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal _Success _obj;

      [DebuggerNonUserCode]
      public SuccessDebugTypeProxy(_Success obj)
      {
        _obj = obj;
      }
    }

    /// <summary>
    /// Created during static initialisation and returned to every caller of Success.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly NetworkExportValidationResponse _unique_Success = new _Success();

    /// <summary>
    /// Each call allocates a new Error and stores the item as given. Comparison, equality and
    /// hashing later dereference the item, so an Error built with a null item throws there.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static NetworkExportValidationResponse NewError(DirectoryError item)
    {
      return new Error(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsError
      {
        [DebuggerNonUserCode]
        get
        {
          // Tests the runtime type directly instead of going through Tag.
          return this is Error;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static NetworkExportValidationResponse Success
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
          return _unique_Success;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsSuccess
      {
        [DebuggerNonUserCode]
        get
        {
          return this is _Success;
        }
      }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          // Any instance that is not _Success reports 0, which is the case index declared on
          // NewError.
          int result;
          if (this is _Success)
          {
            result = 1;
          }
          else
          {
            result = 0;
          }

          return result;
        }
      }

    /// <summary>
    /// The internal constructor prevents code outside the assembly from deriving further cases.
    /// </summary>
    [DebuggerNonUserCode]
    internal NetworkExportValidationResponse()
    {
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NetworkExportValidationResponse, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NetworkExportValidationResponse, string>, Unit, string, string, NetworkExportValidationResponse>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Compares case first, then payload. Error (0) against Success (1) gives -1, so errors sort
    /// before success. Two Errors use DirectoryError's tag comparison with the generic comparer;
    /// for example, Error NotOnNetwork (4) against Error UnauthorizedAccess (2) gives 2.
    /// </summary>
    public int CompareTo(NetworkExportValidationResponse obj) {
      NetworkExportValidationResponse unionClassStructuralComparisonObject = this;
      if (unionClassStructuralComparisonObject != null)
      {
        if (obj != null)
        {
          int thisTag = ((unionClassStructuralComparisonObject is _Success) ? 1 : 0);
          int otherTag = ((obj is _Success) ? 1 : 0);
          if (thisTag == otherTag)
          {
            if (this is Error thisError)
            {
              // Equal tags plus this being an Error mean obj also has tag 0, so it is cast to
              // Error.
              Error otherError = (Error)obj;
              IComparer comp = LanguagePrimitives.GenericComparer;
              DirectoryError item = thisError.item;
              DirectoryError otherItem = otherError.item;
              return item.CompareTo(otherItem, comp);
            }

            // Both values are Success here, and Success carries no data, so they compare equal.
            return 0;
          }

          return thisTag - otherTag;
        }

        return 1;
      }

      if (obj != null)
      {
        return -1;
      }

      return 0;
    }

    public int CompareTo(object obj) {
      return CompareTo((NetworkExportValidationResponse)obj);
    }

    /// <summary>
    /// Uses the same logic as the typed CompareTo but passes the caller's comparer on to
    /// DirectoryError, which does not use it. An object that is not a response throws on the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      NetworkExportValidationResponse other = (NetworkExportValidationResponse)obj;
      NetworkExportValidationResponse unionClassStructuralComparisonObject = this;
      if (unionClassStructuralComparisonObject != null)
      {
        if (other != null)
        {
          int thisTag = ((unionClassStructuralComparisonObject is _Success) ? 1 : 0);
          int otherTag = ((other is _Success) ? 1 : 0);
          if (thisTag == otherTag)
          {
            if (this is Error thisError)
            {
              Error otherError = (Error)other;
              DirectoryError item = thisError.item;
              DirectoryError otherItem = otherError.item;
              return item.CompareTo(otherItem, comp);
            }

            return 0;
          }

          return thisTag - otherTag;
        }

        return 1;
      }

      if (other != null)
      {
        return -1;
      }

      return 0;
    }

    public int GetHashCode(IEqualityComparer comp) {
      NetworkExportValidationResponse unionClassStructuralComparisonObject = this;
      if (unionClassStructuralComparisonObject != null)
      {
        // Mixes the item's hash into a zero seed. Because (0 << 6) + (0 >> 2) is 0, the result is
        // -1640531527 plus the item's tag; NotOnNetwork, for example, gives -1640531523.
        int hash = 0;
        if (this is Error thisError)
        {
          hash = 0;
          return -1640531527 + (thisError.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        }

        // Success hashes to 1.
        return (unionClassStructuralComparisonObject is _Success) ? 1 : 0;
      }

      return 0;
    }

    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns true only when both values are the same case and, for Error, the wrapped
    /// DirectoryError tags match. The comparer is passed to DirectoryError.Equals, which ignores
    /// it.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      NetworkExportValidationResponse unionClassStructuralEqualityObject = this;
      if (unionClassStructuralEqualityObject != null)
      {
        if (obj is NetworkExportValidationResponse other)
        {
          int thisTag = ((unionClassStructuralEqualityObject is _Success) ? 1 : 0);
          int otherTag = ((other is _Success) ? 1 : 0);
          if (thisTag == otherTag)
          {
            if (this is Error thisError)
            {
              Error otherError = (Error)other;
              DirectoryError item = thisError.item;
              DirectoryError otherItem = otherError.item;
              return item.Equals(otherItem, comp);
            }

            return true;
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }

    /// <summary>
    /// For two Errors this uses DirectoryError.Equals(DirectoryError), which compares tags; a null
    /// argument gives false.
    /// </summary>
    public bool Equals(NetworkExportValidationResponse obj) {
      NetworkExportValidationResponse unionClassStructuralEqualityObject = this;
      if (unionClassStructuralEqualityObject != null)
      {
        if (obj != null)
        {
          int thisTag = ((unionClassStructuralEqualityObject is _Success) ? 1 : 0);
          int otherTag = ((obj is _Success) ? 1 : 0);
          if (thisTag == otherTag)
          {
            if (this is Error thisError)
            {
              Error otherError = (Error)obj;
              return thisError.item.Equals(otherError.item);
            }

            return true;
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }

    /// <summary>
    /// Null or a foreign type is false; otherwise the typed Equals decides.
    /// </summary>
    public sealed override bool Equals(object obj) {
      if (!(obj is NetworkExportValidationResponse other))
      {
        return false;
      }

      return Equals(other);
    }
  }

  [CompilationMapping(SourceConstructFlags.RecordType)]
  [Serializable]
  public sealed partial class ExportSettings : IEquatable<ExportSettings>, IStructuralEquatable, IComparable<ExportSettings>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Backing field for networkExportEnabled; each bx field in this record is exposed by the
    /// property declared right after it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxl;

    /// <summary>
    /// The field indices 0 to 9 on these properties follow the constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool networkExportEnabled => bxl;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxm;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool autoDeleteAfterNetworkExport => bxm;

    /// <summary>
    /// The location string is stored as passed in; no check for null, empty or path format happens
    /// here.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string bxn;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string networkExportLocation => bxn;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string bxo;

    /// <summary>
    /// The username is stored unchanged and, like the location, is not validated.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string networkExportUsername => bxo;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxp;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public bool usbExportEnabled => bxp;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxq;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool autoDeleteAfterUSBExport => bxq;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxr;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public bool mobileExportEnabled => bxr;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxs;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public bool autoDeleteAfterMobileExport => bxs;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxt;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public bool mobileEnabled => bxt;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool bxu;

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public bool sizeAsDiameter => bxu;

    /// <summary>
    /// Assigns every parameter to its backing field in declaration order with no validation. No
    /// public setter exists, so outside code sees the values fixed from construction.
    /// </summary>
    public ExportSettings(bool networkExportEnabled, bool autoDeleteAfterNetworkExport, string networkExportLocation, string networkExportUsername, bool usbExportEnabled, bool autoDeleteAfterUSBExport, bool mobileExportEnabled, bool autoDeleteAfterMobileExport, bool mobileEnabled, bool sizeAsDiameter) {
      bxl = networkExportEnabled;
      bxm = autoDeleteAfterNetworkExport;
      bxn = networkExportLocation;
      bxo = networkExportUsername;
      bxp = usbExportEnabled;
      bxq = autoDeleteAfterUSBExport;
      bxr = mobileExportEnabled;
      bxs = autoDeleteAfterMobileExport;
      bxt = mobileEnabled;
      bxu = sizeAsDiameter;
    }
  }
}
