/*
 * Models the report-tracking state used by the experiment storage actor when it handles
 * report-status messages, and turns the status logic into an actor function. ReportInfo holds one
 * count of pending reports. ReportState holds the current experiment id, an optional receiver for
 * ReportDoneMsg and a map from experiment id to ReportInfo. Both records implement equality,
 * hashing and ordering over every field, so two states with the same contents compare equal and
 * hash alike. ReportStatusBehavior turns runReportStatus into a function value from actor context
 * to effect, and ReportStatusHandler keeps a context together with a ReportState.
 */
namespace TORRETO.Dynamo.Management.Storage
{
  using System;
  using System.Collections;
  using System.Diagnostics;
  using static Akkling.ActorRefs;
  using static Akkling.Actors;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using TORRETO.Dynamo.Management.ReportGeneration;

  public static partial class ExperimentStorageActor
  {
    internal static partial class ReportStatus
    {
      /// <summary>
      /// Record with a single int field, so its equality, hashing and ordering all reduce to
      /// comparing that one count.
      /// </summary>
      [global::System.Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class ReportInfo : IEquatable<ReportInfo>, IStructuralEquatable, IComparable<ExperimentStorageActor.ReportStatus.ReportInfo>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Backing store for noOfPendingReports, hidden from the debugger so the property is shown
        /// instead; in the code shown it is set only by the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int pendingReports;
    
        /// <summary>
        /// Field index 0 marks this property as the record's first and only field for F# reflection
        /// and structured printing.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int noOfPendingReports
        {
          get
          {
            return pendingReports;
          }
        }
    
        internal ReportInfo(int noOfPendingReports)
        {
          pendingReports = noOfPendingReports;
        }
    
        public override string ToString()
        {
          ReportInfo objA = this;
          // "%+A" prints the record with F# structured formatting and includes its non-public
          // representation, e.g. a count of 2 prints as a record showing noOfPendingReports = 2.
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExperimentStorageActor.ReportStatus.ReportInfo, string>, Unit, string, string, ExperimentStorageActor.ReportStatus.ReportInfo>("%+A")).Invoke(objA);
        }
    
        /// <summary>
        /// Null sorts before any instance: two nulls give 0, and an instance compared with null
        /// gives 1.
        /// </summary>
        public int CompareTo(ExperimentStorageActor.ReportStatus.ReportInfo obj)
        {
          if (this == null)
          {
            return obj != null ? -1 : 0;
          }

          if (obj != null)
          {
            ExperimentStorageActor.ReportStatus.ReportInfo reportInfo = obj;
            int num = pendingReports;
            int num2 = reportInfo.pendingReports;
            // Yields -1, 0 or 1 and, unlike num - num2, cannot overflow; e.g. 2 against 5 gives 0
            // - 1 = -1, and 5 against 2 gives 1 - 0 = 1.
            return (num > num2 ? 1 : 0) - (num < num2 ? 1 : 0);
          }

          return 1;
        }
    
        /// <summary>
        /// The cast throws InvalidCastException for any other type; a null argument passes the cast
        /// and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
          return CompareTo((ExperimentStorageActor.ReportStatus.ReportInfo)obj);
        }
    
        /// <summary>
        /// The comparer is not consulted because the only field is an int compared directly.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          ExperimentStorageActor.ReportStatus.ReportInfo reportInfo = (ExperimentStorageActor.ReportStatus.ReportInfo)obj;
          if (this == null)
          {
            return reportInfo != null ? -1 : 0;
          }
      
          if (reportInfo != null)
          {
            ExperimentStorageActor.ReportStatus.ReportInfo reportInfo2 = reportInfo;
            int num = pendingReports;
            int num2 = reportInfo2.pendingReports;
            return (num > num2 ? 1 : 0) - (num < num2 ? 1 : 0);
          }
      
          return 1;
        }
    
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // With the accumulator starting at 0 the shifts add nothing, so a count of 3 hashes to
            // -1640531527 + 3 = -1640531524.
            num = -1640531527 + (pendingReports + ((num << 6) + (num >> 2)));
            return num;
          }

          return 0;
        }
    
        public override int GetHashCode()
        {
          // Routing through the F# generic equality comparer keeps this hash consistent with the
          // structural overload above.
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
    
        /// <summary>
        /// Returns false for null or any object that is not a ReportInfo; otherwise the counts
        /// decide, and the comparer is not needed for an int.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            ExperimentStorageActor.ReportStatus.ReportInfo reportInfo = obj as ExperimentStorageActor.ReportStatus.ReportInfo;
            if (reportInfo != null)
            {
              ExperimentStorageActor.ReportStatus.ReportInfo reportInfo2 = reportInfo;
              return pendingReports == reportInfo2.pendingReports;
            }

            return false;
          }

          return obj == null;
        }
    
        public bool Equals(ExperimentStorageActor.ReportStatus.ReportInfo obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              ExperimentStorageActor.ReportStatus.ReportInfo reportInfo = obj;
              int num = pendingReports;
              int num2 = reportInfo.pendingReports;
              return num == num2;
            }

            return false;
          }

          return obj == null;
        }
    
        /// <summary>
        /// Null or a different type gives false; a ReportInfo falls through to the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
          ExperimentStorageActor.ReportStatus.ReportInfo reportInfo = obj as ExperimentStorageActor.ReportStatus.ReportInfo;
          if (reportInfo != null)
          {
            return Equals((ExperimentStorageActor.ReportStatus.ReportInfo)reportInfo);
          }

          return false;
        }
      }

      /// <summary>
      /// Record of the report-status state: the experiment being tracked, who to notify and
      /// per-experiment pending counts, with ordering and equality over all three fields in that
      /// order.
      /// </summary>
      [global::System.Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class ReportState : IEquatable<ReportState>, IStructuralEquatable, IComparable<ExperimentStorageActor.ReportStatus.ReportState>, IComparable, IStructuralComparable
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int experimentId;
  
        /// <summary>
        /// None when no receiver is set; when present it is an actor reference that accepts only
        /// ReportDoneMsg.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<IActorRef<ReportGenerationActor.ReportDoneMsg>> statusReceiver;
  
        /// <summary>
        /// F# map keyed by experiment id, so comparing or hashing two states walks the map's
        /// entries structurally.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpMap<int, ExperimentStorageActor.ReportStatus.ReportInfo> infoByExperiment;
  
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int currentExperimentId
        {
          get
          {
            return experimentId;
          }
        }
  
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal FSharpOption<IActorRef<ReportGenerationActor.ReportDoneMsg>> latestStatusRecv
        {
          get
          {
            return statusReceiver;
          }
        }
  
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal FSharpMap<int, ExperimentStorageActor.ReportStatus.ReportInfo> expIdAndInfoMap
        {
          get
          {
            return infoByExperiment;
          }
        }
  
        /// <summary>
        /// Parameter order matches the field indexes 0, 1 and 2 declared on the properties.
        /// </summary>
        internal ReportState(int currentExperimentId, FSharpOption<IActorRef<ReportGenerationActor.ReportDoneMsg>> latestStatusRecv, FSharpMap<int, ExperimentStorageActor.ReportStatus.ReportInfo> expIdAndInfoMap)
        {
          experimentId = currentExperimentId;
          statusReceiver = latestStatusRecv;
          infoByExperiment = expIdAndInfoMap;
        }
  
        public override string ToString()
        {
          ReportState objA = this;
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ExperimentStorageActor.ReportStatus.ReportState, string>, Unit, string, string, ExperimentStorageActor.ReportStatus.ReportState>("%+A")).Invoke(objA);
        }
  
        /// <summary>
        /// Lexicographic ordering: the experiment id decides first, then the receiver, then the
        /// map; e.g. ids 4 and 7 give -1 without looking at the other fields.
        /// </summary>
        public int CompareTo(ExperimentStorageActor.ReportStatus.ReportState obj)
        {
          if (this == null)
          {
            return obj != null ? -1 : 0;
          }
          
          if (obj != null)
          {
            ExperimentStorageActor.ReportStatus.ReportState reportState = obj;
            int num = experimentId;
            int num2 = reportState.experimentId;
            int num3 = (num > num2 ? 1 : 0) - (num < num2 ? 1 : 0);
            if (num3 < 0)
            {
              return num3;
            }

            if (num3 > 0)
            {
              return num3;
            }

            // Reached only when the ids are equal; the option values are compared with F#'s
            // default generic comparer.
            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, statusReceiver, reportState.statusReceiver);
            if (num2 < 0)
            {
              return num2;
            }

            if (num2 > 0)
            {
              return num2;
            }
            // Ties on id and receiver fall through to the map, whose result is returned as is.
            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, infoByExperiment, reportState.infoByExperiment);
            return num2;
          }

          return 1;
        }
  
        public int CompareTo(object obj)
        {
          return CompareTo((ExperimentStorageActor.ReportStatus.ReportState)obj);
        }
  
        /// <summary>
        /// Same order as the typed overload, but the supplied comparer is passed down to the
        /// receiver and map comparisons instead of the default one.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          ExperimentStorageActor.ReportStatus.ReportState reportState = (ExperimentStorageActor.ReportStatus.ReportState)obj;
          if (this == null)
          {
            return reportState != null ? -1 : 0;
          }
    
          if (reportState != null)
          {
            ExperimentStorageActor.ReportStatus.ReportState reportState2 = reportState;
            int num = experimentId;
            int num2 = reportState2.experimentId;
            int num3 = (num > num2 ? 1 : 0) - (num < num2 ? 1 : 0);
            if (num3 < 0)
            {
              return num3;
            }

            if (num3 > 0)
            {
              return num3;
            }

            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, statusReceiver, reportState2.statusReceiver);
            if (num2 < 0)
            {
              return num2;
            }

            if (num2 > 0)
            {
              return num2;
            }

            num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, infoByExperiment, reportState2.infoByExperiment);
            return num2;
          }

          return 1;
        }
  
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // Fields are folded in the order map, receiver, id, each step adding the field hash to
            // the accumulator shifted left 6 and right 2; the first step starts from 0, so it
            // yields -1640531527 plus the map's hash.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, infoByExperiment) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, statusReceiver) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (experimentId + ((num << 6) + (num >> 2)));
            return num;
          }

          return 0;
        }
        public override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
  
        /// <summary>
        /// Checks fields in the same order as the ordering and stops at the first mismatch, passing
        /// the comparer into the receiver and map checks.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this == null) return obj == null;
          if (!(obj is ExperimentStorageActor.ReportStatus.ReportState reportState)) return false;
          if (experimentId != reportState.experimentId) return false;
          if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, statusReceiver, reportState.statusReceiver)) return false;
          if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, infoByExperiment, reportState.infoByExperiment)) return false;
          return true;
        }
        public bool Equals(ExperimentStorageActor.ReportStatus.ReportState obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              ExperimentStorageActor.ReportStatus.ReportState reportState = obj;
              // Receiver and map use F# generic structural equality with no comparer argument; a
              // different id short-circuits before either is compared.
              if (experimentId == reportState.experimentId && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(statusReceiver,
                      reportState.statusReceiver))
              {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(infoByExperiment, reportState.infoByExperiment);
              }

              return false;
            }

            return false;
          }

          return obj == null;
        }
  
        public override bool Equals(object obj)
        {
          // Null or a non-ReportState gives false; otherwise the typed overload decides.
          ExperimentStorageActor.ReportStatus.ReportState reportState = obj as ExperimentStorageActor.ReportStatus.ReportState;
          if (reportState != null)
          {
            return Equals((ExperimentStorageActor.ReportStatus.ReportState)reportState);
          }

          return false;
        }
      }

      [global::System.Serializable]
      internal sealed partial class ReportStatusHandler : FSharpFunc<ReportGenerationActor.ReportStatusMsg, Effect<ReportGenerationActor.ReportStatusMsg>>
      {
        /// <summary>
        /// Handler function from ReportStatusMsg to an effect; these public fields hold the actor
        /// context and the ReportState it works with, both set by the constructor.
        /// </summary>
        public Actor<ReportGenerationActor.ReportStatusMsg> ctx;
        public ExperimentStorageActor.ReportStatus.ReportState state;
        [DebuggerNonUserCode]
        internal ReportStatusHandler(Actor<ReportGenerationActor.ReportStatusMsg> ctx, ExperimentStorageActor.ReportStatus.ReportState state)
        {
          this.ctx = ctx;
          this.state = state;
        }
      }

      /// <summary>
      /// Function value from actor context to effect; it holds no fields, so one instance can serve
      /// every actor.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReportStatusBehavior : FSharpFunc<Actor<ReportGenerationActor.ReportStatusMsg>, Effect<ReportGenerationActor.ReportStatusMsg>>
      {
        [DebuggerNonUserCode]
        internal ReportStatusBehavior()
        {
        }
        public override Effect<ReportGenerationActor.ReportStatusMsg> Invoke(Actor<ReportGenerationActor.ReportStatusMsg> ctx)
        {
          // Delegates straight to runReportStatus, which builds the effect from the given context.
          return ReportStatus.runReportStatus(ctx);
        }
        /// <summary>
        /// Shared single instance, reusable because the behavior keeps no state.
        /// </summary>
        internal static readonly ReportStatus.ReportStatusBehavior Instance = new ReportStatusBehavior();
      }
    }

  }
}
