using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new from its callers (CuvetteCalibrationTypes, CollectCuvetteData, Calculations,
    /// PlateMeasurementTypes, 017 CuvetteCalibration): the calibration mode and the collected
    /// cuvette data (count rates of the two detectors per reading).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class CalibrationTypes
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class CalibrationMode : IEquatable<CalibrationMode>, IStructuralEquatable, IComparable, IStructuralComparable
        {
            public static class Tags { public const int CalConst = 0; public const int SolventOffset = 1; }
            public int Tag { get; }

            private CalibrationMode(int tag) { Tag = tag; }

            public static CalibrationMode CalConst { get; } = new CalibrationMode(0);
            public static CalibrationMode SolventOffset { get; } = new CalibrationMode(1);

            public bool IsCalConst => Tag == 0;
            public bool IsSolventOffset => Tag == 1;

            public override string ToString() => Tag == 0 ? "CalConst" : "SolventOffset";

            public bool Equals(CalibrationMode obj) => obj != null && Tag == obj.Tag;
            public override bool Equals(object obj) => Equals(obj as CalibrationMode);
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as CalibrationMode);
            public override int GetHashCode() => Tag;
            public int GetHashCode(IEqualityComparer comp) => Tag;
            public int CompareTo(object obj) => Tag.CompareTo(((CalibrationMode)obj).Tag);
            public int CompareTo(object obj, IComparer comp) => CompareTo(obj);
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CalibrationCollectionData : IEquatable<CalibrationCollectionData>, IStructuralEquatable, IComparable, IStructuralComparable
        {
            internal readonly double[] bmt;
            internal readonly double[] bmu;

            public CalibrationCollectionData(double[] asc, double[] asd)
            {
                bmt = asc;
                bmu = asd;
            }

            public bool Equals(object obj, IEqualityComparer comp) =>
                obj is CalibrationCollectionData o
                && ((IStructuralEquatable)bmt).Equals(o.bmt, comp)
                && ((IStructuralEquatable)bmu).Equals(o.bmu, comp);
            public bool Equals(CalibrationCollectionData obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            public override bool Equals(object obj) => Equals(obj as CalibrationCollectionData);
            public int GetHashCode(IEqualityComparer comp) =>
                ((IStructuralEquatable)bmt).GetHashCode(comp) * 31 + ((IStructuralEquatable)bmu).GetHashCode(comp);
            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            public int CompareTo(object obj, IComparer comp)
            {
                var o = (CalibrationCollectionData)obj;
                int c = ((IStructuralComparable)bmt).CompareTo(o.bmt, comp);
                return c != 0 ? c : ((IStructuralComparable)bmu).CompareTo(o.bmu, comp);
            }
            public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
        }
    }
}
