/*
 * Defines equality, ordering and hashing for the LeakCheckState union, along with the tag
 * constants, shared instances and constructor of the ConductivityError union. Each LeakCheckState
 * case is a nested subclass, and its number is passed to the base constructor. Every comparison,
 * equality and hash method reads both tags first and looks at payloads only when the tags match,
 * so values of different cases are ordered by tag and are never equal. Double payloads go through
 * CompareDoubles or the F# core generic hash, while LeakCheckData, LeakCheckError and
 * LeakCheckResult payloads compare, equal and hash themselves. A change to one case's payload must
 * therefore be repeated in CompareTo, GetHashCode and both Equals methods.
 */
namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    public partial class LeakCheckState : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Orders two doubles with plain relational operators, so ordinary pairs such as 2.5 against
      /// 3.0 give -1 without touching the comparer. Only when none of &lt;, &gt; and == holds,
      /// meaning at least one side is NaN, is the pair handed to the F# core comparison with the
      /// supplied comparer, which then decides where NaN sorts.
      /// </summary>
      private static int CompareDoubles(double itemThis, double itemObj, global::System.Collections.IComparer comp) {
        if (itemThis < itemObj) {
          return -1;
        }
        if (itemThis > itemObj) {
          return 1;
        }
        if (itemThis == itemObj) {
          return 0;
        }
        // This line is reached only for NaN operands, because any other pair of doubles satisfies
        // one of the three tests above.
        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::System.Double>(comp, itemThis, itemObj);
      }

      /// <summary>
      /// Structural ordering for IStructuralComparable: values are ordered first by case tag, then
      /// by payload within the same case. The argument is cast directly, so an object that is not a
      /// LeakCheckState throws InvalidCastException at the cast instead of producing a result.
      /// </summary>
      public int CompareTo(global::System.Object obj, global::System.Collections.IComparer comp) {
        // A null argument passes through this cast unchanged and is handled by the null checks
        // that follow.
        global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState objTyped = (global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState) obj;
        // Null ordering rule: null equals null and sorts below any value, so a non-null value
        // compared with a null argument returns 1.
        if (this == null) {
          if (obj == null) {
            return 0;
          } else {
            return -1;
          }
        } else if (obj == null) {
          return 1;
        } else {
          // Both tags are read before any payload cast. The casts in the switch run only when the
          // tags match, which guarantees that both sides are the same case subclass.
          int _tagThis = this._tag;
          int _tagObj = objTyped._tag;
          if (_tagThis == _tagObj) {
            switch (this.Tag) {
              // The double-payload cases 1, 2 and 4 go through CompareDoubles so that NaN reaches
              // the comparer. The object-payload cases 3, 5 and 6 delegate to the payload's own
              // comparer-taking CompareTo.
              case 1: {
                  return
                  CompareDoubles(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration) this).item, ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration) objTyped).item, comp);
                }
              case 2: {
                  return
                  CompareDoubles(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization) this).item, ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization) objTyped).item, comp);
                }
              // The comparer is passed on so that ordering inside the LeakCheckData payload
              // follows the same comparer as the outer call.
              case 3: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck) this).item.CompareTo(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck) objTyped).item, comp);
                }
              case 4: {
                  return
                  CompareDoubles(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush) this).item, ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush) objTyped).item, comp);
                }
              // The payload here is the outer Shared.LeakCheckError value, not the nested case
              // class of the same name.
              case 5: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError) this).item.CompareTo(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError) objTyped).item, comp);
                }
              case 6: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished) this).item.CompareTo(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished) objTyped).item, comp);
                }
              // A tag with no payload branch, such as 0, has nothing further to compare, so two
              // values sharing that tag compare as 0.
              default: {
                  return 0;
                }
            }
          } else {
            // Different cases order by tag number. For example, RunningLeakCheck (3) against
            // LeakCheckFinished (6) gives 3 - 6 = -3, and the negative result means this value
            // sorts first.
            return _tagThis - _tagObj;
          }
        }
      }

      /// <summary>
      /// Hash that honours the given equality comparer and is consistent with Equals(object, comp).
      /// Equal values share a tag and equal payloads, so they feed identical inputs into the same
      /// formula.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if (this == null) {
          return 0;
        } else {
          // The hash is seeded with the tag so that two cases carrying the same payload get
          // different mixing terms. For example, WaitingForPressurization 5.0 mixes in (2 << 6) +
          // (2 >> 2) = 128, while WaitingForFlush 5.0 mixes in 256 + 1 = 257.
          int combinedHash = this._tag;
          switch (this.Tag) {
            case 1: {
                // Result = -1640531527 + payloadHash + ((tag << 6) + (tag >> 2)). For tag 1 the
                // mixing term is 64 + 0 = 64, so the result is payloadHash - 1640531463.
                combinedHash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Double>(comp, ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration) this).item) + ((combinedHash << 6) + (combinedHash >> 2)));

                return combinedHash;
              }
            case 2: {
                // Same formula with tag 2, where the mixing term is 128.
                combinedHash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Double>(comp, ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization) this).item) + ((combinedHash << 6) + (combinedHash >> 2)));

                return combinedHash;
              }
            case 3: {
                // Object payloads hash themselves with the same comparer. For tag 3 the mixing
                // term is 192 + 0 = 192.
                combinedHash = -1640531527 + (((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck) this).item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)));

                return combinedHash;
              }
            case 4: {
                // Tag 4 double payload, with mixing term 256 + 1 = 257.
                combinedHash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::System.Double>(comp, ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush) this).item) + ((combinedHash << 6) + (combinedHash >> 2)));

                return combinedHash;
              }
            case 5: {
                // Tag 5, with mixing term 320 + 1 = 321, over the outer LeakCheckError payload's
                // hash.
                combinedHash = -1640531527 + (((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError) this).item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)));

                return combinedHash;
              }
            case 6: {
                // Tag 6, with mixing term 384 + 1 = 385, over the LeakCheckResult payload's hash.
                combinedHash = -1640531527 + (((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished) this).item.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)));

                return combinedHash;
              }
            // Payload-free tags hash to the tag itself, so tag 0 hashes to 0.
            default: {
                return _tag;
              }
          }
        }
      }


      /// <summary>
      /// Delegates to the comparer-taking overload with the F# core generic equality comparer.
      /// Payload hashes are therefore computed exactly as in structural hashing with that comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality for IStructuralEquatable. Double payloads are compared with ==, under
      /// which NaN never equals NaN, and object payloads receive the comparer that was passed in.
      /// </summary>
      public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        } else {
          // Unlike CompareTo, this uses an as-cast, so an argument of another type becomes null
          // and yields false instead of throwing.
          global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState objTyped = obj as global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState;
          if (objTyped == null) {
            return false;
          } else {
            int _tagThis = this._tag;
            int _tagObj = objTyped._tag;
            // Matching tags guarantee that both sides are the same case subclass, so none of the
            // casts below can fail.
            if (_tagThis == _tagObj) {
              switch (this.Tag) {
                // Double payloads use ==, so two WaitingForThermalEquilibration values holding NaN
                // are unequal through this overload.
                case 1: {
                    return
                    ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration) this).item == ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration) objTyped).item;
                  }
                case 2: {
                    return
                    ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization) this).item == ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization) objTyped).item;
                  }
                // Object payloads use their comparer-taking Equals, which keeps nested equality
                // under the caller's comparer.
                case 3: {
                    return
                    ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck) objTyped).item, comp);
                  }
                case 4: {
                    return
                    ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush) this).item == ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush) objTyped).item;
                  }
                case 5: {
                    return
                    ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError) objTyped).item, comp);
                  }
                case 6: {
                    return
                    ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished) objTyped).item, comp);
                  }
                // A shared tag with no payload means the two values are equal.
                default: {
                    return true;
                  }
              }
            } else {
              // Different tags mean different cases, which are never equal whatever their payloads
              // hold.
              return false;
            }
          }
        }
      }

      /// <summary>
      /// Typed IEquatable equality, also reached through Equals(object). Unlike the comparer
      /// overload, double payloads here use Double.Equals, which treats NaN as equal to NaN.
      /// </summary>
      public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState obj) {
        if (this == null) {
          return obj == null;
        } else if (obj == null) {
          return false;
        } else {
          int _tagThis = this._tag;
          int _tagObj = obj._tag;
          if (_tagThis == _tagObj) {
            switch (this.Tag) {
              // For example, two WaitingForThermalEquilibration values holding NaN are equal here,
              // even though Equals(object, comp) reports them unequal.
              case 1: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration) obj).item);
                }
              case 2: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization) obj).item);
                }
              // Object payloads are compared with their own typed Equals, without any comparer
              // argument.
              case 3: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck) obj).item);
                }
              case 4: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush) obj).item);
                }
              case 5: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError) obj).item);
                }
              case 6: {
                  return
                  ((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished) this).item.Equals(((global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished) obj).item);
                }
              // A tag with no payload branch gives true once the tags match.
              default: {
                  return true;
                }
            }
          } else {
            // A tag mismatch gives false before any cast is attempted.
            return false;
          }
        }
      }

      /// <summary>
      /// The as-cast turns an argument of any other type into null, which the typed overload
      /// reports as unequal.
      /// </summary>
      public sealed override bool Equals(global::System.Object obj) {
        return Equals(obj as global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState);
      }

      /// <summary>
      /// Case with tag 1, carrying a single double. Its constructor is internal, so instances are
      /// created only inside this assembly. The DebuggerDisplay string calls the instance's
      /// __DebugDisplay method.
      /// </summary>
      [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(WaitingForThermalEquilibrationDebugTypeProxy)), global::System.Diagnostics.DebuggerDisplay(
        "{__DebugDisplay(),nq}")]
      public class WaitingForThermalEquilibration : global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState {
        /// <summary>
        /// The field is hidden from the debugger's field list, and the proxy shows it as Item
        /// instead. Because it is readonly, the payload and therefore the hash stay fixed after
        /// construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;

        /// <summary>
        /// Passes tag 1 to the base class. Ordering, equality and hashing depend on this number
        /// matching the branches that cast to this type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WaitingForThermalEquilibration(double item) : base(1) {
          this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of union case 1 for F# reflection over the union.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// Case with tag 2, carrying a double. It has the same shape as the tag 1 case, and its
      /// constructor passes 2 to the base.
      /// </summary>
      [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(WaitingForPressurizationDebugTypeProxy)), global::System.Diagnostics.DebuggerDisplay(
        "{__DebugDisplay(),nq}")]
      public class WaitingForPressurization : global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;

        /// <summary>
        /// If this number did not match case 2 in the base switches, the base methods would cast to
        /// the wrong subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WaitingForPressurization(double item) : base(2) {
          this.item = item;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// Case with tag 3, holding a LeakCheckData value. The base methods call the payload's own
      /// CompareTo, GetHashCode and Equals.
      /// </summary>
      [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(RunningLeakCheckDebugTypeProxy)), global::System.Diagnostics.DebuggerDisplay(
        "{__DebugDisplay(),nq}")]
      public class RunningLeakCheck : global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckData item;

        /// <summary>
        /// Tag 3 selects the branches that delegate to the LeakCheckData payload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal RunningLeakCheck(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckData item) : base(3) {
          this.item = item;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckData Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// Case with tag 4, carrying a double. The base methods handle it with the same double
      /// branches used for tags 1 and 2.
      /// </summary>
      [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(WaitingForFlushDebugTypeProxy)), global::System.Diagnostics.DebuggerDisplay(
        "{__DebugDisplay(),nq}")]
      public class WaitingForFlush : global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal WaitingForFlush(double item) : base(4) {
          this.item = item;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// Case with tag 5. Its payload type is written fully qualified as Shared.LeakCheckError,
      /// because inside LeakCheckState the bare name would resolve to this nested case class.
      /// </summary>
      [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(LeakCheckErrorDebugTypeProxy)), global::System.Diagnostics.DebuggerDisplay(
        "{__DebugDisplay(),nq}")]
      public class LeakCheckError : global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState {
        /// <summary>
        /// The payload is the outer error union, and the proxy exposes it as Item.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckError item;

        /// <summary>
        /// Tag 5 selects the base branches that delegate to the outer LeakCheckError payload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LeakCheckError(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckError item) : base(5) {
          this.item = item;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckError Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return item;
          }
        }
      }

      /// <summary>
      /// Case with tag 6, holding a LeakCheckResult that is compared, equated and hashed through
      /// its own methods.
      /// </summary>
      [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialName, global::System.Diagnostics.DebuggerTypeProxy(typeof(LeakCheckFinishedDebugTypeProxy)), global::System.Diagnostics.DebuggerDisplay(
        "{__DebugDisplay(),nq}")]
      public class LeakCheckFinished : global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckResult item;

        /// <summary>
        /// Tag 6 is the highest tag, so a value of this case sorts after values of every other case
        /// shown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal LeakCheckFinished(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckResult item) : base(6) {
          this.item = item;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckResult Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return item;
          }
        }
      }
      /// <summary>
      /// Debugger view of the tag 1 case. The debugger shows this proxy in place of the object,
      /// which exposes the hidden item field as Item.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class WaitingForThermalEquilibrationDebugTypeProxy {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WaitingForThermalEquilibrationDebugTypeProxy(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForThermalEquilibration obj) {
          this._obj = obj;
        }

        /// <summary>
        /// Carries the same case-1 field mapping as the case class property, so both present the
        /// payload identically.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view of the tag 2 case, reading the internal field that the case class hides.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class WaitingForPressurizationDebugTypeProxy {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WaitingForPressurizationDebugTypeProxy(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForPressurization obj) {
          this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view of the tag 3 case, showing the LeakCheckData payload.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class RunningLeakCheckDebugTypeProxy {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public RunningLeakCheckDebugTypeProxy(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.RunningLeakCheck obj) {
          this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckData Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view of the tag 4 case, showing its double payload.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class WaitingForFlushDebugTypeProxy {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public WaitingForFlushDebugTypeProxy(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.WaitingForFlush obj) {
          this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view of the tag 5 case. Its Item type is the outer Shared.LeakCheckError, not the
      /// nested case class.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class LeakCheckErrorDebugTypeProxy {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public LeakCheckErrorDebugTypeProxy(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckError obj) {
          this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckError Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger view of the tag 6 case, showing the LeakCheckResult payload.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class LeakCheckFinishedDebugTypeProxy {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public LeakCheckFinishedDebugTypeProxy(global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckState.LeakCheckFinished obj) {
          this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0), global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::TORRETO.FablePoc.WebGateway.Shared.LeakCheckResult Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return _obj.item;
          }
        }
      }
    }

    [global::System.Serializable, global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto), global::System.Diagnostics.DebuggerDisplay(
      "{__DebugDisplay(),nq}"), global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public partial class ConductivityError : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Gives public names to the tag numbers. Each constant matches the number used by the
      /// corresponding shared field, for example DoorOpen = 4 and _unique_DoorOpen built with 4.
      /// </summary>
      public static class Tags { public const int Cancelled = 0; public const int StateSetError = 1; public const int StateChangedError = 2; public const int NoInstrument = 3; public const int DoorOpen = 4; public const int LockoutFailed = 5; public const int WorkflowFailed = 6; }
      /// <summary>
      /// Case number of this value, fixed at construction because the field is readonly.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Shared instance for a case without a payload. It is built once during type initialization
      /// with tag 0, so code can reuse this single object instead of allocating a new one.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError _unique_Cancelled = new global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError(0);

      /// <summary>
      /// Shared tag 1 instance, matching Tags.StateSetError.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError _unique_StateSetError = new global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError(1);

      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError _unique_StateChangedError = new global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError(2);

      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError _unique_NoInstrument = new global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError(3);

      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError _unique_DoorOpen = new global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError(4);

      /// <summary>
      /// Shared tag 5 instance, matching Tags.LockoutFailed.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError _unique_LockoutFailed = new global::TORRETO.FablePoc.WebGateway.Shared.ConductivityError(5);

      /// <summary>
      /// Internal, so code outside this assembly cannot call it. It stores whatever int it receives
      /// without checking it against the Tags constants.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConductivityError(int _tag) {
        this._tag = _tag;
      }
    }
  }
}

#pragma warning restore 1591
