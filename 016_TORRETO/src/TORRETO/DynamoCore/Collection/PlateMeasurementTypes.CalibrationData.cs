/*
 * Holds one immutable calibration reading for a plate measurement: the calibration mode, a
 * wavelength, the collected calibration data and the well position it belongs to. The four values
 * are set once in the constructor and exposed through read-only properties. Equality and hashing
 * are structural over all four values, and ordering is delegated to the enclosing module's
 * comparison functions.
 */
namespace TORRETO.DynamoCore.Collection
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Core;
    using TORRETO.DynamoCore.Instrument;
    
    
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class PlateMeasurementTypes
    {
        [Serializable()]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class PlateMeasurementCalibrationData : IEquatable<PlateMeasurementCalibrationData>, IStructuralEquatable, IComparable<PlateMeasurementCalibrationData>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields for the four record values; they are readonly, so an instance never
            /// changes after construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CalibrationTypes.CalibrationMode modeValue;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double wavelengthValue;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CalibrationTypes.CalibrationCollectionData dataValue;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PlateTypes.Position wellValue;
            
            /// <summary>
            /// Stores the arguments as given with no checks, so a NaN or negative wavelength or a
            /// null data or well reference is accepted here.
            /// </summary>
            public PlateMeasurementCalibrationData(CalibrationTypes.CalibrationMode mode, double wavelength, CalibrationTypes.CalibrationCollectionData data, PlateTypes.Position well)
            {
                this.modeValue = mode;
                this.wavelengthValue = wavelength;
                this.dataValue = data;
                this.wellValue = well;
            }
            
            /// <summary>
            /// The index in the mapping attribute gives each property's position in the record
            /// (mode 0, wavelength 1, data 2, well 3).
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public CalibrationTypes.CalibrationMode mode
            {
                get
                {
                    return this.modeValue;
                }
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double wavelength
            {
                get
                {
                    return this.wavelengthValue;
                }
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public CalibrationTypes.CalibrationCollectionData data
            {
                get
                {
                    return this.dataValue;
                }
            }
            
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public PlateTypes.Position well
            {
                get
                {
                    return this.wellValue;
                }
            }
            
            /// <summary>
            /// Uses F# "%+A" structured formatting, which prints the record with its field names
            /// and values.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PlateMeasurementCalibrationData, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.PlateMeasurementTypes.PlateMeasurementCalibrationData>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// A null argument sorts before this instance (result 1); otherwise the order comes
            /// entirely from CompareCalibrationData.
            /// </summary>
            public int CompareTo(PlateMeasurementCalibrationData obj)
            {
                return this == null ? (obj == null ? 0 : -1) : (obj == null ? 1 : TORRETO.DynamoCore.Collection.PlateMeasurementTypes.CompareCalibrationData(this, obj, null));
            }
            
            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for an object of any other type; a null
                // argument casts to null and yields 1.
                return this.CompareTo(((PlateMeasurementCalibrationData)obj));
            }
            
            public int CompareTo(object obj, IComparer comp)
            {
                PlateMeasurementCalibrationData other = ((PlateMeasurementCalibrationData)obj);
                
                // Same null handling as the typed overload, but passes the caller's comparer
                // through so nested values are ordered by it.
                return this == null ? (other == null ? 0 : -1) : (other == null ? 1 : TORRETO.DynamoCore.Collection.PlateMeasurementTypes.CompareCalibrationDataWithComparer(comp, this, other, null));
            }
            
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                
                // Folds the fields in reverse order (well, data, wavelength, mode) into a running
                // hash: each step adds the field hash to hash<<6 plus hash>>2 and then the
                // constant. For the first step hash is 0, so the result is just the constant plus
                // the well's hash.
                int hash = 0;
                hash = -1640531527 + (this.wellValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.dataValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.wavelengthValue) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (this.modeValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            
            public sealed override int GetHashCode()
            {
                // Uses the default F# generic equality comparer, so two equal instances give the
                // same hash.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            
            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Here the wavelengths are compared with ==, so two NaN wavelengths make the
                // instances unequal. A non-record argument returns false.
                return this == null ? obj == null : (!(obj is PlateMeasurementCalibrationData) ? false : this.modeValue.Equals((object)((PlateMeasurementCalibrationData)obj).modeValue, comp) && ((this.wavelengthValue == ((PlateMeasurementCalibrationData)obj).wavelengthValue) && (this.dataValue.Equals((object)((PlateMeasurementCalibrationData)obj).dataValue, comp) && this.wellValue.Equals((object)((PlateMeasurementCalibrationData)obj).wellValue, comp))));
            }
            
            public bool Equals(PlateMeasurementCalibrationData obj)
            {
                // Unlike the comparer overload, this treats two NaN wavelengths as equal. The
                // fields are checked in declaration order and stop at the first mismatch.
                return this == null ? obj == null : (obj != null && (this.modeValue.Equals(obj.modeValue) && ((this.wavelengthValue == obj.wavelengthValue || (double.IsNaN(this.wavelengthValue) && double.IsNaN(obj.wavelengthValue))) && (this.dataValue.Equals(obj.dataValue) && this.wellValue.Equals(obj.wellValue)))));
            }
            
            public sealed override bool Equals(object obj)
            {
                // The "as" cast turns an object of another type into null, which makes the result
                // false.
                return this.Equals(obj as PlateMeasurementCalibrationData);
            }
        }
    }
}
