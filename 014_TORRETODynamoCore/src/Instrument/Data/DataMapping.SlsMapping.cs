// Written new for the build: the SLS triple record of DataMapping.Internal (forward monitor,
// laser monitor and SLS intensity mappings) is used by Dls.cs and the DataMapping pieces but its
// compiled form was not among the sources. Field order as its callers construct it.
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class DataMapping
  {
    internal static partial class Internal
    {
      /// <summary>
      /// Record of the three SLS channel mappings. Equality, hashing and ordering all work field by
      /// field in declaration order: forward monitor, then laser monitor, then SLS intensity.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      internal sealed class aia<a, b, c> : IEquatable<aia<a, b, c>>, IStructuralEquatable, IComparable<aia<a, b, c>>, IComparable, IStructuralComparable
      {
        internal readonly a _forwardMonitor;
        internal readonly b _laserMonitor;
        internal readonly c _slsIntensity;

        internal aia(a forwardMonitor, b laserMonitor, c slsIntensity)
        {
          _forwardMonitor = forwardMonitor;
          _laserMonitor = laserMonitor;
          _slsIntensity = slsIntensity;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal a forwardMonitor => _forwardMonitor;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal b laserMonitor => _laserMonitor;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal c slsIntensity => _slsIntensity;

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<aia<a, b, c>, string>, Unit, string, string, aia<a, b, c>>("%+A")).Invoke(this);

        /// <summary>
        /// This uses the F# generic comparer, so the field types need no IComparable of their own
        /// beyond what F# generic comparison accepts.
        /// </summary>
        public int CompareTo(aia<a, b, c> obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => CompareTo((aia<a, b, c>)obj);

        public int CompareTo(object obj, IComparer comp)
        {
          // A non-null object of another type throws InvalidCastException here. Null passes the
          // cast and is handled below.
          aia<a, b, c> other = (aia<a, b, c>)obj;
          // A null other sorts before this record.
          if (other == null)
            return 1;
          // The first field that differs decides the result. Later fields are only compared on a
          // tie.
          int r = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _forwardMonitor, other._forwardMonitor);
          if (r != 0)
            return r;
          r = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _laserMonitor, other._laserMonitor);
          if (r != 0)
            return r;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _slsIntensity, other._slsIntensity);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          int num = 0;
          // The fields are hashed in reverse order, with slsIntensity first and forwardMonitor
          // last. Each step is num = -1640531527 + h + (num << 6) + (num >> 2). Starting from num
          // = 0, the first step gives h(sls) - 1640531527. Overflow wraps silently.
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _slsIntensity) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _laserMonitor) + ((num << 6) + (num >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _forwardMonitor) + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp)
        {
          return obj is aia<a, b, c> other
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _forwardMonitor, other._forwardMonitor)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _laserMonitor, other._laserMonitor)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _slsIntensity, other._slsIntensity);
        }

        /// <summary>
        /// The typed Equals uses equivalence-relation equality, so NaN fields count as equal here.
        /// Equals(object, comp) follows whatever comp does.
        /// </summary>
        public bool Equals(aia<a, b, c> obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        /// <summary>
        /// This is false for null and for any other type.
        /// </summary>
        public override bool Equals(object obj) => obj is aia<a, b, c> other && Equals(other);
      }
    }
  }
}
