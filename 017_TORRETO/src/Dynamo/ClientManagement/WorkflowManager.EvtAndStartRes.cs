/*
 * Defines three small closed value types in the F# union representation from FSharp.Core:
 * RestartWorkflow with a single case, Evt with Stopped, WorkflowStarted and WorkflowFinished, and
 * StartRes with Started, FailedToStart and NoClient. Each type is an abstract or sealed base with
 * one nested subclass per case and a Tag number per case. Cases without data come from shared
 * static instances, while the two cases that carry a WorkflowInfo are built through a NewX
 * factory. Equality, hashing and ordering in RestartWorkflow and Evt look at the case first and
 * then, for WorkflowStarted, at the WorkflowInfo.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using RuntimeHelpers = Microsoft.FSharp.Core.CompilerServices.RuntimeHelpers;
using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using FsToolkit.ErrorHandling;
using LiteDB;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TORRETO.DataQuality;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Collection;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using Unit = Microsoft.FSharp.Core.Unit;

namespace TORRETO.Dynamo.ClientManagement
{
  internal static partial class WorkflowManager
  {
    internal static partial class Private
    {
      /// <summary>
      /// RestartWorkflow carries no data and has one case with tag 0. Its usual value is the shared
      /// instance held in _unique_RestartWorkflow and returned by Instance. Because it implements
      /// the structural equality and comparison interfaces, it can be compared, hashed and ordered
      /// like the other unions in this class.
      /// </summary>
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class RestartWorkflow : IEquatable<RestartWorkflow>, IStructuralEquatable, IComparable<RestartWorkflow>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Created once when the type is initialized, and Instance returns this same object on
        /// every call. The internal constructor can still make more instances, and those compare
        /// equal to this one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly RestartWorkflow _unique_RestartWorkflow = new RestartWorkflow();

        [DebuggerNonUserCode]
        internal RestartWorkflow()
        {
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static RestartWorkflow Instance
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
          {
            return WorkflowManager.Private.RestartWorkflow._unique_RestartWorkflow;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
          [DebuggerNonUserCode] get
          {
            // Fixed at 0 because the type has only one case.
            return 0;
          }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          // The debugger text comes from FSharp.Core structured printf formatting with "%+0.8A",
          // while ToString below uses "%+A". PrintFormatToString returns an FSharpFunc, which is
          // then invoked with this.
          return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartWorkflow, string>>(new PrintfFormat<FSharpFunc<RestartWorkflow, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RestartWorkflow, string>>(new PrintfFormat<FSharpFunc<RestartWorkflow, string>, Unit, string, string, RestartWorkflow>("%+A")).Invoke(this);
        }

        public int CompareTo(RestartWorkflow obj)
        {
          // Inside an instance call this is never null, so only obj decides the result: 1 when obj
          // is null and 0 otherwise, because there are no fields to order.
          return this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : 0);
        }

        public int CompareTo(object obj)
        {
          // The cast throws InvalidCastException when obj is of another type. A null obj passes
          // the cast and yields 1.
          return this.CompareTo((RestartWorkflow) obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
          // The comparer is never used because there is no field to compare, so the results match
          // the typed overload.
          return this == null ? (obj == null ? 0 : -1) : ((RestartWorkflow) obj == null ? 1 : 0);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          // Every instance hashes to 0. This agrees with Equals, which treats every non-null
          // instance as equal.
          return this == null ? 0 : 0;
        }

        public override sealed int GetHashCode()
        {
          // Goes through FSharp.Core's GenericEqualityComparer, so both GetHashCode overloads give
          // the same value.
          return this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
          // Any RestartWorkflow is equal here, including one built separately from the shared
          // instance. A null obj or an obj of another type gives false.
          return this == null ? obj == null : obj is RestartWorkflow;
        }

        public bool Equals(RestartWorkflow obj)
        {
          return this == null ? obj == null : obj != null;
        }

        public override sealed bool Equals(object obj)
        {
          RestartWorkflow restartWorkflow = obj as RestartWorkflow;
          // Rejects null and other types first, so the typed overload is reached only with a real
          // instance and then returns true.
          return restartWorkflow != null && this.Equals(restartWorkflow);
        }
      }

      /// <summary>
      /// Evt has three cases: Stopped with tag 0, WorkflowStarted carrying a WorkflowInfo with tag
      /// 1, and WorkflowFinished with tag 2. Each case is a nested subclass. Stopped and
      /// WorkflowFinished are served from the shared statics below, and WorkflowStarted values are
      /// made through NewWorkflowStarted.
      /// </summary>
      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal abstract class Evt : IEquatable<Evt>, IStructuralEquatable, IComparable<Evt>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Shared Stopped value, returned by the Stopped property on every access.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Evt _unique_Stopped = (Evt) new Evt._Stopped();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Evt _unique_WorkflowFinished = (Evt) new Evt._WorkflowFinished();

        [DebuggerNonUserCode]
        internal Evt()
        {
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Evt Stopped
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
          {
            return WorkflowManager.Private.Evt._unique_Stopped;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStopped
        {
          [DebuggerNonUserCode] get
          {
            // The case test checks the runtime type rather than reference identity, so a
            // separately constructed _Stopped also counts as Stopped.
            return this is WorkflowManager.Private.Evt._Stopped;
          }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static Evt NewWorkflowStarted(WorkflowInfo item)
        {
          // Each call allocates a new WorkflowStarted. Two such values are equal when their items
          // are equal, whether or not they are the same object.
          return (Evt) new WorkflowManager.Private.Evt.WorkflowStarted(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsWorkflowStarted
        {
          [DebuggerNonUserCode] get
          {
            return this is WorkflowManager.Private.Evt.WorkflowStarted;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Evt WorkflowFinished
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
          {
            return WorkflowManager.Private.Evt._unique_WorkflowFinished;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsWorkflowFinished
        {
          [DebuggerNonUserCode] get
          {
            return this is WorkflowManager.Private.Evt._WorkflowFinished;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag
        {
          [DebuggerNonUserCode] get
          {
            Evt evt = this;
            // The tag comes from the runtime type: _WorkflowFinished gives 2, WorkflowStarted
            // gives 1 and anything else gives 0, so Stopped is the fallback.
            return evt is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Evt, string>>(new PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Evt, string>>(new PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string, Evt>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by tag and then, for WorkflowStarted, by the items. For example, Stopped
        /// against WorkflowFinished gives 0 - 2 = -2, so Stopped sorts first. Two WorkflowStarted
        /// values defer to WorkflowInfo's comparison through GenericComparer.
        /// </summary>
        public int CompareTo(Evt obj)
        {
          if (this == null)
            return obj == null ? 0 : -1;
          if (obj == null)
            return 1;
          Evt evt1 = this;
          int num1 = evt1 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt1 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          Evt evt2 = obj;
          int num2 = evt2 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt2 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          if (num1 != num2)
            return num1 - num2;
          // Equal tags mean obj is the same case, so the cast of obj to WorkflowStarted is valid
          // here. Two data-less cases with equal tags return 0.
          return this is WorkflowManager.Private.Evt.WorkflowStarted ? ((WorkflowManager.Private.Evt.WorkflowStarted) this).Item.CompareTo((object) ((WorkflowManager.Private.Evt.WorkflowStarted) obj).Item, (IComparer) LanguagePrimitives.GenericComparer) : 0;
        }

        public int CompareTo(object obj)
        {
          // A non-Evt obj throws InvalidCastException. A null obj passes the cast and yields 1.
          return this.CompareTo((Evt) obj);
        }

        /// <summary>
        /// Gives the same ordering as the typed overload, but hands the caller's comparer to the
        /// WorkflowInfo comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          if (this == null)
            return obj == null ? 0 : -1;
          if (obj == null)
            return 1;
          Evt evt1 = this;
          int num1 = evt1 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt1 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          // Unlike Equals, this cast throws when obj is some other type instead of returning a
          // result.
          Evt evt2 = (Evt) obj;
          int num2 = evt2 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt2 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          if (num1 != num2)
            return num1 - num2;
          return this is WorkflowManager.Private.Evt.WorkflowStarted ? ((WorkflowManager.Private.Evt.WorkflowStarted) this).Item.CompareTo((object) ((WorkflowManager.Private.Evt.WorkflowStarted) obj).Item, comp) : 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          // For the data case the hash mixes in the item's hash computed with comp. Here (1 << 6)
          // + (1 >> 2) is 64 + 0 = 64, so the result is -1640531527 + itemHash + 64.
          if (this is WorkflowManager.Private.Evt.WorkflowStarted)
            return -1640531527 + (((WorkflowManager.Private.Evt.WorkflowStarted) this).Item.GetHashCode(comp) + ((1 << 6) + (1 >> 2)));
          Evt evt = this;
          // Data-less cases hash to their tag, so Stopped hashes to 0 and WorkflowFinished to 2.
          // Equal values therefore share a hash, as Equals requires.
          return evt is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
        }

        public override sealed int GetHashCode()
        {
          return this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for a null obj or a non-Evt obj rather than throwing. With matching tags,
        /// WorkflowStarted items are compared using comp.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this == null)
            return obj == null;
          Evt evt1 = obj as Evt;
          if (evt1 == null)
            return false;
          Evt evt2 = this;
          int num1 = evt2 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt2 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          Evt evt3 = evt1;
          int num2 = evt3 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt3 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          if (num1 != num2)
            return false;
          // Only WorkflowStarted has a field, so for the other two cases matching tags are enough
          // for equality.
          return !(this is WorkflowManager.Private.Evt.WorkflowStarted) || ((WorkflowManager.Private.Evt.WorkflowStarted) this).Item.Equals((object) ((WorkflowManager.Private.Evt.WorkflowStarted) evt1).Item, comp);
        }

        public bool Equals(Evt obj)
        {
          if (this == null)
            return obj == null;
          if (obj == null)
            return false;
          Evt evt1 = this;
          int num1 = evt1 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt1 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          Evt evt2 = obj;
          int num2 = evt2 is WorkflowManager.Private.Evt._WorkflowFinished ? 2 : (evt2 is WorkflowManager.Private.Evt.WorkflowStarted ? 1 : 0);
          // Item equality here uses WorkflowInfo's typed Equals rather than a supplied structural
          // comparer.
          return num1 == num2 && (!(this is WorkflowManager.Private.Evt.WorkflowStarted) || ((WorkflowManager.Private.Evt.WorkflowStarted) this).Item.Equals(((WorkflowManager.Private.Evt.WorkflowStarted) obj).Item));
        }

        public override sealed bool Equals(object obj)
        {
          Evt evt = obj as Evt;
          // Rejects null and non-Evt objects before the typed overload runs.
          return evt != null && this.Equals(evt);
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof (Evt.StoppedDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Stopped : Evt
        {
          [DebuggerNonUserCode]
          internal _Stopped()
          {
          }
        }

        /// <summary>
        /// WorkflowStarted keeps its WorkflowInfo in a readonly field set once in the constructor,
        /// and Item exposes that field.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof (Evt.WorkflowStartedDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class WorkflowStarted : Evt
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly WorkflowInfo item;

          [DebuggerNonUserCode]
          internal WorkflowStarted(WorkflowInfo item)
          {
            this.item = item;
          }

          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          [DebuggerNonUserCode]
          internal WorkflowInfo Item
          {
            [DebuggerNonUserCode] get
            {
              return this.item;
            }
          }
        }

        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof (Evt.WorkflowFinishedDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _WorkflowFinished : Evt
        {
          [DebuggerNonUserCode]
          internal _WorkflowFinished()
          {
          }
        }

        /// <summary>
        /// Each case class names its proxy through DebuggerTypeProxy, and the debugger then shows
        /// the proxy's public members instead of the case. The Stopped and WorkflowFinished proxies
        /// expose no members, and the WorkflowStarted proxy exposes Item.
        /// </summary>
        [SpecialName]
        internal class StoppedDebugTypeProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Evt._Stopped _obj;

          [DebuggerNonUserCode]
          public StoppedDebugTypeProxy(Evt._Stopped obj)
          {
            this._obj = obj;
          }
        }

        [SpecialName]
        internal class WorkflowStartedDebugTypeProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Evt.WorkflowStarted _obj;

          [DebuggerNonUserCode]
          public WorkflowStartedDebugTypeProxy(Evt.WorkflowStarted obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          [DebuggerNonUserCode]
          public WorkflowInfo Item
          {
            [DebuggerNonUserCode] get
            {
              // Reads the case's internal field directly, which works because the proxy is nested
              // inside Evt.
              return this._obj.item;
            }
          }
        }

        [SpecialName]
        internal class WorkflowFinishedDebugTypeProxy
        {
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal Evt._WorkflowFinished _obj;

          [DebuggerNonUserCode]
          public WorkflowFinishedDebugTypeProxy(Evt._WorkflowFinished obj)
          {
            this._obj = obj;
          }
        }
      }

      [Serializable]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}")]
      [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
      internal abstract partial class StartRes : IEquatable<StartRes>, IStructuralEquatable, IComparable<StartRes>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// StartRes has three cases: Started carrying a WorkflowInfo with tag 0, FailedToStart with
        /// tag 1 and NoClient with tag 2, as set by the UnionCase mappings. The two data-less cases
        /// are singletons created here when the type is initialized.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly StartRes _unique_FailedToStart = (StartRes) new StartRes._FailedToStart();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly StartRes _unique_NoClient = (StartRes) new StartRes._NoClient();

        [DebuggerNonUserCode]
        internal StartRes()
        {
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static StartRes NewStarted(WorkflowInfo item)
        {
          // Each call allocates a new Started that wraps item.
          return (StartRes) new WorkflowManager.Private.StartRes.Started(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsStarted
        {
          [DebuggerNonUserCode] get
          {
            // As in Evt, case tests look at the runtime type, so they hold for any instance of the
            // case class and not only for the shared statics.
            return this is WorkflowManager.Private.StartRes.Started;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static StartRes FailedToStart
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
          {
            // Returns the same shared FailedToStart object on every access.
            return WorkflowManager.Private.StartRes._unique_FailedToStart;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsFailedToStart
        {
          [DebuggerNonUserCode] get
          {
            return this is WorkflowManager.Private.StartRes._FailedToStart;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static StartRes NoClient
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
          {
            // Returns the same shared NoClient object on every access.
            return WorkflowManager.Private.StartRes._unique_NoClient;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsNoClient
        {
          [DebuggerNonUserCode] get
          {
            return this is WorkflowManager.Private.StartRes._NoClient;
          }
        }
      }
    }
  }
}
