/*
 * Defines immutable reading records for camera, pressurization and DLS measurements, plus a
 * four-case connection state, inside the Shared static class. Each record delegates equality,
 * hashing, ordering and text formatting to a small set of private helpers that call FSharp.Core's
 * generic comparison, equality, hashing and printf routines. Ordering is lexicographic over fields
 * in declaration order. Hashing folds fields through CombineHash in reverse declaration order. The
 * typed Equals overloads treat NaN as equal to NaN, while the comparer-based Equals compares plain
 * double fields with ==. ConnectingState hands out one shared instance per case, told apart by an
 * integer tag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        /// <summary>
        /// Builds a printf format that takes one T and yields a string, using the "%+A" structured
        /// layout, and applies it to value. Every record's ToString goes through here, so the text
        /// shows the field names with their values.
        /// </summary>
        private static string FormatRecord<T>(T value)
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<T, string>>(
                new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>("%+A")).Invoke(value);
        }

        /// <summary>
        /// Decides with plain relational operators first, so for example x=1.5 and y=2.0 gives -1
        /// without consulting comp.
        /// </summary>
        private static int CompareDouble(IComparer comp, double x, double y)
        {
            if (x < y) return -1;
            if (x > y) return 1;
            if (x == y) return 0;
            // Reached only when x or y is NaN, because any two non-NaN doubles satisfy one of the
            // three tests above. The ordering of NaN is therefore left to the library comparison
            // with comp.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
        }

        /// <summary>
        /// Used for arrays, options and nested records, whose contents the library comparison
        /// handles using comp.
        /// </summary>
        private static int CompareValue<T>(IComparer comp, T x, T y)
        {
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
        }

        /// <summary>
        /// Keeps NaN equal to itself, so the typed Equals overloads stay reflexive for NaN fields.
        /// Example: (NaN, NaN) gives true, (NaN, 1.0) gives false, and (0.0, -0.0) gives true
        /// through ==.
        /// </summary>
        private static bool DoubleEqualsER(double x, double y)
        {
            if (x == y) return true;
            if (double.IsNaN(x)) return double.IsNaN(y);
            return false;
        }

        /// <summary>
        /// Counterpart without a comparer, used by the typed Equals overloads for arrays and
        /// options. ValueEquals below instead passes the caller's IEqualityComparer to the library.
        /// </summary>
        private static bool ValueEqualsER<T>(T x, T y)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(x, y);
        }

        private static bool ValueEquals<T>(IEqualityComparer comp, T x, T y)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, x, y);
        }

        /// <summary>
        /// Hashes one field via comp and mixes it into the running accumulator by adding the
        /// accumulator shifted left by 6 and right by 2, plus a fixed constant. The arithmetic
        /// wraps on overflow in the default unchecked context. Example: acc=0 gives
        /// hash-1640531527, and acc=4 adds a further 256+1=257.
        /// </summary>
        private static int CombineHash<T>(IEqualityComparer comp, int acc, T value)
        {
            int hash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value);
            return -1640531527 + (hash + ((acc << 6) + (acc >> 2)));
        }

        /// <summary>
        /// Holds one image as a byte array, stored exactly as passed to the constructor. If the
        /// caller later changes that array, the reading's equality, ordering and hash change with
        /// it.
        /// </summary>
        [Serializable]
        public sealed class CameraReading : IEquatable<CameraReading>, IStructuralEquatable, IComparable<CameraReading>, IComparable, IStructuralComparable
        {
            public byte[] image { get; }

            public CameraReading(byte[] image)
            {
                this.image = image;
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            /// <summary>
            /// A null argument makes this instance the greater one, giving 1. Otherwise the order
            /// comes only from the two image arrays under the library's generic comparer.
            /// </summary>
            public int CompareTo(CameraReading obj)
            {
                if (obj == null) return 1;
                return CompareValue(LanguagePrimitives.GenericComparer, image, obj.image);
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException when obj is another type. A null obj casts
                // to null and yields 1.
                return CompareTo((CameraReading)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // Same cast rules as CompareTo(object), but the caller's comparer replaces the
                // generic one.
                CameraReading other = (CameraReading)obj;
                if (other == null) return 1;
                return CompareValue(comp, image, other.image);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Starts from accumulator 0 and covers only image, the same single field that both
                // Equals overloads inspect.
                return CombineHash(comp, 0, image);
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Returns false for null or another type instead of throwing, unlike
                // CompareTo(object, IComparer).
                CameraReading other = obj as CameraReading;
                if (other == null) return false;
                return ValueEquals(comp, image, other.image);
            }

            public bool Equals(CameraReading obj)
            {
                if (obj == null) return false;
                // Delegates to the library's generic equality for the arrays.
                return ValueEqualsER(image, obj.image);
            }

            public override bool Equals(object obj)
            {
                // A non-CameraReading obj gives false rather than an exception. Matching objects
                // go on to the typed overload.
                CameraReading other = obj as CameraReading;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// Holds three doubles, and all three take part in equality, ordering and hashing.
        /// </summary>
        [Serializable]
        public sealed class PressurizationReading : IEquatable<PressurizationReading>, IStructuralEquatable, IComparable<PressurizationReading>, IComparable, IStructuralComparable
        {
            public double pressure { get; }
            public double electronicsTemperature { get; }
            public double valveTemperature { get; }

            public PressurizationReading(double pressure, double electronicsTemperature, double valveTemperature)
            {
                this.pressure = pressure;
                this.electronicsTemperature = electronicsTemperature;
                this.valveTemperature = valveTemperature;
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            /// <summary>
            /// Lexicographic: pressure decides first, electronicsTemperature decides only on a
            /// pressure tie, then valveTemperature. Example: pressures 1.0 and 1.0 with electronics
            /// temperatures 20 and 25 return -1 without reading valveTemperature.
            /// </summary>
            private int CompareFields(IComparer comp, PressurizationReading other)
            {
                int result = CompareDouble(comp, pressure, other.pressure);
                if (result != 0) return result;
                result = CompareDouble(comp, electronicsTemperature, other.electronicsTemperature);
                if (result != 0) return result;
                return CompareDouble(comp, valveTemperature, other.valveTemperature);
            }

            public int CompareTo(PressurizationReading obj)
            {
                if (obj == null) return 1;
                return CompareFields(LanguagePrimitives.GenericComparer, obj);
            }

            public int CompareTo(object obj)
            {
                // Throws InvalidCastException for an obj of another type. A null obj yields 1.
                return CompareTo((PressurizationReading)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                PressurizationReading other = (PressurizationReading)obj;
                if (other == null) return 1;
                return CompareFields(comp, other);
            }

            /// <summary>
            /// Folds the fields in reverse declaration order, so pressure is mixed in last.
            /// Reordering these calls changes every hash value but leaves equality unchanged.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(comp, hash, valveTemperature);
                hash = CombineHash(comp, hash, electronicsTemperature);
                hash = CombineHash(comp, hash, pressure);
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares each field with ==, and comp is never consulted. Unlike the typed Equals, a
            /// reading with a NaN field is therefore unequal to itself here.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                PressurizationReading other = obj as PressurizationReading;
                if (other == null) return false;
                return pressure == other.pressure
                    && electronicsTemperature == other.electronicsTemperature
                    && valveTemperature == other.valveTemperature;
            }

            /// <summary>
            /// Uses the NaN-aware DoubleEqualsER and stops at the first differing field.
            /// </summary>
            public bool Equals(PressurizationReading obj)
            {
                if (obj == null) return false;
                return DoubleEqualsER(pressure, obj.pressure)
                    && DoubleEqualsER(electronicsTemperature, obj.electronicsTemperature)
                    && DoubleEqualsER(valveTemperature, obj.valveTemperature);
            }

            public override bool Equals(object obj)
            {
                // Returns false for null or another type. Matching objects use the NaN-aware typed
                // overload.
                PressurizationReading other = obj as PressurizationReading;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        /// <summary>
        /// Holds fifteen fields. The optional values use FSharpOption, and acf and fanSpeed hold
        /// arrays stored as passed. Every field takes part in comparison, equality and hashing.
        /// </summary>
        [Serializable]
        public sealed class DlsReading : IEquatable<DlsReading>, IStructuralEquatable, IComparable<DlsReading>, IComparable, IStructuralComparable
        {
            public double sliceTime { get; }
            public double[] acf { get; }
            public bool acqDone { get; }
            public FSharpOption<SlsReading> sls { get; }
            public FSharpOption<double> benchTemperature { get; }
            public FSharpOption<double> laserDriveCurrent { get; }
            public double countRate { get; }
            public double n2Pressure { get; }
            public double cellTemperature { get; }
            public FSharpOption<double> systemTemperature { get; }
            public FSharpOption<double[]> fanSpeed { get; }
            public double integrationTime { get; }
            public FSharpOption<double> palsAmplitude { get; }
            public FSharpOption<double> eFieldCurrent { get; }
            public FSharpOption<double> eFieldVoltage { get; }

            public DlsReading(double sliceTime, double[] acf, bool acqDone, FSharpOption<SlsReading> sls, FSharpOption<double> benchTemperature, FSharpOption<double> laserDriveCurrent, double countRate, double n2Pressure, double cellTemperature, FSharpOption<double> systemTemperature, FSharpOption<double[]> fanSpeed, double integrationTime, FSharpOption<double> palsAmplitude, FSharpOption<double> eFieldCurrent, FSharpOption<double> eFieldVoltage)
            {
                this.sliceTime = sliceTime;
                this.acf = acf;
                this.acqDone = acqDone;
                this.sls = sls;
                this.benchTemperature = benchTemperature;
                this.laserDriveCurrent = laserDriveCurrent;
                this.countRate = countRate;
                this.n2Pressure = n2Pressure;
                this.cellTemperature = cellTemperature;
                this.systemTemperature = systemTemperature;
                this.fanSpeed = fanSpeed;
                this.integrationTime = integrationTime;
                this.palsAmplitude = palsAmplitude;
                this.eFieldCurrent = eFieldCurrent;
                this.eFieldVoltage = eFieldVoltage;
            }

            public override string ToString()
            {
                return FormatRecord(this);
            }

            /// <summary>
            /// Lexicographic over all fields in declaration order, stopping at the first non-zero
            /// result. Plain doubles go through CompareDouble, acqDone through bool.CompareTo
            /// (where false sorts before true), and arrays, options and sls through the library
            /// comparer. Example: with sliceTime and acf tied, acqDone false against true returns
            /// -1.
            /// </summary>
            private int CompareFields(IComparer comp, DlsReading other)
            {
                int result = CompareDouble(comp, sliceTime, other.sliceTime);
                if (result != 0) return result;
                result = CompareValue(comp, acf, other.acf);
                if (result != 0) return result;
                result = acqDone.CompareTo(other.acqDone);
                if (result != 0) return result;
                result = CompareValue(comp, sls, other.sls);
                if (result != 0) return result;
                result = CompareValue(comp, benchTemperature, other.benchTemperature);
                if (result != 0) return result;
                result = CompareValue(comp, laserDriveCurrent, other.laserDriveCurrent);
                if (result != 0) return result;
                result = CompareDouble(comp, countRate, other.countRate);
                if (result != 0) return result;
                result = CompareDouble(comp, n2Pressure, other.n2Pressure);
                if (result != 0) return result;
                result = CompareDouble(comp, cellTemperature, other.cellTemperature);
                if (result != 0) return result;
                result = CompareValue(comp, systemTemperature, other.systemTemperature);
                if (result != 0) return result;
                result = CompareValue(comp, fanSpeed, other.fanSpeed);
                if (result != 0) return result;
                result = CompareDouble(comp, integrationTime, other.integrationTime);
                if (result != 0) return result;
                result = CompareValue(comp, palsAmplitude, other.palsAmplitude);
                if (result != 0) return result;
                result = CompareValue(comp, eFieldCurrent, other.eFieldCurrent);
                if (result != 0) return result;
                return CompareValue(comp, eFieldVoltage, other.eFieldVoltage);
            }

            /// <summary>
            /// A null argument gives 1. Otherwise the generic comparer drives CompareFields.
            /// </summary>
            public int CompareTo(DlsReading obj)
            {
                if (obj == null) return 1;
                return CompareFields(LanguagePrimitives.GenericComparer, obj);
            }

            public int CompareTo(object obj)
            {
                // Throws InvalidCastException for an obj of another type. A null obj yields 1.
                return CompareTo((DlsReading)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                DlsReading other = (DlsReading)obj;
                if (other == null) return 1;
                return CompareFields(comp, other);
            }

            /// <summary>
            /// Folds the fields in reverse declaration order, so sliceTime is mixed in last. A new
            /// field has to be added here, in CompareFields and in both Equals overloads, so that
            /// equal readings keep hashing equally.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(comp, hash, eFieldVoltage);
                hash = CombineHash(comp, hash, eFieldCurrent);
                hash = CombineHash(comp, hash, palsAmplitude);
                hash = CombineHash(comp, hash, integrationTime);
                hash = CombineHash(comp, hash, fanSpeed);
                hash = CombineHash(comp, hash, systemTemperature);
                hash = CombineHash(comp, hash, cellTemperature);
                hash = CombineHash(comp, hash, n2Pressure);
                hash = CombineHash(comp, hash, countRate);
                hash = CombineHash(comp, hash, laserDriveCurrent);
                hash = CombineHash(comp, hash, benchTemperature);
                hash = CombineHash(comp, hash, sls);
                hash = CombineHash(comp, hash, acqDone);
                hash = CombineHash(comp, hash, acf);
                hash = CombineHash(comp, hash, sliceTime);
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Plain double fields use ==, so a NaN in one of them makes a reading unequal to
            /// itself here. Arrays, options and sls go through comp.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                DlsReading other = obj as DlsReading;
                if (other == null) return false;
                return sliceTime == other.sliceTime
                    && ValueEquals(comp, acf, other.acf)
                    && acqDone == other.acqDone
                    && ValueEquals(comp, sls, other.sls)
                    && ValueEquals(comp, benchTemperature, other.benchTemperature)
                    && ValueEquals(comp, laserDriveCurrent, other.laserDriveCurrent)
                    && countRate == other.countRate
                    && n2Pressure == other.n2Pressure
                    && cellTemperature == other.cellTemperature
                    && ValueEquals(comp, systemTemperature, other.systemTemperature)
                    && ValueEquals(comp, fanSpeed, other.fanSpeed)
                    && integrationTime == other.integrationTime
                    && ValueEquals(comp, palsAmplitude, other.palsAmplitude)
                    && ValueEquals(comp, eFieldCurrent, other.eFieldCurrent)
                    && ValueEquals(comp, eFieldVoltage, other.eFieldVoltage);
            }

            /// <summary>
            /// Plain doubles use the NaN-aware DoubleEqualsER, and the other fields use the
            /// library's generic equality. Evaluation stops at the first mismatch.
            /// </summary>
            public bool Equals(DlsReading obj)
            {
                if (obj == null) return false;
                return DoubleEqualsER(sliceTime, obj.sliceTime)
                    && ValueEqualsER(acf, obj.acf)
                    && acqDone == obj.acqDone
                    && ValueEqualsER(sls, obj.sls)
                    && ValueEqualsER(benchTemperature, obj.benchTemperature)
                    && ValueEqualsER(laserDriveCurrent, obj.laserDriveCurrent)
                    && DoubleEqualsER(countRate, obj.countRate)
                    && DoubleEqualsER(n2Pressure, obj.n2Pressure)
                    && DoubleEqualsER(cellTemperature, obj.cellTemperature)
                    && ValueEqualsER(systemTemperature, obj.systemTemperature)
                    && ValueEqualsER(fanSpeed, obj.fanSpeed)
                    && DoubleEqualsER(integrationTime, obj.integrationTime)
                    && ValueEqualsER(palsAmplitude, obj.palsAmplitude)
                    && ValueEqualsER(eFieldCurrent, obj.eFieldCurrent)
                    && ValueEqualsER(eFieldVoltage, obj.eFieldVoltage);
            }

            public override bool Equals(object obj)
            {
                // Returns false for null or another type. Matching objects go on to the typed
                // overload.
                DlsReading other = obj as DlsReading;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed partial class ConnectingState : IEquatable<ConnectingState>, IStructuralEquatable, IComparable<ConnectingState>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Integer codes for the four cases. They must match the values given to the singleton
            /// constructors below and the constants tested by the Is* properties.
            /// </summary>
            public static class Tags { public const int ConnectionUnknown = 0; public const int Connecting = 1; public const int Connected = 2; public const int FailedToConnect = 3; }
            /// <summary>
            /// Case code set once in the constructor and read through Tag.
            /// </summary>
            internal readonly int _tag;

            /// <summary>
            /// One shared instance per case, handed out by the static properties. Because the
            /// constructor is internal, code outside the assembly cannot create further instances.
            /// </summary>
            internal static readonly ConnectingState _unique_ConnectionUnknown = new ConnectingState(0);
            internal static readonly ConnectingState _unique_Connecting = new ConnectingState(1);
            internal static readonly ConnectingState _unique_Connected = new ConnectingState(2);
            internal static readonly ConnectingState _unique_FailedToConnect = new ConnectingState(3);

            /// <summary>
            /// Accepts any int. Only 0 to 3 are used for the instances created here.
            /// </summary>
            internal ConnectingState(int _tag)
            {
                this._tag = _tag;
            }

            public static ConnectingState ConnectionUnknown => _unique_ConnectionUnknown;

            /// <summary>
            /// Each Is* property tests Tag against its case code. For example, Connected has tag 2,
            /// so only that instance returns true for IsConnected.
            /// </summary>
            public bool IsConnectionUnknown => Tag == 0;

            public static ConnectingState Connecting => _unique_Connecting;

            public bool IsConnecting => Tag == 1;

            public static ConnectingState Connected => _unique_Connected;

            public bool IsConnected => Tag == 2;

            public static ConnectingState FailedToConnect => _unique_FailedToConnect;

            public bool IsFailedToConnect => Tag == 3;

            /// <summary>
            /// Hidden from debugger variable views. Callers can switch on this value against the
            /// constants in Tags.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => _tag;
        }
    }
}
