/*
 * Represents an export-store response as one of six cases, told apart by an integer tag fixed at
 * construction. Five cases are built by the New* factories and wrap one payload in a case
 * subclass, while the QR download case has no payload and is served as one shared instance.
 * Equality, hashing and ordering all compare tags first and consult the payload only when the tags
 * match. The tag order also decides how messages of different cases sort against each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    [Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public partial class ExportStoreResponseMsg : IEquatable<ExportStoreResponseMsg>, global::System.Collections.IStructuralEquatable, IComparable<ExportStoreResponseMsg>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// These constants mirror the _tag values used throughout, so the Is* properties and the
      /// switch in GetHashCode must stay in step with them; renumbering a case changes the sort
      /// order between cases and every hash value.
      /// </summary>
      public static class Tags { public const int AvailableDrives = 0; public const int DriveExportStatus = 1; public const int QRDownloadResponse = 2; public const int NetworkExportStatus = 3; public const int NetworkExportValidationResponse = 4; public const int ExportSettings = 5; }
      /// <summary>
      /// Set once by the constructor and never changed; it selects which case subclass the instance
      /// can safely be cast to in the comparison, equality and hashing code.
      /// </summary>
      internal readonly int _tag;

      /// <summary>
      /// The payload-free case needs no per-message data, so every QRDownloadResponse shares this
      /// one object. Because of that, the reference-equality shortcut in Equals usually settles
      /// comparisons between two QR messages.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly ExportStoreResponseMsg _unique_QRDownloadResponse = new ExportStoreResponseMsg(2);

      /// <summary>
      /// Internal, so outside code gets instances only through the New* factories or the
      /// QRDownloadResponse property. That keeps each tag paired with the matching subclass, which
      /// the casts elsewhere rely on.
      /// </summary>
      internal ExportStoreResponseMsg(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// Stores the given array itself without copying, so later changes to its elements are
      /// visible through Item and affect equality and hashing.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static ExportStoreResponseMsg NewAvailableDrives(Shared.Drive[] item)
        => new AvailableDrives(item);
      /// <summary>
      /// Each Is* property is a plain tag check and costs no type test.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsAvailableDrives
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
          { return _tag == 0; }
      }
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      public static ExportStoreResponseMsg NewDriveExportStatus(Shared.ExportStatus item)
        => new DriveExportStatus(item);
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsDriveExportStatus
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
          { return _tag == 1; }
      }
      /// <summary>
      /// Returns the shared instance rather than allocating, so all QR responses are the same
      /// reference.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static ExportStoreResponseMsg QRDownloadResponse
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        get
          { return _unique_QRDownloadResponse; }
      }
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsQRDownloadResponse
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
          { return _tag == 2; }
      }
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      public static ExportStoreResponseMsg NewNetworkExportStatus(Shared.NetworkExportStatus item)
        => new NetworkExportStatus(item);
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNetworkExportStatus
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
          { return _tag == 3; }
      }
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      public static ExportStoreResponseMsg NewNetworkExportValidationResponse(Shared.NetworkExportValidationResponse item)
        => new NetworkExportValidationResponse(item);
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNetworkExportValidationResponse
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
          { return _tag == 4; }
      }
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
      public static ExportStoreResponseMsg NewExportSettings(Shared.ExportSettings item)
        => new ExportSettings(item);
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsExportSettings
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
          { return _tag == 5; }
      }
      /// <summary>
      /// Exposes the raw case number, 0 to 5, matching the constants in Tags.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag
      {
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
          { return _tag; }
      }

      /// <summary>
      /// Backs the DebuggerDisplay attribute using F# structured formatting with a depth limit, so
      /// large payloads stay short in the debugger.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      internal object __DebugDisplay()
        => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Shared.ExportStoreResponseMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      /// <summary>
      /// Uses F# structured "%+A" formatting, which prints the case name together with its payload.
      /// </summary>
      public override string ToString()
        => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Shared.ExportStoreResponseMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, Shared.ExportStoreResponseMsg>("%+A")).Invoke(this);
      /// <summary>
      /// A null argument sorts after this instance and gives 1. Different cases compare by tag
      /// difference, so AvailableDrives (0) against ExportSettings (5) gives 0 - 5 = -5. The same
      /// case compares payloads with F#'s generic comparer, and two QR messages give 0 because they
      /// carry nothing.
      /// </summary>
      public int CompareTo(ExportStoreResponseMsg obj) => this == null ? (obj == null ? 0 : -1) : obj == null ? 1 : _tag == obj._tag ? (Tag == 0 ? global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, ((AvailableDrives)this).item, ((AvailableDrives)obj).item) : (Tag == 1 ? ((DriveExportStatus)this).item.CompareTo(((DriveExportStatus)obj).item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer) : (Tag == 3 ? ((NetworkExportStatus)this).item.CompareTo(((NetworkExportStatus)obj).item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer) : (Tag == 4 ? ((NetworkExportValidationResponse)this).item.CompareTo(((NetworkExportValidationResponse)obj).item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer) : (Tag == 5 ? ((ExportSettings)this).item.CompareTo(((ExportSettings)obj).item, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer) : 0))))) : _tag - obj._tag;

      /// <summary>
      /// The cast throws InvalidCastException when the argument is some other type; a null argument
      /// passes through and sorts after this instance.
      /// </summary>
      public int CompareTo(object obj)
        => CompareTo((ExportStoreResponseMsg)obj);

      /// <summary>
      /// Same ordering as the typed CompareTo, except that payloads are compared with the supplied
      /// comparer rather than the generic default.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        var tmp = (ExportStoreResponseMsg)obj;
        // The Drive[] payload is not comparable by itself, so comp.Compare is wrapped in a
        // Comparer<Drive[]> so that the arrays go through the caller's comparer.
        return this == null ? (tmp == null ? 0 : -1) : tmp == null ? 1 : _tag == tmp._tag ? (Tag == 0 ? global::System.Collections.Generic.Comparer<Drive[]>.Create(comp.Compare).Compare(((AvailableDrives)this).item, ((AvailableDrives)tmp).item) : (Tag == 1 ? ((DriveExportStatus)this).item.CompareTo(((DriveExportStatus)tmp).item, comp) : (Tag == 3 ? ((NetworkExportStatus)this).item.CompareTo(((NetworkExportStatus)tmp).item, comp) : (Tag == 4 ? ((NetworkExportValidationResponse)this).item.CompareTo(((NetworkExportValidationResponse)tmp).item, comp) : (Tag == 5 ? ((ExportSettings)this).item.CompareTo(((ExportSettings)tmp).item, comp) : 0))))) : _tag - tmp._tag;
      }

      /// <summary>
      /// Mixes the tag into the payload hash so that the same payload under different cases usually
      /// gets different hashes.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        else
        {
          int tag = Tag;
          switch (tag)
          {
            case 0:
              {
                var tmp = (AvailableDrives)this;
                tag = 0;
                // Arithmetic is unchecked, so overflow wraps around instead of throwing. For tag 0
                // the shift terms are both 0, so the result is the payload hash minus 1640531527.
                tag = unchecked((tag << 6) + (tag >> 2) - 1640531527 + comp.GetHashCode(tmp.item));
                return tag;
              }
            case 1:
              {
                var tmp = (DriveExportStatus)this;
                // Worked value for tag 1: (1 << 6) + (1 >> 2) = 64 + 0, so the result is the
                // payload hash + 64 - 1640531527. Tags 3, 4 and 5 add 192, 257 and 321 in the same
                // way.
                tag = 1;
                tag = unchecked((tag << 6) + (tag >> 2) - 1640531527 + comp.GetHashCode(tmp.item));
                return tag;
              }
            case 3:
              {
                var tmp = (NetworkExportStatus)this;
                tag = 3;
                tag = unchecked((tag << 6) + (tag >> 2) - 1640531527 + comp.GetHashCode(tmp.item));
                return tag;
              }
            case 4:
              {
                var tmp = (NetworkExportValidationResponse)this;
                tag = 4;
                tag = unchecked((tag << 6) + (tag >> 2) - 1640531527 + comp.GetHashCode(tmp.item));
                return tag;
              }
            case 5:
              {
                var tmp = (ExportSettings)this;
                tag = 5;
                tag = unchecked((tag << 6) + (tag >> 2) - 1640531527 + comp.GetHashCode(tmp.item));
                return tag;
              }
            // Only tag 2, the payload-free QR case, reaches here, and its hash is simply 2.
            default:
              {
                return _tag;
              }
          }
        }
      }

      /// <summary>
      /// Uses F#'s generic equality comparer, so the hash follows payload content the same way the
      /// typed Equals does.
      /// </summary>
      public sealed override int GetHashCode()
        => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Payload equality is decided by the supplied comparer, which lets callers choose structural
      /// rules for the nested values.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        // The shortcut returns true at once for the same object, which covers the shared QR
        // instance.
        if (object.ReferenceEquals(this, obj))
          return true;
        else
          if (this == null)
            return obj == null;
          else
            if (!(obj is ExportStoreResponseMsg)) return false; else
            {
              var tmp0 = (ExportStoreResponseMsg)obj;
              // Different tags are never equal. The same tag compares payloads, and two QR
              // messages count as equal because there is nothing further to check.
              return this == null ? tmp0 == null : _tag == tmp0._tag ? (Tag == 0 ? comp.Equals(((AvailableDrives)this).item, ((AvailableDrives)tmp0).item) : (Tag == 1 ? ((DriveExportStatus)this).item.Equals(((DriveExportStatus)tmp0).item, comp) : (Tag == 3 ? ((NetworkExportStatus)this).item.Equals(((NetworkExportStatus)tmp0).item, comp) : (Tag == 4 ? ((NetworkExportValidationResponse)this).item.Equals(((NetworkExportValidationResponse)tmp0).item, comp) : (Tag == 5 ? ((ExportSettings)this).item.Equals(((ExportSettings)tmp0).item, comp) : true))))) : false;
            }
      }

      /// <summary>
      /// Compares the Drive[] payloads with F# generic equality, which checks array contents
      /// element by element rather than array references. The other cases defer to their payload's
      /// own Equals.
      /// </summary>
      public bool Equals(ExportStoreResponseMsg obj)
        => !object.ReferenceEquals(this, obj) ? (this == null ? obj == null : obj != null && (_tag == obj._tag ? (Tag == 0 ? global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((AvailableDrives)this).item, ((AvailableDrives)obj).item) : ((Tag == 1) ? ((DriveExportStatus)this).item.Equals(((DriveExportStatus)obj).item) : ((Tag == 3) ? ((NetworkExportStatus)this).item.Equals(((NetworkExportStatus)obj).item) : ((Tag == 4) ? ((NetworkExportValidationResponse)this).item.Equals(((NetworkExportValidationResponse)obj).item) : ((Tag == 5) ? ((ExportSettings)this).item.Equals(((ExportSettings)obj).item) : true))))) : false)) : true;
      /// <summary>
      /// Any other type, and null, gives false, and hashing in GetHashCode stays consistent with
      /// this content-based equality.
      /// </summary>
      public sealed override bool Equals(object obj)
        => obj is ExportStoreResponseMsg ? Equals((ExportStoreResponseMsg)obj) : false;

      /// <summary>
      /// Case 0, which carries the list of drives.
      /// </summary>
      [global::System.Serializable]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public sealed class AvailableDrives : ExportStoreResponseMsg
      {
        /// <summary>
        /// Held as the caller's array reference, shared with whoever passed it to
        /// NewAvailableDrives.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Shared.Drive[] item;
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        internal AvailableDrives(Shared.Drive[] item) : base(0) { this.item = item; }
        /// <summary>
        /// Returns the stored array itself, so a caller who changes its elements also changes this
        /// message's equality, hash and order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Runtime.CompilerServices.CompilerGenerated]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        public Shared.Drive[] Item
        {
          [global::System.Diagnostics.DebuggerNonUserCode]
          [global::System.Runtime.CompilerServices.CompilerGenerated]
          get
            { return this.item; }
        }
      }
    }
  }
}
