/*
 * Gives the ResultStoreResponseMsg union structural equality, hashing and ordering, and declares
 * the case classes that carry its first five kinds of payload. Every operation first reads the
 * case tag stored in _tag. Values of different cases are never equal and are ordered by the
 * difference of their tags. Values of the same case are cast to their case class, and their
 * payload fields are compared, hashed or tested field by field. The overloads that take an
 * IComparer or IEqualityComparer pass it down to the payloads, while the parameterless GetHashCode
 * and the typed Equals fall back to F# generic defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {

    public abstract partial class ResultStoreResponseMsg: IEquatable<ResultStoreResponseMsg>, IComparable<ResultStoreResponseMsg>, IStructuralEquatable, IComparable, IStructuralComparable {
      /// <summary>
      /// Orders two messages by case tag first and then by payload. The cast is a hard cast, so an
      /// argument of any other type throws InvalidCastException, while a null argument passes
      /// through as null. A null sorts before any non-null message, and two nulls compare as 0. For
      /// example, an Image (tag 1) against a CollectionId (tag 5) returns 1 - 5 = -4, so cases
      /// declared earlier sort first.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        var obj2 = (ResultStoreResponseMsg) obj;
        if (this != null) {
          if (obj2 != null) {
            var tag = _tag;
            var tag2 = obj2._tag;
            if (tag == tag2) {
              // This is reached only when both tags match, so the cast in each branch below is to
              // the same case class for both operands.
              switch (Tag) {
                case 0: {
                    var obj1_ = (ResultStoreResponseMsg.Measurements)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.Measurements)(object)obj2;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    // The Measurements list comparison receives comp, so a custom comparer reaches
                    // each Measurement element.
                    return item.CompareTo(item2, comp);
                  }
                case 1: {
                    var obj1_ = (ResultStoreResponseMsg.Image)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.Image)(object)obj2;
                    // Image orders by its optional position first. The optional byte array is
                    // consulted only to break a tie, which gives a lexicographic order over the
                    // two fields.
                    var compareTo = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Position>>(comp, obj1_.item1, obj2_.item1);
                    // Any non-zero result from the position comparison is final, whatever the byte
                    // arrays hold.
                    if (compareTo < 0) {
                      return compareTo;
                    }
                    if (compareTo > 0) {
                      return compareTo;
                    }
                    // Positions are equal here, so the result of the byte-array comparison becomes
                    // the whole result.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<byte[]>>(comp, obj1_.item2, obj2_.item2);
                  }
                case 2: {
                    var obj1_ = (ResultStoreResponseMsg.PlateSpectralData)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.PlateSpectralData)(object)obj2;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.CompareTo(item2, comp);
                  }
                case 3: {
                    var obj1_ = (ResultStoreResponseMsg.DataQuality)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.DataQuality)(object)obj2;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.CompareTo(item2, comp);
                  }
                case 4: {
                    var obj1_ = (ResultStoreResponseMsg.CollectionName)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.CollectionName)(object)obj2;
                    // Names are compared ordinally, char by char, with no culture rules, and comp
                    // is ignored. A null name sorts before any non-null name.
                    return string.CompareOrdinal(obj1_.item, obj2_.item);
                  }
                case 5: {
                    var obj1_ = (ResultStoreResponseMsg.CollectionId)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.CollectionId)(object)obj2;
                    // The numeric id uses its own CompareTo, which ignores the supplied comparer.
                    var compareTo = obj1_.item;
                    var item2 = obj2_.item;
                    return compareTo.CompareTo(item2);
                  }
                case 6: {
                    var obj1_ = (ResultStoreResponseMsg.ReportReady)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ReportReady)(object)obj2;
                    // ReportReady is ordered by its experiment id alone, again without consulting
                    // comp.
                    var compareTo = obj1_._experimentId;
                    var item2 = obj2_._experimentId;
                    return compareTo.CompareTo(item2);
                  }
                case 7: {
                    var obj1_ = (ResultStoreResponseMsg.ExperimentLoadingProgress)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ExperimentLoadingProgress)(object)obj2;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    // The progress payload gets comp, so any nested values follow the same
                    // comparer.
                    return item.CompareTo(item2, comp);
                  }
                case 8: {
                    var obj1_ = (ResultStoreResponseMsg.ExperimentMetaInfo)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ExperimentMetaInfo)(object)obj2;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.CompareTo(item2, comp);
                  }
                case 9: {
                    var obj1_ = (ResultStoreResponseMsg.ResultsSettings)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ResultsSettings)(object)obj2;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.CompareTo(item2, comp);
                  }
                case 10: {
                    var obj1_ = (ResultStoreResponseMsg.LoadingExperiment)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.LoadingExperiment)(object)obj2;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.CompareTo(item2, comp);
                  }
                default: {
                    // The tags are equal on this path, so the difference is 0 and the two values
                    // count as equal in order.
                    return _tag - tag2;
                  }
              }
            } else {
              // A negative result means this value's case was declared before the other's, and a
              // positive result means it was declared after.
              return _tag - tag2;
            }
          } else {
            // A non-null message sorts after a null one.
            return 1;
          }
        } else {
          if (obj2 != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }
      /// <summary>
      /// Builds a hash by seeding num with the case tag and then folding in each payload field with
      /// num = -1640531527 + ((num &lt;&lt; 6) + (num &gt;&gt; 2)) + fieldHash. Seeding with the
      /// tag means two cases with equal payload hashes still usually differ. The fields hashed here
      /// are the same fields that the comparer-taking Equals tests, and comp is passed to the
      /// payload hashes.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          var num = 0;
          switch (Tag) {
            case 0: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.Measurements)(object)this;
                num = 0;
                // Case 0 starts from 0, so the shifts add nothing and the result is -1640531527
                // plus the list's hash.
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item.GetHashCode(comp));
                return num;
              }
            case 1: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.Image)(object)this;
                num = 1;
                // Image folds item2 in before item1. The step is not commutative, so swapping
                // these two lines would change every Image hash.
                num = (-1640531527 + ((num << 6) + (num >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _unionEqualsOf2_.item2));
                num = (-1640531527 + ((num << 6) + (num >> 2)) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _unionEqualsOf2_.item1));
                return num;
              }
            case 2: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.PlateSpectralData)(object)this;
                num = 2;
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item.GetHashCode(comp));
                return num;
              }
            case 3: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.DataQuality)(object)this;
                num = 3;
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item.GetHashCode(comp));
                return num;
              }
            case 4: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.CollectionName)(object)this;
                num = 4;
                // The mixing constant is pulled into a local here only so the null check on the
                // string can sit between the seed and the combine step.
                var num2 = -1640531527;
                var item = _unionEqualsOf2_.item;
                int x;
                // A null CollectionName hashes as 0 instead of throwing, which matches
                // string.Equals treating two null names as equal.
                if (item == null) {
                  x = 0;
                } else {
                  // This is the string's own hash and ignores comp, in step with the ordinal
                  // equality used for this case.
                  x = ((object)item).GetHashCode();
                }
                num = (num2 + ((num << 6) + (num >> 2)) + x);
                return num;
              }
            case 5: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.CollectionId)(object)this;
                num = 5;
                // The id is added directly as the field hash. For example, with tag 5 and id 10: 5
                // << 6 = 320, 5 >> 2 = 1, so num = -1640531527 + 321 + 10 = -1640531196.
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item);
                return num;
              }
            case 6: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.ReportReady)(object)this;
                num = 6;
                // ReportReady hashes only its experiment id, which is the same field its equality
                // checks.
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_._experimentId);
                return num;
              }
            case 7: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.ExperimentLoadingProgress)(object)this;
                num = 7;
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item.GetHashCode(comp));
                return num;
              }
            case 8: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.ExperimentMetaInfo)(object)this;
                num = 8;
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item.GetHashCode(comp));
                return num;
              }
            case 9: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.ResultsSettings)(object)this;
                num = 9;
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item.GetHashCode(comp));
                return num;
              }
            case 10: {
                var _unionEqualsOf2_ = (ResultStoreResponseMsg.LoadingExperiment)(object)this;
                num = 10;
                num = (-1640531527 + ((num << 6) + (num >> 2)) + _unionEqualsOf2_.item.GetHashCode(comp));
                return num;
              }
            default: {
                // num is still 0 at this point, so an unknown tag hashes to 0.
                return num;
              }
          }
        } else {
          // The null branch yields 0, so a null hashes like an unknown case.
          return 0;
        }
      }
      /// <summary>
      /// Routes the ordinary hash through the F# generic equality comparer, so dictionaries and
      /// sets keyed on messages use structural hashing of the payloads.
      /// </summary>
      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      /// <summary>
      /// Structural equality under a supplied comparer. The as-cast makes a null or foreign-typed
      /// argument return false instead of throwing. Differing tags are unequal without any payload
      /// inspection, and matching tags compare the payloads with comp.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          var _unionEqualsOf2_ = obj as ResultStoreResponseMsg;
          if (_unionEqualsOf2_ != null) {
            var tag = _tag;
            var tag2 = _unionEqualsOf2_._tag;
            if (tag == tag2) {
              switch (Tag) {
                case 0: {
                    var obj1_ = (ResultStoreResponseMsg.Measurements)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.Measurements)(object)_unionEqualsOf2_;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.Equals(item2, comp);
                  }
                case 1: {
                    var obj1_ = (ResultStoreResponseMsg.Image)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.Image)(object)_unionEqualsOf2_;
                    // The byte array option is examined only when the positions match, so a
                    // position mismatch skips the array comparison entirely.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Position>>(comp, obj1_.item1, obj2_.item1)) {
                      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<byte[]>>(comp, obj1_.item2, obj2_.item2);
                    } else {
                      return false;
                    }
                  }
                case 2: {
                    var obj1_ = (ResultStoreResponseMsg.PlateSpectralData)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.PlateSpectralData)(object)_unionEqualsOf2_;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.Equals(item2, comp);
                  }
                case 3: {
                    var obj1_ = (ResultStoreResponseMsg.DataQuality)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.DataQuality)(object)_unionEqualsOf2_;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.Equals(item2, comp);
                  }
                case 4: {
                    var obj1_ = (ResultStoreResponseMsg.CollectionName)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.CollectionName)(object)_unionEqualsOf2_;
                    // The static string.Equals compares ordinally and returns true when both names
                    // are null, without dereferencing either one.
                    return string.Equals(obj1_.item, obj2_.item);
                  }
                case 5: {
                    var obj1_ = (ResultStoreResponseMsg.CollectionId)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.CollectionId)(object)_unionEqualsOf2_;
                    // The id is compared with ==, and comp has no effect on this case.
                    return obj1_.item == obj2_.item;
                  }
                case 6: {
                    var obj1_ = (ResultStoreResponseMsg.ReportReady)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ReportReady)(object)_unionEqualsOf2_;
                    return obj1_._experimentId == obj2_._experimentId;
                  }
                case 7: {
                    var obj1_ = (ResultStoreResponseMsg.ExperimentLoadingProgress)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ExperimentLoadingProgress)(object)_unionEqualsOf2_;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.Equals(item2, comp);
                  }
                case 8: {
                    var obj1_ = (ResultStoreResponseMsg.ExperimentMetaInfo)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ExperimentMetaInfo)(object)_unionEqualsOf2_;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.Equals(item2, comp);
                  }
                case 9: {
                    var obj1_ = (ResultStoreResponseMsg.ResultsSettings)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ResultsSettings)(object)_unionEqualsOf2_;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.Equals(item2, comp);
                  }
                case 10: {
                    var obj1_ = (ResultStoreResponseMsg.LoadingExperiment)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.LoadingExperiment)(object)_unionEqualsOf2_;
                    var item = obj1_.item;
                    var item2 = obj2_.item;
                    return item.Equals(item2, comp);
                  }
                default: {
                    // Tags match but no case is recognised, so the values are treated as unequal.
                    return false;
                  }
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          // The null-receiver branch counts a null as equal only to another null.
          return obj == null;
        }
      }
      /// <summary>
      /// Typed equality with no comparer argument. List and option payloads go through the F#
      /// equivalence-relation form of generic equality, and record-like payloads use their own
      /// Equals. The overridden Equals(object) lands here.
      /// </summary>
      public bool Equals(ResultStoreResponseMsg obj) {
        if (this != null) {
          if (obj != null) {
            var tag = _tag;
            var tag2 = obj._tag;
            if (tag == tag2) {
              switch (Tag) {
                case 0: {
                    var obj1_ = (ResultStoreResponseMsg.Measurements)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.Measurements)(object)obj;
                    // The lists are equal only if they have the same length and equal elements
                    // position by position.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Measurement>>(obj1_.item, obj2_.item);
                  }
                case 1: {
                    var obj1_ = (ResultStoreResponseMsg.Image)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.Image)(object)obj;
                    // The short-circuit means the optional byte arrays are compared only when both
                    // positions are equal or both are None.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Position>>(obj1_.item1, obj2_.item1)) {
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<byte[]>>(obj1_.item2, obj2_.item2);
                    } else {
                      return false;
                    }
                  }
                case 2: {
                    var obj1_ = (ResultStoreResponseMsg.PlateSpectralData)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.PlateSpectralData)(object)obj;
                    // The spectral payload decides equality through its own typed Equals.
                    return obj1_.item.Equals(obj2_.item);
                  }
                case 3: {
                    var obj1_ = (ResultStoreResponseMsg.DataQuality)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.DataQuality)(object)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Shared.DataQuality>>(obj1_.item, obj2_.item);
                  }
                case 4: {
                    var obj1_ = (ResultStoreResponseMsg.CollectionName)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.CollectionName)(object)obj;
                    return string.Equals(obj1_.item, obj2_.item);
                  }
                case 5: {
                    var obj1_ = (ResultStoreResponseMsg.CollectionId)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.CollectionId)(object)obj;
                    return obj1_.item == obj2_.item;
                  }
                case 6: {
                    var obj1_ = (ResultStoreResponseMsg.ReportReady)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ReportReady)(object)obj;
                    // Two ReportReady messages are equal exactly when their experiment ids match.
                    return obj1_._experimentId == obj2_._experimentId;
                  }
                case 7: {
                    var obj1_ = (ResultStoreResponseMsg.ExperimentLoadingProgress)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ExperimentLoadingProgress)(object)obj;
                    return obj1_.item.Equals(obj2_.item);
                  }
                case 8: {
                    var obj1_ = (ResultStoreResponseMsg.ExperimentMetaInfo)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ExperimentMetaInfo)(object)obj;
                    return obj1_.item.Equals(obj2_.item);
                  }
                case 9: {
                    var obj1_ = (ResultStoreResponseMsg.ResultsSettings)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.ResultsSettings)(object)obj;
                    return obj1_.item.Equals(obj2_.item);
                  }
                case 10: {
                    var obj1_ = (ResultStoreResponseMsg.LoadingExperiment)(object)this;
                    var obj2_ = (ResultStoreResponseMsg.LoadingExperiment)(object)obj;
                    return obj1_.item.Equals(obj2_.item);
                  }
                default: {
                    return false;
                  }
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return obj == null;
        }
      }
      /// <summary>
      /// Anything that is not a ResultStoreResponseMsg, including null, returns false. Everything
      /// else is delegated to the typed Equals, so both entry points agree.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var _unionEqualsOf2_ = obj as ResultStoreResponseMsg;
        if (_unionEqualsOf2_ != null) {
          return Equals(_unionEqualsOf2_);
        } else {
          return false;
        }
      }

      /// <summary>
      /// Case with tag 0, carrying a list of measurements. An empty list is a valid payload and
      /// compares equal to any other empty list.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ResultStoreResponseMsg.MeasurementsDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Measurements: ResultStoreResponseMsg {
        /// <summary>
        /// Hidden from the debugger's field view because the Item property exposes the same value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Measurement> item;
        /// <summary>
        /// The internal constructor passes tag 0 to the base class, and that tag selects the
        /// Measurements branch in every switch above.
        /// </summary>
        [DebuggerNonUserCode]
        internal Measurements(FSharpList<Measurement> item): base(0) => this.item = item;
        /// <summary>
        /// The mapping marks this property as field 0 of case 0, which lets F# reflection rebuild
        /// or read the case.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public FSharpList<Measurement> Item {
          [DebuggerNonUserCode]
          get => item;
        }
      }
      /// <summary>
      /// Case with tag 1. Both fields are optional, so an Image can arrive with no position, no
      /// bytes, or neither.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ResultStoreResponseMsg.ImageDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Image: ResultStoreResponseMsg {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<Position> item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<byte[]> item2;
        /// <summary>
        /// Stores both options unchanged and passes tag 1 to the base class. A None reaches the
        /// comparison and hash code above as the option value itself.
        /// </summary>
        [DebuggerNonUserCode]
        internal Image(FSharpOption<Position> item1, FSharpOption<byte[]> item2): base(1) {
          this.item1 = item1;
          this.item2 = item2;
        }
        /// <summary>
        /// Mapped as field 0 of case 1, matching item1's role as the first comparison key.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpOption<Position> Item1 {
          [DebuggerNonUserCode]
          get => item1;
        }
        /// <summary>
        /// Mapped as field 1 of case 1, the tie-breaker in ordering and the first value folded into
        /// the hash.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        public FSharpOption<byte[]> Item2 {
          [DebuggerNonUserCode]
          get => item2;
        }
      }
      /// <summary>
      /// Case with tag 2, carrying a single spectral payload whose own equality, hash and
      /// comparison are used above.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ResultStoreResponseMsg.PlateSpectralDataDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class PlateSpectralData: ResultStoreResponseMsg {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SpectralData item;
        /// <summary>
        /// Passes tag 2 to the base class, which selects the PlateSpectralData branches.
        /// </summary>
        [DebuggerNonUserCode]
        internal PlateSpectralData(SpectralData item): base(2) => this.item = item;
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public SpectralData Item {
          [DebuggerNonUserCode]
          get => item;
        }
      }
      /// <summary>
      /// Case with tag 3. The nested class shares its name with Shared.DataQuality, so the element
      /// type is fully qualified to avoid resolving to this case class.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ResultStoreResponseMsg.DataQualityDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class DataQuality: ResultStoreResponseMsg {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Shared.DataQuality> item;
        /// <summary>
        /// Passes tag 3 to the base class. The list may be empty.
        /// </summary>
        [DebuggerNonUserCode]
        internal DataQuality(FSharpList<Shared.DataQuality> item): base(3) => this.item = item;
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public FSharpList<Shared.DataQuality> Item {
          [DebuggerNonUserCode]
          get => item;
        }
      }
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ResultStoreResponseMsg.CollectionNameDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public partial class CollectionName: ResultStoreResponseMsg {
        /// <summary>
        /// The name may be null. The hash maps a null to 0, and ordinal comparison and equality
        /// both accept null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Passes tag 4 to the base class, which selects the ordinal string branches in comparison
        /// and equality.
        /// </summary>
        [DebuggerNonUserCode]
        internal CollectionName(string item): base(4) => this.item = item;
      }

    } // ResultStoreResponseMsg
  } // Shared
} // TORRETO.FablePoc.WebGateway
