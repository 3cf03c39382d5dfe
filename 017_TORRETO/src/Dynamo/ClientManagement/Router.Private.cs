/*
 * Defines the private data of the client Router: WorkflowInfo, which pairs a workflow store
 * request with an integer id, and Evt, a union of five event cases that the recovery handler
 * replays. WorkflowInfo gives structural equality, ordering and hashing, comparing its request
 * first and its id second. Evt orders by case tag before comparing case payloads, and hashes by
 * tag plus payload. Stopped and WorkflowFinished carry no data and are served from shared
 * instances, while the other cases are built through their New factory methods. WorkflowStarted
 * embeds a WorkflowInfo, so Evt's comparison and hashing for that case delegate to WorkflowInfo's.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement
{
  internal static partial class Router
  {
    [CompilationMapping(SourceConstructFlags.Module)]
    [AutoOpen]
    internal static partial class Private
    {
      /// <summary>
      /// Immutable pair of a store request and an id; equality, ordering and hashing all use both
      /// fields, and comparison looks at the request first.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class WorkflowInfo : IEquatable<WorkflowInfo>, IStructuralEquatable, IComparable<WorkflowInfo>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Backing fields are set once by the constructor, and the request and id properties only
        /// read them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowStoreRequestMsg _request;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _id;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal WorkflowStoreRequestMsg request
        {
          get
          {
            return this._request;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal int id
        {
          get
          {
            return this._id;
          }
        }

        internal WorkflowInfo(WorkflowStoreRequestMsg request, int id)
        {
          this._request = request;
          this._id = id;
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkflowInfo, string>, Unit, string, string, WorkflowInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by request using the generic comparer, and compares ids only when the requests
        /// tie; a null side sorts before any instance, and two nulls compare equal.
        /// </summary>
        public int CompareTo(WorkflowInfo obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int c0;
              IComparer genericComparer = LanguagePrimitives.GenericComparer;
              WorkflowStoreRequestMsg fst = this._request;
              WorkflowStoreRequestMsg fst_1 = obj._request;
              c0 = fst.CompareTo(fst_1, genericComparer);
              if (c0 < 0)
              {
                return c0;
              }
              else if (c0 > 0)
              {
                return c0;
              }
              else
              {
                genericComparer = LanguagePrimitives.GenericComparer;
                int x = this._id;
                int y = obj._id;
                // Yields -1, 0 or 1 without subtracting, so extreme ids cannot overflow; for
                // example, x=3 and y=7 give 0 - 1 = -1.
                return (x > y ? 1 : 0) - (x < y ? 1 : 0);
              }
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if (obj != null)
            {
              return -1;
            }
            else
            {
              return 0;
            }
          }
        }

        public int CompareTo(object obj)
        {
          // The cast throws InvalidCastException when obj is another type; null passes through,
          // and this instance then compares greater than it.
          return this.CompareTo((WorkflowInfo)obj);
        }

        /// <summary>
        /// Follows the same order as the typed overload, but hands the caller's comparer to the
        /// request comparison; the id is still compared directly.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          WorkflowInfo obj_1 = (WorkflowInfo)obj;
          if (this != null)
          {
            if (obj != null)
            {
              int c0_1;
              WorkflowStoreRequestMsg fst_2 = this._request;
              WorkflowStoreRequestMsg fst_3 = obj_1._request;
              c0_1 = fst_2.CompareTo(fst_3, comp);
              if (c0_1 < 0)
              {
                return c0_1;
              }
              else if (c0_1 > 0)
              {
                return c0_1;
              }
              else
              {
                int x_1 = this._id;
                int y_1 = obj_1._id;
                return (x_1 > y_1 ? 1 : 0) - (x_1 < y_1 ? 1 : 0);
              }
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if (obj != null)
            {
              return -1;
            }
            else
            {
              return 0;
            }
          }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int n = 0;
            // Mixing starts from n = 0, so the first step is just the constant plus the id: id 5
            // gives -1640531522. The request hash is then folded in with the shifted previous
            // value, so the field order affects the result.
            n = ((-1640531527 + this._id) + ((n << 6) + (n >> 2)));
            n = ((-1640531527 + this._request.GetHashCode(comp)) + ((n << 6) + (n >> 2)));
            return n;
          }
          else
          {
            return 0;
          }
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            if (obj is WorkflowInfo)
            {
              // The supplied comparer is used only for the request; the id is compared with ==,
              // and both must match.
              return (((WorkflowInfo)obj) is WorkflowInfo && this._request.Equals(((WorkflowInfo)obj)._request, comp)) && this._id == ((WorkflowInfo)obj)._id;
            }
            else
            {
              return false;
            }
          }
          else
          {
            return obj == null;
          }
        }

        public bool Equals(WorkflowInfo obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              // Uses the request's own Equals rather than a supplied comparer; the records are
              // equal only when the request and the id both match.
              return this._request.Equals(obj._request) && this._id == obj._id;
            }
            else
            {
              return false;
            }
          }
          else
          {
            return obj == null;
          }
        }

        public sealed override bool Equals(object obj)
        {
          // Any argument that is not a WorkflowInfo, including null, is unequal here.
          if (obj is WorkflowInfo)
          {
            return this.Equals(((WorkflowInfo)obj));
          }
          else
          {
            return false;
          }
        }
      }

      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal partial class Evt : IEquatable<Evt>, IStructuralEquatable, IComparable<Evt>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Case number fixed at construction, which Tag, the Is properties, comparison and hashing
        /// all read: 0 Stopped, 1 TestRequestReceived, 2 UpdateLastUsedDlsAngle, 3 WorkflowStarted,
        /// 4 WorkflowFinished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The two data-less cases are single shared instances, so every read of Stopped or
        /// WorkflowFinished returns the same object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Evt _unique_Stopped = new(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Evt _unique_WorkflowFinished = new(4);

        [DebuggerNonUserCode]
        internal Evt(int _tag) { this._tag = _tag; }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Evt Stopped
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
          get
          {
            return _unique_Stopped;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStopped
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 0;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static Evt NewTestRequestReceived(int _code, string _path)
        {
          return new Evt.TestRequestReceived(_code, _path);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsTestRequestReceived
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 1;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static Evt NewUpdateLastUsedDlsAngle(DlsAngle item)
        {
          return new Evt.UpdateLastUsedDlsAngle(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsUpdateLastUsedDlsAngle
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 2;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        internal static Evt NewWorkflowStarted(WorkflowInfo item)
        {
          return new Evt.WorkflowStarted(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsWorkflowStarted
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 3;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Evt WorkflowFinished
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
          get
          {
            return _unique_WorkflowFinished;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsWorkflowFinished
        {
          [DebuggerNonUserCode]
          get
          {
            return Tag == 4;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
          [DebuggerNonUserCode]
          get
          {
            return this._tag;
          }
        }

        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          // Backs the DebuggerDisplay attribute on Evt.
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string, Evt>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case tag first, so every Stopped sorts before every TestRequestReceived, and
        /// so on. Payloads are compared only when the tags are equal, and null handling matches
        /// WorkflowInfo's.
        /// </summary>
        public int CompareTo(Evt obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              // Tags stay within 0–4, so this subtraction cannot overflow; Stopped against
              // WorkflowFinished gives 0 - 4 = -4, and callers should rely only on its sign.
              int tagCompare = this._tag - obj._tag;
              if (tagCompare != 0)
              {
                return tagCompare;
              }
              else
              {
                switch (this.Tag)
                {
                  case 1:
                    {
                      Evt.TestRequestReceived me = (Evt.TestRequestReceived)this;
                      Evt.TestRequestReceived other = (Evt.TestRequestReceived)obj;
                      int c0;
                      IComparer genericComparer = LanguagePrimitives.GenericComparer;
                      int x = me._code;
                      int y = other._code;
                      c0 = (x > y ? 1 : 0) - (x < y ? 1 : 0);
                      if (c0 < 0)
                      {
                        return c0;
                      }
                      else if (c0 > 0)
                      {
                        return c0;
                      }
                      else
                      {
                        genericComparer = LanguagePrimitives.GenericComparer;
                        // When the codes tie, the paths are compared by raw character values, with
                        // no culture or case rules.
                        return string.CompareOrdinal(me._path, other._path);
                      }
                    }
                  case 2:
                    {
                      Evt.UpdateLastUsedDlsAngle me = (Evt.UpdateLastUsedDlsAngle)this;
                      Evt.UpdateLastUsedDlsAngle other = (Evt.UpdateLastUsedDlsAngle)obj;
                      IComparer genericComparer = LanguagePrimitives.GenericComparer;
                      DlsAngle fst = me.item;
                      DlsAngle fst_1 = other.item;
                      return fst.CompareTo(fst_1, genericComparer);
                    }
                  case 3:
                    {
                      Evt.WorkflowStarted me = (Evt.WorkflowStarted)this;
                      Evt.WorkflowStarted other = (Evt.WorkflowStarted)obj;
                      IComparer genericComparer = LanguagePrimitives.GenericComparer;
                      WorkflowInfo fst = me.item;
                      WorkflowInfo fst_1 = other.item;
                      return fst.CompareTo(fst_1, genericComparer);
                    }
                  // Tags 0 and 4 carry no data, so two events of the same such case compare equal.
                  default:
                    {
                      return 0;
                    }
                }
              }
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if (obj != null)
            {
              return -1;
            }
            else
            {
              return 0;
            }
          }
        }

        public int CompareTo(object obj)
        {
          return this.CompareTo((Evt)obj);
        }

        /// <summary>
        /// Follows the same order as the typed overload, but passes the supplied comparer down to
        /// the DlsAngle and WorkflowInfo payloads; the cast at the start throws for a non-Evt
        /// argument.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          Evt obj_1 = (Evt)obj;
          if (this != null)
          {
            if (obj != null)
            {
              int tagCompare = this._tag - obj_1._tag;
              if (tagCompare != 0)
              {
                return tagCompare;
              }
              else
              {
                switch (this.Tag)
                {
                  case 1:
                    {
                      Evt.TestRequestReceived me_1 = (Evt.TestRequestReceived)this;
                      Evt.TestRequestReceived other_1 = (Evt.TestRequestReceived)obj_1;
                      int c0_1;
                      int x_1 = me_1._code;
                      int y_1 = other_1._code;
                      c0_1 = (x_1 > y_1 ? 1 : 0) - (x_1 < y_1 ? 1 : 0);
                      if (c0_1 < 0)
                      {
                        return c0_1;
                      }
                      else if (c0_1 > 0)
                      {
                        return c0_1;
                      }
                      else
                      {
                        return string.CompareOrdinal(me_1._path, other_1._path);
                      }
                    }
                  case 2:
                    {
                      Evt.UpdateLastUsedDlsAngle me_1 = (Evt.UpdateLastUsedDlsAngle)this;
                      Evt.UpdateLastUsedDlsAngle other_1 = (Evt.UpdateLastUsedDlsAngle)obj_1;
                      DlsAngle fst_2 = me_1.item;
                      DlsAngle fst_3 = other_1.item;
                      return fst_2.CompareTo(fst_3, comp);
                    }
                  case 3:
                    {
                      Evt.WorkflowStarted me_1 = (Evt.WorkflowStarted)this;
                      Evt.WorkflowStarted other_1 = (Evt.WorkflowStarted)obj_1;
                      WorkflowInfo fst_2 = me_1.item;
                      WorkflowInfo fst_3 = other_1.item;
                      return fst_2.CompareTo(fst_3, comp);
                    }
                  default:
                    {
                      return 0;
                    }
                }
              }
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if (obj != null)
            {
              return -1;
            }
            else
            {
              return 0;
            }
          }
        }

        /// <summary>
        /// Each data case seeds n with its tag before mixing in fields. Seed 2 adds 128 and seed 3
        /// adds 192, so angle and workflow events with equal payload hashes differ by 64. The
        /// data-less cases hash to their tag, 0 or 4.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int n = 0;
            switch (this.Tag)
            {
              case 1:
                {
                  Evt.TestRequestReceived args30_2 = (Evt.TestRequestReceived)this;
                  n = 1;
                  // The path is mixed in before the code, and a null path counts as 0 instead of
                  // throwing.
                  n = ((-1640531527 + ((args30_2._path) == null ? 0 : args30_2._path.GetHashCode())) + ((n << 6) + (n >> 2)));
                  n = ((-1640531527 + args30_2._code) + ((n << 6) + (n >> 2)));
                  return n;
                }
              case 2:
                {
                  Evt.UpdateLastUsedDlsAngle args30_2 = (Evt.UpdateLastUsedDlsAngle)this;
                  n = 2;
                  n = ((-1640531527 + args30_2.item.GetHashCode(comp)) + ((n << 6) + (n >> 2)));
                  return n;
                }
              case 3:
                {
                  Evt.WorkflowStarted args30_2 = (Evt.WorkflowStarted)this;
                  n = 3;
                  n = ((-1640531527 + args30_2.item.GetHashCode(comp)) + ((n << 6) + (n >> 2)));
                  return n;
                }
              default:
                {
                  return this._tag;
                }
            }
          }
          else
          {
            return 0;
          }
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
      }
    }
  }
}
