using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Control
{
    /// <summary>
    /// Members of the InstrumentActions module that its other pieces call but that no piece
    /// holds, written from their callers: the comparison and equality helpers of the records
    /// (called from their CompareTo / Equals), the tag numbers of AcquireImageStatus and the
    /// success check of the ELS commands.
    /// </summary>
    public static partial class InstrumentActions
    {
        /// <summary>
        /// The tag numbers of the AcquireImageStatus cases (read by its equality and its cases).
        /// </summary>
        internal static class AcquireImageStatus_Tags
        {
            public const int Ready = 0;
            public const int CameraDisabled = 1;
            public const int CameraInactive = 2;
            public const int ImageAlreadyBeingAcquired = 3;
            public const int CameraMoving = 4;
            public const int DoorOpen = 5;
            public const int CameraStartingUp = 6;
            public const int UnknownError = 7;
        }

        /// <summary>
        /// F# order of two floats: the plain comparison, and the comparer only when one is NaN.
        /// </summary>
        internal static int compareFloats(IComparer comp, double a, double b)
        {
            if (a < b)
                return -1;
            else if (a > b)
                return 1;
            else if (a == b)
                return 0;
            else
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, b);
        }

        /// <summary>
        /// ElsFrequencyInfo order: start, then increment, then length.
        /// </summary>
        internal static int cqy(ElsFrequencyInfo @this, ElsFrequencyInfo obj, Unit unitVar)
        {
            return cqz(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        internal static int cqz(IComparer comp, ElsFrequencyInfo @this, ElsFrequencyInfo obj, Unit unitVar)
        {
            int order = compareFloats(comp, @this.startValue, obj.startValue);
            if (order != 0)
                return order;
            order = compareFloats(comp, @this.incrementValue, obj.incrementValue);
            if (order != 0)
                return order;
            return @this.lengthValue < obj.lengthValue ? -1 : (@this.lengthValue > obj.lengthValue ? 1 : 0);
        }

        /// <summary>
        /// NoFieldMeasurementParameters order after the name: interval length, number of
        /// intervals, then the two receivers.
        /// </summary>
        internal static int cra(NoFieldMeasurementParameters @this, NoFieldMeasurementParameters obj, Unit unitVar)
        {
            return crb(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        internal static int crb(IComparer comp, NoFieldMeasurementParameters @this, NoFieldMeasurementParameters obj, Unit unitVar)
        {
            int order = compareFloats(comp, @this.intervalLengthValue, obj.intervalLengthValue);
            if (order != 0)
                return order;
            if (@this.numIntervalsValue != obj.numIntervalsValue)
                return @this.numIntervalsValue < obj.numIntervalsValue ? -1 : 1;
            order = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.errorRecvValue, obj.errorRecvValue);
            if (order != 0)
                return order;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.dataRecvValue, obj.dataRecvValue);
        }

        /// <summary>
        /// Actions equality with a comparer, for the fields after opticalFiber (the first seven
        /// are compared by Equals itself).
        /// </summary>
        internal static bool cre(Actions @this, Actions obj, IEqualityComparer comp, Unit unitVar)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._alarmOut, obj._alarmOut)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._vapor, obj._vapor)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._idleMode, obj._idleMode)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._comet, obj._comet)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._backPanelOutputs, obj._backPanelOutputs)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._autoInjectCounter, obj._autoInjectCounter)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._observerProgressDisplay, obj._observerProgressDisplay)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._observerHplc, obj._observerHplc)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._hplcConnect, obj._hplcConnect)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._dlsAngle, obj._dlsAngle)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._els, obj._els)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._pressurizationSystem, obj._pressurizationSystem)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._stageSystem, obj._stageSystem)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._motorDoor, obj._motorDoor)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._camera, obj._camera)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._n2, obj._n2);
        }

        /// <summary>
        /// Actions equality (ER mode), for the fields after attenuation (the first four are
        /// compared by Equals itself).
        /// </summary>
        internal static bool crg(Actions @this, Actions obj, Unit unitVar)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._temperature, obj._temperature)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._correlator, obj._correlator)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._opticalFiber, obj._opticalFiber)
                && cre(@this, obj, LanguagePrimitives.GenericEqualityERComparer, unitVar);
        }

        /// <summary>
        /// The actions every instrument has: its daemons and its lockout; every optional action is
        /// None, for the instrument definitions to fill in (written from those callers).
        /// </summary>
        internal static Actions defaultActions(IDaemonActions daemons, ILockoutActions lockout)
        {
            return new Actions(daemons, lockout, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        internal static partial class Implementations
        {
            /// <summary>
            /// The "Success" flag of an ELS command reply: false is an error naming the command.
            /// </summary>
            internal static FSharpResult<Unit, string> checkCommandResult(string cmd, bool success)
            {
                if (success)
                {
                    return FSharpResult<Unit, string>.NewOk(null);
                }
                return FSharpResult<Unit, string>.NewError(PrintfModule.PrintFormatToStringThen<string>(
                    new PrintfFormat<string, Unit, string, string, string>("Command %P() failed", new object[] { cmd }, null)));
            }
        }
    }
}
