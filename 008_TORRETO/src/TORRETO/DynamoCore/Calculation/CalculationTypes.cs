/*
 * Builds the messages that start or cancel a calculation and defines the values they carry, with
 * structural equality, hashing and ordering. startCalculation and cancelCalculation unwrap a typed
 * Akkling actor reference into its untyped IActorRef and pair it with a caller-chosen index to
 * form a CalculationId, so a calculation is identified by owner plus index. CalculationId compares
 * and hashes by those two fields. CalculationResult is a three-case result (Success, Failed,
 * Cancelled) whose case is found by type tests. The static helpers at the top give the Calculation
 * union its hashing and equality by switching on Tag and comparing each case's payload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Calculation {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class CalculationTypes {
    /// <summary>
    /// Hashes a Calculation by mixing its case number with its payload's hash, using the comparer
    /// so nested values hash the same way the caller compares them. Each step computes C + (h +
    /// (res &lt;&lt; 6) + (res &gt;&gt; 2)), where C is the fixed constant and h is the payload
    /// hash. Seeding res with the case number keeps equal payloads in different cases from
    /// colliding.
    /// </summary>
    internal static int CalculationHashCode(IEqualityComparer comp, CalculationTypes.Calculation @this, Unit unitVar)
    {
      int res = 0;
      // Tag 0 has no explicit case and falls to default, which treats the value as TestCalc; tags
      // 1 to 5 map to the cases cast below.
      switch (@this.Tag)
      {
        case 1:
          var calculation = (CalculationTypes.Calculation.TestExc)@this;
          res = 1;
          // Worked example: with res = 1, the shift terms are 1 << 6 = 64 and 1 >> 2 = 0, so the
          // result is C + item hash + 64.
          res = -1640531527 + (calculation.item.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          break;
        case 2:
          var calculation_2 = (CalculationTypes.Calculation.TestCrash)@this;
          res = 2;
          res = -1640531527 + (calculation_2.item.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          break;
        case 3:
          var calculation_3 = (CalculationTypes.Calculation.CuvetteCalibration)@this;
          res = 3;
          res = -1640531527 + (calculation_3.item.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          break;
        case 4:
          var calculation_4 = (CalculationTypes.Calculation.SolventOffset)@this;
          res = 4;
          res = -1640531527 + (calculation_4.item.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          break;
        case 5:
          var calculation_5 = (CalculationTypes.Calculation.MeasurementCalculation)@this;
          res = 5;
          // MeasurementCalculation carries two fields, so two mixing rounds run. The actor
          // reference in item2 is folded in first and item1 second; reordering these lines changes
          // every hash of this case.
          res = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<CalculationTypes.CalculationResultMsg<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>>>(comp, calculation_5.item2) + ((res << 6) + (res >> 2)));
          res = -1640531527 + (calculation_5.item1.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          break;
        default:
          var calculation_6 = (CalculationTypes.Calculation.TestCalc)@this;
          // Seed 0 makes the shift terms vanish, so a TestCalc hash is just C + item hash.
          res = 0;
          res = -1640531527 + (calculation_6.item.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          break;
      }
      return res;
    }

    internal static bool CalculationEqualsWithComparer(CalculationTypes.Calculation @this, CalculationTypes.Calculation that, IEqualityComparer comp, Unit unitVar)
    {
      switch (@this.Tag)
      {
        case 1:
          var calculation = (CalculationTypes.Calculation.TestExc)@this;
          var calculation_2 = (CalculationTypes.Calculation.TestExc)that;
          return calculation.item.Equals((object)calculation_2.item, comp);
        case 2:
          var calculation_3 = (CalculationTypes.Calculation.TestCrash)@this;
          var calculation_4 = (CalculationTypes.Calculation.TestCrash)that;
          return calculation_3.item.Equals((object)calculation_4.item, comp);
        case 3:
          var calculation_5 = (CalculationTypes.Calculation.CuvetteCalibration)@this;
          var calculation_6 = (CalculationTypes.Calculation.CuvetteCalibration)that;
          return calculation_5.item.Equals((object)calculation_6.item, comp);
        case 4:
          var calculation_7 = (CalculationTypes.Calculation.SolventOffset)@this;
          var calculation_8 = (CalculationTypes.Calculation.SolventOffset)that;
          return calculation_7.item.Equals((object)calculation_8.item, comp);
        case 5:
          var calculation_9 = (CalculationTypes.Calculation.MeasurementCalculation)@this;
          var calculation_10 = (CalculationTypes.Calculation.MeasurementCalculation)that;
          // Both fields must match; the item1 test runs first and short-circuits, so the actor
          // references are compared only when item1 already matches.
          return calculation_9.item1.Equals((object)calculation_10.item1, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<CalculationTypes.CalculationResultMsg<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>>>(comp, calculation_9.item2, calculation_10.item2);
        default:
          var calculation_11 = (CalculationTypes.Calculation.TestCalc)@this;
          var calculation_12 = (CalculationTypes.Calculation.TestCalc)that;
          return calculation_11.item.Equals((object)calculation_12.item, comp);
      }
    }

    /// <summary>
    /// Equality with the default comparer. It reads obj._tag directly, so obj must be non-null, and
    /// it checks that the tags agree before casting, so values of different cases return false
    /// instead of throwing.
    /// </summary>
    internal static bool CalculationEquals(CalculationTypes.Calculation @this, CalculationTypes.Calculation obj, Unit unitVar)
    {
      int tag = @this._tag;
      int tag_2 = obj._tag;
      // The && short-circuits on mismatched tags, which is what makes the casts in the switch arms
      // valid.
      return tag == tag_2 && @this.Tag switch {
        1 => ((CalculationTypes.Calculation.TestExc)@this).item.Equals(((CalculationTypes.Calculation.TestExc)obj).item),
        2 => ((CalculationTypes.Calculation.TestCrash)@this).item.Equals(((CalculationTypes.Calculation.TestCrash)obj).item),
        3 => ((CalculationTypes.Calculation.CuvetteCalibration)@this).item.Equals(((CalculationTypes.Calculation.CuvetteCalibration)obj).item),
        4 => ((CalculationTypes.Calculation.SolventOffset)@this).item.Equals(((CalculationTypes.Calculation.SolventOffset)obj).item),
        5 => ((CalculationTypes.Calculation.MeasurementCalculation)@this).item1.Equals(((CalculationTypes.Calculation.MeasurementCalculation)obj).item1) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<CalculationTypes.CalculationResultMsg<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>>>(((CalculationTypes.Calculation.MeasurementCalculation)@this).item2, ((CalculationTypes.Calculation.MeasurementCalculation)obj).item2),
        _ => ((CalculationTypes.Calculation.TestCalc)@this).item.Equals(((CalculationTypes.Calculation.TestCalc)obj).item)
      };
    }

    /// <summary>
    /// Wraps a new calculation in a Start message whose id is the owner's untyped reference plus
    /// index. The owner must really be a TypedActorRef&lt;A&gt;, or the cast throws
    /// InvalidCastException.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    public static CalculationTypes.CalculationMsg startCalculation<A>(
      IActorRef<A> owner,
      ulong index,
      CalculationTypes.Calculation calculation
    )
    {
      var typedActorRef = (TypedActorRef<A>)owner;
      // Storing Underlying rather than the typed wrapper lets ids built from refs of different
      // message types A compare and hash as plain IActorRef values.
      return CalculationMsg.NewStart(new StartCalculation(new CalculationId(typedActorRef.Underlying, index), calculation));
    }

    /// <summary>
    /// Builds a Cancel message with an id made the same way as in startCalculation, so passing the
    /// same owner and index yields an id that compares equal to the one sent at start.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static CalculationTypes.CalculationMsg cancelCalculation<A>(
      IActorRef<A> owner,
      ulong index
    )
    {
      var typedActorRef = (TypedActorRef<A>)owner;
      return CalculationMsg.NewCancel(new CalculationId(typedActorRef.Underlying, index));
    }

    /// <summary>
    /// Immutable id made of an owner reference and an index. Equality, hashing and ordering all use
    /// both fields, and ordering is owner first, then index.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CalculationId : global::System.IEquatable<CalculationTypes.CalculationId>, global::System.Collections.IStructuralEquatable, global::System.IComparable<CalculationTypes.CalculationId>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal global::Akka.Actor.IActorRef _owner;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ulong _index;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public IActorRef owner {
        get {
          return _owner;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public ulong index {
        get {
          return _index;
        }
      }

      public CalculationId(IActorRef owner, ulong index) {
        _owner = owner;
        _index = index;
      }

      public override string ToString() {
        CalculationTypes.CalculationId calculationId = this;
        // Renders the record with F#'s structured %A format, listing both fields.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationTypes.CalculationId, string>>(new PrintfFormat<FSharpFunc<CalculationTypes.CalculationId, string>, Unit, string, string, CalculationTypes.CalculationId>("%+A")).Invoke(calculationId);
      }

      /// <summary>
      /// Orders ids by owner through F# generic comparison, then by index. Null sorts before any
      /// non-null id, and two nulls compare equal.
      /// </summary>
      public int CompareTo(CalculationTypes.CalculationId obj) {
        CalculationTypes.CalculationId calculationId = this;
        int result;
        if ((object)calculationId != null) {
          if ((object)obj != null) {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>((IComparer)LanguagePrimitives.GenericComparer, calculationId._owner, obj._owner);
            if (num < 0) {
              result = num;
            }
            else if (num > 0) {
              result = num;
            }
            else {
              ulong num2 = calculationId._index;
              ulong num3 = obj._index;
              // Worked example: for the same owner with indices 3 and 7, 3 < 7 gives -1; reversed
              // gives 1; equal indices give 0.
              result = (num2 < num3) ? -1 : ((num2 > num3) ? 1 : 0);
            }
          }
          else {
            // A non-null id is greater than a null one.
            result = 1;
          }
        }
        else {
          result = ((obj != null) ? -1 : 0);
        }

        return result;
      }

      /// <summary>
      /// The non-generic overload casts obj, so passing anything that is not a CalculationId throws
      /// InvalidCastException. A null obj passes through to the null rules above.
      /// </summary>
      public int CompareTo(object obj) {
        CalculationTypes.CalculationId calculationId = this;
        return calculationId.CompareTo((CalculationTypes.CalculationId)obj);
      }

      /// <summary>
      /// Same ordering as CompareTo(CalculationId), but the owners are compared with the caller's
      /// comparer rather than the default generic comparer.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        CalculationTypes.CalculationId calculationId = this;
        CalculationTypes.CalculationId calculationId2 = (CalculationTypes.CalculationId)obj;
        int result;
        if ((object)calculationId != null) {
          if ((object)calculationId2 != null) {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>(comp, calculationId._owner, calculationId2._owner);
            if (num < 0) {
              result = num;
            }
            else if (num > 0) {
              result = num;
            }
            else {
              ulong num2 = calculationId._index;
              ulong num3 = calculationId2._index;
              result = ((num2 < num3) ? -1 : ((num2 > num3) ? 1 : 0));
            }
          }
          else {
            result = 1;
          }
        }
        else {
          result = ((calculationId2 != null) ? -1 : 0);
        }

        return result;
      }

      /// <summary>
      /// Hashes index first and owner second, both folded in with the same mixing step as the
      /// Calculation hash. A null receiver hashes to 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        CalculationTypes.CalculationId calculationId = this;
        int result;
        if ((object)calculationId != null) {
          int num = 0;
          int num2 = -1640531527;
          ulong num3 = calculationId._index;
          // Folds the 64-bit index into 32 bits by XORing its halves. For example, index
          // 0x1_0000_0002 gives 2 ^ 1 = 3. Because num starts at 0, its shift terms add nothing in
          // this first round.
          num = (num2 + (((int)num3 ^ (int)(num3 >> 32)) + ((num << 6) + (num >> 2))));
          // The owner's hash goes through the comparer so it stays consistent with Equals(object,
          // IEqualityComparer).
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef>(comp, calculationId._owner) + ((num << 6) + (num >> 2)));
          result = num;
        }
        else {
          result = 0;
        }

        return result;
      }

      /// <summary>
      /// Delegates to the comparer overload with F#'s generic equality comparer, so Equals and
      /// GetHashCode agree.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
      }

      public bool Equals(object obj, IEqualityComparer comp) {
        CalculationTypes.CalculationId calculationId = this;
        // Returns true only for another CalculationId with an equal owner (judged by comp) and the
        // same index. If the receiver is null, only a null obj counts as equal.
        return (object)calculationId != null ? (obj as CalculationTypes.CalculationId) is CalculationTypes.CalculationId calculationId2 && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef>(comp, calculationId._owner, calculationId2._owner) && calculationId._index == calculationId2._index : obj == null;
      }

      /// <summary>
      /// Same construction as in startCalculation: the owner must be a TypedActorRef&lt;A&gt;, and
      /// only its untyped reference is kept.
      /// </summary>
      [CompilationArgumentCounts(new int[] { 1, 1 })]
      public static CalculationTypes.CalculationId Make<A>(IActorRef<A> owner, ulong index) {
        var typedActorRef = (TypedActorRef<A>)owner;
        return new CalculationTypes.CalculationId(typedActorRef.Underlying, index);
      }

      public bool Equals(CalculationTypes.CalculationId obj) {
        CalculationTypes.CalculationId calculationId = this;
        // Uses F#'s ER equality for the owner and a plain numeric test for the index. A null
        // argument is unequal to a non-null receiver.
        return (object)calculationId != null ? obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef>(calculationId._owner, obj._owner) && calculationId._index == obj._index : obj == null;
      }

      /// <summary>
      /// Anything that is not a CalculationId, including null, is unequal.
      /// </summary>
      public sealed override bool Equals(object obj) {
        return obj is CalculationTypes.CalculationId other && Equals(other);
      }
    }

    [Serializable, StructLayout(LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class CalculationResult<result> : global::System.IEquatable<CalculationTypes.CalculationResult<result>>, global::System.Collections.IStructuralEquatable {
      /// <summary>
      /// Cancelled has no payload, so one shared instance serves every use for a given result type.
      /// Because the field is static in a generic class, each closed type
      /// CalculationResult&lt;T&gt; gets its own instance.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly CalculationTypes.CalculationResult<result> _unique_Cancelled = new CalculationTypes.CalculationResult<result>._Cancelled();

      /// <summary>
      /// The internal constructor keeps the set of cases closed: only Success, Failed and
      /// _Cancelled, which live in this assembly, derive from it.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal CalculationResult() {}

      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static CalculationTypes.CalculationResult<result> NewSuccess(result item) {
        return new CalculationTypes.CalculationResult<result>.Success(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never), global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsSuccess {[global::System.Diagnostics.DebuggerNonUserCode] get { return (object)this is CalculationTypes.CalculationResult<result>.Success; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static CalculationTypes.CalculationResult<result> NewFailed(global::System.Exception item){
        return new CalculationTypes.CalculationResult<result>.Failed(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never), global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsFailed {[global::System.Diagnostics.DebuggerNonUserCode] get { return (object)this is CalculationTypes.CalculationResult<result>.Failed; }
      }

      /// <summary>
      /// Returns the shared instance rather than allocating, so every Cancelled of one result type
      /// is the same object.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never), global::System.Diagnostics.DebuggerNonUserCode]
      public static CalculationTypes.CalculationResult<result> Cancelled {[CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_Cancelled; }}

      [DebuggerBrowsable(DebuggerBrowsableState.Never), global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsCancelled {[global::System.Diagnostics.DebuggerNonUserCode] get { return (object)this is CalculationTypes.CalculationResult<result>._Cancelled; }
      }

      /// <summary>
      /// Works out the case number by type test: 0 for Success, 1 for Failed and 2 for Cancelled.
      /// Hashing and equality below switch on these numbers.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never), global::System.Diagnostics.DebuggerNonUserCode]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          int tag;
          if ((object)this is CalculationTypes.CalculationResult<result>._Cancelled) {
            tag = 2;
          }
          else if ((object)this is CalculationTypes.CalculationResult<result>.Failed) {
            tag = 1;
          }
          else {
            tag = 0;
          }
          return tag;
        }
      }

      /// <summary>
      /// Supplies the text the debugger shows, through the DebuggerDisplay attribute on the class
      /// and its cases.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<CalculationTypes.CalculationResult<result>,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<CalculationTypes.CalculationResult<result>,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<CalculationTypes.CalculationResult<result>,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<CalculationTypes.CalculationResult<result>,string>,global::Microsoft.FSharp.Core.Unit,string,string,CalculationTypes.CalculationResult<result>>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Success and Failed mix their payload into the seed with the same step used elsewhere in
      /// this file. Cancelled has no payload and hashes to its tag, 2.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this is null) {
          return 0;
        }
        int res = 0;
        switch (Tag) {
          case 0:
            var calculationResult = (Success)this;
            res = 0;
            // The payload is hashed through the comparer, so a Success whose item is an F#
            // structured value hashes by content.
            res = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<result>(comp, calculationResult.item) + ((res << 6) + (res >> 2)));
            break;
          case 1:
            var calculationResult_2 = (Failed)this;
            res = 1;
            res = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Exception>(comp, calculationResult_2.item) + ((res << 6) + (res >> 2)));
            break;
          default:
            // This branch only handles Cancelled, so every Cancelled value hashes to the same
            // number.
            res = Tag;
            break;
        }
        return res;
      }

      public sealed override int GetHashCode() {
        return GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Two values are equal when they have the same case and equal payloads under comp. Any two
      /// Cancelled values are equal because there is nothing to compare.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        bool equal;
        if (!(this is null)) {
          CalculationTypes.CalculationResult<result> other = obj as CalculationTypes.CalculationResult<result>;
          // Exceptions in Failed go through generic equality; for exception types that do not
          // override Equals, that means the same instance.
          equal = !(other is null) && Tag == other.Tag && Tag switch {
            0 => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<result>(comp, ((Success)this).item, ((Success)other).item),
            1 => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Exception>(comp, ((Failed)this).item, ((Failed)other).item),
            _ => true
          };
        }
        else {
          // A null receiver is equal only to null.
          equal = obj is null;
        }

        return equal;
      }

      /// <summary>
      /// Same rules as the comparer overload, but it uses F#'s ER equality for the payloads instead
      /// of a caller-supplied comparer.
      /// </summary>
      public bool Equals(CalculationTypes.CalculationResult<result> obj) {
        bool equal;
        if (!(this is null)) {
          equal = !(obj is null) && Tag == obj.Tag && Tag switch {
            0 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<result>(((Success)this).item, ((Success)obj).item),
            1 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Exception>(((Failed)this).item, ((Failed)obj).item),
            _ => true
          };
        }
        else {
          equal = obj is null;
        }

        return equal;
      }

      /// <summary>
      /// Non-CalculationResult objects, and results of a different type argument, are unequal.
      /// </summary>
      public sealed override bool Equals(object obj) {
        return obj is CalculationTypes.CalculationResult<result> other
          && Equals(other);
      }

      /// <summary>
      /// Case 0, holding the successful value. Its constructor is internal, so code outside the
      /// assembly creates it through NewSuccess.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(CalculationTypes.CalculationResult<>.dg)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Success : CalculationTypes.CalculationResult<result> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly result item;

        [DebuggerNonUserCode]
        internal Success(result item) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
        public result Item {
          [DebuggerNonUserCode]
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// Case 1, holding the exception that ended the calculation. It is created through NewFailed,
      /// and its Item is compared and hashed like any other payload.
      /// </summary>
      [Serializable, SpecialName, DebuggerTypeProxy(typeof(CalculationTypes.CalculationResult<>.dh)), DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Failed : CalculationTypes.CalculationResult<result> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly System.Exception item;

        [DebuggerNonUserCode]
        internal Failed(System.Exception item) {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
        public System.Exception Item {
          [DebuggerNonUserCode]
          get {
            return item;
          }
        }
      }
    }
  }
}
