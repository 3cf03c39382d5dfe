/*
 * Gives a message union its equality, hashing and case classes, where each case carries its own
 * payload and is marked by an integer tag from 0 to 5 passed to the base constructor. GetHashCode
 * and both Equals overloads switch on that tag, cast this (and for equality the other message) to
 * the matching case class, then fold or compare only that case's fields. Equality first demands
 * equal tags, so two different cases never compare equal even with identical payloads. The
 * parameterless GetHashCode and Equals(object) forward to the comparer-taking hash and the typed
 * Equals, and each case class points the debugger at a proxy that shows its fields while the raw
 * fields stay hidden.
 */
namespace TORRETO.FablePoc.WebGateway
{
  using System;
  using System.Collections;
  using System.Collections.Generic;

  public static partial class Shared
  {
    public abstract partial class ExperimentStoreRequestMsg : global::System.IEquatable<Shared.ExperimentStoreRequestMsg>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Shared.ExperimentStoreRequestMsg>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Folds the current case's fields into one int, passing comp down so nested lists,
      /// InstrumentType and MeasurementsQuery values hash under the same comparer, while int fields
      /// are added as they are. It must stay in step with Equals(object, comp): if a field is added
      /// to or dropped from a case's equality, the same change belongs here, or equal messages
      /// could hash differently.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        // A null receiver takes the else branch and hashes to 0.
        if (this != null)
        {
          int num = 0;
          // Tag selects the case; each branch casts to that case class, so the cast only holds
          // while the tag set by the case constructor matches the class.
          switch (this.Tag)
          {
            case 0:
              ExperimentStoreRequestMsg.DeleteExperiments thisVal = (ExperimentStoreRequestMsg.DeleteExperiments) this;
              // Seeding num with the tag keeps cases with equal payloads apart, because the seed
              // enters the shifts of the first step.
              num = 0;
              // Each step adds the constant, the field's hash, num shifted left by 6 and num
              // shifted right by 2. With seed 0 both shifts give 0, so the result is just
              // -1640531527 plus the list's hash; in an unchecked context these int sums wrap on
              // overflow.
              num = -1640531527 + (thisVal.item.GetHashCode(comp) + (num << 6) + (num >> 2));
              return num;
            case 1:
              ExperimentStoreRequestMsg.TryAutoDeleteExperiments thisVal_1 = (ExperimentStoreRequestMsg.TryAutoDeleteExperiments) this;
              num = 1;
              // Same fold as tag 0, but seed 1 adds 1<<6 = 64 and 1>>2 = 0, so identical lists in
              // DeleteExperiments and TryAutoDeleteExperiments hash 64 apart.
              num = -1640531527 + (thisVal_1.item.GetHashCode(comp) + (num << 6) + (num >> 2));
              return num;
            case 2:
              ExperimentStoreRequestMsg.LoadExperiment thisVal_2 = (ExperimentStoreRequestMsg.LoadExperiment) this;
              num = 2;
              // Fields fold in the order clientId, instType, experimentId, with the ints entering
              // directly. With seed 2, 2<<6 = 128 and 2>>2 = 0, so this first step gives
              // -1640531527 + clientId + 128.
              num = -1640531527 + (thisVal_2._clientId + (num << 6) + (num >> 2));
              // The running num, now large and possibly negative, is shifted again; >> on an int
              // is arithmetic, so a negative num keeps its sign bits in the right-shift term.
              num = -1640531527 + (thisVal_2._instType.GetHashCode(comp) + (num << 6) + (num >> 2));
              num = -1640531527 + (thisVal_2._experimentId + (num << 6) + (num >> 2));
              return num;
            case 3:
              ExperimentStoreRequestMsg.LoadMeasurements thisVal_3 = (ExperimentStoreRequestMsg.LoadMeasurements) this;
              num = 3;
              // Seed 3 gives 3<<6 = 192 and 3>>2 = 0; the whole queries list is hashed through
              // comp before experimentId is mixed in.
              num = -1640531527 + (thisVal_3._queries.GetHashCode(comp) + (num << 6) + (num >> 2));
              num = -1640531527 + (thisVal_3._experimentId + (num << 6) + (num >> 2));
              return num;
            case 4:
              ExperimentStoreRequestMsg.LoadWellImage thisVal_4 = (ExperimentStoreRequestMsg.LoadWellImage) this;
              num = 4;
              // Seed 4 gives 4<<6 = 256 and 4>>2 = 1, so this step adds 257 to the query's hash.
              num = -1640531527 + (thisVal_4._query.GetHashCode(comp) + (num << 6) + (num >> 2));
              num = -1640531527 + (thisVal_4._experimentId + (num << 6) + (num >> 2));
              return num;
            // Every tag other than 0 to 4 is treated as CancelExperimentLoad, whose constructor
            // passes 5; the cast below relies on no other tag reaching this branch.
            default:
              ExperimentStoreRequestMsg.CancelExperimentLoad thisVal_5 = (ExperimentStoreRequestMsg.CancelExperimentLoad) this;
              num = 5;
              // Seed 5 gives 5<<6 = 320 and 5>>2 = 1, so the result is -1640531527 plus the
              // instType hash plus 321.
              num = -1640531527 + (thisVal_5._instType.GetHashCode(comp) + (num << 6) + (num >> 2));
              return num;
          }
        }
        else
          return 0;
      }

      /// <summary>
      /// Hashes through F# generic equality comparer, so plain GetHashCode, as used by Dictionary
      /// and HashSet, runs the same per-case fold as the comparer overload; being sealed, case
      /// classes cannot replace it.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality under a caller-supplied comparer, reached through
      /// IStructuralEquatable; comp is passed into every nested list, InstrumentType and
      /// MeasurementsQuery comparison.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        // A null receiver is equal only to a null obj.
        if (this != null)
        {
          // The as cast yields null for anything that is not a message of this union, and such an
          // obj is reported unequal.
          Shared.ExperimentStoreRequestMsg shared_ExperimentStoreRequestMsg = obj as Shared.ExperimentStoreRequestMsg;
          if (shared_ExperimentStoreRequestMsg != null)
          {
            int tag = this._tag;
            int num = shared_ExperimentStoreRequestMsg._tag;
            // Comparing tags before the switch guarantees both casts in each branch refer to the
            // same case class; a tag mismatch returns false at once.
            if (tag == num)
            {
              switch (this.Tag)
              {
                case 0:
                  ExperimentStoreRequestMsg.DeleteExperiments thisVal = (ExperimentStoreRequestMsg.DeleteExperiments) this;
                  ExperimentStoreRequestMsg.DeleteExperiments shared_ExperimentStoreRequestMsg_DeleteExperiments = (ExperimentStoreRequestMsg.DeleteExperiments) shared_ExperimentStoreRequestMsg;
                  Microsoft.FSharp.Collections.FSharpList<int> itemThis = thisVal.item;
                  Microsoft.FSharp.Collections.FSharpList<int> itemOther = shared_ExperimentStoreRequestMsg_DeleteExperiments.item;
                  // The two int lists compare element by element through comp; two empty lists are
                  // equal.
                  return itemThis.Equals((object)itemOther, comp);
                case 1:
                  ExperimentStoreRequestMsg.TryAutoDeleteExperiments thisVal_1 = (ExperimentStoreRequestMsg.TryAutoDeleteExperiments) this;
                  ExperimentStoreRequestMsg.TryAutoDeleteExperiments experimentStoreRequestMsgTryAutoDelete = (ExperimentStoreRequestMsg.TryAutoDeleteExperiments) shared_ExperimentStoreRequestMsg;
                  Microsoft.FSharp.Collections.FSharpList<int> itemThis_1 = thisVal_1.item;
                  Microsoft.FSharp.Collections.FSharpList<int> itemOther_1 = experimentStoreRequestMsgTryAutoDelete.item;
                  return itemThis_1.Equals((object)itemOther_1, comp);
                case 2:
                  ExperimentStoreRequestMsg.LoadExperiment thisVal_2 = (ExperimentStoreRequestMsg.LoadExperiment) this;
                  ExperimentStoreRequestMsg.LoadExperiment shared_ExperimentStoreRequestMsg_LoadExperiment = (ExperimentStoreRequestMsg.LoadExperiment) shared_ExperimentStoreRequestMsg;
                  // The int experimentId is checked first and short-circuits; instType is compared
                  // only when the ids match, and clientId last, so all three must match.
                  if (thisVal_2._experimentId == shared_ExperimentStoreRequestMsg_LoadExperiment._experimentId)
                  {
                    Shared.InstrumentType instType = thisVal_2._instType;
                    Shared.InstrumentType other = shared_ExperimentStoreRequestMsg_LoadExperiment._instType;
                    // instType comparison goes through comp, the same comparer used for hashing in
                    // the matching branch above.
                    if (instType.Equals((object) other, comp))
                      return thisVal_2._clientId == shared_ExperimentStoreRequestMsg_LoadExperiment._clientId;
                    return false;
                  }
                  return false;
                case 3:
                  ExperimentStoreRequestMsg.LoadMeasurements thisVal_3 = (ExperimentStoreRequestMsg.LoadMeasurements) this;
                  ExperimentStoreRequestMsg.LoadMeasurements measurementsLoad = (ExperimentStoreRequestMsg.LoadMeasurements) shared_ExperimentStoreRequestMsg;
                  // experimentId must match before the queries lists are compared; list comparison
                  // is ordered, so the same queries in another order are unequal.
                  if (thisVal_3._experimentId == measurementsLoad._experimentId)
                  {
                    Microsoft.FSharp.Collections.FSharpList<Shared.MeasurementsQuery> queries = thisVal_3._queries;
                    Microsoft.FSharp.Collections.FSharpList<Shared.MeasurementsQuery> otherQueries = measurementsLoad._queries;
                    return queries.Equals((object)otherQueries, comp);
                  }
                  return false;
                case 4:
                  ExperimentStoreRequestMsg.LoadWellImage wellImageLoad_1 = (ExperimentStoreRequestMsg.LoadWellImage) this;
                  ExperimentStoreRequestMsg.LoadWellImage wellImageLoad_2 = (ExperimentStoreRequestMsg.LoadWellImage) shared_ExperimentStoreRequestMsg;
                  // experimentId must match before the single query is compared under comp.
                  if (wellImageLoad_1._experimentId == wellImageLoad_2._experimentId)
                  {
                    Shared.MeasurementsQuery query = wellImageLoad_1._query;
                    Shared.MeasurementsQuery otherQuery = wellImageLoad_2._query;
                    return query.Equals((object) otherQuery, comp);
                  }
                  return false;
                // CancelExperimentLoad carries only instType, so two cancel messages are equal
                // exactly when their instTypes are equal under comp.
                default:
                  ExperimentStoreRequestMsg.CancelExperimentLoad experimentLoadCancel = (ExperimentStoreRequestMsg.CancelExperimentLoad) this;
                  ExperimentStoreRequestMsg.CancelExperimentLoad shared_ExperimentStoreRequestMsg_CancelExperimentLoad = (ExperimentStoreRequestMsg.CancelExperimentLoad) shared_ExperimentStoreRequestMsg;
                  Shared.InstrumentType instType_1 = experimentLoadCancel._instType;
                  Shared.InstrumentType other_1 = shared_ExperimentStoreRequestMsg_CancelExperimentLoad._instType;
                  return instType_1.Equals((object) other_1, comp);
              }
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Typed equality behind IEquatable and Equals(object), keeping the same per-case rules as
      /// the comparer overload but without a comparer: lists go through F# generic equality and
      /// nested values through their own Equals.
      /// </summary>
      public bool Equals(Shared.ExperimentStoreRequestMsg obj)
      {
        // As in the comparer overload, a null receiver equals only a null argument, and a null
        // argument is otherwise unequal.
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            // Tags must match before the switch casts obj, so differing cases return false without
            // looking at payloads.
            if (tag == num)
            {
              switch (this.Tag)
              {
                case 0:
                  ExperimentStoreRequestMsg.DeleteExperiments thisVal = (ExperimentStoreRequestMsg.DeleteExperiments) this;
                  ExperimentStoreRequestMsg.DeleteExperiments msg1 = (ExperimentStoreRequestMsg.DeleteExperiments) obj;
                  // The two int lists are compared element by element through F# generic equality.
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<int>>(thisVal.item, msg1.item);
                case 1:
                  ExperimentStoreRequestMsg.TryAutoDeleteExperiments thisVal_1 = (ExperimentStoreRequestMsg.TryAutoDeleteExperiments) this;
                  ExperimentStoreRequestMsg.TryAutoDeleteExperiments msg2 = (ExperimentStoreRequestMsg.TryAutoDeleteExperiments) obj;
                  return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<int>>(thisVal_1.item, msg2.item);
                case 2:
                  ExperimentStoreRequestMsg.LoadExperiment thisVal_2 = (ExperimentStoreRequestMsg.LoadExperiment) this;
                  ExperimentStoreRequestMsg.LoadExperiment loadExp = (ExperimentStoreRequestMsg.LoadExperiment) obj;
                  if (thisVal_2._experimentId == loadExp._experimentId)
                  {
                    // instType is compared through its object Equals here, whereas the comparer
                    // overload passes comp to it.
                    if (thisVal_2._instType.Equals((object)loadExp._instType))
                      return thisVal_2._clientId == loadExp._clientId;
                    return false;
                  }
                  return false;
                case 3:
                  ExperimentStoreRequestMsg.LoadMeasurements thisVal_3 = (ExperimentStoreRequestMsg.LoadMeasurements) this;
                  ExperimentStoreRequestMsg.LoadMeasurements msg3 = (ExperimentStoreRequestMsg.LoadMeasurements) obj;
                  // The queries lists are compared only once the experiment ids agree.
                  if (thisVal_3._experimentId == msg3._experimentId)
                    return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<Shared.MeasurementsQuery>>(thisVal_3._queries, msg3._queries);
                  return false;
                case 4:
                  ExperimentStoreRequestMsg.LoadWellImage thisVal_4 = (ExperimentStoreRequestMsg.LoadWellImage) this;
                  ExperimentStoreRequestMsg.LoadWellImage wellImageLoad = (ExperimentStoreRequestMsg.LoadWellImage) obj;
                  // The query is compared through its own Equals with no comparer.
                  if (thisVal_4._experimentId == wellImageLoad._experimentId)
                    return thisVal_4._query.Equals(wellImageLoad._query);
                  return false;
                default:
                  ExperimentStoreRequestMsg.CancelExperimentLoad thisVal_5 = (ExperimentStoreRequestMsg.CancelExperimentLoad) this;
                  ExperimentStoreRequestMsg.CancelExperimentLoad msg4 = (ExperimentStoreRequestMsg.CancelExperimentLoad) obj;
                  // For the tag-5 case, equality reduces to the instType comparison.
                  return thisVal_5._instType.Equals(msg4._instType);
              }
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Anything that is not a message of this union, null included, returns false here; messages
      /// go on to the typed Equals, so Equals(object) and Equals(message) agree for every non-null
      /// argument.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Shared.ExperimentStoreRequestMsg shared_ExperimentStoreRequestMsg = obj as Shared.ExperimentStoreRequestMsg;
        if (shared_ExperimentStoreRequestMsg != null)
          return this.Equals(shared_ExperimentStoreRequestMsg);
        return false;
      }

      /// <summary>
      /// Case with tag 0 holding a list of ints; the debugger shows the text from __DebugDisplay
      /// without quotes and expands the instance through its proxy class.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Shared.ExperimentStoreRequestMsg.DeleteExperimentsDebugTypeProxy))]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class DeleteExperiments : Shared.ExperimentStoreRequestMsg
      {
        /// <summary>
        /// Hidden from the debugger's field view so the proxy's Item is shown instead; readonly, so
        /// the list is fixed once constructed.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Collections.FSharpList<int> item;

        /// <summary>
        /// Internal, so instances are created only within this assembly; base(0) sets the tag the
        /// switches above dispatch on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal DeleteExperiments(Microsoft.FSharp.Collections.FSharpList<int> item)
          : base(0)
        {
          this.item = item;
        }

        /// <summary>
        /// The mapping attribute records case 0, field 0, tying this property to the case's first
        /// field for F# reflection.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Microsoft.FSharp.Collections.FSharpList<int> Item
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case with tag 1, shaped like DeleteExperiments; only the tag differs, and that alone keeps
      /// the two unequal and hashing apart.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperimentsDebugTypeProxy))]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class TryAutoDeleteExperiments : Shared.ExperimentStoreRequestMsg
      {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Collections.FSharpList<int> item;

        /// <summary>
        /// base(1) sets the tag that routes this case to the case 1 branches.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal TryAutoDeleteExperiments(Microsoft.FSharp.Collections.FSharpList<int> item)
          : base(1)
        {
          this.item = item;
        }

        /// <summary>
        /// Mapped as case 1, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Microsoft.FSharp.Collections.FSharpList<int> Item
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Case with tag 2, carrying an experiment id, an instrument type and a client id, all three
      /// of which take part in equality and hashing.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Shared.ExperimentStoreRequestMsg.LoadExperimentDebugTypeProxy))]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class LoadExperiment : Shared.ExperimentStoreRequestMsg
      {
        /// <summary>
        /// First field of this case, checked first by both Equals overloads.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _experimentId;
        /// <summary>
        /// Compared and hashed through comp in the comparer-aware methods.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Shared.InstrumentType _instType;
        /// <summary>
        /// Checked last in equality but hashed first.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _clientId;

        /// <summary>
        /// base(2) sets the tag; arguments are stored in the order of field positions 0, 1 and 2
        /// recorded by the mapping attributes below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LoadExperiment(int _experimentId, Shared.InstrumentType _instType, int _clientId)
          : base(2)
        {
          this._experimentId = _experimentId;
          this._instType = _instType;
          this._clientId = _clientId;
        }

        /// <summary>
        /// Mapped as case 2, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int experimentId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._experimentId;
          }
        }

        /// <summary>
        /// Mapped as case 2, field 1.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Shared.InstrumentType instType
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._instType;
          }
        }

        /// <summary>
        /// Mapped as case 2, field 2.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 2)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int clientId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._clientId;
          }
        }
      }

      /// <summary>
      /// Case with tag 3, carrying an experiment id and an ordered list of measurement queries.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Shared.ExperimentStoreRequestMsg.LoadMeasurementsDebugTypeProxy))]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class LoadMeasurements : Shared.ExperimentStoreRequestMsg
      {
        /// <summary>
        /// Checked before the queries list in equality, but hashed after it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _experimentId;
        /// <summary>
        /// Compared as a whole list, so order and length both matter for equality.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Collections.FSharpList<Shared.MeasurementsQuery> _queries;

        /// <summary>
        /// base(3) sets the tag that routes this case to the case 3 branches.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LoadMeasurements(int _experimentId, Microsoft.FSharp.Collections.FSharpList<Shared.MeasurementsQuery> _queries)
          : base(3)
        {
          this._experimentId = _experimentId;
          this._queries = _queries;
        }

        /// <summary>
        /// Mapped as case 3, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int experimentId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._experimentId;
          }
        }

        /// <summary>
        /// Mapped as case 3, field 1.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Microsoft.FSharp.Collections.FSharpList<Shared.MeasurementsQuery> queries
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._queries;
          }
        }
      }

      /// <summary>
      /// Case with tag 4, carrying an experiment id and a single measurement query.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Shared.ExperimentStoreRequestMsg.LoadWellImageDebugTypeProxy))]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class LoadWellImage : Shared.ExperimentStoreRequestMsg
      {
        /// <summary>
        /// Checked before the query in equality and hashed after it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _experimentId;
        /// <summary>
        /// Compared with comp in the comparer overload and with its own Equals in the typed
        /// overload.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Shared.MeasurementsQuery _query;

        /// <summary>
        /// base(4) sets the tag; seed 4 is what adds 257 in the first hash step.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LoadWellImage(int _experimentId, Shared.MeasurementsQuery _query)
          : base(4)
        {
          this._experimentId = _experimentId;
          this._query = _query;
        }

        /// <summary>
        /// Mapped as case 4, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int experimentId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._experimentId;
          }
        }

        /// <summary>
        /// Mapped as case 4, field 1.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Shared.MeasurementsQuery query
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._query;
          }
        }
      }

      /// <summary>
      /// Case with tag 5 carrying only an instrument type; the default branches of every switch
      /// above assume this is the only case left.
      /// </summary>
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(Shared.ExperimentStoreRequestMsg.CancelExperimentLoadDebugTypeProxy))]
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class CancelExperimentLoad : Shared.ExperimentStoreRequestMsg
      {
        /// <summary>
        /// Sole payload, so it alone decides equality and hash between two instances of this case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Shared.InstrumentType _instType;

        /// <summary>
        /// base(5) sets the tag; in hashing, seed 5 adds 321 before the instType hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal CancelExperimentLoad(Shared.InstrumentType _instType)
          : base(5)
        {
          this._instType = _instType;
        }

        /// <summary>
        /// Mapped as case 5, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Shared.InstrumentType instType
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._instType;
          }
        }
      }

      /// <summary>
      /// Debugger view for DeleteExperiments: the debugger builds it from the instance being shown
      /// and lists its properties instead of the raw fields.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class DeleteExperimentsDebugTypeProxy
      {
        /// <summary>
        /// The wrapped instance is hidden so only the proxy's properties appear in the debugger.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ExperimentStoreRequestMsg.DeleteExperiments _obj;

        /// <summary>
        /// Keeps a reference to the instance and reads from it on demand, so the view reflects the
        /// instance's current fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public DeleteExperimentsDebugTypeProxy(Shared.ExperimentStoreRequestMsg.DeleteExperiments obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Reads the internal field directly, which is allowed because the proxy is declared within
        /// the same union class.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Microsoft.FSharp.Collections.FSharpList<int> Item
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view for TryAutoDeleteExperiments, built the same way as the DeleteExperiments
      /// proxy.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class TryAutoDeleteExperimentsDebugTypeProxy
      {
        /// <summary>
        /// Hidden so only the proxy's Item appears.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments _obj;

        /// <summary>
        /// Holds the instance whose list Item reads.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TryAutoDeleteExperimentsDebugTypeProxy(Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Mapped as case 1, field 0, and returns the wrapped list.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Microsoft.FSharp.Collections.FSharpList<int> Item
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view for LoadExperiment, exposing all three of its fields.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class LoadExperimentDebugTypeProxy
      {
        /// <summary>
        /// Hidden so only the three proxy properties appear.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ExperimentStoreRequestMsg.LoadExperiment _obj;

        /// <summary>
        /// Holds the instance whose fields the properties below read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public LoadExperimentDebugTypeProxy(Shared.ExperimentStoreRequestMsg.LoadExperiment obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Mapped as case 2, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int experimentId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._experimentId;
          }
        }

        /// <summary>
        /// Mapped as case 2, field 1.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Shared.InstrumentType instType
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._instType;
          }
        }

        /// <summary>
        /// Mapped as case 2, field 2.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 2)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int clientId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._clientId;
          }
        }
      }

      /// <summary>
      /// Debugger view for LoadMeasurements, exposing the experiment id and the queries list.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class LoadMeasurementsDebugTypeProxy
      {
        /// <summary>
        /// Hidden so only the proxy properties appear.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ExperimentStoreRequestMsg.LoadMeasurements _obj;

        /// <summary>
        /// Holds the instance whose fields the properties below read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public LoadMeasurementsDebugTypeProxy(Shared.ExperimentStoreRequestMsg.LoadMeasurements obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Mapped as case 3, field 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int experimentId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._experimentId;
          }
        }

        /// <summary>
        /// Mapped as case 3, field 1; returns the list itself for the debugger to expand.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Microsoft.FSharp.Collections.FSharpList<Shared.MeasurementsQuery> queries
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._queries;
          }
        }
      }

      [global::System.Runtime.CompilerServices.SpecialName]
      internal partial class LoadWellImageDebugTypeProxy
      {
        /// <summary>
        /// Debugger view for LoadWellImage; the wrapped instance is hidden so only the proxy's
        /// properties appear.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ExperimentStoreRequestMsg.LoadWellImage _obj;

        /// <summary>
        /// Holds the LoadWellImage instance that experimentId reads from.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public LoadWellImageDebugTypeProxy(Shared.ExperimentStoreRequestMsg.LoadWellImage obj)
        {
          this._obj = obj;
        }

        /// <summary>
        /// Mapped as case 4, field 0, and returns the wrapped instance's experiment id.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int experimentId
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._experimentId;
          }
        }
      }
    }
  }
}
