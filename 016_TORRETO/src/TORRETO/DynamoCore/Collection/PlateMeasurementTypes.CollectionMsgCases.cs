/*
 * Implements value equality and hashing for the CollectionMsg tagged union and defines several of
 * its case subclasses. Each case subclass passes a fixed integer tag to the base constructor and
 * keeps its payload in readonly fields. Hashing and equality both switch on that tag, cast this
 * and the other value to the matching subclass, and then mix or compare that subclass's fields.
 * The typed Equals counts two NaN doubles as equal, while the comparer-taking Equals uses plain ==
 * on doubles, so the two paths can disagree on NaN payloads.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using CollectionInfo = TORRETO.DynamoCore.Common.Plates.CollectionInfo;

namespace TORRETO.DynamoCore.Collection
{
  public static partial class PlateMeasurementTypes
  {
    public partial class CollectionMsg : IEquatable<CollectionMsg>, IStructuralEquatable, IComparable<CollectionMsg>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Sealed, so no case subclass can replace this hashing, and every case hashes through the
      /// single switch below.
      /// </summary>
      public sealed override int GetHashCode()
      {
        // Routes through the comparer overload with the library's generic equality comparer, so
        // the parameterless call and a call made with that comparer give the same value.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Seeds the hash with the case tag and then folds in each payload field with the same step:
      /// add a constant, the field's hash and (hash &lt;&lt; 6) + (hash &gt;&gt; 2). The tag seed
      /// keeps two cases with equal payloads apart. For tag 1, (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64
      /// + 0, so the result is the constant plus the field hash plus 64.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        int hash;
        switch (Tag)
        {
          // With seed 0 both shifts yield 0, so this case's hash is just the constant plus the
          // double's hash.
          case 0:
          {
            var increment = (StartingTemperatureIncrement)this;
            hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, increment.item) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 1:
          {
            var tempLock = (TempLockProgress)this;
            hash = 1;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, tempLock.item) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 2:
          {
            var moving = (MovingToWell)this;
            hash = 2;
            // The CollectionInfo payload hashes through its own comparer-taking overload, so the
            // comparer passed in reaches nested values.
            hash = -1640531527 + (moving.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 3:
          {
            var setting = (SettingLaserAndAttenuation)this;
            hash = 3;
            hash = -1640531527 + (setting.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 4:
          {
            var delay = (BetweenMeasurementsDelayProgress)this;
            hash = 4;
            // Folds item2 first and item1 second, which is the reverse of the order Equals
            // compares them in. Swapping these two lines changes every hash for this case,
            // although equality stays the same.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, delay.item2) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (delay.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 5:
          {
            var progress = (MeasurementProgress)this;
            hash = 5;
            // As in the previous case, the double is folded before the CollectionInfo.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, progress._totalProgress) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (progress.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 6:
          {
            var acquiring = (AcquiringImage)this;
            hash = 6;
            hash = -1640531527 + (acquiring.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 7:
          {
            var scansDelay = (BetweenScansDelayProgress)this;
            hash = 7;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, scansDelay.item2) + ((hash << 6) + (hash >> 2)));
            // The scan number is an int, so its value is added as it is, with no hash call.
            hash = -1640531527 + (scansDelay._scanNum + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 8:
          {
            var measurement = (GotMeasurement)this;
            hash = 8;
            hash = -1640531527 + (measurement.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 9:
          {
            var stageMoved = (StageMovedDuringCollection)this;
            hash = 9;
            hash = -1640531527 + (stageMoved.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          case 11:
          {
            var failure = (Failure)this;
            hash = 11;
            hash = -1640531527 + (failure.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }
          // For any tag with no branch, the hash is the tag itself, because no payload is read for
          // it.
          default:
            return _tag;
        }
      }

      /// <summary>
      /// Returns false for null or a non-CollectionMsg, and otherwise hands off to the typed
      /// overload.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        var other = obj as CollectionMsg;
        if (other != null)
        {
          return Equals(other);
        }
        return false;
      }

      /// <summary>
      /// Equality that passes a caller's comparer down to CollectionInfo payloads. Double payloads
      /// use ==, so a NaN payload never equals another NaN here.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        var other = obj as CollectionMsg;
        // Values with different tags are unequal, and this check has to come first because each
        // branch below casts both sides to the same subclass.
        if (other == null || _tag != other._tag)
        {
          return false;
        }
        switch (Tag)
        {
          case 0:
            return ((StartingTemperatureIncrement)this).item == ((StartingTemperatureIncrement)other).item;
          case 1:
            return ((TempLockProgress)this).item == ((TempLockProgress)other).item;
          case 2:
            return ((MovingToWell)this).item.Equals((object)((MovingToWell)other).item, comp);
          case 3:
            return ((SettingLaserAndAttenuation)this).item.Equals((object)((SettingLaserAndAttenuation)other).item, comp);
          case 4:
          {
            var left = (BetweenMeasurementsDelayProgress)this;
            var right = (BetweenMeasurementsDelayProgress)other;
            // Compares the CollectionInfo first and checks the double only when the CollectionInfo
            // matches.
            if (left.item1.Equals((object)right.item1, comp))
            {
              return left.item2 == right.item2;
            }
            return false;
          }
          case 5:
          {
            var left = (MeasurementProgress)this;
            var right = (MeasurementProgress)other;
            if (left.item1.Equals((object)right.item1, comp))
            {
              return left._totalProgress == right._totalProgress;
            }
            return false;
          }
          case 6:
            return ((AcquiringImage)this).item.Equals((object)((AcquiringImage)other).item, comp);
          case 7:
          {
            var left = (BetweenScansDelayProgress)this;
            var right = (BetweenScansDelayProgress)other;
            // The scan numbers must match before the delay values are compared.
            if (left._scanNum == right._scanNum)
            {
              return left.item2 == right.item2;
            }
            return false;
          }
          case 8:
            return ((GotMeasurement)this).item.Equals((object)((GotMeasurement)other).item, comp);
          case 9:
            return ((StageMovedDuringCollection)this).item.Equals((object)((StageMovedDuringCollection)other).item, comp);
          case 11:
            return ((Failure)this).item.Equals((object)((Failure)other).item, comp);
          // Any tag with no branch here reads no payload, so matching tags alone make the values
          // equal.
          default:
            return true;
        }
      }

      /// <summary>
      /// Typed equality with the same tag guard as the comparer overload. Here double fields are
      /// equal when they are == or both NaN, and CollectionInfo payloads use their own Equals with
      /// no comparer.
      /// </summary>
      public bool Equals(CollectionMsg obj)
      {
        if (obj == null || _tag != obj._tag)
        {
          return false;
        }
        switch (Tag)
        {
          case 0:
          {
            double left = ((StartingTemperatureIncrement)this).item;
            double right = ((StartingTemperatureIncrement)obj).item;
            // Only NaN fails x == x, so left != left && right != right is true exactly when both
            // values are NaN. Two NaN readings therefore count as equal, while 0.0 and -0.0 are
            // equal through ==.
            return left == right || (left != left && right != right);
          }
          case 1:
          {
            double left = ((TempLockProgress)this).item;
            double right = ((TempLockProgress)obj).item;
            return left == right || (left != left && right != right);
          }
          case 2:
            return ((MovingToWell)this).item.Equals(((MovingToWell)obj).item);
          case 3:
            return ((SettingLaserAndAttenuation)this).item.Equals(((SettingLaserAndAttenuation)obj).item);
          case 4:
          {
            var first = (BetweenMeasurementsDelayProgress)this;
            var second = (BetweenMeasurementsDelayProgress)obj;
            if (first.item1.Equals(second.item1))
            {
              double left = first.item2;
              double right = second.item2;
              // Uses the same NaN-tolerant check on the second field, and only after the
              // CollectionInfo fields have matched.
              return left == right || (left != left && right != right);
            }
            return false;
          }
          case 5:
          {
            var first = (MeasurementProgress)this;
            var second = (MeasurementProgress)obj;
            if (first.item1.Equals(second.item1))
            {
              double left = first._totalProgress;
              double right = second._totalProgress;
              return left == right || (left != left && right != right);
            }
            return false;
          }
          case 6:
            return ((AcquiringImage)this).item.Equals(((AcquiringImage)obj).item);
          case 7:
          {
            var first = (BetweenScansDelayProgress)this;
            var second = (BetweenScansDelayProgress)obj;
            if (first._scanNum == second._scanNum)
            {
              double left = first.item2;
              double right = second.item2;
              return left == right || (left != left && right != right);
            }
            return false;
          }
          case 8:
            return ((GotMeasurement)this).item.Equals(((GotMeasurement)obj).item);
          case 9:
            return ((StageMovedDuringCollection)this).item.Equals(((StageMovedDuringCollection)obj).item);
          case 11:
            return ((Failure)this).item.Equals(((Failure)obj).item);
          // As in the other overload, a tag with no branch is equal once the tags match.
          default:
            return true;
        }
      }

      /// <summary>
      /// Case with tag 0 that carries one double. The constructor is internal, so only code in this
      /// assembly can create the case.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class StartingTemperatureIncrement : CollectionMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        internal StartingTemperatureIncrement(double item) : base(0)
        {
          this.item = item;
        }

        /// <summary>
        /// The two numbers mark this field as the case with tag 0, field position 0. Other cases
        /// follow the same pattern with their own tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public double Item { get => item; }
      }

      /// <summary>
      /// Case with tag 1 that carries one double, hashed and compared the same way as tag 0.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class TempLockProgress : CollectionMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        internal TempLockProgress(double item) : base(1)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public double Item { get => item; }
      }

      /// <summary>
      /// Case with tag 2 that carries one CollectionInfo.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MovingToWell : CollectionMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CollectionInfo item;

        [DebuggerNonUserCode]
        internal MovingToWell(CollectionInfo item) : base(2)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public CollectionInfo Item { get => item; }
      }

      /// <summary>
      /// Case with tag 3 that carries one CollectionInfo, handled the same way as tag 2 but kept
      /// apart from it by the tag.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SettingLaserAndAttenuation : CollectionMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CollectionInfo item;

        [DebuggerNonUserCode]
        internal SettingLaserAndAttenuation(CollectionInfo item) : base(3)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public CollectionInfo Item { get => item; }
      }

      /// <summary>
      /// Case with tag 4 that pairs a CollectionInfo with a double. Equality needs both fields to
      /// match.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class BetweenMeasurementsDelayProgress : CollectionMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CollectionInfo item1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item2;

        [DebuggerNonUserCode]
        internal BetweenMeasurementsDelayProgress(CollectionInfo item1, double item2) : base(4)
        {
          this.item1 = item1;
          this.item2 = item2;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public CollectionInfo Item1 { get => item1; }

        [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
        [DebuggerNonUserCode]
        public double Item2 { get => item2; }
      }

      /// <summary>
      /// Case with tag 5 that pairs a CollectionInfo with a double.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MeasurementProgress : CollectionMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CollectionInfo item1;

        /// <summary>
        /// This field is named _totalProgress rather than item2, and the property that exposes it
        /// is the lowercase totalProgress.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double _totalProgress;

        [DebuggerNonUserCode]
        internal MeasurementProgress(CollectionInfo item1, double _totalProgress) : base(5)
        {
          this.item1 = item1;
          this._totalProgress = _totalProgress;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public CollectionInfo Item1 { get => item1; }

        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        [DebuggerNonUserCode]
        public double totalProgress { get => _totalProgress; }
      }

      /// <summary>
      /// Case with tag 6 that carries one CollectionInfo.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AcquiringImage : CollectionMsg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CollectionInfo item;

        [DebuggerNonUserCode]
        internal AcquiringImage(CollectionInfo item) : base(6)
        {
          this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public CollectionInfo Item { get => item; }
      }
    }
  }
}
