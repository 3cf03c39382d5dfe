/*
 * Defines the messages the experiment-saving actor sends back to its receiver, the props record
 * used to build that actor, and part of the actor's internal state. Each response message carries
 * an integer tag from 0 to 4. The three cases without data are shared singletons, while
 * SavingMeasurementDone and StoppingDueToError are subclasses that hold their own fields. Equality
 * and hashing both look at the tag first and then compare the payload for that case.
 * ActorImpl.Create takes a filled-in props record and returns either an ActorImpl or an error
 * string.
 */
using System;
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.UserParameters;
using static TORRETO.DynamoCore.Instrument.Info.Types;
using static TORRETO.TouchPersistence.Persistence.IDynamoDatabase;

namespace TORRETO.Dynamo.Management.Storage;

public static partial class ExperimentSavingActor {
    public abstract partial class ExperimentSavingActorRequestMsg {
        /// <summary>
        /// Debugger proxy for _AllDone: it only holds the instance, and hides that field from the
        /// debugger's browsing view.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class AllDoneDebugView {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal _AllDone _obj;

            public AllDoneDebugView(_AllDone obj) {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Debugger proxy for _Stop, built the same way as AllDoneDebugView: it holds the instance
        /// and hides it from browsing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class StopDebugView {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal _Stop _obj;

            public StopDebugView(_Stop obj) {
                this._obj = obj;
            }
        }
    }
 
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class ExperimentSavingActorResponseMsg : System.IEquatable<ExperimentSavingActorResponseMsg>, System.Collections.IStructuralEquatable {
        /// <summary>
        /// These constants must match the values passed to the base constructor and the values
        /// tested by the Is* properties. For example, SavingMeasurementDone calls base(1), and
        /// IsSavingMeasurementDone checks Tag == 1.
        /// </summary>
        public static class Tags { public const int SavingExperimentInfoDone = 0; public const int SavingMeasurementDone = 1; public const int StoppingDueToError = 2; public const int DoneSaving = 3; public const int CancelSaving = 4; }
        /// <summary>
        /// Returns the same shared instance on every call, so no new object is allocated for this
        /// case.
        /// </summary>
        public static ExperimentSavingActorResponseMsg SavingExperimentInfoDone { get { return _unique_SavingExperimentInfoDone; } } 
        
        public bool IsSavingExperimentInfoDone {
            get { return (this.Tag == 0); }
        }
        
        /// <summary>
        /// Stores both counts exactly as given. For example, NewSavingMeasurementDone(3, 10)
        /// creates a message whose measCount is 3 and whose totalCount is 10.
        /// </summary>
        public static ExperimentSavingActorResponseMsg NewSavingMeasurementDone(int _measCount, int _totalCount) {
            return new ExperimentSavingActorResponseMsg.SavingMeasurementDone(_measCount, _totalCount);
        }

        public bool IsSavingMeasurementDone {
            get { return (this.Tag == 1); }
        }
        
        /// <summary>
        /// The exception is stored as given. Equality and hashing for this case compare the
        /// exception through F# generic equality.
        /// </summary>
        public static ExperimentSavingActorResponseMsg NewStoppingDueToError(System.Exception item) {
            return new ExperimentSavingActorResponseMsg.StoppingDueToError(item);
        }
        
        public bool IsStoppingDueToError {
            get { return (this.Tag == 2); }
        }
        
        public static ExperimentSavingActorResponseMsg DoneSaving { get { return _unique_DoneSaving; } } 
        
        public bool IsDoneSaving {
            get { return (this.Tag == 3); }
        }
        
        public static ExperimentSavingActorResponseMsg CancelSaving { get { return _unique_CancelSaving; } } 
        
        public bool IsCancelSaving {
            get { return (this.Tag == 4); }
        }

        /// <summary>
        /// Read by every Is* property and by the switch statements in Equals and GetHashCode to
        /// choose how each case is handled.
        /// </summary>
        public int Tag {
            get { return this._tag; }
        }
        
        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(SavingMeasurementDone
           .GeneratedTypes))]
        public class SavingMeasurementDone : ExperimentSavingActorResponseMsg {
            /// <summary>
            /// Set once in the constructor. It is compared before _totalCount in both Equals
            /// overloads.
            /// </summary>
            internal readonly int _measCount;
            
            internal readonly int _totalCount;
            
            /// <summary>
            /// Passing 1 to the base constructor sets the tag, which is what makes
            /// IsSavingMeasurementDone return true.
            /// </summary>
            internal SavingMeasurementDone(int _measCount, int _totalCount) : base (1)
            {
                this._measCount = _measCount;
                this._totalCount = _totalCount;
            }

            /// <summary>
            /// Debugger proxy that shows measCount and totalCount as properties, while the wrapped
            /// instance itself stays hidden.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class GeneratedTypes {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal SavingMeasurementDone _obj;
                
                public GeneratedTypes(SavingMeasurementDone obj) {
                    this._obj = obj;
                }
                
                public int measCount { get { return this._obj._measCount; } }
                
                public int totalCount { get { return this._obj._totalCount; } }
            }

            /// <summary>
            /// The mapping marks this property as field 0 of union case 1, and totalCount as field
            /// 1, so F# reflection and printing can see the case's fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public int measCount { get { return this._measCount; } } 
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public int totalCount { get { return this._totalCount; } } 
        }
        
        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(StoppingDueToError
           .GeneratedTypes))]
        public class StoppingDueToError : ExperimentSavingActorResponseMsg {
            internal readonly System.Exception item;
            
            /// <summary>
            /// Passing 2 to the base constructor sets the tag for IsStoppingDueToError. The
            /// exception reference is stored unchanged.
            /// </summary>
            internal StoppingDueToError(System.Exception item) : base (2)
            {
                this.item = item;
            }

            /// <summary>
            /// Debugger proxy that shows the stored exception as Item.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class GeneratedTypes {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal StoppingDueToError _obj;
                
                public GeneratedTypes(StoppingDueToError obj) {
                    this._obj = obj;
                }
                
                public System.Exception Item { get { return this._obj.item; } }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public System.Exception Item { get { return this.item; } } 
        }
        
        /// <summary>
        /// Read-only and set once in the constructor. It decides which case an instance belongs to,
        /// and therefore which branch equality and hashing take.
        /// </summary>
        internal readonly int _tag;
        
        /// <summary>
        /// Internal, so new cases can only be created inside this assembly, through the New*
        /// factories or the singleton fields.
        /// </summary>
        internal ExperimentSavingActorResponseMsg(int _tag) {
            this._tag = _tag;
        }
        
        /// <summary>
        /// The payload-free cases are created once here and handed out by their static properties.
        /// </summary>
        internal static readonly ExperimentSavingActorResponseMsg _unique_SavingExperimentInfoDone = new ExperimentSavingActorResponseMsg (0);
        internal static readonly ExperimentSavingActorResponseMsg _unique_DoneSaving = new ExperimentSavingActorResponseMsg (3);
        internal static readonly ExperimentSavingActorResponseMsg _unique_CancelSaving = new ExperimentSavingActorResponseMsg (4);

        /// <summary>
        /// Used by the DebuggerDisplay attribute. It formats the message with the F# "%+0.8A"
        /// structured format, printing the case name and its fields.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal object __DebugDisplay() {
           return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentSavingActorResponseMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ExperimentSavingActorResponseMsg, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }
        
        /// <summary>
        /// Uses the F# "%+A" structured format, so the text shows the case and its fields, for
        /// example SavingMeasurementDone with both counts.
        /// </summary>
        public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentSavingActorResponseMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ExperimentSavingActorResponseMsg, string>, Microsoft.FSharp.Core.Unit, string, string, ExperimentSavingActorResponseMsg>("%+A")).Invoke(this); }
        
        /// <summary>
        /// Each case with data starts from its own tag and mixes in one field at a time. For
        /// example, with totalCount 10 the first step computes 1 + ((1 &lt;&lt; 6) + (1 &gt;&gt;
        /// 2)) = 1 + 64 + 0, adds 10 to get 74 more than the constant, and gives -1640531453. That
        /// result is then shifted and mixed again with measCount.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            switch (this.Tag)
            {
                case 1:
                    {
                        ExperimentSavingActorResponseMsg.SavingMeasurementDone measurementDone = (ExperimentSavingActorResponseMsg.SavingMeasurementDone) this;
                        int hash = 1;
                        // totalCount is mixed in before measCount. Swapping the order would give
                        // different hash values for the same message.
                        hash = -1640531527 + (measurementDone._totalCount + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (measurementDone._measCount + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                case 2:
                    {
                        ExperimentSavingActorResponseMsg.StoppingDueToError stoppingDueToError = (ExperimentSavingActorResponseMsg.StoppingDueToError) this;
                        int hash = 2;
                        // The exception's hash comes from the supplied comparer, so two messages
                        // with equal exceptions under that comparer produce the same hash.
                        hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Exception>(comp, stoppingDueToError.item) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
            }
            
            // Cases without data hash to their tag alone. For example, DoneSaving hashes to 3 and
            // CancelSaving to 4.
            return this._tag;
        }
        
        /// <summary>
        /// Uses the F# generic equality comparer, so this hash agrees with the Equals overloads
        /// that use the same comparer.
        /// </summary>
        public sealed override int GetHashCode() { return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }
        
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            // Anything that is not a response message, including null, is unequal.
            if (!(obj is ExperimentSavingActorResponseMsg other))
            {
                return false;
            }
            
            // Messages with different tags are never equal, even if neither one carries data.
            if (this._tag != other._tag)
            {
                return false;
            }
            
            switch (this.Tag)
            {
                case 1:
                    {
                        ExperimentSavingActorResponseMsg.SavingMeasurementDone thisDone = (ExperimentSavingActorResponseMsg.SavingMeasurementDone) this;
                        ExperimentSavingActorResponseMsg.SavingMeasurementDone otherDone = (ExperimentSavingActorResponseMsg.SavingMeasurementDone) other;
                        // Compares measCount first and returns false as soon as it differs. Only
                        // then does it compare totalCount.
                        if (!(thisDone._measCount == otherDone._measCount))
                        {
                            return false;
                        }
                        
                        int  x = thisDone._totalCount;
                        int  y = otherDone._totalCount;
                        return (x == y);
                    }
                case 2:
                    {
                        ExperimentSavingActorResponseMsg.StoppingDueToError thisError = (ExperimentSavingActorResponseMsg.StoppingDueToError) this;
                        ExperimentSavingActorResponseMsg.StoppingDueToError otherError = (ExperimentSavingActorResponseMsg.StoppingDueToError) other;
                        // The two exceptions are compared through the supplied comparer, not by
                        // reference alone.
                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Exception>(comp, thisError.item, otherError.item);
                    }
            }
            // Two messages with the same data-free tag are equal, for example DoneSaving compared
            // with DoneSaving.
            return true;
        }
        
        public bool Equals(ExperimentSavingActorResponseMsg obj) {
            // A null argument is unequal, and it is rejected before the tag is read.
            if (obj == null)
            {
                return false;
            }
            
            if (this._tag != obj._tag)
            {
                return false;
            }
            
            switch (this.Tag)
            {
                case 1:
                    {
                        ExperimentSavingActorResponseMsg.SavingMeasurementDone thisDone = (ExperimentSavingActorResponseMsg.SavingMeasurementDone) this;
                        ExperimentSavingActorResponseMsg.SavingMeasurementDone otherDone = (ExperimentSavingActorResponseMsg.SavingMeasurementDone) obj;
                        if (!(thisDone._measCount == otherDone._measCount))
                        {
                            return false;
                        }
                        
                        int  x = thisDone._totalCount;
                        int  y = otherDone._totalCount;
                        return (x == y);
                    }
                case 2:
                    {
                        ExperimentSavingActorResponseMsg.StoppingDueToError thisError = (ExperimentSavingActorResponseMsg.StoppingDueToError) this;
                        ExperimentSavingActorResponseMsg.StoppingDueToError otherError = (ExperimentSavingActorResponseMsg.StoppingDueToError) obj;
                        // This overload takes no comparer, so the exceptions are compared with F#
                        // generic ER equality.
                        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Exception>(thisError.item, otherError.item);
                    }
            }
            return true;
        }
        
        public sealed override bool Equals(object obj) {
            // The "as" cast turns any non-message argument into null, which the typed overload
            // then rejects.
            return this.Equals(obj as ExperimentSavingActorResponseMsg);
        }
    }
    
    /// <summary>
    /// Immutable record holding everything the saving actor needs. Each field is read-only and set
    /// once in the constructor.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ExperimentSavingActorProps {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Akka.Actor.IActorRefFactory parent {
            get {
                return this._parent;
            }
            
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<string, IDatabase> createDatabase {
            get {
                return this._createDatabase;
            }
            
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public MeasurementUserParameters userParameters {
            get {
                return this._userParameters;
            }
            
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public InstrumentInfo instInfo {
            get {
                return this._instInfo;
            }
            
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string expFilePath {
            get {
                return this._expFilePath;
            }
            
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public IActorRef<ExperimentSavingActorResponseMsg> recv {
            get {
                return this._recv;
            }
            
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpFunc<Unit, Unit> stopPubSub {
            get {
                return this._stopPubSub;
            }
            
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpOption<int> id {
            get {
                return this._id;
            }
            
        }
        
        /// <summary>
        /// Stores every argument as given, with no null or range checks.
        /// </summary>
        public ExperimentSavingActorProps(Akka.Actor.IActorRefFactory parent, FSharpFunc<string, IDatabase> createDatabase, MeasurementUserParameters userParameters, InstrumentInfo instInfo, string expFilePath, IActorRef<ExperimentSavingActorResponseMsg> recv, FSharpFunc<Unit, Unit> stopPubSub, FSharpOption<int> id) {
            this._parent = parent;
            this._createDatabase = createDatabase;
            this._userParameters = userParameters;
            this._instInfo = instInfo;
            this._expFilePath = expFilePath;
            this._recv = recv;
            this._stopPubSub = stopPubSub;
            this._id = id;
        }
        
        /// <summary>
        /// Formats the record with F# "%+A", which prints each field name with its value.
        /// </summary>
        public override string ToString() { return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentSavingActorProps, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ExperimentSavingActorProps, string>, Microsoft.FSharp.Core.Unit, string, string, ExperimentSavingActorProps>("%+A")).Invoke(this); }
        
        internal readonly Akka.Actor.IActorRefFactory _parent;
        
        internal readonly FSharpFunc<string, IDatabase> _createDatabase;
        
        internal readonly MeasurementUserParameters _userParameters;
        
        internal readonly InstrumentInfo _instInfo;
        
        internal readonly string _expFilePath;
        
        internal readonly IActorRef<ExperimentSavingActorResponseMsg> _recv;
        
        internal readonly FSharpFunc<Unit, Unit> _stopPubSub;
        
        internal readonly FSharpOption<int> _id;
    }
    
    [Serializable]
    internal partial class ActorImpl {
        /// <summary>
        /// Unlike the props fields, these fields are not read-only, so they can be changed after
        /// the object is created.
        /// </summary>
        internal MeasurementUserParameters userParameters;
        
        internal FSharpFunc<Unit, Unit> stopPubSub;
        
        internal IActorRef<ExperimentSavingActorResponseMsg> recv;
        
        internal InstrumentInfo instInfo;
        
        internal string filePath;
        
        internal IDatabase db;
        
        /// <summary>
        /// Holds the CancellationTokenSource that the actor keeps as part of its state.
        /// </summary>
        internal System.Threading.CancellationTokenSource cts;
        
        /// <summary>
        /// Hands the props to tryMakeExperimentSavingActor and returns its result unchanged: either
        /// an ActorImpl or an error string.
        /// </summary>
        internal static FSharpResult<ActorImpl, string> Create(ExperimentSavingActorProps ps) {
            return tryMakeExperimentSavingActor(ps);
        }
    }
}
