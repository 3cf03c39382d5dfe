/*
 * Defines three record types used inside the instrument info actor. Context holds a daemon actor
 * factory, an endpoint, client and session identifiers, a Receivers value and an array of
 * instrument configurations. DaemonActors pairs a daemon type with a control actor reference and a
 * DaemonInfo. StreamInfo pairs a subscription actor reference with a data streamer command actor.
 * Each type is filled by its internal constructor and read through getter-only properties over
 * internal backing fields. Equality and hashing walk the fields in a fixed order, and DaemonActors
 * and StreamInfo also define an ordering, while Context supports only equality and hashing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using DataStreamerCommand = TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand;

namespace TORRETO.DynamoCore.Instrument.Info;

 public static partial class InstrumentInfoActor
 {
     internal static partial class Internal
     {
         /// <summary>
         /// Six-value record with field-by-field equality and hashing but no comparison interface,
         /// so it can be a dictionary key but cannot be sorted through IComparable.
         /// </summary>
         [Serializable]
         [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
         internal sealed class Context : IEquatable<Context>, IStructuralEquatable
         {
             /// <summary>
             /// Backing field for factory, hidden from the debugger so only the property shows;
             /// like every backing field here it is internal, so code in the assembly can read or
             /// assign it directly without the property.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal IDaemonActorFactory _factory;
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal EndPoint _endPoint;
             /// <summary>
             /// Client identifier; null is allowed, equals only another null and hashes to 0.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal string _clientId;
             /// <summary>
             /// Session identifier, handled like the client id: null equals only null and hashes to
             /// 0, and comparison is ordinal and case-sensitive.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal string _sessionId;
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal Receivers _recv;
             /// <summary>
             /// Instrument configurations; equality and hashing go through F# generic equality and
             /// hashing, which look at the array's elements rather than only at the array
             /// reference.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal Types.IInstrumentConfig[] _instrumentDefs;
             /// <summary>
             /// Field index 0 of the record mapping; the indices 0 to 5 (factory, endPoint,
             /// clientId, sessionId, recv, instrumentDefs) give the order in which both Equals
             /// overloads check the fields.
             /// </summary>
             [CompilationMapping(SourceConstructFlags.Field, 0)]
             internal IDaemonActorFactory factory
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _factory;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 1)]
             internal EndPoint endPoint
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _endPoint;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 2)]
             internal string clientId
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _clientId;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 3)]
             internal string sessionId
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _sessionId;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 4)]
             internal Receivers recv
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _recv;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 5)]
             internal Types.IInstrumentConfig[] instrumentDefs
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _instrumentDefs;
                 }
             }
             /// <summary>
             /// Stores every argument as given, with no null checks and no copy of the array, so
             /// later changes to the caller's instrumentDefs array change what Equals and
             /// GetHashCode see. DynamicDependency tells the trimmer to keep all fields and
             /// properties of Context whenever this constructor is kept, which reflection-based
             /// printing relies on.
             /// </summary>
             [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Context))]
             internal Context(IDaemonActorFactory factory, EndPoint endPoint, string clientId, string sessionId, Receivers recv, Types.IInstrumentConfig[] instrumentDefs)
             {
                 this._factory = factory;
                 this._endPoint = endPoint;
                 this._clientId = clientId;
                 this._sessionId = sessionId;
                 this._recv = recv;
                 this._instrumentDefs = instrumentDefs;
             }
             /// <summary>
             /// Renders the record with F# %+A structured formatting, which prints each field by
             /// name with its value and formats nested values the same way.
             /// </summary>
             public override string ToString()
             {
                 return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Context, string>>((PrintfFormat<FSharpFunc<Context, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<Context, string>, Unit, string, string, Context>("%+A")).Invoke(this);
             }
             /// <summary>
             /// Mixes the field hashes in reverse field order, instrumentDefs first and factory
             /// last. Each step computes hash = C + (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt;
             /// 2)) with the same negative constant C, so earlier values are shifted and folded
             /// into later ones, and sums wrap on overflow under C#'s default unchecked arithmetic.
             /// Because hash starts at 0, the first step is just C + hash(instrumentDefs); with an
             /// array hash of 7 that is C + 7.
             /// </summary>
             public int GetHashCode(IEqualityComparer comp)
             {
                 if ((this != null))
                 {
                     int hash = 0;
                     // F# generic hashing under comp hashes the array by its elements, and a null
                     // array gives 0.
                     hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Types.IInstrumentConfig[]>(comp, _instrumentDefs) + ((hash << 6) + (hash >> 2)));
                     // recv supplies its own comparer-aware hash, so comp reaches its inner fields
                     // too.
                     hash = -1640531527 + (_recv.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                     string text;
                     int sessionSeed = -1640531527;
                     // The string is hashed inline: null gives 0, anything else uses the string's
                     // own GetHashCode through an object reference.
                     text = _sessionId;
                     int sessionHash;
                     if ((text == null))
                     {
                         sessionHash = 0;
                     }
                     else
                     {
                         object sessionBoxed = text;

                         // String hashes in .NET Core are randomized per process, so the overall
                         // hash is only meaningful inside one run and should not be stored or sent
                         // elsewhere.
                         sessionHash = sessionBoxed.GetHashCode();
                     }
                     hash = sessionSeed + (sessionHash + ((hash << 6) + (hash >> 2)));
                     int clientSeed = -1640531527;
                     // Same null-to-0 rule as the session id, applied to the client id.
                     text = _clientId;
                     int clientHash;
                     if ((text == null))
                     {
                         clientHash = 0;
                     }
                     else
                     {
                         object clientBoxed = text;
                         clientHash = clientBoxed.GetHashCode();
                     }
                     hash = clientSeed + (clientHash + ((hash << 6) + (hash >> 2)));
                     // The endpoint uses its own comparer-aware hash, while the factory, typed as
                     // an interface, goes through F# generic hashing and is mixed in last.
                     hash = -1640531527 + (_endPoint.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                     hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IDaemonActorFactory>(comp, _factory) + ((hash << 6) + (hash >> 2)));
                     return hash;
                 }
                 else
                 {
                     return 0;
                 }
             }
 
             /// <summary>
             /// Hashes with the F# GenericEqualityComparer, the same comparer F# uses for
             /// structural equality, so equal-looking records land in the same dictionary bucket.
             /// </summary>
             public sealed override int GetHashCode()
             {
                 return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
             }
             /// <summary>
             /// Compares field by field in declaration order and returns false at the first
             /// mismatch, so later fields are never read once one differs. The factory and the
             /// array use F# generic equality under comp, endPoint and recv use their own
             /// comparer-aware Equals, and the two strings use ordinal string.Equals. So two null
             /// ids are equal and "A" differs from "a". A null obj gives false.
             /// </summary>
             internal bool Equals(Context obj, IEqualityComparer comp)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IDaemonActorFactory>(comp, _factory, obj._factory))
                         {
                             EndPoint thisEndPoint = _endPoint;
                             EndPoint otherEndPoint = obj._endPoint;
                             // The endpoint is passed as object to reach its IStructuralEquatable
                             // overload, so comp also applies inside the endpoint.
                             if (thisEndPoint.Equals((object)otherEndPoint, comp))
                             {
                                 if (string.Equals(_clientId, obj._clientId))
                                 {
                                     if (string.Equals(this._sessionId, obj._sessionId))
                                     {
                                         var thisRecv = this._recv;
                                         var otherRecv = obj._recv;
                                         // recv is checked before the array, so a Receivers
                                         // mismatch never touches the array elements.
                                         if (thisRecv.Equals(otherRecv, comp))
                                         {
                                             // Last check: the arrays must match element by
                                             // element under comp, including their lengths.
                                             return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Types.IInstrumentConfig[]>(comp, this._instrumentDefs, obj._instrumentDefs);
                                         }
                                         else
                                         {
                                             return false;
                                         }
                                     }
                                     else
                                     {
                                         return false;
                                     }
                                 }
                                 else
                                 {
                                     return false;
                                 }
                             }
                             else
                             {
                                 return false;
                             }
                         }
                         else
                         {
                             return false;
                         }
                     }
                     else
                     {
                         return false;
                     }
                 }
                 else
                 {
                     return (obj == null);
                 }
             }
 
             /// <summary>
             /// IStructuralEquatable entry: anything that is not a Context, including null, gives
             /// false; otherwise the typed comparer-aware overload does the work.
             /// </summary>
             public bool Equals(object obj, IEqualityComparer comp)
             {
                 if ((obj is Context))
                 {
                     return Equals((Context)obj, comp);
                 }
                 else
                 {
                     return false;
                 }
             }
             /// <summary>
             /// IEquatable entry, also used by Equals(object) and generic collections. It checks
             /// the same fields in the same order as the comparer-aware overload. The factory and
             /// the array use F# equivalence-relation (ER) equality, under which a float NaN equals
             /// itself, and endPoint and recv use their parameterless Equals.
             /// </summary>
             public bool Equals(Context obj)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IDaemonActorFactory>(_factory, obj._factory))
                         {
                             if (_endPoint.Equals(obj._endPoint))
                             {
                                 if (string.Equals(_clientId, obj._clientId))
                                 {
                                     if (string.Equals(this._sessionId, obj._sessionId))
                                     {
                                         if (this._recv.Equals(obj._recv))
                                         {
                                             return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Types.IInstrumentConfig[]>(this._instrumentDefs, obj._instrumentDefs);
                                         }
                                         else
                                         {
                                             return false;
                                         }
                                     }
                                     else
                                     {
                                         return false;
                                     }
                                 }
                                 else
                                 {
                                     return false;
                                 }
                             }
                             else
                             {
                                 return false;
                             }
                         }
                         else
                         {
                             return false;
                         }
                     }
                     else
                     {
                         return false;
                     }
                 }
                 else
                 {
                     return (obj == null);
                 }
             }
 
             /// <summary>
             /// The type test comes first, so null or an object of another type gives false instead
             /// of an invalid cast.
             /// </summary>
             public sealed override bool Equals(object obj)
             {
                 if ((obj is Context))
                 {
                     return Equals((Context)obj);
                 }
                 else
                 {
                     return false;
                 }
             }
         }
 
         /// <summary>
         /// Record of a daemon type, a reference to an actor taking ControlMsg, and a DaemonInfo.
         /// It orders by daemonType first, then control, then daemonInfo, so sorting a list of
         /// these groups entries by daemon type.
         /// </summary>
         [Serializable]
         [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
         internal sealed class DaemonActors : IEquatable<DaemonActors>, IStructuralEquatable, IComparable<DaemonActors>, IComparable, IStructuralComparable
         {
             /// <summary>
             /// Daemon type; it is the first key for both equality and ordering, and the last value
             /// mixed into the hash.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal DaemonType _daemonType;
             /// <summary>
             /// Typed Akkling reference to an actor that receives ControlMsg; equality, hashing and
             /// ordering of the record pass it to F# generic equality, hashing and comparison.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal Akkling.ActorRefs.IActorRef<ControlMsg> _control;
             /// <summary>
             /// Daemon details; this is the final tie-breaker in ordering and is read only when
             /// daemonType and control both tie.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal DaemonInfo _daemonInfo;
             [CompilationMapping(SourceConstructFlags.Field, 0)]
             internal DaemonType daemonType
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _daemonType;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 1)]
             internal Akkling.ActorRefs.IActorRef<ControlMsg> control
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _control;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 2)]
             internal DaemonInfo daemonInfo
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _daemonInfo;
                 }
             }
             /// <summary>
             /// Stores the three values as given, without checks. DynamicDependency keeps the
             /// fields and properties from being trimmed so reflection-based formatting still finds
             /// them.
             /// </summary>
             [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DaemonActors))]
             internal DaemonActors(DaemonType daemonType, Akkling.ActorRefs.IActorRef<ControlMsg> control, DaemonInfo daemonInfo)
             {
                 this._daemonType = daemonType;
                 this._control = control;
                 this._daemonInfo = daemonInfo;
             }
             /// <summary>
             /// Same %+A structured formatting as Context, listing daemonType, control and
             /// daemonInfo by name.
             /// </summary>
             public override string ToString()
             {
                 return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DaemonActors, string>>((PrintfFormat<FSharpFunc<DaemonActors, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<DaemonActors, string>, Unit, string, string, DaemonActors>("%+A")).Invoke(this);
             }
             /// <summary>
             /// Lexicographic comparison that always uses the F# GenericComparer, whatever comparer
             /// the caller works with. daemonType decides unless it ties, then control, then
             /// daemonInfo. Any record sorts after null (1), null sorts before any record (-1), and
             /// two nulls are 0. With different daemon types, control and daemonInfo are never
             /// examined.
             /// </summary>
             public int CompareTo(DaemonActors obj)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         int typeResult;
                         IComparer comparer = LanguagePrimitives.GenericComparer;
                         var thisType = this._daemonType;
                         var otherType = obj._daemonType;
                         // daemonType is passed as object to reach its comparer-aware CompareTo.
                         typeResult = thisType.CompareTo((object)otherType, comparer);
                         // Nonzero results are returned unchanged rather than narrowed to -1 or 1,
                         // so callers should test only the sign.
                         if ((typeResult < 0))
                         {
                             return typeResult;
                         }
                         else
                         {
                             if ((typeResult > 0))
                             {
                                 return typeResult;
                             }
                             else
                             {
                                 // Control references are compared only on a daemonType tie,
                                 // through F# generic comparison.
                                 int controlResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ControlMsg>>(LanguagePrimitives.GenericComparer, _control, obj._control);
                                 if ((controlResult < 0))
                                 {
                                     return controlResult;
                                 }
                                 else
                                 {
                                     if ((controlResult > 0))
                                     {
                                         return controlResult;
                                     }
                                     else
                                     {
                                         comparer = LanguagePrimitives.GenericComparer;
                                         // On a tie of both earlier keys, daemonInfo's own
                                         // comparer-aware CompareTo gives the final result, which
                                         // may be 0.
                                         DaemonInfo thisInfo = _daemonInfo;
                                         DaemonInfo otherInfo = obj._daemonInfo;
                                         return thisInfo.CompareTo((object)otherInfo, comparer);
                                     }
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
                     if ((obj != null))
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
             /// Non-generic IComparable entry. It casts directly, so an argument of another type
             /// throws InvalidCastException, while null casts and gives 1 from the typed overload.
             /// </summary>
             public int CompareTo(object obj)
             {
                 return CompareTo((DaemonActors)obj);
             }
 
             /// <summary>
             /// IStructuralComparable entry with the same key order and null rules as the typed
             /// overload. It passes comp to all three field comparisons, so a custom comparer
             /// affects daemonType, control and daemonInfo alike. The cast on entry throws for an
             /// argument of another type before anything is compared.
             /// </summary>
             public int CompareTo(object obj, IComparer comp)
             {
                 DaemonActors other = (DaemonActors)obj;
                 if ((this != null))
                 {
                     if (((DaemonActors)obj != null))
                     {
                         int typeResult;
                         var thisType = this._daemonType;
                         var otherType = other._daemonType;
                         typeResult = thisType.CompareTo((object)otherType, comp);
                         if ((typeResult < 0))
                         {
                             return typeResult;
                         }
                         else
                         {
                             if ((typeResult > 0))
                             {
                                 return typeResult;
                             }
                             else
                             {
                                 int controlResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ControlMsg>>(comp, _control, other._control);
                                 if ((controlResult < 0))
                                 {
                                     return controlResult;
                                 }
                                 else
                                 {
                                     if ((controlResult > 0))
                                     {
                                         return controlResult;
                                     }
                                     else
                                     {
                                         DaemonInfo thisInfo = _daemonInfo;
                                         DaemonInfo otherInfo = other._daemonInfo;
                                         return thisInfo.CompareTo((object)otherInfo, comp);
                                     }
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
                     if (((DaemonActors)obj != null))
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
             /// Uses the same shift-and-add step as Context, over the fields in reverse order. The
             /// first step gives C + hash(daemonInfo), then control and finally daemonType are
             /// folded in, each under comp.
             /// </summary>
             public int GetHashCode(IEqualityComparer comp)
             {
                 if ((this != null))
                 {
                     int hash = 0;
                     hash = -1640531527 + (_daemonInfo.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                     hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ControlMsg>>(comp, _control) + ((hash << 6) + (hash >> 2)));
                     hash = -1640531527 + (_daemonType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                     return hash;
                 }
                 else
                 {
                     return 0;
                 }
             }
 
             /// <summary>
             /// Uses the F# GenericEqualityComparer, matching the comparer-aware overloads used in
             /// structural equality.
             /// </summary>
             public sealed override int GetHashCode()
             {
                 return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
             }
             /// <summary>
             /// Checks daemonType, then control with F# generic equality under comp, then
             /// daemonInfo, and returns false at the first mismatch. A null obj gives false.
             /// </summary>
             internal bool Equals(DaemonActors obj, IEqualityComparer comp)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         var thisType = this._daemonType;
                         var otherType = obj._daemonType;
                         if (thisType.Equals(otherType, comp))
                         {
                             if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<ControlMsg>>(comp, _control, obj._control))
                             {
                                 DaemonInfo thisInfo = _daemonInfo;
                                 DaemonInfo otherInfo = obj._daemonInfo;
                                 return thisInfo.Equals(otherInfo, comp);
                             }
                             else
                             {
                                 return false;
                             }
                         }
                         else
                         {
                             return false;
                         }
                     }
                     else
                     {
                         return false;
                     }
                 }
                 else
                 {
                     return (obj == null);
                 }
             }
 
             /// <summary>
             /// Objects of another type and null give false; otherwise it hands off to the typed
             /// comparer-aware overload.
             /// </summary>
             public bool Equals(object obj, IEqualityComparer comp)
             {
                 if ((obj is DaemonActors))
                 {
                     return Equals((DaemonActors)obj, comp);
                 }
                 else
                 {
                     return false;
                 }
             }
             /// <summary>
             /// Typed equality in the same order as the comparer-aware overload. It uses ER generic
             /// equality for the control reference and the parameterless Equals of daemonType and
             /// daemonInfo.
             /// </summary>
             public bool Equals(DaemonActors obj)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         if (this._daemonType.Equals(obj._daemonType))
                         {
                             if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<ControlMsg>>(_control, obj._control))
                             {
                                 return this._daemonInfo.Equals(obj._daemonInfo);
                             }
                             else
                             {
                                 return false;
                             }
                         }
                         else
                         {
                             return false;
                         }
                     }
                     else
                     {
                         return false;
                     }
                 }
                 else
                 {
                     return (obj == null);
                 }
             }
 
             /// <summary>
             /// The type test guards the cast, so null and objects of other types give false.
             /// </summary>
             public sealed override bool Equals(object obj)
             {
                 if ((obj is DaemonActors))
                 {
                     return Equals((DaemonActors)obj);
                 }
                 else
                 {
                     return false;
                 }
             }
         }
 
         /// <summary>
         /// Pairs a reference to an actor that accepts Subscribe requests for DataMsg with a
         /// reference to an actor that accepts DataStreamerCommand. Two values are equal only when
         /// both references match, and ordering looks at sub first and actor second.
         /// </summary>
         [Serializable]
         [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
         internal sealed class StreamInfo : IEquatable<StreamInfo>, IStructuralEquatable, IComparable<StreamInfo>, IComparable, IStructuralComparable
         {
             /// <summary>
             /// Subscription endpoint reference; it is the primary key for equality and ordering
             /// but is mixed into the hash last.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>> _sub;
             /// <summary>
             /// Streamer command reference; it is compared only when the sub references tie, and it
             /// is hashed first.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             internal Akkling.ActorRefs.IActorRef<DataStreamerCommand> _actor;
             [CompilationMapping(SourceConstructFlags.Field, 0)]
             internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>> sub
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _sub;
                 }
             }
 
             [CompilationMapping(SourceConstructFlags.Field, 1)]
             internal Akkling.ActorRefs.IActorRef<DataStreamerCommand> actor
             {
                 [DebuggerNonUserCode]
                 get
                 {
                     return _actor;
                 }
             }
             /// <summary>
             /// Stores both references as given, without null checks. DynamicDependency keeps the
             /// members reachable for reflection after trimming.
             /// </summary>
             [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamInfo))]
             internal StreamInfo(Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>> sub, Akkling.ActorRefs.IActorRef<DataStreamerCommand> actor)
             {
                 this._sub = sub;
                 this._actor = actor;
             }
             /// <summary>
             /// %+A structured text showing sub and actor by name.
             /// </summary>
             public override string ToString()
             {
                 return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StreamInfo, string>>((PrintfFormat<FSharpFunc<StreamInfo, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<StreamInfo, string>, Unit, string, string, StreamInfo>("%+A")).Invoke(this);
             }
             /// <summary>
             /// Orders by sub, then actor, always with F# GenericComparer. A nonzero sub result is
             /// returned as is, so only its sign matters. Any instance sorts after null (1), and
             /// null sorts before any instance (-1).
             /// </summary>
             public int CompareTo(StreamInfo obj)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         int subResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>(LanguagePrimitives.GenericComparer, _sub, obj._sub);
                         if ((subResult < 0))
                         {
                             return subResult;
                         }
                         else
                         {
                             if ((subResult > 0))
                             {
                                 return subResult;
                             }
                             else
                             {
                                 // On a sub tie, the actor comparison is the whole result,
                                 // including 0 when both references compare equal.
                                 return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<DataStreamerCommand>>(LanguagePrimitives.GenericComparer, _actor, obj._actor);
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
                     if ((obj != null))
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
             /// Casts directly: an argument of another type throws InvalidCastException, and null
             /// gives 1 through the typed overload.
             /// </summary>
             public int CompareTo(object obj)
             {
                 return CompareTo((StreamInfo)obj);
             }
 
             /// <summary>
             /// Same sub-then-actor order as the typed overload, but comp is passed to both
             /// reference comparisons. The cast on entry throws for an argument of another type.
             /// </summary>
             public int CompareTo(object obj, IComparer comp)
             {
                 StreamInfo other = (StreamInfo)obj;
                 if ((this != null))
                 {
                     if (((StreamInfo)obj != null))
                     {
                         int subResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>(comp, _sub, other._sub);
                         if ((subResult < 0))
                         {
                             return subResult;
                         }
                         else
                         {
                             if ((subResult > 0))
                             {
                                 return subResult;
                             }
                             else
                             {
                                 return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<DataStreamerCommand>>(comp, _actor, other._actor);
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
                     if (((StreamInfo)obj != null))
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
             /// actor is hashed first, giving C + hash(actor) from the zero start. The second step
             /// shifts that value left by 6 and right by 2, adds both results to hash(sub), and
             /// adds C again.
             /// </summary>
             public int GetHashCode(IEqualityComparer comp)
             {
                 if ((this != null))
                 {
                     int hash = 0;
                     hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<DataStreamerCommand>>(comp, _actor) + ((hash << 6) + (hash >> 2)));
                     hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>(comp, _sub) + ((hash << 6) + (hash >> 2)));
                     return hash;
                 }
                 else
                 {
                     return 0;
                 }
             }
 
             /// <summary>
             /// Uses the F# GenericEqualityComparer for the default hash, as the other two records
             /// do.
             /// </summary>
             public sealed override int GetHashCode()
             {
                 return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
             }
             /// <summary>
             /// sub must match under comp before actor is compared; a null obj gives false.
             /// </summary>
             internal bool Equals(StreamInfo obj, IEqualityComparer comp)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>(comp, _sub, obj._sub))
                         {
                             return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<DataStreamerCommand>>(comp, _actor, obj._actor);
                         }
                         else
                         {
                             return false;
                         }
                     }
                     else
                     {
                         return false;
                     }
                 }
                 else
                 {
                     return (obj == null);
                 }
             }
 
             /// <summary>
             /// Objects of another type and null give false; otherwise it uses the typed
             /// comparer-aware overload.
             /// </summary>
             public bool Equals(object obj, IEqualityComparer comp)
             {
                 if ((obj is StreamInfo))
                 {
                     return Equals((StreamInfo)obj, comp);
                 }
                 else
                 {
                     return false;
                 }
             }
             /// <summary>
             /// Typed equality with ER generic equality for both references, checked in the same
             /// sub-then-actor order.
             /// </summary>
             public bool Equals(StreamInfo obj)
             {
                 if ((this != null))
                 {
                     if ((obj != null))
                     {
                         if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>>>(_sub, obj._sub))
                         {
                             return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<DataStreamerCommand>>(_actor, obj._actor);
                         }
                         else
                         {
                             return false;
                         }
                     }
                     else
                     {
                         return false;
                     }
                 }
                 else
                 {
                     return (obj == null);
                 }
             }
 
             /// <summary>
             /// The type test guards the cast, so null and objects of other types give false.
             /// </summary>
             public sealed override bool Equals(object obj)
             {
                 if ((obj is StreamInfo))
                 {
                     return Equals((StreamInfo)obj);
                 }
                 else
                 {
                     return false;
                 }
             }
         }
     }
 }
