/*
 * Defines a request message with exactly three kinds: save an experiment described by a five-part
 * tuple, set a maximum number of measurements, or set a maximum number of graph traces. Callers
 * build values through the New* static factories and tell them apart with Tag or the Is*
 * properties, while the case classes hold the immutable payload. Equality, ordering and hashing
 * all derive a case number 0, 1 or 2 from the runtime type first and compare payloads only when
 * both numbers match, so values of different kinds are never equal and sort by kind. Debugger
 * views here show case payloads, including fields of ExperimentLoadingProgress cases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  static public partial class Shared
  {
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class ResultStoreRequestMsg : IEquatable<ResultStoreRequestMsg>, System.Collections.IStructuralEquatable, IComparable<ResultStoreRequestMsg>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// The internal constructor keeps every subclass inside this assembly, so the three nested
      /// case classes are the only runtime types that the case-number logic below has to recognise.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      internal ResultStoreRequestMsg()
      {
      }
      /// <summary>
      /// Builds the save case; the tuple (an int, an InstrumentType and three strings) is stored as
      /// passed, with no null check or validation.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static ResultStoreRequestMsg NewSaveExperimentAs(Tuple<int, InstrumentType, string, string, string> item) => new SaveExperimentAs(item);
      [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsSaveExperimentAs => this is SaveExperimentAs;
      /// <summary>
      /// Any int, including zero or a negative number, is stored unchanged; no range is enforced
      /// here.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static ResultStoreRequestMsg NewSetMaxNumberOfMeasurements(int item) => new SetMaxNumberOfMeasurements(item);
      [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsSetMaxNumberOfMeasurements => this is SetMaxNumberOfMeasurements;
      /// <summary>
      /// Same as the measurements factory: the value is kept as given, with no bounds check.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static ResultStoreRequestMsg NewSetMaxNumberOfGraphTraces(int item) => new SetMaxNumberOfGraphTraces(item);
      [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsSetMaxNumberOfGraphTraces => this is SetMaxNumberOfGraphTraces;
      [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          // The case number is found by testing the two later cases first; any instance matching
          // neither falls through to 0, which is how SaveExperimentAs gets its number. The same
          // chain is repeated inline in CompareTo, Equals and GetHashCode, so adding a case means
          // updating every copy.
          int tag;
          if (this is SetMaxNumberOfGraphTraces) tag = 2;
          else if (this is SetMaxNumberOfMeasurements) tag = 1;
          else tag = 0;
          return tag;
        }
      }
      /// <summary>
      /// Text the debugger shows for any case, rendered with F# structured %A formatting plus extra
      /// format flags.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ResultStoreRequestMsg, string>>(new PrintfFormat<FSharpFunc<ResultStoreRequestMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      /// <summary>
      /// ToString uses the same F# %A structured formatting, so output shows the case name and its
      /// payload.
      /// </summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ResultStoreRequestMsg, string>>(new PrintfFormat<FSharpFunc<ResultStoreRequestMsg, string>, Unit, string, string, ResultStoreRequestMsg>("%+A")).Invoke(this);
      /// <summary>
      /// Ordering is null first, then by case number, then by payload. For example,
      /// SetMaxNumberOfMeasurements 5 sorts before SetMaxNumberOfGraphTraces 1, because 1 &lt; 2
      /// decides before payloads are read.
      /// </summary>
      public int CompareTo(ResultStoreRequestMsg obj)
      {
        if (this != null) {
          if (obj != null) {
            var tag1 = this is SetMaxNumberOfGraphTraces ? 2 : this is SetMaxNumberOfMeasurements ? 1 : 0;
            var tag2 = obj is SetMaxNumberOfGraphTraces ? 2 : obj is SetMaxNumberOfMeasurements ? 1 : 0;
            if (tag1 == tag2) {
              // Equal case numbers guarantee both sides are the same case, so the casts cannot
              // fail. Tuples are compared component by component with GenericComparer; ints are
              // compared with > and < instead of subtraction, so int.MinValue against int.MaxValue
              // still yields -1 rather than an overflowed difference.
              return (this is SaveExperimentAs) ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tuple<int, InstrumentType, string, string, string>>(LanguagePrimitives.GenericComparer, ((SaveExperimentAs)this).item, ((SaveExperimentAs)obj).item) : (this is SetMaxNumberOfMeasurements) ? ((SetMaxNumberOfMeasurements)this).item > ((SetMaxNumberOfMeasurements)obj).item ? 1
                                                                                                                                                                                                                                                                                            : ((SetMaxNumberOfMeasurements)this).item < ((SetMaxNumberOfMeasurements)obj).item ? -1
                                                                                                                                                                                                                                                                                            : 0 : ((SetMaxNumberOfGraphTraces)this).item > ((SetMaxNumberOfGraphTraces)obj).item ? 1
                                                                                                                                                                                                                                                                             : ((SetMaxNumberOfGraphTraces)this).item < ((SetMaxNumberOfGraphTraces)obj).item ? -1
                                                                                                                                                                                                                                                                             : 0;
            } else {
              // The result is a difference, not just -1 or 1: GraphTraces against Save gives 2 - 0
              // = 2, so callers should test only the sign.
              return tag1 - tag2;
            }
          } else {
            // A non-null message sorts after null.
            return 1;
          }
        } else {
          if (obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }
      /// <summary>
      /// The cast makes an argument of any other type throw InvalidCastException, while null passes
      /// through and yields 1 from the typed overload.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((ResultStoreRequestMsg)obj);
      /// <summary>
      /// Same ordering as the typed CompareTo, except that the tuple payload is compared with the
      /// caller-supplied comparer; the int payloads ignore it.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        // The cast happens before any null test, so a wrong-typed argument throws before
        // comparison starts.
        ResultStoreRequestMsg objTyped = (ResultStoreRequestMsg)obj;
        if (this != null) {
          if ((ResultStoreRequestMsg)obj != null) {
            var tag1 = this is SetMaxNumberOfGraphTraces ? 2 : this is SetMaxNumberOfMeasurements ? 1 : 0;
            var tag2 = objTyped is SetMaxNumberOfGraphTraces ? 2 : objTyped is SetMaxNumberOfMeasurements ? 1 : 0;
            if (tag1 == tag2) {
              return (this is SaveExperimentAs) ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tuple<int, InstrumentType, string, string, string>>(comp, ((SaveExperimentAs)this).item, ((SaveExperimentAs)objTyped).item) : (this is SetMaxNumberOfMeasurements) ? ((SetMaxNumberOfMeasurements)this).item > ((SetMaxNumberOfMeasurements)objTyped).item ? 1
                                                                                                                                                                                                                                                  : ((SetMaxNumberOfMeasurements)this).item < ((SetMaxNumberOfMeasurements)objTyped).item ? -1
                                                                                                                                                                                                                                                  : 0 : ((SetMaxNumberOfGraphTraces)this).item > ((SetMaxNumberOfGraphTraces)objTyped).item ? 1
                                                                                                                                                                                                                                   : ((SetMaxNumberOfGraphTraces)this).item < ((SetMaxNumberOfGraphTraces)objTyped).item ? -1
                                                                                                                                                                                                                                   : 0;
            } else {
              return tag1 - tag2;
            }
          } else {
            return 1;
          }
        } else {
          if ((ResultStoreRequestMsg)obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }
      /// <summary>
      /// The case number is mixed into the payload hash as (n &lt;&lt; 6) + (n &gt;&gt; 2) plus a
      /// fixed constant, so equal payloads in different cases usually hash apart.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (this != null) {
          var hashcode = 0;
          if (this is SaveExperimentAs) {
            hashcode = 0;
            // For the save case n is 0, the mixing term is 0, and the result is the constant plus
            // the tuple hash from comp.
            return (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Tuple<int, InstrumentType, string, string, string>>(comp, ((SaveExperimentAs)this).item)) + ((hashcode << 6) + (hashcode >> 2));
          } else if (this is SetMaxNumberOfMeasurements) {
            hashcode = 1;
            // Worked example: payload 10 with n = 1 gives (1 << 6) + (1 >> 2) = 64, so the result
            // is -1640531527 + 74 = -1640531453.
            return -1640531527 + (((SetMaxNumberOfMeasurements)this).item + ((hashcode << 6) + (hashcode >> 2)));
          } else {
            hashcode = 2;
            // Worked example: payload 10 with n = 2 gives 128 + 0, so the result is -1640531527 +
            // 138 = -1640531389.
            return -1640531527 + (((SetMaxNumberOfGraphTraces)this).item + ((hashcode << 6) + (hashcode >> 2)));
          }
        } else {
          return 0;
        }
      }
      /// <summary>
      /// The parameterless hash routes through the comparer overload with F#'s
      /// GenericEqualityComparer, so two values of the same case with equal payloads hash alike.
      /// </summary>
      public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      /// <summary>
      /// Because of the as-cast, null or an object of another type simply returns false here
      /// instead of throwing, unlike CompareTo(object, comp).
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null) {
          ResultStoreRequestMsg objTyped = obj as ResultStoreRequestMsg;
          if (objTyped != null) {
            var tag1 = this is SetMaxNumberOfGraphTraces ? 2 : this is SetMaxNumberOfMeasurements ? 1 : 0;
            var tag2 = objTyped is SetMaxNumberOfGraphTraces ? 2 : objTyped is SetMaxNumberOfMeasurements ? 1 : 0;
            if (tag1 == tag2) {
              // All payloads, ints included, go through the supplied comparer, so a custom
              // comparer can change what counts as equal.
              return (this is SaveExperimentAs) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Tuple<int, InstrumentType, string, string, string>>(comp, ((SaveExperimentAs)this).item, ((SaveExperimentAs)objTyped).item) : (this is SetMaxNumberOfMeasurements) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, ((SetMaxNumberOfMeasurements)this).item, ((SetMaxNumberOfMeasurements)objTyped).item) : LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<int>(comp, ((SetMaxNumberOfGraphTraces)this).item, ((SetMaxNumberOfGraphTraces)objTyped).item);
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return (obj == null);
        }
      }
      /// <summary>
      /// Typed equality: different case numbers are unequal at once, and a null argument is unequal
      /// to any instance.
      /// </summary>
      public bool Equals(ResultStoreRequestMsg obj)
      {
        if (this != null) {
          if (obj != null) {
            var tag1 = this is SetMaxNumberOfGraphTraces ? 2 : this is SetMaxNumberOfMeasurements ? 1 : 0;
            var tag2 = obj is SetMaxNumberOfGraphTraces ? 2 : obj is SetMaxNumberOfMeasurements ? 1 : 0;
            if (tag1 == tag2) {
              // Tuples use F# structural equality over their five components, while int payloads
              // use plain ==.
              return (this is SaveExperimentAs) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<int, InstrumentType, string, string, string>>(((SaveExperimentAs)this).item, ((SaveExperimentAs)obj).item) : (this is SetMaxNumberOfMeasurements) ? ((SetMaxNumberOfMeasurements)this).item == ((SetMaxNumberOfMeasurements)obj).item : ((SetMaxNumberOfGraphTraces)this).item == ((SetMaxNumberOfGraphTraces)obj).item;
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return (obj == null);
        }
      }
      /// <summary>
      /// Routes to the typed Equals when obj is a message; null or any other type gives false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        var objTyped = obj as ResultStoreRequestMsg;
        if (((object)objTyped) != null) {
          return this.Equals(objTyped);
        } else {
          return false;
        }
      }
      /// <summary>
      /// Case carrying the save request; its payload is fixed at construction and cannot be
      /// reassigned.
      /// </summary>
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(Shared.ResultStoreRequestMsg.SaveExperimentAsDebugView))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SaveExperimentAs : ResultStoreRequestMsg
      {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SaveExperimentAs(Tuple<int, InstrumentType, string, string, string> item) : base()
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0), System.Diagnostics.DebuggerNonUserCode]
        public Tuple<int, InstrumentType, string, string, string> Item => this.item;
        /// <summary>
        /// The field is internal so that the base class and the debug view can read it directly
        /// after a type test; Item is the public read path.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Tuple<int, InstrumentType, string, string, string> item;
      }
      /// <summary>
      /// Case carrying the measurement limit as a single readonly int.
      /// </summary>
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(Shared.ResultStoreRequestMsg.SetMaxNumberOfMeasurementsDebugView))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SetMaxNumberOfMeasurements : ResultStoreRequestMsg
      {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SetMaxNumberOfMeasurements(int item) : base()
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0), System.Diagnostics.DebuggerNonUserCode]
        public int Item => this.item;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      /// <summary>
      /// Case carrying the graph-trace limit as a single readonly int.
      /// </summary>
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(Shared.ResultStoreRequestMsg.SetMaxNumberOfGraphTracesProxy))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SetMaxNumberOfGraphTraces : ResultStoreRequestMsg
      {
        [System.Diagnostics.DebuggerNonUserCode]
        internal SetMaxNumberOfGraphTraces(int item) : base()
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0), System.Diagnostics.DebuggerNonUserCode]
        public int Item => this.item;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
      }
      /// <summary>
      /// The debugger shows this view for a SaveExperimentAs, listing Item while hiding the wrapped
      /// object itself.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class SaveExperimentAsDebugView
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ResultStoreRequestMsg.SaveExperimentAs _obj;
        [System.Diagnostics.DebuggerNonUserCode]
        public SaveExperimentAsDebugView(Shared.ResultStoreRequestMsg.SaveExperimentAs obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0), System.Diagnostics.DebuggerNonUserCode]
        public Tuple<int, Shared.InstrumentType, string, string, string> Item => _obj.item;
      }
      /// <summary>
      /// The debugger view for SetMaxNumberOfMeasurements likewise shows only Item.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class SetMaxNumberOfMeasurementsDebugView
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ResultStoreRequestMsg.SetMaxNumberOfMeasurements _obj;
        [System.Diagnostics.DebuggerNonUserCode]
        public SetMaxNumberOfMeasurementsDebugView(Shared.ResultStoreRequestMsg.SetMaxNumberOfMeasurements obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0), System.Diagnostics.DebuggerNonUserCode]
        public int Item => _obj.item;
      }
    }
    public partial class ExperimentLoadingProgress : IEquatable<ExperimentLoadingProgress>, System.Collections.IStructuralEquatable, IComparable<ExperimentLoadingProgress>, IComparable, System.Collections.IStructuralComparable
    {
      internal partial class ExpLoadingTranslateScansDebugView
      {
        /// <summary>
        /// Properties of the translate-scans debugger view that expose the wrapped case's _scanIdx
        /// and _scanTotal under lowercase names.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5, 0), System.Diagnostics.DebuggerNonUserCode]
        public int scanIdx => _obj._scanIdx;
        [CompilationMapping(SourceConstructFlags.Field, 5, 1), System.Diagnostics.DebuggerNonUserCode]
        public int scanTotal => _obj._scanTotal;
      }
      /// <summary>
      /// Debugger view for the ExpLoadingInProgress case: it keeps the case object hidden and shows
      /// its _progress value as progress.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class ExpLoadingInProgressDebugView
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Shared.ExperimentLoadingProgress.ExpLoadingInProgress _obj;
        [System.Diagnostics.DebuggerNonUserCode]
        public ExpLoadingInProgressDebugView(Shared.ExperimentLoadingProgress.ExpLoadingInProgress obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 9, 0), System.Diagnostics.DebuggerNonUserCode]
        public double progress => _obj._progress;
      }
    }
  }
}
