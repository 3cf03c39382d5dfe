using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class InstrumentSettings
    {
        /// <summary>
        /// Written new from its callers (Settings.TemperatureTargetWithLowN2TempCheck in
        /// InstrumentSettings.Settings.cs, SetInstrumentState.getAction,
        /// PlateMeasurementProgram.TemperatureRampAndLock.cs): the temperature target with an
        /// optional ramp rate, set with a check for the low N2 reading.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class LowN2TempCheckRecord<rampRateT, tempT> : IEquatable<LowN2TempCheckRecord<rampRateT, tempT>>, IStructuralEquatable, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Field order matters: CompareTo and GetHashCode both take rampRate first, then temp.
            /// </summary>
            internal readonly rampRateT rampRate;
            internal readonly tempT temp;

            /// <summary>
            /// Ramp becomes rampRate and TargetTemp becomes temp. Both fields are readonly and set
            /// only here.
            /// </summary>
            public LowN2TempCheckRecord(rampRateT Ramp, tempT TargetTemp)
            {
                rampRate = Ramp;
                temp = TargetTemp;
            }

            /// <summary>
            /// Ordering is lexicographic: the ramp rate decides and temp only breaks a tie. With an
            /// FSharpOption ramp, None sorts before any Some, so (None, 80.0) comes before (Some
            /// 1.0, 20.0). obj must be a record with the same type arguments, or the cast throws
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var o = (LowN2TempCheckRecord<rampRateT, tempT>)obj;
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, rampRate, o.rampRate);
                return c != 0 ? c : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, temp, o.temp);
            }
            /// <summary>
            /// Uses the F# generic comparer, the same default the other overloads fall back to.
            /// </summary>
            public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
            /// <summary>
            /// An obj that is null or of another type gives false rather than throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) =>
                obj is LowN2TempCheckRecord<rampRateT, tempT> o
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, rampRate, o.rampRate)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, temp, o.temp);
            /// <summary>
            /// A null argument fails the type test in the comparer overload and so gives false.
            /// </summary>
            public bool Equals(LowN2TempCheckRecord<rampRateT, tempT> obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// Multiplying the ramp hash by 31 keeps swapped field values apart. Example: hashes 2
            /// and 5 give 2*31+5 = 67, while 5 and 2 give 5*31+2 = 157. The arithmetic wraps on
            /// overflow in the default unchecked context.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) =>
                LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, rampRate) * 31
                + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, temp);
            /// <summary>
            /// Uses the same comparer as Equals(object), so equal records hash alike.
            /// </summary>
            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Written new: the equality and structural comparison members of the Settings union that
        /// its declaration (InstrumentSettings.Settings.cs) lists and no piece has. Same case and
        /// equal payload (under the comparer) is equal; ordering is CompareTo(Settings).
        /// </summary>
        public abstract partial class Settings
        {
            /// <summary>
            /// The case number, fixed by each case's constructor. Equals requires equal Tag before
            /// it looks at the payload.
            /// </summary>
            internal readonly int _tag;

            internal Settings(int _tag) { this._tag = _tag; }


            /// <summary>
            /// One factory per case. Each builds a new case instance around the given item.
            /// </summary>
            public static Settings NewAutoAttenuationEnabled(bool item) => new AutoAttenuationEnabled(item);
            public static Settings NewAttenuationLevel(double item) => new AttenuationLevel(item);
            public static Settings NewLaserEnabled(bool item) => new LaserEnabled(item);
            public static Settings NewLaserPower(double item) => new LaserPower(item);
            public static Settings NewLaserDither(TORRETO.DynamoCore.Instrument.Control.InstrumentActions.DitherState item) => new LaserDither(item);
            public static Settings NewTemperatureTarget(double item) => new TemperatureTarget(item);
            public static Settings NewTemperatureTargetWithLowN2TempCheck(LowN2TempCheckRecord<FSharpOption<double>, double> item) => new TemperatureTargetWithLowN2TempCheck(item);
            public static Settings NewDlsIntegrationTime(double item) => new DlsIntegrationTime(item);
            public static Settings NewAutoAttenuationMode(TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride item) => new AutoAttenuationMode(item);
            public static Settings NewOpticalFiberExternal(bool item) => new OpticalFiberExternal(item);
            public static Settings NewAlarmOutPolarity(bool item) => new AlarmOutPolarity(item);
            public static Settings NewConstantCurrentMode(bool item) => new ConstantCurrentMode(item);
            public static Settings NewDlsAngleState(TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item) => new DlsAngleState(item);
            public static Settings NewPressurizationState(TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item) => new PressurizationState(item);
            public static Settings NewWellCount(TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item) => new WellCount(item);
            public static Settings NewDoorHeaterEnabled(bool item) => new DoorHeaterEnabled(item);
            public static Settings NewEnableTopLight(bool item) => new EnableTopLight(item);
            public static Settings NewEnableCameraLight(bool item) => new EnableCameraLight(item);

            /// <summary>The setting as text for logs (its ToString).</summary>
            internal static string toString(Settings s) => s.ToString();

            /// <summary>
            /// Boxes the single field of each case, so Equals can compare any two cases of one tag
            /// through a single generic call. A case without an entry gives null, and two such
            /// cases with the same tag then count as equal payloads under the F# generic comparers.
            /// </summary>
            private static object Payload(Settings s)
            {
                switch (s)
                {
                    case AutoAttenuationEnabled x: return x.item;
                    case AttenuationLevel x: return x.item;
                    case LaserEnabled x: return x._enabled;
                    case LaserPower x: return x.item;
                    // The raw dither state is the payload, so two LaserDither settings differ
                    // whenever their states differ, Measurements included.
                    case LaserDither x: return x._ditherState;
                    case TemperatureTarget x: return x.item;
                    // The whole record is the payload, so both the ramp rate and the temperature
                    // take part in equality.
                    case TemperatureTargetWithLowN2TempCheck x: return x.item;
                    case DlsIntegrationTime x: return x.item;
                    case AutoAttenuationMode x: return x.item;
                    case OpticalFiberExternal x: return x.item;
                    case AlarmOutPolarity x: return x.item;
                    case ConstantCurrentMode x: return x.item;
                    case DlsAngleState x: return x.item;
                    case PressurizationState x: return x.item;
                    case WellCount x: return x.item;
                    case DoorHeaterEnabled x: return x.item;
                    case EnableTopLight x: return x.item;
                    case EnableCameraLight x: return x.item;
                    case EnableN2Purge x: return x.item;
                    case SetOnly x: return x.item;
                    default: return null;
                }
            }

            /// <summary>
            /// The tag check comes first, so two different cases holding equal values, such as two
            /// bools, are never equal. A null or non-Settings obj gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) =>
                obj is Settings o && o.Tag == Tag
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Payload(this), Payload(o));

            public bool Equals(Settings obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// The comparer is not used here; the ordering is always that of CompareTo(Settings). A
            /// non-Settings obj throws InvalidCastException from the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((Settings)obj);
        }

        /// <summary>
        /// Written new from its callers (the programs start monitoring the state
        /// elements of the settings they set): the state element a setting is read back as; None
        /// for settings the instrument state does not report (write-only ones, SetOnly, the auto
        /// attenuation mode, the lights and heaters, a dither bound to measurements).
        /// </summary>
        internal static FSharpOption<StateElement> settingToElement(Settings setting)
        {
            switch (setting)
            {
                case Settings.AutoAttenuationEnabled s: return StateElement.NewAutoAttenuationEnabled(s.Item);
                case Settings.AttenuationLevel s: return StateElement.NewAttenuationLevel(s.Item);
                case Settings.LaserEnabled s: return StateElement.NewLaserEnabled(s.enabled);
                case Settings.LaserPower s: return StateElement.NewLaserPower(s.Item);
                // A dither bound to measurements fails this guard and reaches the default, so it
                // is not monitored. Other dither states are read back as their IsEnable flag.
                case Settings.LaserDither s when !(s._ditherState is TORRETO.DynamoCore.Instrument.Control.InstrumentActions.DitherState.Measurements):
                    return StateElement.NewLaserDither(s._ditherState.IsEnable);
                case Settings.TemperatureTarget s: return StateElement.NewTemperatureTarget(s.Item);
                // Only temp is monitored, reported as a plain temperature target, and the ramp
                // rate is not read back. Example: a ramp of Some 0.5 towards 25.0 is checked as
                // TemperatureTarget 25.0.
                case Settings.TemperatureTargetWithLowN2TempCheck s: return StateElement.NewTemperatureTarget(s.Item.temp);
                case Settings.DlsIntegrationTime s: return StateElement.NewDlsIntegrationTime(s.Item);
                case Settings.OpticalFiberExternal s: return StateElement.NewOpticalFiberExternal(s.Item);
                case Settings.AlarmOutPolarity s: return StateElement.NewAlarmOutPolarity(s.Item);
                case Settings.ConstantCurrentMode s: return StateElement.NewConstantCurrentMode(s.Item);
                case Settings.DlsAngleState s: return StateElement.NewDlsAngleState(s.Item);
                case Settings.PressurizationState s: return StateElement.NewPressurizationState(s.Item);
                case Settings.WellCount s: return StateElement.NewWellCount(s.Item);
                // F# represents None as null, so a setting with no case here reports no element.
                default: return null;
            }
        }
    }
}
