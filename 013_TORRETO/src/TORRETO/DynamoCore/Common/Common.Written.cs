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

        /// <summary>Ordering of a TurbidityCalibration after offset and slope (slopeResult: the slope's).</summary>
        internal static int compareTurbidityCalibrationRemainder(Common.TurbidityCalibration @this, Common.TurbidityCalibration obj, int slopeResult, Unit unitVar)
            => Common.compareTurbidityCalibrationRemainderWithComparer(GenericComparer, @this, obj, slopeResult, unitVar);

        internal static int compareTurbidityCalibrationRemainderWithComparer(IComparer comp, Common.TurbidityCalibration @this, Common.TurbidityCalibration obj, int slopeResult, Unit unitVar)
            => RecordRest.Compare(comp, slopeResult,
                Tuple.Create(@this.laserPowerValue, @this.filterThresholdValue, @this.rSquaredValue, @this.normalizedVoltageValue, @this.turbidityValue, @this.goodDataValue),
                Tuple.Create(obj.laserPowerValue, obj.filterThresholdValue, obj.rSquaredValue, obj.normalizedVoltageValue, obj.turbidityValue, obj.goodDataValue));

        /// <summary>Equality of a TurbidityCalibration after offset and slope (NaN equals NaN).</summary>
        internal static bool equalsTurbidityCalibrationRemainder(Common.TurbidityCalibration @this, Common.TurbidityCalibration obj, Unit unitVar)
            => RecordRest.Equal(
                Tuple.Create(@this.laserPowerValue, @this.filterThresholdValue, @this.rSquaredValue, @this.normalizedVoltageValue, @this.turbidityValue, @this.goodDataValue),
                Tuple.Create(obj.laserPowerValue, obj.filterThresholdValue, obj.rSquaredValue, obj.normalizedVoltageValue, obj.turbidityValue, obj.goodDataValue));

        internal sealed partial class TemperaturePredicate
        {
            /// <summary>Keeps the entries at or below the captured temperature.</summary>
            public override bool Invoke(Common.SolventOffset solventOffset) => solventOffset.temperatureValue <= this.temperature;
        }
    }

    /// <summary>
    /// The remaining fields of a record, compared or equated as F# does: a field pair at a time in
    /// field order (the tuples hold them), arrays element by element; Equals treats NaN as NaN.
    /// </summary>
    internal static class RecordRest
    {
        /// <summary>previous: the result of the fields already compared (0 or more); kept when positive.</summary>
        internal static int Compare(IComparer comp, int previous, object rest, object objRest)
            => previous > 0 ? previous : HashCompare.GenericComparisonWithComparerIntrinsic<object>(comp, rest, objRest);

        internal static bool Equal(object rest, object objRest) => HashCompare.GenericEqualityERIntrinsic<object>(rest, objRest);

        internal static bool Equal(IEqualityComparer comp, object rest, object objRest) => HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, rest, objRest);
    }
}
