/*
 * Starts the daemon that feeds HPLC readings to the data-streaming daemon, or reports why it
 * cannot start. `create` logs its inputs and checks whether a mapping was supplied. With no
 * mapping it returns the `HplcConnectNotSupported` error. Otherwise the mapping, the daemon map
 * and the reading receiver go to `HplcConnectDaemon.start`, whose result is returned unchanged.
 * `HplcConnectError` is a two-case error type with structural equality, ordering and hashing, and
 * `Private.getSliceElementData` cuts a bounded window out of a data array, passing each value
 * through `MeasurementUnits.addUnits`.
 */
using System;
using Akka.Actor;
using Akkling;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using NLog;

using System.Numerics;
using TORRETO.FsUtilities;
using TORRETO.AkkaUtilities;

using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Streaming;
using static TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal;

namespace TORRETO.DynamoCore.Instrument.Data {
  ///////////////////////////////////////////////////////////////////////////////////////
  // The following category of daemon is responsible for providing information from
  // HPLC Devices spectrometers to the Data Streaming daemon.
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  internal static partial class HplcConnect {
    /// <summary>
    /// One named logger shared by every call in this module, so the start-up messages below can be
    /// filtered under that logger name.
    /// </summary>
    private static NLog.Logger _nlogger = NLog.LogManager.GetLogger("TORRETO.Dynamo.Data.HplcConnect");
    /// <summary>
    /// Returns either an actor reference taking unit messages or an `HplcConnectError`; `daemons`
    /// maps each daemon type to the subscribe endpoint that `HplcConnectDaemon.start` receives, and
    /// `recv` is the actor that gets `Readings.Reading` values.
    /// </summary>
    internal static FSharpResult<Akkling.ActorRefs.IActorRef<Microsoft.FSharp.Core.Unit>, HplcConnectError> create(Akka.Actor.IActorRefFactory parent, FSharpOption<HplcConnectMapping> mapping, Akkling.ActorRefs.IActorRef<Readings.Reading> recv, FSharpMap<DaemonType, Akkling.ActorRefs.IActorRef<PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>> daemons) {
      _nlogger.Info($"Starting HplcConnect actor");
      // Each argument is rendered with the F# `%A` structural printer, so options, maps and actor
      // refs appear in full at Debug level; these four lines only log and do not affect the
      // result.
      _nlogger.Debug(ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Akka.Actor.IActorRefFactory, string>, Microsoft.FSharp.Core.Unit, string, string, Akka.Actor.IActorRefFactory>("parent = %A")).Invoke(parent));
      _nlogger.Debug(ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FSharpOption<HplcConnectMapping>, string>, Microsoft.FSharp.Core.Unit, string, string, FSharpOption<HplcConnectMapping>>("mapping = %A")).Invoke(mapping));
      _nlogger.Debug(ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FSharpMap<DaemonType, Akkling.ActorRefs.IActorRef<PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>, string>, Microsoft.FSharp.Core.Unit, string, string, FSharpMap<DaemonType, Akkling.ActorRefs.IActorRef<PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>>("daemons = %A")).Invoke(daemons));
      _nlogger.Debug(ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Akkling.ActorRefs.IActorRef<Readings.Reading>, string>, Microsoft.FSharp.Core.Unit, string, string, Akkling.ActorRefs.IActorRef<Readings.Reading>>("recv = %A")).Invoke(recv));
      
      // An F# option holding `None` is represented as null, so this test means no mapping was
      // configured for this instrument.
      if (mapping == null) {
        // The error is returned rather than thrown, so the caller must check the result before
        // using an actor reference.
        return FSharpResult<Akkling.ActorRefs.IActorRef<Microsoft.FSharp.Core.Unit>, HplcConnectError>.NewError(HplcConnectError.HplcConnectNotSupported);
      } else {
        // Once the option is known to be non-empty, `.Value` cannot fail; any `MissingDaemons`
        // error can only come from `start`.
        return HplcConnectDaemon.start(parent, daemons, mapping.Value, recv);
      }
    }

    ////////////////////////////////////////////////////////////
    // Connection errors modeled as a discriminated union
    //
    // < START >
    [System.Serializable]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    internal abstract class HplcConnectError : IEquatable<HplcConnectError>, System.Collections.IStructuralEquatable, IComparable<HplcConnectError>, System.IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// The internal constructor keeps every subclass inside this assembly, so the two nested
      /// cases below are the only shapes an `HplcConnectError` can take.
      /// </summary>
      [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcConnectError))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal HplcConnectError() { }

      /// <summary>
      /// The case without data; it gets no per-instance state, so one shared instance is enough.
      /// </summary>
      [System.Serializable]
      [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(_HplcConnectNotSupported_DebugTypeProxy))]
      [System.Runtime.CompilerServices.SpecialName()]
      internal class _HplcConnectNotSupported : HplcConnectError {
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcConnectError))]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal _HplcConnectNotSupported() : base() { }
      }
      
      /// <summary>
      /// The single shared instance returned by `HplcConnectNotSupported`; every reference to that
      /// case therefore points to this object.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectError _unique_HplcConnectNotSupported = (new _HplcConnectNotSupported());
      
      /// <summary>
      /// The static accessor for the data-less case, tagged as union case 0.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static HplcConnectError HplcConnectNotSupported{ [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      get {
 return _unique_HplcConnectNotSupported; } } 
      
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool IsHplcConnectNotSupported{ [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get {
 // A type test rather than a reference check, so it is true for any `_HplcConnectNotSupported`
 // object, not only the shared one.
 return this is HplcConnectError._HplcConnectNotSupported; } } 
      
      /// <summary>
      /// The factory for case 1; the list of daemon types is stored as given, and an empty list
      /// still produces a `MissingDaemons` value.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      internal static HplcConnectError NewMissingDaemons(FSharpList<DaemonType> item) {
        return new HplcConnectError.MissingDaemons(item);
      }

      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool IsMissingDaemons{ [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get {
 return this is HplcConnectError.MissingDaemons; } } 
      /// <summary>
      /// The case number that drives every comparison below: `MissingDaemons` is 1 and anything
      /// else is 0, matching the case indices in the attributes.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal int Tag{ [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get {
 return this is HplcConnectError.MissingDaemons ? 1 : 0; } } 
      /// <summary>
      /// Called by the `DebuggerDisplay` attribute; the `%+0.8A` format prints the case name and
      /// its fields.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [System.Runtime.CompilerServices.SpecialName]
      internal object __DebugDisplay() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<HplcConnectError, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<HplcConnectError, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      
      /// <summary>
      /// Uses the same structural printer as the debugger display, so the text shows the case name
      /// and, for `MissingDaemons`, the list contents.
      /// </summary>
      public override string ToString() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<HplcConnectError, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<HplcConnectError, string>, Microsoft.FSharp.Core.Unit, string, string, HplcConnect.HplcConnectError>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by case first and then by payload. For example, `NotSupported` against
      /// `MissingDaemons` gives a tag difference of 0 - 1 = -1, so `NotSupported` sorts first. A
      /// null argument sorts before any value.
      /// </summary>
      public int CompareTo(HplcConnectError obj) {
        if (this as HplcConnectError == null) {
          return obj == null ? 0 : -1;
        } else if (obj as HplcConnectError == null) {
          return 1;
        } else {
          int tagDiff = (this.Tag) - (obj.Tag);
          if (tagDiff == 0) {
            // Two `NotSupported` values carry no data, so having the same tag already makes them
            // equal.
            if (!(this is HplcConnectError.MissingDaemons)) {
              return 0;
            }
            HplcConnectError.MissingDaemons _this = this as HplcConnectError.MissingDaemons;
            HplcConnectError.MissingDaemons _that = obj as HplcConnectError.MissingDaemons;
            System.Collections.IComparer tmp;
            {
              // F#'s generic comparer compares the lists element by element, with the shorter list
              // first when one is a prefix of the other.
              tmp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            }
            return _this.item.CompareTo(_that.item, tmp);
          } else {
            return tagDiff;
          }
        }
      }

      /// <summary>
      /// The non-generic overload delegates to the typed one through a cast.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((HplcConnectError)obj);
      }

      /// <summary>
      /// Same logic as the typed `CompareTo`, except the list comparison uses the caller's
      /// comparer, which lets structural comparison pass a custom element comparer through nested
      /// values.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        {
          if (this as HplcConnectError == null) {
            return obj == null ? 0 : -1;
          } else if ((HplcConnectError)obj == null) {
            return 1;
          } else {
            int tagDiff = (this.Tag) - (((HplcConnectError)obj).Tag);
            if (tagDiff == 0) {
              if (!(this is HplcConnectError.MissingDaemons)) {
                return 0;
              }
              HplcConnectError.MissingDaemons _this = this as HplcConnectError.MissingDaemons;
              HplcConnectError.MissingDaemons _that = (HplcConnectError.MissingDaemons)obj;
              return _this.item.CompareTo(_that.item, comp);
            } else {
              return tagDiff;
            }
          }
        }
      }

      /// <summary>
      /// The hash follows the case. `NotSupported` hashes to its tag, 0. `MissingDaemons` adds the
      /// fixed constant, the list hash under `comp`, and (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 =
      /// 64. Equal lists therefore give equal hashes, as `Equals` requires.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        if (this as HplcConnectError == null) {
          return 0;
        } else if (this is HplcConnectError.MissingDaemons) {
          var _this = (HplcConnectError.MissingDaemons)this;
          int num = 1;
          return -1640531527 + 
                   _this.item.GetHashCode(comp) + 
                   (num <<6) + 
                   (num >> 2);
        } else {
          return this.Tag;
        }
      }      

      /// <summary>
      /// Uses F#'s generic equality comparer, so the result agrees with the structural `Equals`
      /// overloads below.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }      
      
      /// <summary>
      /// Equality under a supplied comparer: different tags are never equal, two data-less cases
      /// always are, and two `MissingDaemons` values are equal when their lists are equal under
      /// `comp`.
      /// </summary>
      internal bool Equals(HplcConnectError obj, System.Collections.IEqualityComparer comp) {
        if (this as HplcConnectError == null) {
          return obj == null;
        } else if ((HplcConnectError)obj == null) {
          return false;
        } else {
          int tagDiff = (this.Tag) - (((HplcConnectError)obj).Tag);
          if (tagDiff == 0) {
            if (!(this is HplcConnectError.MissingDaemons)) {
              return true;
            }
            HplcConnectError.MissingDaemons _this = this as HplcConnectError.MissingDaemons;
            HplcConnectError.MissingDaemons _that = (HplcConnectError.MissingDaemons)obj;
            return (_this.item).Equals(_that.item, comp);
          } else {
            return false;
            
          }
        }
      }

      /// <summary>
      /// Any object that is not an `HplcConnectError` is simply unequal and does not throw.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        var objTemp = obj as HplcConnectError;
        if (!(objTemp == null)) {
          return this.Equals(objTemp, comp);
        }

        return false;
      }

      /// <summary>
      /// The typed equality used by `Equals(object)`; the lists are compared with F# structural
      /// equality, element by element, in order.
      /// </summary>
      public bool Equals(HplcConnectError obj) {
        if (this as HplcConnectError == null) {
          return obj == null;
        } else if ((HplcConnectError)obj == null) {
          return false;
        } else {
          int tagDiff = (this.Tag) - (((HplcConnectError)obj).Tag);
          if (tagDiff == 0) {
            if (!(this is HplcConnectError.MissingDaemons)) {
              return true;
            }
            HplcConnectError.MissingDaemons _this = this as HplcConnectError.MissingDaemons;
            HplcConnectError.MissingDaemons _that = (HplcConnectError.MissingDaemons)obj;
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<DaemonType>>(_this.item, _that.item);
          } else {
            return false;
            
          }
        }
      }

      /// <summary>
      /// Routes through the typed `Equals`, so a null or foreign object returns false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var objTemp = obj as HplcConnectError;
        return objTemp == null ? false : Equals(objTemp);
      }


      /// <summary>
      /// Debugger view for the data-less case; it only holds the inspected object, because there is
      /// no field to show.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName()]
      internal class _HplcConnectNotSupported_DebugTypeProxy
      {
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcConnectError))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public _HplcConnectNotSupported_DebugTypeProxy(HplcConnectError._HplcConnectNotSupported obj) {
          _obj = obj;
        }      

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal HplcConnectError._HplcConnectNotSupported _obj;      
      }


      /// <summary>
      /// The case carrying the list of daemon types; the list is fixed at construction.
      /// </summary>
      [System.Serializable]
      [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      [System.Diagnostics.DebuggerTypeProxyAttribute(typeof(MissingDaemons_DebugTypeProxy))]
      [System.Runtime.CompilerServices.SpecialName()]
      internal class MissingDaemons : HplcConnectError {
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcConnectError))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal MissingDaemons(FSharpList<DaemonType> item) : base() {
          this.item = item;
        }      

        /// <summary>
        /// Read-only access to the list, marked as field 0 of union case 1.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FSharpList<DaemonType> Item{ [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get {
 return this.item; } } 
      
         /// <summary>
         /// Hidden from the debugger; the proxy's `Item` shows this list instead.
         /// </summary>
         [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
         internal readonly FSharpList<DaemonType> item;
      }

      /// <summary>
      /// Debugger view that shows `MissingDaemons` through a single `Item` property instead of its
      /// raw field.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName()]
      internal class MissingDaemons_DebugTypeProxy
      {
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcConnectError))]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public MissingDaemons_DebugTypeProxy(HplcConnectError.MissingDaemons obj) {
          _obj = obj;
        }      

        
        
      /// <summary>
      /// Reads straight from the wrapped case, so the debugger shows the same list that equality
      /// and hashing use.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public FSharpList<DaemonType> Item{ [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      get {
 return _obj.item; } } 
      
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
       internal HplcConnectError.MissingDaemons _obj;
      }
    }

    // < END >
    ////////////////////////////////////////////////////////////        

    [Microsoft.FSharp.Core.AutoOpenAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    internal static class Private {
      /////////////////////////////////////////////////////////////////
      // Given a data-array, pick out the contiguous data slice
      internal static double[] getSliceElementData(MultiValueMapping def, double[] sliceData) {
        // `dfm` is the first index of the window and `dfn` its length, so the window covers `dfm`
        // through `dfm + dfn - 1` inclusive.
        int left = def.dfm;
        int right = def.dfm + def.dfn - 1;
        int bottom = 0;
        // `top` is one past the last valid index, so `top - 1` is the last element that can be
        // read.
        int top = bottom + sliceData.Length;
        // clamp to [left, right] to be within [bottom, top]
        left = Math.Max(left, bottom);
        // Clamping both ends keeps every read below in bounds. Example: `dfm` = 2, `dfn` = 4 on a
        // 5-element array gives `right` = min(5, 4) = 4, so indices 2 through 4 are read.
        right = Math.Min(right, top - 1);
        // If the window lies entirely outside the array, the count comes out at 0 or below and is
        // clamped to 0, giving an empty result. Example: `dfm` = 10 on 5 elements gives `right` =
        // 4 and 4 - 10 + 1 = -5, so 0. A negative `dfm` moves the start to 0 and shortens the
        // window.
        int n = Math.Max(right - left + 1, 0);

        // A new array is built, so the caller's `sliceData` is never modified.
        double[] subArr = new double[n];
        for (int i = 0; i < n; i++) {
          subArr[i] = sliceData[left + i];
        }

        // Each element of the window is passed through `MeasurementUnits.addUnits` in order,
        // keeping the output length equal to the clamped count.
        double[] result = new double[subArr.Length];
        for (int i = 0; i < result.Length; i++) {
          result[i] = MeasurementUnits.addUnits(subArr[i]);
        }
        return result;
      }
    }
  }
}
