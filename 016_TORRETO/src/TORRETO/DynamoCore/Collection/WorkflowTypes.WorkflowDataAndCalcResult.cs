/*
 * Defines two two-case wrapper types used by workflows. WorkflowData holds either a
 * WorkflowTypes.CollectionData or a WorkflowTypes.IntermediateCollectionData value, and the
 * generic CalculationResult holds either a final result of type res or an intermediate result of
 * type intermediateRes. Both pick the case with type tests on their nested subclasses and pass
 * equality, hashing and, for CalculationResult, ordering on to the single wrapped item. Two values
 * are therefore equal only when they are the same case and their items are equal. Text for
 * ToString and the debugger comes from FSharp.Core's %A structured printing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection {
  public static partial class WorkflowTypes {
    //***********************************
    //These data types define workflows
    //***********************************
    //no matter what workflow

    //extracts data from a blackboard that can be used in a collecting process
    public abstract partial class WorkflowData : IEquatable<WorkflowData>, IStructuralEquatable {
      /// <summary>
      /// Feeds the DebuggerDisplay attributes on both case classes, and nq shows the result without
      /// quotes; it uses the same structured %A printing as ToString with added 0.8 format
      /// modifiers.
      /// </summary>
      [DebuggerNonUserCode]
      [SpecialName]
      internal string __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowData, string>>(
          new PrintfFormat<FSharpFunc<WorkflowData, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Builds the printf format anew on each call and applies it to this instance, so the text
      /// follows the runtime case and its wrapped item.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowData, string>>(
          new PrintfFormat<FSharpFunc<WorkflowData, string>, Unit, string, string, WorkflowData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Mixes a case tag into the item hash so that the two cases give different hashes even when
      /// their items hash alike. The tag adds (tag &lt;&lt; 6) + (tag &gt;&gt; 2): 0 for
      /// CollectionData and 64 + 0 = 64 for IntermediateCollectionData, on top of the fixed seed
      /// -1640531527 plus the item's own GetHashCode(comp).
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          var tag1 = 0;
          CollectionData tmp;
          if (this is CollectionData) {
            tmp = (CollectionData) this;
            tag1 = 0;

            return -1640531527 +
                   (tmp.item.GetHashCode(comp) + ((tag1 << 6) + (tag1 >> 2)));
          }

          // Any instance that is not a CollectionData is cast to IntermediateCollectionData here,
          // so this branch relies on those two subclasses being the only cases.
          var tmp1 = (IntermediateCollectionData) this;
          tag1 = 1;

          return -1640531527 +
                 (tmp1.item.GetHashCode(comp) + ((tag1 << 6) + (tag1 >> 2)));
        }

        return 0;
      }

      /// <summary>
      /// Sealed so that every case hashes the same way, using FSharp.Core's GenericEqualityComparer
      /// as the comparer; this keeps it consistent with the sealed Equals(object) below.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality with a caller-supplied comparer. A non-WorkflowData or null argument
      /// gives false. Otherwise the case tags (1 for IntermediateCollectionData, 0 else) must match
      /// before the two items are compared with the same comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          var objTemp = obj as WorkflowData;

          if (objTemp != null) {
            var tag1 = this is IntermediateCollectionData ? 1 : 0;

            // A CollectionData never equals an IntermediateCollectionData, whatever their items
            // hold.
            if (tag1 == (objTemp is IntermediateCollectionData ? 1 : 0)) {
              CollectionData tmp2, tmp3;
              if (this is CollectionData) {
                tmp2 = (CollectionData) this;
                tmp3 = (CollectionData) objTemp;
                var item1 = tmp2.item;
                var item2 = tmp3.item;

                return item1.Equals(item2, comp);
              }

              var tmp4 = (IntermediateCollectionData) this;
              var tmp5 = (IntermediateCollectionData) objTemp;
              var innerValue1 = tmp4.item;
              var innerValue2 = tmp5.item;

              return innerValue1.Equals(innerValue2, comp);
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Typed equality used by Equals(object): same case first, then the wrapped items' own
      /// Equals, with no comparer passed on. A null argument gives false.
      /// </summary>
      public bool Equals(WorkflowData obj) {
        if (this != null) {
          if (obj != null) {
            var tag1 = this is IntermediateCollectionData ? 1 : 0;

            if (tag1 == (obj is IntermediateCollectionData ? 1 : 0)) {
              CollectionData tmp6, tmp7;
              if (this is CollectionData) {
                tmp6 = (CollectionData) this;
                tmp7 = (CollectionData) obj;

                return tmp6.item.Equals(tmp7.item);
              }

              var tmp8 = (IntermediateCollectionData) this;
              var tmp9 = (IntermediateCollectionData) obj;

              return tmp8.item.Equals(tmp9.item);
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Sealed; anything that is not a WorkflowData, null included, is unequal, and the rest go to
      /// the typed Equals above.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var objTemp = obj as WorkflowData;

        if (objTemp != null) {
          return this.Equals(objTemp);
        }

        return false;
      }

      /// <summary>
      /// First case: wraps one WorkflowTypes.CollectionData. Its internal constructor leaves
      /// creation to code inside this assembly.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(CollectionDataDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CollectionData : WorkflowData {
        /// <summary>
        /// Hidden from the debugger's field view; the Item property and the debug proxy expose it
        /// instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkflowTypes.CollectionData item;

        [DebuggerNonUserCode]
        internal CollectionData(WorkflowTypes.CollectionData item)
          : base() {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public WorkflowTypes.CollectionData Item {
          [DebuggerNonUserCode]
          get { return item; }
        }
      }

      /// <summary>
      /// Second case: wraps one WorkflowTypes.IntermediateCollectionData. Its tag in equality and
      /// hashing is 1.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(IntermediateCollectionDataDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class IntermediateCollectionData : WorkflowData {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly WorkflowTypes.IntermediateCollectionData item;

        [DebuggerNonUserCode]
        internal IntermediateCollectionData(WorkflowTypes.IntermediateCollectionData item)
          : base() {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public WorkflowTypes.IntermediateCollectionData Item {
          [DebuggerNonUserCode]
          get { return item; }
        }
      }

      /// <summary>
      /// Set up through DebuggerTypeProxy so the debugger shows only Item for a CollectionData and
      /// not its hidden field.
      /// </summary>
      [SpecialName]
      internal class CollectionDataDebugTypeProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CollectionData _obj;

        [DebuggerNonUserCode]
        public CollectionDataDebugTypeProxy(CollectionData obj) {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public WorkflowTypes.CollectionData Item {
          [DebuggerNonUserCode]
          get { return this._obj.item; }
        }
      }

      /// <summary>
      /// Debugger view for IntermediateCollectionData that, like the other proxy, reads the hidden
      /// item through _obj.
      /// </summary>
      [SpecialName]
      internal class IntermediateCollectionDataDebugTypeProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntermediateCollectionData _obj;

        [DebuggerNonUserCode]
        public IntermediateCollectionDataDebugTypeProxy(IntermediateCollectionData obj) {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public WorkflowTypes.IntermediateCollectionData Item {
          [DebuggerNonUserCode]
          get { return this._obj.item; }
        }
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract partial class CalculationResult<res, intermediateRes> : IEquatable<CalculationResult<res, intermediateRes>>,
                                                                               IStructuralEquatable, IComparable<CalculationResult<res, intermediateRes>>,
                                                                               IComparable, IStructuralComparable {
      /// <summary>
      /// Internal constructor, so new values come from the NewCalculationFinished and
      /// NewIntermediateCalcFinished factories or the nested case classes.
      /// </summary>
      [DebuggerNonUserCode]
      internal CalculationResult()
        : base() {
      }

      /// <summary>
      /// Case 0 factory: wraps a final result; the CompilationMapping index ties it to tag 0 used
      /// by Tag and CompareTo.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      internal static CalculationResult<res, intermediateRes> NewCalculationFinished(res item) {
        return new CalculationResult<res, intermediateRes>.CalculationFinished(item);
      }

      /// <summary>
      /// Checked with a type test, so it is true exactly when the runtime type is the
      /// CalculationFinished case.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      internal bool IsCalculationFinished {
        [DebuggerNonUserCode]
        get { return this is CalculationResult<res, intermediateRes>.CalculationFinished; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      internal static CalculationResult<res, intermediateRes> NewIntermediateCalcFinished(intermediateRes item) {
        return new CalculationResult<res, intermediateRes>.IntermediateCalcFinished(item);
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      internal bool IsIntermediateCalcFinished {
        [DebuggerNonUserCode]
        get { return this is CalculationResult<res, intermediateRes>.IntermediateCalcFinished; }
      }

      /// <summary>
      /// 0 for CalculationFinished and 1 for IntermediateCalcFinished; the equality, hash and
      /// compare methods repeat this same type test inline.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      internal int Tag {
        [DebuggerNonUserCode]
        get { return this is CalculationResult<res, intermediateRes>.IntermediateCalcFinished ? 1 : 0; }
      }

      [DebuggerNonUserCode]
      [SpecialName]
      internal string __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationResult<res, intermediateRes>, string>>(
          new PrintfFormat<FSharpFunc<CalculationResult<res, intermediateRes>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationResult<res, intermediateRes>, string>>(
          new PrintfFormat<FSharpFunc<CalculationResult<res, intermediateRes>, string>, Unit, string, string, CalculationResult<res, intermediateRes>>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders first by case, then by the wrapped item through FSharp.Core's GenericComparer.
      /// Example: comparing a CalculationFinished (tag 0) with an IntermediateCalcFinished (tag 1)
      /// returns 0 - 1 = -1, so final results sort before intermediate ones. A null argument sorts
      /// before any instance, giving 1.
      /// </summary>
      public int CompareTo(CalculationResult<res, intermediateRes> obj) {
        if (this != null) {
          if (obj != null) {
            var tag1 = this is IntermediateCalcFinished ? 1 : 0;

            if (tag1 == (obj is IntermediateCalcFinished ? 1 : 0)) {
              CalculationFinished tmp2, tmp3;
              if (this is CalculationFinished) {
                tmp2 = (CalculationFinished) this;
                tmp3 = (CalculationFinished) obj;
                // Same-case items are compared structurally by FSharp.Core, so res and
                // intermediateRes need a comparison FSharp.Core can perform at run time.
                var comp = LanguagePrimitives.GenericComparer;
                var obj1 = tmp2.item;
                var obj2 = tmp3.item;

                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj1, obj2);
              }

              var tmp4 = (IntermediateCalcFinished) this;
              var tmp5 = (IntermediateCalcFinished) obj;
              var comp1 = LanguagePrimitives.GenericComparer;
              var obj11 = tmp4.item;
              var obj21 = tmp5.item;

              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp1, obj11, obj21);
            }

            return tag1 - (obj is IntermediateCalcFinished ? 1 : 0);
          }

          return 1;
        }

        if (obj != null) {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// The cast throws InvalidCastException for an argument of another type; a null argument
      /// passes the cast and is handled as null in the typed CompareTo.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((CalculationResult<res, intermediateRes>) obj);
      }

      /// <summary>
      /// Same ordering as the typed CompareTo, but the items are compared with the supplied
      /// comparer instead of GenericComparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        var objTemp = (CalculationResult<res, intermediateRes>) obj;

        if (this != null) {
          if (objTemp != null) {
            var tag1 = this is IntermediateCalcFinished ? 1 : 0;

            if (tag1 == (objTemp is IntermediateCalcFinished ? 1 : 0)) {
              CalculationFinished tmp2, tmp3;
              if (this is CalculationFinished) {
                tmp2 = (CalculationFinished) this;
                tmp3 = (CalculationFinished) objTemp;
                var obj1 = tmp2.item;
                var obj2 = tmp3.item;

                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj1, obj2);
              }

              var tmp4 = (IntermediateCalcFinished) this;
              var tmp5 = (IntermediateCalcFinished) objTemp;
              var obj11 = tmp4.item;
              var obj21 = tmp5.item;

              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj11, obj21);
            }

            return tag1 - (objTemp is IntermediateCalcFinished ? 1 : 0);
          }

          return 1;
        }

        if (objTemp != null) {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Same scheme as WorkflowData's hash: seed -1640531527, plus the item hash from FSharp.Core
      /// with the given comparer, plus 64 for IntermediateCalcFinished or 0 for
      /// CalculationFinished.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          var tag1 = 0;
          CalculationFinished tmp;
          if (this is CalculationFinished) {
            tmp = (CalculationFinished) this;
            tag1 = 0;
            var value1 = -1640531527;
            var item = tmp.item;

            return value1 +
                   (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((tag1 << 6) + (tag1 >> 2)));
          }

          var tmp1 = (IntermediateCalcFinished) this;
          tag1 = 1;
          var value11 = -1640531527;
          var item1 = tmp1.item;

          return value11 +
                 (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item1) + ((tag1 << 6) + (tag1 >> 2)));
        }

        return 0;
      }

      /// <summary>
      /// Sealed default hash via GenericEqualityComparer, paired with the sealed Equals(object) so
      /// that equal values hash alike in dictionaries and sets.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Comparer-driven equality: case tags must match, then the items are compared with the
      /// supplied comparer through FSharp.Core's generic equality.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          var objTemp = obj as CalculationResult<res, intermediateRes>;

          if (objTemp != null) {
            var tag1 = this is IntermediateCalcFinished ? 1 : 0;

            if (tag1 == (objTemp is IntermediateCalcFinished ? 1 : 0)) {
              CalculationFinished tmp2, tmp3;
              if (this is CalculationFinished) {
                tmp2 = (CalculationFinished) this;
                tmp3 = (CalculationFinished) objTemp;
                var item1 = tmp2.item;
                var item2 = tmp3.item;

                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item1, item2);
              }

              var tmp4 = (IntermediateCalcFinished) this;
              var tmp5 = (IntermediateCalcFinished) objTemp;
              var item11 = tmp4.item;
              var item21 = tmp5.item;

              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item11, item21);
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Typed equality uses FSharp.Core's ER equality on the items, which treats floating NaN as
      /// equal to itself, unlike the comparer-based overload when given a per-IEEE comparer.
      /// </summary>
      public bool Equals(CalculationResult<res, intermediateRes> obj) {
        if (this != null) {
          if (obj != null) {
            var tag1 = this is IntermediateCalcFinished ? 1 : 0;

            if (tag1 == (obj is IntermediateCalcFinished ? 1 : 0)) {
              CalculationFinished tmp2, tmp3;
              if (this is CalculationFinished) {
                tmp2 = (CalculationFinished) this;
                tmp3 = (CalculationFinished) obj;
                var i = tmp2.item;
                var objTemp = tmp3.item;

                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(i, objTemp);
              }

              var tmp4 = (IntermediateCalcFinished) this;
              var tmp5 = (IntermediateCalcFinished) obj;
              var item = tmp4.item;
              var item1 = tmp5.item;

              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, item1);
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// A null argument or one of another type gives false; anything else goes to the typed
      /// Equals.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var objTemp = obj as CalculationResult<res, intermediateRes>;

        if (objTemp != null) {
          return this.Equals(objTemp);
        }

        return false;
      }

      /// <summary>
      /// Case 0 holds a finished result of type res in a readonly field, exposed through Item and
      /// its debug proxy.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(CalculationResult<,>.CalculationFinishedDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class CalculationFinished : CalculationResult<res, intermediateRes> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly res item;

        [DebuggerNonUserCode]
        internal CalculationFinished(res item)
          : base() {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        internal res Item {
          [DebuggerNonUserCode]
          get { return item; }
        }
      }

      /// <summary>
      /// Case 1 holds an intermediate result of type intermediateRes; Tag and the compare methods
      /// give it 1, so it sorts after CalculationFinished.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(CalculationResult<,>.IntermediateCalcFinishedDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class IntermediateCalcFinished : CalculationResult<res, intermediateRes> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly intermediateRes item;

        [DebuggerNonUserCode]
        internal IntermediateCalcFinished(intermediateRes item)
          : base() {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        internal intermediateRes Item {
          [DebuggerNonUserCode]
          get { return item; }
        }
      }
    }
  }
}
