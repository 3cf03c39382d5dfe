/*
 * Gives the WorkflowStoreRequestMsg union structural ordering, hashing and equality, so its values
 * can be sorted, compared and used as keys by value. Every method first deals with null, then with
 * the case tag, and only when both sides share a tag does it look at that case's fields. Cases
 * with fields hand each field to its own comparer-aware CompareTo, Equals or GetHashCode. Integer
 * id fields use plain int operations. Cases without fields are decided by the tag alone. The
 * parameterless overloads pass in the F# generic comparer or equality comparer, so they agree with
 * the comparer-taking versions.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    public partial class WorkflowStoreRequestMsg : IEquatable<Shared.WorkflowStoreRequestMsg>, IComparable<Shared.WorkflowStoreRequestMsg>, System.Collections.IStructuralEquatable, IComparable, System.Collections.IStructuralComparable
    {

      /// <summary>
      /// Orders two messages: first by case tag, then field by field within the same case, using
      /// the F# generic comparer for nested values. The sign of the result is what matters, not its
      /// size.
      /// </summary>
      public int CompareTo(Shared.WorkflowStoreRequestMsg obj)
      {
        var _this = this;
        // Null sorts before any value: both null gives 0, null on this side gives -1, null on the
        // other side gives 1. Past this line both sides are non-null.
        if ((object)_this == null) { if ((object)obj == null) { return 0; } else { return -1; } } else { if ((object)obj == null) { return 1; } }
        {
          // Tag subtraction puts lower-numbered cases first. For example, SaveSolvent (tag 2)
          // against CalibrateCuvette (tag 5) gives 2 - 5 = -3. Tags are small, so the subtraction
          // cannot overflow.
          int tagCompare = _this._tag - obj._tag;
          if (tagCompare != 0) { return tagCompare; } else {
            // Both sides now have the same tag, so casting obj to this side's case class is valid.
            switch (_this.Tag) {
              case 0 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.StartCollection)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.StartCollection)(object)obj);
                int result;
                // For StartCollection, _userParameters decides the order first. _workflow is only
                // consulted when the user parameters compare equal.
                result = thisCase._userParameters.CompareTo((object)otherCase._userParameters, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                if (result != (0)) { return result; }
                return thisCase._workflow.CompareTo((object)otherCase._workflow, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
              }
              case 1 :
              {
                // This case has no fields, so two values with the same tag always compare equal.
                return 0;
              }
              case 2 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.SaveSolvent)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.SaveSolvent)(object)obj);
                return thisCase.item.CompareTo((object)otherCase.item, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
              }
              case 3 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveSolvent)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.RemoveSolvent)(object)obj);
                int result;
                // The int id is compared through int.CompareTo(object), which boxes the value and
                // ignores the generic comparer. For example, ids 4 and 9 give a negative result.
                result = thisCase._solventId.CompareTo((object)otherCase._solventId);
                return result;
              }
              case 4 :
              {
                return 0;
              }
              case 5 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.CalibrateCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.CalibrateCuvette)(object)obj);
                return thisCase._cuvPs.CompareTo((object)otherCase._cuvPs, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
              }
              case 6 :
              {
                return 0;
              }
              case 7 :
              {
                return 0;
              }
              case 8 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement)(object)obj);
                return thisCase.item.CompareTo((object)otherCase.item, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
              }
              case 9 :
              {
                return 0;
              }
              case 10 :
              {
                return 0;
              }
              case 11 :
              {
                return 0;
              }
              case 12 :
              {
                return 0;
              }
              case 13 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.NewCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.NewCuvette)(object)obj);
                int result;
                // NewCuvette's item goes through F# generic comparison instead of a CompareTo
                // method on the field. That routine dispatches on the runtime type of the value.
                result = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, thisCase.item, otherCase.item);
                return result;
              }
              case 14 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateCuvette)(object)obj);
                return thisCase._cuvette.CompareTo((object)otherCase._cuvette, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
              }
              case 15 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.RemoveCuvette)(object)obj);
                int result;
                // Same int comparison as RemoveSolvent, here on the cuvette id.
                result = thisCase._cuvetteId.CompareTo((object)otherCase._cuvetteId);
                return result;
              }
              case 16 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateColorStore)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateColorStore)(object)obj);
                return thisCase.item.CompareTo((object)otherCase.item, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
              }
              case 17 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateUserParameters)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateUserParameters)(object)obj);
                int result;
                // UpdateUserParameters uses the same field order as StartCollection: user
                // parameters first, then workflow.
                result = thisCase._userParameters.CompareTo((object)otherCase._userParameters, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                if (result != (0)) { return result; }
                return thisCase._workflow.CompareTo((object)otherCase._workflow, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
              }
              default :
              {
                // Only reached for a tag outside the listed cases, which are treated as equal.
                return 0;
              }
            }
          }
        }
      }


      /// <summary>
      /// Non-generic IComparable entry point. It forwards to the typed overload, so the ordering is
      /// identical.
      /// </summary>
      public int CompareTo(object obj)
      {
        // The cast throws InvalidCastException when obj is not a WorkflowStoreRequestMsg; a null
        // obj passes through and sorts after this.
        return CompareTo((Shared.WorkflowStoreRequestMsg)obj);
      }


      /// <summary>
      /// Same ordering as the typed CompareTo, but the supplied comparer is passed down to nested
      /// fields. Callers can therefore control how inner values compare, while the tag and int-id
      /// steps stay fixed.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        var _this = this;
        // obj is cast before the null test. So a non-null obj of another type throws here, while a
        // null obj still yields 1.
        if ((object)_this == null) { if ((object)((Shared.WorkflowStoreRequestMsg)obj) == null) { return 0; } else { return -1; } } else { if ((object)((Shared.WorkflowStoreRequestMsg)obj) == null) { return 1; } }
        {
          var other = (Shared.WorkflowStoreRequestMsg)obj;
          // Same tag rule as the typed overload: any difference in case number decides the result
          // before fields are read.
          int tagCompare = _this._tag - other._tag;
          if (tagCompare != 0) { return tagCompare; } else {
            switch (_this.Tag) {
              case 0 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.StartCollection)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.StartCollection)(object)obj);
                int result;
                // comp is handed to both field comparisons, so an IStructuralComparable field
                // applies the caller's comparer all the way down.
                result = thisCase._userParameters.CompareTo((object)otherCase._userParameters, comp);
                if (result != (0)) { return result; }
                return thisCase._workflow.CompareTo((object)otherCase._workflow, comp);
              }
              case 1 :
              {
                return 0;
              }
              case 2 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.SaveSolvent)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.SaveSolvent)(object)obj);
                return thisCase.item.CompareTo((object)otherCase.item, comp);
              }
              case 3 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveSolvent)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.RemoveSolvent)(object)obj);
                int result;
                // The int id is compared directly and comp is not consulted, so a custom comparer
                // has no effect on this case.
                result = thisCase._solventId.CompareTo((object)otherCase._solventId);
                return result;
              }
              case 4 :
              {
                return 0;
              }
              case 5 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.CalibrateCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.CalibrateCuvette)(object)obj);
                return thisCase._cuvPs.CompareTo((object)otherCase._cuvPs, comp);
              }
              case 6 :
              {
                return 0;
              }
              case 7 :
              {
                return 0;
              }
              case 8 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement)(object)obj);
                return thisCase.item.CompareTo((object)otherCase.item, comp);
              }
              case 9 :
              {
                return 0;
              }
              case 10 :
              {
                return 0;
              }
              case 11 :
              {
                return 0;
              }
              case 12 :
              {
                return 0;
              }
              case 13 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.NewCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.NewCuvette)(object)obj);
                int result;
                // The caller's comparer drives the generic comparison of NewCuvette's item, unlike
                // the typed overload, which always uses GenericComparer.
                result = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisCase.item, otherCase.item);
                return result;
              }
              case 14 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateCuvette)(object)obj);
                return thisCase._cuvette.CompareTo((object)otherCase._cuvette, comp);
              }
              case 15 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveCuvette)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.RemoveCuvette)(object)obj);
                int result;
                // As with the solvent id, the cuvette id ordering ignores comp.
                result = thisCase._cuvetteId.CompareTo((object)otherCase._cuvetteId);
                return result;
              }
              case 16 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateColorStore)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateColorStore)(object)obj);
                return thisCase.item.CompareTo((object)otherCase.item, comp);
              }
              case 17 :
              {
                var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateUserParameters)(object)_this);
                var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateUserParameters)(object)obj);
                int result;
                result = thisCase._userParameters.CompareTo((object)otherCase._userParameters, comp);
                if (result != (0)) { return result; }
                return thisCase._workflow.CompareTo((object)otherCase._workflow, comp);
              }
              default :
              {
                // Unknown tags compare as equal, matching the typed overload.
                return 0;
              }
            }
          }
        }
      }


      /// <summary>
      /// Builds a hash that stays consistent with Equals(object, IEqualityComparer). Each case with
      /// fields seeds the accumulator with its tag number and folds in each field's hash. Every
      /// cases without fields falls to the default branch and hashes to its tag.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        var _this = this;
        // A null receiver hashes to 0.
        if ((object)_this == null) { return 0; }
        {
          int hash;
          switch (_this.Tag) {
            case 0 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.StartCollection)(object)_this);
              // Seeding with the tag (0 here) keeps different cases with equal field hashes apart.
              hash = 0;
              // Each step adds the field hash to a shifted mix of the accumulator, (hash << 6) +
              // (hash >> 2), plus a fixed constant. In the default unchecked context the additions
              // wrap on overflow instead of throwing.
              hash = -1640531527 + (thisCase._workflow.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              // _workflow is folded in before _userParameters. That is the reverse of the
              // comparison order, which does not matter because only Equals has to agree with the
              // hash.
              hash = -1640531527 + (thisCase._userParameters.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 2 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.SaveSolvent)(object)_this);
              hash = 2;
              hash = -1640531527 + (thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 3 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveSolvent)(object)_this);
              hash = 3;
              // The int id is used as its own hash. For example, with _solventId = 10: hash starts
              // at 3, (3 << 6) = 192, (3 >> 2) = 0, so the sum is 192 + 10 = 202, and 202 +
              // -1640531527 = -1640531325.
              hash = -1640531527 + (thisCase._solventId + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 5 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.CalibrateCuvette)(object)_this);
              hash = 5;
              hash = -1640531527 + (thisCase._cuvPs.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 8 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement)(object)_this);
              hash = 8;
              hash = -1640531527 + (thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 13 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.NewCuvette)(object)_this);
              hash = 13;
              // NewCuvette's item is hashed through F# generic hashing with comp. This matches the
              // generic equality used for it in Equals.
              hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, thisCase.item) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 14 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateCuvette)(object)_this);
              hash = 14;
              hash = -1640531527 + (thisCase._cuvette.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 15 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveCuvette)(object)_this);
              hash = 15;
              // Same single-step fold as RemoveSolvent, seeded with 15. For example, _cuvetteId =
              // 1 gives 15 << 6 = 960, 15 >> 2 = 3, so 964 + -1640531527 = -1640530563.
              hash = -1640531527 + (thisCase._cuvetteId + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 16 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateColorStore)(object)_this);
              hash = 16;
              hash = -1640531527 + (thisCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            case 17 :
            {
              var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateUserParameters)(object)_this);
              hash = 17;
              // Same two-field fold as StartCollection, but seeded with 17. Equal field values
              // under the two cases therefore still hash differently.
              hash = -1640531527 + (thisCase._workflow.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              hash = -1640531527 + (thisCase._userParameters.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
              return hash;
            }
            default :
            {
              // Cases without fields return their tag unchanged; for example, a value with tag 7
              // hashes to 7. All values of such a case are equal, so they share this hash.
              return _this._tag;
            }
          }
        }
      }


      /// <summary>
      /// Default hash, defined through the F# generic equality comparer. It matches what F#
      /// structural equality expects for these values.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }


      /// <summary>
      /// Structural equality: same case tag, then every field of that case equal under comp. The
      /// int ids are compared with ==.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        var _this = this;
        // A null receiver equals only null. A non-null obj that is not a WorkflowStoreRequestMsg
        // returns false instead of throwing, unlike the comparison overloads.
        if ((object)_this == null) { return (object)obj == null; } else { if (obj is Shared.WorkflowStoreRequestMsg) { var other = (Shared.WorkflowStoreRequestMsg)obj;
            // Different tags are never equal, whatever the fields hold.
            if (_this._tag != other._tag) { return false; } else {
              switch (_this.Tag) {
                case 0 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.StartCollection)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.StartCollection)(object)obj);
                  // The first mismatching field ends the check with false, so _workflow is only
                  // examined once the user parameters match.
                  if (!thisCase._userParameters.Equals((object)otherCase._userParameters, comp)) { return false; }
                  return thisCase._workflow.Equals((object)otherCase._workflow, comp);
                }
                case 1 :
                {
                  return true;
                }
                case 2 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.SaveSolvent)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.SaveSolvent)(object)obj);
                  return thisCase.item.Equals((object)otherCase.item, comp);
                }
                case 3 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveSolvent)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.RemoveSolvent)(object)obj);
                  bool result;
                  // The int ids are compared with ==, without comp.
                  result = thisCase._solventId == otherCase._solventId;
                  return result;
                }
                case 4 :
                {
                  return true;
                }
                case 5 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.CalibrateCuvette)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.CalibrateCuvette)(object)obj);
                  return thisCase._cuvPs.Equals((object)otherCase._cuvPs, comp);
                }
                case 6 :
                {
                  return true;
                }
                case 7 :
                {
                  return true;
                }
                case 8 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement)(object)obj);
                  return thisCase.item.Equals((object)otherCase.item, comp);
                }
                case 9 :
                {
                  return true;
                }
                case 10 :
                {
                  return true;
                }
                case 11 :
                {
                  return true;
                }
                case 12 :
                {
                  return true;
                }
                case 13 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.NewCuvette)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.NewCuvette)(object)obj);
                  bool result;
                  // F# generic equality with comp handles NewCuvette's item. This matches how the
                  // hash treats the same field.
                  result = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, thisCase.item, otherCase.item);
                  return result;
                }
                case 14 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateCuvette)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateCuvette)(object)obj);
                  return thisCase._cuvette.Equals((object)otherCase._cuvette, comp);
                }
                case 15 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.RemoveCuvette)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.RemoveCuvette)(object)obj);
                  bool result;
                  // The cuvette ids are compared by value with ==.
                  result = thisCase._cuvetteId == otherCase._cuvetteId;
                  return result;
                }
                case 16 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateColorStore)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateColorStore)(object)obj);
                  return thisCase.item.Equals((object)otherCase.item, comp);
                }
                case 17 :
                {
                  var thisCase = ((Shared.WorkflowStoreRequestMsg.UpdateUserParameters)(object)_this);
                  var otherCase = ((Shared.WorkflowStoreRequestMsg.UpdateUserParameters)(object)obj);
                  // As in StartCollection, equality needs both the user parameters and the
                  // workflow to match under comp.
                  if (!thisCase._userParameters.Equals((object)otherCase._userParameters, comp)) { return false; }
                  return thisCase._workflow.Equals((object)otherCase._workflow, comp);
                }
                default :
                {
                  // Tags outside the listed cases are treated as equal once their tags match.
                  return true;
                }
              }
            } } else { return false; } }
      }

    }

  }
}
