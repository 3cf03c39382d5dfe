/*
 * Defines the values that describe an instrument-control lockout: who holds it, a status snapshot
 * that pairs the holder with a client array, and the outcome of a lockout request. LockoutOwner is
 * a closed three-case union with one shared NoLockout instance, one shared Self instance, and
 * OtherClient, which wraps a ControlClient. Its equality, comparison and hash methods map each
 * value to a tag by type test (NoLockout 0, Self 1, OtherClient 2). They read the wrapped client
 * only when both sides are OtherClient. LockoutStatus builds its equality, ordering and hash from
 * the owner's methods plus F# generic array helpers, and LockoutResult is a tag-based union with
 * one shared instance per case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;



namespace TORRETO.DynamoCore.Instrument.Control
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class InstrumentControl
  {
    /// <summary>
    /// Abstract base of the owner union; each case is a nested subclass, and the case is told apart
    /// by runtime type rather than a stored tag field.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class LockoutOwner : IEquatable<LockoutOwner>, IComparable<LockoutOwner>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      /// <summary>
      /// Created once during type initialization; the NoLockout property hands back this same
      /// object on every call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LockoutOwner _unique_NoLockout = new _NoLockout();

      /// <summary>
      /// Internal, so only types in this assembly can derive; outside code can only obtain the
      /// three nested cases.
      /// </summary>
      [DebuggerNonUserCode]
      internal LockoutOwner() { }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LockoutOwner NoLockout
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get  {
          return _unique_NoLockout;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsNoLockout
      {
        [DebuggerNonUserCode]
        get {
          // A type test rather than a reference check, so any _NoLockout instance counts, not only
          // the shared one.
          bool _ = ((object)this is _NoLockout);

          return _;
        }
      }

      /// <summary>
      /// Single shared Self instance, returned by the Self property on every call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LockoutOwner _unique_Self = new _Self();

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LockoutOwner Self
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get  {
          return _unique_Self;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsSelf
      {
        [DebuggerNonUserCode]
        get {
          bool _ = ((object)this is _Self);

          return _;
        }
      }

      /// <summary>
      /// Unlike the two payload-free cases, each call allocates a new OtherClient; the client is
      /// stored as given, with no null check here.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static LockoutOwner NewOtherClient (ControlClient item)
      {
        return new OtherClient(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsOtherClient
      {
        [DebuggerNonUserCode]
        get {
          bool _ = ((object)this is OtherClient);

          return _;
        }
      }

      /// <summary>
      /// The tag numbers fix the sort order used by CompareTo (NoLockout &lt; Self &lt;
      /// OtherClient) and also serve as the hash of the payload-free cases.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode]
        get {
          int _;
          // OtherClient is tested first, and anything that is neither OtherClient nor _Self falls
          // through to 0.
          if ((object)this is OtherClient)  {
            _ = (int)2;
          }
          else if ((object)this is _Self)  {
            _ = (int)1;
          }
          else   {
            _ = (int)0;
          }

          return _;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(NoLockoutDebugTypeProxy))]
      internal class _NoLockout : LockoutOwner
      {
        [DebuggerNonUserCode]
        internal _NoLockout()
          : base()
        { }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(SelfDebugTypeProxy))]
      internal class _Self : LockoutOwner
      {
        [DebuggerNonUserCode]
        internal _Self()
          : base()
        { }
      }

      /// <summary>
      /// Public, so callers can cast to it and read Item, while the payload-free cases stay
      /// internal and are reached through the static properties.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(OtherClientDebugTypeProxy))]
      public class OtherClient : LockoutOwner
      {
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public ControlClient Item
        {
          [DebuggerNonUserCode]
          get  {
            return this.item;
          }
        }

        /// <summary>
        /// Backing field read directly by the equality, comparison and hash methods and by the
        /// debugger proxy.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ControlClient item;

        [DebuggerNonUserCode]
        internal OtherClient(ControlClient item)
          : base()
        {
          this.item = item;
        }
      }

      /// <summary>
      /// The debugger shows a proxy in place of the case object; _obj is hidden, so the
      /// payload-free cases display no browsable members.
      /// </summary>
      internal class NoLockoutDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _NoLockout _obj;

        [DebuggerNonUserCode]
        public NoLockoutDebugTypeProxy (_NoLockout obj)
        {
          this._obj = obj;
        }
      }

      internal class SelfDebugTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _Self _obj;

        [DebuggerNonUserCode]
        public SelfDebugTypeProxy (_Self obj)
        {
          this._obj = obj;
        }
      }

      /// <summary>
      /// Exposes only the wrapped client under the name Item when an OtherClient is inspected in
      /// the debugger.
      /// </summary>
      internal class OtherClientDebugTypeProxy
      {
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public ControlClient Item
        {
          [DebuggerNonUserCode]
          get  {
            return this._obj.item;
          }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal OtherClient _obj;

        [DebuggerNonUserCode]
        public OtherClientDebugTypeProxy (OtherClient obj)
        {
          this._obj = obj;
        }
      }

      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Backs the DebuggerDisplay attribute by running F# structured %A formatting over this
        // value.
        return PrintFormatToString<FSharpFunc<LockoutOwner, string>>(new PrintfFormat<FSharpFunc<LockoutOwner, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // Produces the F# structured text of the case, including the wrapped client for
        // OtherClient.
        return PrintFormatToString<FSharpFunc<LockoutOwner, string>>(new PrintfFormat<FSharpFunc<LockoutOwner, string>, Unit, string, string, LockoutOwner>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by tag first and compares payloads only for two OtherClient values; for example,
      /// Self against OtherClient returns 1 - 2 = -1 and NoLockout against OtherClient returns -2,
      /// so callers should rely on the sign, not the value.
      /// </summary>
      public int CompareTo(LockoutOwner obj)
      {
        if (this is object)  {
          if (obj is object)  {
            int _ = 0;
            LockoutOwner _2 = this;
            int _3;
            if ((object)_2 is OtherClient)  {
              _3 = (int)2;
            }
            else if ((object)_2 is _Self)  {
              _3 = (int)1;
            }
            else   {
              _3 = (int)0;
            }

            LockoutOwner _4 = obj;
            int _5;
            if ((object)_4 is OtherClient)  {
              _5 = (int)2;
            }
            else if ((object)_4 is _Self)  {
              _5 = (int)1;
            }
            else   {
              _5 = (int)0;
            }

            // Equal tags with no payload (both NoLockout or both Self) are equal; two OtherClient
            // values defer to the clients, compared with the F# generic comparer.
            if ((_3 == _5))  {
              if ((object)this is OtherClient)  {
                OtherClient _6 = (OtherClient)this;
                OtherClient _7 = (OtherClient)((object)obj);
                IComparer _8 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                ControlClient _9 = _6.item;
                ControlClient _10 = _7.item;
                int _11 = _9.CompareTo(_10, _8);

                return _11;
              }
              else  {
                return (int)0;
              }
            }
            else   {
              int _12 = ((_3 - _5));

              return _12;
            }
          }
          else   {
            // A non-null value sorts after a null argument.
            return (int)1;
          }
        }
        else if (obj is object)  {
          return -1;
        }
        else   {
          return (int)0;
        }
      }

      public int CompareTo(object obj)
      {
        // The cast throws InvalidCastException for an argument that is not a LockoutOwner; a null
        // argument stays null and yields 1.
        return CompareTo((LockoutOwner)obj);
      }

      /// <summary>
      /// Same ordering as the typed overload, but the caller's comparer is passed down to the
      /// client comparison, which lets LockoutStatus pass its comparer through.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        var objTyped = (LockoutOwner)obj;
        if (this is object)  {
          if ((LockoutOwner)obj is object)  {
            int _ = 0;
            LockoutOwner _2 = this;
            int _3;
            if ((object)_2 is OtherClient)  {
              _3 = (int)2;
            }
            else if ((object)_2 is _Self)  {
              _3 = (int)1;
            }
            else   {
              _3 = (int)0;
            }

            LockoutOwner _4 = objTyped;
            int _5;
            if ((object)_4 is OtherClient)  {
              _5 = (int)2;
            }
            else if ((object)_4 is _Self)  {
              _5 = (int)1;
            }
            else   {
              _5 = (int)0;
            }

            if ((_3 == _5))  {
              if ((object)this is OtherClient)  {
                OtherClient _6 = (OtherClient)this;
                OtherClient _7 = (OtherClient)((object)objTyped);
                ControlClient _8 = _6.item;
                ControlClient _9 = _7.item;
                int _10 = _8.CompareTo(_9, comp);

                return _10;
              }
              else  {
                return (int)0;
              }
            }
            else   {
              int _11 = ((_3 - _5));

              return _11;
            }
          }
          else   {
            return (int)1;
          }
        }
        else if ((LockoutOwner)obj is object)  {
          return -1;
        }
        else   {
          return (int)0;
        }
      }

      /// <summary>
      /// The payload-free cases hash to their tag (0 or 1); OtherClient mixes the client's hash
      /// with the tag 2, so equal values hash alike as long as the client hash follows the
      /// comparer.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this is object)  {
          int _ = 0;
          if ((object)this is OtherClient)  {
            var tupledArg = (OtherClient)this;
            var item = tupledArg.item;
            _ = (int)2;
            // With _ = 2 the shifts give 128 + 0, so the result is -1640531527 + clientHash + 128.
            _ = ((int)(-1640531527) + (item.GetHashCode(comp) + ((_ << 6) + (_ >> 2))));

            return _;
          }
          else  {
            LockoutOwner _2 = this;
            int _3;
            if ((object)_2 is OtherClient)  {
              _3 = (int)2;
            }
            else if ((object)_2 is _Self)  {
              _3 = (int)1;
            }
            else   {
              _3 = (int)0;
            }

            return _3;
          }
        }
        else   {
          return (int)0;
        }
      }

      public sealed override int GetHashCode()
      {
        // Uses the F# generic equality comparer, so hashing agrees with the structural
        // Equals(object, IEqualityComparer) path.
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// The as-cast turns a foreign type or null into null, which makes the result false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this is object)  {
          var objTyped = obj as LockoutOwner;
          if (objTyped is object)  {
            int _ = 0;
            LockoutOwner _2 = this;
            int _3;
            if ((object)_2 is OtherClient)  {
              _3 = (int)2;
            }
            else if ((object)_2 is _Self)  {
              _3 = (int)1;
            }
            else   {
              _3 = (int)0;
            }

            LockoutOwner _4 = objTyped;
            int _5;
            if ((object)_4 is OtherClient)  {
              _5 = (int)2;
            }
            else if ((object)_4 is _Self)  {
              _5 = (int)1;
            }
            else   {
              _5 = (int)0;
            }

            // Different tags are never equal; equal tags without a payload always are.
            if ((_3 == _5))  {
              if ((object)this is OtherClient)  {
                OtherClient _6 = (OtherClient)this;
                OtherClient _7 = (OtherClient)((object)objTyped);
                ControlClient _8 = _6.item;
                ControlClient _9 = _7.item;
                // The client is compared with the supplied comparer, so structural callers decide
                // how clients match.
                bool _10 = _8.Equals(_9, comp);

                return _10;
              }
              else  {
                return true;
              }
            }
            else   {
              return false;
            }
          }
          else   {
            return false;
          }
        }
        else   {
          return (bool)(!(obj is object));
        }
      }

      /// <summary>
      /// Mirrors the comparer overload, but two OtherClient values are matched through the client's
      /// own Equals without a comparer.
      /// </summary>
      public bool Equals(LockoutOwner obj)
      {
        if (this is object)  {
          if (obj is object)  {
            int _ = 0;
            LockoutOwner _2 = this;
            int _3;
            if ((object)_2 is OtherClient)  {
              _3 = (int)2;
            }
            else if ((object)_2 is _Self)  {
              _3 = (int)1;
            }
            else   {
              _3 = (int)0;
            }

            LockoutOwner _4 = obj;
            int _5;
            if ((object)_4 is OtherClient)  {
              _5 = (int)2;
            }
            else if ((object)_4 is _Self)  {
              _5 = (int)1;
            }
            else   {
              _5 = (int)0;
            }

            if ((_3 == _5))  {
              if ((object)this is OtherClient)  {
                OtherClient _6 = (OtherClient)this;
                OtherClient _7 = (OtherClient)((object)obj);
                bool _8 = _6.item.Equals(_7.item);

                return _8;
              }
              else  {
                return true;
              }
            }
            else   {
              return false;
            }
          }
          else   {
            return false;
          }
        }
        else   {
          return (bool)(!(obj is object));
        }
      }

      /// <summary>
      /// Sealed, so subclasses cannot change equality; non-LockoutOwner arguments, including null,
      /// return false before any tag work.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        var objTyped = obj as LockoutOwner;
        if (objTyped is object)  {
          return this.Equals(objTyped);
        }
        else  {
          return false;
        }
      }
    }

    /// <summary>
    /// Immutable pair of an owner and a client array; the constructor stores the array reference as
    /// given, so later writes to that array show through clients and change equality, ordering and
    /// hash results.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LockoutStatus : IEquatable<LockoutStatus>, IComparable<LockoutStatus>, IComparable, IStructuralEquatable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal LockoutOwner _owner;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ControlClient[] _clients;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public LockoutOwner owner
      {
        get  {
          return _owner;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public ControlClient[] clients
      {
        get  {
          return _clients;
        }
      }

      public LockoutStatus (LockoutOwner owner, ControlClient[] clients)
      {
        this._owner = owner;
        this._clients = clients;
      }

      public override string ToString()
      {
        return PrintFormatToString<FSharpFunc<LockoutStatus, string>>(new PrintfFormat<FSharpFunc<LockoutStatus, string>, Unit, string, string, LockoutStatus>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Compares owners first with the F# generic comparer and looks at the client arrays only
      /// when the owners tie, so a Self status sorts before any OtherClient status whatever their
      /// clients.
      /// </summary>
      public int CompareTo(LockoutStatus obj)
      {
        if (this is object)  {
          if (obj is object)  {
            int _ = 0;
            IComparer _2 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            LockoutOwner _3 = this._owner;
            LockoutOwner _4 = obj._owner;
            _ = _3.CompareTo(_4, _2);
            if ((_ < 0))  {
              int _5 = _;

              return _5;
            }
            else if ((_ > 0))  {
              int _6 = _;

              return _6;
            }
            else  {
              ControlClient[] _7 = this._clients;
              ControlClient[] _8 = obj._clients;
              IComparer _9 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              // The tie-break hands both arrays to F# generic comparison with the same comparer,
              // so the result depends on the elements' own ordering.
              int _10 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ControlClient[]>(_9, _7, _8);

              return _10;
            }
          }
          else   {
            return (int)1;
          }
        }
        else if (obj is object)  {
          return -1;
        }
        else   {
          return (int)0;
        }
      }

      public int CompareTo(object obj)
      {
        // The cast throws InvalidCastException for an argument of another type.
        return CompareTo((LockoutStatus)obj);
      }

      /// <summary>
      /// Same two-step ordering as the typed overload, but the caller's comparer is used for both
      /// the owner and the arrays.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        var objTyped = (LockoutStatus)obj;
        if (this is object)  {
          if ((LockoutStatus)obj is object)  {
            int _ = 0;
            LockoutOwner _2 = this._owner;
            LockoutOwner _3 = objTyped._owner;
            _ = _2.CompareTo(_3, comp);
            if ((_ < 0))  {
              int _4 = _;

              return _4;
            }
            else if ((_ > 0))  {
              int _5 = _;

              return _5;
            }
            else  {
              ControlClient[] _6 = this._clients;
              ControlClient[] _7 = objTyped._clients;
              int _8 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ControlClient[]>(comp, _6, _7);

              return _8;
            }
          }
          else   {
            return (int)1;
          }
        }
        else if ((LockoutStatus)obj is object)  {
          return -1;
        }
        else   {
          return (int)0;
        }
      }

      /// <summary>
      /// Hashes the clients first and mixes the owner in second; the order must stay fixed so equal
      /// records keep equal hashes.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this is object)  {
          int _ = 0;
          ControlClient[] _2 = this._clients;
          int _3 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ControlClient[]>(comp, _2);
          // Since _ starts at 0 both shifts add nothing, so this step is just -1640531527 +
          // clientsHash.
          _ = ((int)(-1640531527) + (_3 + ((_ << 6) + (_ >> 2))));
          LockoutOwner _4 = this._owner;
          // The running value is shifted (_ << 6 plus _ >> 2) before the owner hash is added, so
          // swapping two records' owners and clients gives different hashes.
          _ = ((int)(-1640531527) + (_4.GetHashCode(comp) + ((_ << 6) + (_ >> 2))));
          int _5 = _;

          return _5;
        }
        else   {
          return (int)0;
        }
      }

      public sealed override int GetHashCode()
      {
        // Default hash through the F# generic equality comparer, matching the structural Equals
        // path.
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Owners are checked first and a mismatch returns false without touching the arrays; the
      /// arrays are then compared element by element under the supplied comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this is object)  {
          var objTyped = obj as LockoutStatus;
          if (objTyped is object)  {
            LockoutOwner _ = this._owner;
            LockoutOwner _2 = objTyped._owner;
            if (_.Equals(_2, comp))  {
              ControlClient[] _3 = this._clients;
              ControlClient[] _4 = objTyped._clients;
              bool _5 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ControlClient[]>(comp, _3, _4);

              return _5;
            }
            else   {
              return false;
            }
          }
          else   {
            return false;
          }
        }
        else   {
          return (bool)(!(obj is object));
        }
      }

      /// <summary>
      /// Uses LockoutOwner.Equals(LockoutOwner) for the owner and F# generic equality for the
      /// arrays, so two statuses with different array instances but matching elements are equal.
      /// </summary>
      public bool Equals(LockoutStatus obj)
      {
        if (this is object)  {
          if (obj is object)  {
            if (this._owner.Equals(obj._owner))  {
              ControlClient[] _ = this._clients;
              ControlClient[] _2 = obj._clients;
              bool _3 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ControlClient[]>(_, _2);

              return _3;
            }
            else   {
              return false;
            }
          }
          else   {
            return false;
          }
        }
        else   {
          return (bool)(!(obj is object));
        }
      }

      public sealed override bool Equals(object obj)
      {
        // A null or foreign-typed argument returns false before any field is read.
        var objTyped = obj as LockoutStatus;
        if (objTyped is object)  {
          return this.Equals(objTyped);
        }
        else  {
          return false;
        }
      }
    }

    /// <summary>
    /// Obtained -> client owns the lockout
    /// Failed  -> client does not own the lockout
    /// AlreadyHeld -> another client already owns the lockout
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class LockoutResult : IEquatable<LockoutResult>, IStructuralEquatable, IComparable<LockoutResult>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case number fixed at construction: 0 for Obtained, 1 for Failed and 2 for AlreadyHeld, as
      /// passed to the constructor by the three static instances.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// One shared instance per case, so results for the same case are reference-equal whenever
      /// they come from these properties.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LockoutResult _unique_Obtained = new LockoutResult(0);

      /// <summary>
      /// Internal, so code outside the assembly cannot create a result with some other tag number.
      /// </summary>
      [DebuggerNonUserCode]
      internal LockoutResult (int _tag)
      {
        this._tag = (int)_tag;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LockoutResult Obtained
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get  {
          return _unique_Obtained;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsObtained
      {
        [DebuggerNonUserCode]
        get {
          // Compares Tag to 0, the number the Obtained instance is built with.
          bool _ = (Tag == 0);

          return _;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LockoutResult _unique_Failed = new LockoutResult(1);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LockoutResult Failed
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get  {
          return _unique_Failed;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsFailed
      {
        [DebuggerNonUserCode]
        get {
          // Compares Tag to 1, the number the Failed instance is built with.
          bool _ = (Tag == 1);

          return _;
        }
      }

      /// <summary>
      /// Shared AlreadyHeld instance, built with tag 2 and returned by the AlreadyHeld property on
      /// every call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly LockoutResult _unique_AlreadyHeld = new LockoutResult(2);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static LockoutResult AlreadyHeld
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get  {
          return _unique_AlreadyHeld;
        }
      }
    }
  }
}
