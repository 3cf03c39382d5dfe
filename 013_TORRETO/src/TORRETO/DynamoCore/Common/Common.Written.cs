// Written for the build: members the part's files call and no file holds (written from their callers).
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Common
    {
        /// <summary>
        /// Offset of one solvent at a temperature: the entry at that temperature, else the linear
        /// interpolation between the nearest entries below and above, else the nearest entry.
        /// </summary>
        internal static FSharpOption<double> interpolateOffsetAt(double temperature, FSharpList<Common.SolventOffset> offsets, Unit unitVar)
        {
            FSharpList<Common.SolventOffset> sorted = ListModule.SortWith(FSharpFunc<Common.SolventOffset, FSharpFunc<Common.SolventOffset, int>>.FromConverter(a => FSharpFunc<Common.SolventOffset, int>.FromConverter(b => a.temperatureValue.CompareTo(b.temperatureValue))), offsets);
            FSharpList<Common.SolventOffset> below = ListModule.Filter(new Common.TemperaturePredicate(temperature), sorted);
            FSharpList<Common.SolventOffset> above = ListModule.Filter(FSharpFunc<Common.SolventOffset, bool>.FromConverter(o => o.temperatureValue > temperature), sorted);
            if (below.IsEmpty) {
                return above.IsEmpty ? null : FSharpOption<double>.Some(above.Head.offsetValue);
            }
            Common.SolventOffset lo = ListModule.Last(below);
            if (above.IsEmpty || lo.temperatureValue == temperature) {
                return FSharpOption<double>.Some(lo.offsetValue);
            }
            Common.SolventOffset hi = above.Head;
            double t = (temperature - lo.temperatureValue) / (hi.temperatureValue - lo.temperatureValue);
            return FSharpOption<double>.Some(lo.offsetValue + t * (hi.offsetValue - lo.offsetValue));
        }

        internal sealed partial class TemperaturePredicate
        {
            /// <summary>Keeps the entries at or below the captured temperature.</summary>
            public override bool Invoke(Common.SolventOffset solventOffset) => solventOffset.temperatureValue <= this.temperature;
        }
    }

    public static partial class Measurements
    {
        /// <summary>The i-th frequency of an ELS frequency set: start + i * increment.</summary>
        internal static double frequencyAt(ElsFrequencies frequencies, int i) => frequencies._start + frequencies._increment * (double)i;

        public sealed partial class ElsFrequencies
        {
            public int CompareTo(ElsFrequencies obj) => this.CompareTo(obj, GenericComparer);
            public int CompareTo(object obj) => this.CompareTo((ElsFrequencies)obj, GenericComparer);
            public int CompareTo(object obj, IComparer comp)
            {
                ElsFrequencies other = (ElsFrequencies)obj;
                if (other == null) return 1;
                int c = HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._start, other._start);
                if (c != 0) return c;
                c = HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._increment, other._increment);
                if (c != 0) return c;
                return this._nIncrements.CompareTo(other._nIncrements);
            }
            public int GetHashCode(IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + (this._nIncrements + ((num << 6) + (num >> 2)));
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._increment) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._start) + ((num << 6) + (num >> 2)));
                return num;
            }
            public override int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
            public bool Equals(object obj, IEqualityComparer comp) => obj is ElsFrequencies other && this.Equals(other);
            public bool Equals(ElsFrequencies obj) => obj != null && this._start == obj._start && this._increment == obj._increment && this._nIncrements == obj._nIncrements;
            public override bool Equals(object obj) => obj is ElsFrequencies other && this.Equals(other);
        }

        public abstract partial class OptionalCalculation<result>
        {
            public static class Tags
            {
                public const int NotCalculated = 0;
                public const int CalculationSucceeded = 1;
                public const int CalculationFailed = 2;
            }

            public int Tag => this is CalculationFailed ? 2 : this is CalculationSucceeded ? 1 : 0;

            [Serializable]
            internal class _NotCalculated : OptionalCalculation<result>
            {
                internal _NotCalculated() { }
            }

            [Serializable]
            public class CalculationSucceeded : OptionalCalculation<result>
            {
                internal readonly result item;
                internal CalculationSucceeded(result item) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public result Item => this.item;
            }

            [Serializable]
            public class CalculationFailed : OptionalCalculation<result>
            {
                internal readonly string item;
                internal CalculationFailed(string item) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public string Item => this.item;
            }

            public int CompareTo(OptionalCalculation<result> obj) => this.CompareTo((object)obj, GenericComparer);
            public int CompareTo(object obj) => this.CompareTo(obj, GenericComparer);
            public int CompareTo(object obj, IComparer comp)
            {
                OptionalCalculation<result> other = (OptionalCalculation<result>)obj;
                if (other == null) return 1;
                if (this.Tag != other.Tag) return this.Tag - other.Tag;
                if (this is CalculationSucceeded a) return HashCompare.GenericComparisonWithComparerIntrinsic<result>(comp, a.item, ((CalculationSucceeded)other).item);
                if (this is CalculationFailed f) return string.CompareOrdinal(f.item, ((CalculationFailed)other).item);
                return 0;
            }
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is CalculationSucceeded a) return -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<result>(comp, a.item) + ((1 << 6) + (1 >> 2)));
                if (this is CalculationFailed f) return -1640531527 + ((f.item == null ? 0 : f.item.GetHashCode()) + ((2 << 6) + (2 >> 2)));
                return 0;
            }
            public override int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
            public bool Equals(object obj, IEqualityComparer comp)
            {
                OptionalCalculation<result> other = obj as OptionalCalculation<result>;
                if (other == null || this.Tag != other.Tag) return false;
                if (this is CalculationSucceeded a) return HashCompare.GenericEqualityWithComparerIntrinsic<result>(comp, a.item, ((CalculationSucceeded)other).item);
                if (this is CalculationFailed f) return string.Equals(f.item, ((CalculationFailed)other).item);
                return true;
            }
            public bool Equals(OptionalCalculation<result> obj) => this.Equals(obj, GenericEqualityComparer);
            public override bool Equals(object obj) => this.Equals(obj, GenericEqualityComparer);
            public override string ToString() => this is CalculationSucceeded a ? $"CalculationSucceeded {a.item}" : this is CalculationFailed f ? $"CalculationFailed \"{f.item}\"" : "NotCalculated";
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => this.ToString();
        }
    }

}
