// Written for the build: the Plates module that 013, 015, 016 and 017 name and no file holds,
// written from its callers (members they call only).
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Plates
    {
        /// <summary>F# record equality, hashing and ordering over the fields given by Fields().</summary>
        [Serializable]
        public abstract class PlateRecord<T> : IEquatable<T>, IStructuralEquatable, IComparable<T>, IComparable, IStructuralComparable where T : PlateRecord<T>
        {
            /// <summary>
            /// Comparison, equality and hashing all run over this tuple, so each record must list
            /// its fields here in declaration order. A field left out is ignored by all three.
            /// </summary>
            internal abstract object Fields();
            /// <summary>
            /// A null obj gives 1. An obj of another type throws InvalidCastException at the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => obj == null ? 1 : HashCompare.GenericComparisonWithComparerIntrinsic<object>(comp, this.Fields(), ((T)obj).Fields());
            public int CompareTo(object obj) => this.CompareTo(obj, GenericComparer);
            public int CompareTo(T obj) => this.CompareTo((object)obj, GenericComparer);
            /// <summary>
            /// Null and other types give false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => obj is T other && HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, this.Fields(), other.Fields());
            public bool Equals(T obj) => this.Equals((object)obj, GenericEqualityComparer);
            public override bool Equals(object obj) => this.Equals(obj, GenericEqualityComparer);
            public int GetHashCode(IEqualityComparer comp) => HashCompare.GenericHashWithComparerIntrinsic<object>(comp, this.Fields());
            public override int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
        }

        /// <summary>Calibration constant of a plate at one attenuation level.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class PlateCalibration : PlateRecord<PlateCalibration>
        {
            /// <summary>
            /// The Field indices follow the constructor parameter order and the order in Fields().
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double attenuationLevel { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double calibrationConstant { get; }
            public PlateCalibration(double attenuationLevel, double calibrationConstant)
            {
                this.attenuationLevel = attenuationLevel;
                this.calibrationConstant = calibrationConstant;
            }
            internal override object Fields() => Tuple.Create(attenuationLevel, calibrationConstant);
        }

        /// <summary>A user plate: its name, calibrations and solvent offsets.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Plate : PlateRecord<Plate>
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string name { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpList<PlateCalibration> calibrations { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpList<Common.SolventOffset> solventOffsets { get; }
            public Plate(string name, FSharpList<PlateCalibration> calibrations, FSharpList<Common.SolventOffset> solventOffsets)
            {
                this.name = name;
                this.calibrations = calibrations;
                this.solventOffsets = solventOffsets;
            }
            internal override object Fields() => Tuple.Create(name, calibrations, solventOffsets);
        }

        /// <summary>Where a plate measurement stands: measurement id, measurement and scan number, well.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CollectionInfo : PlateRecord<CollectionInfo>
        {
            /// <summary>
            /// Records order by measId, then measNum, then scanNum, then well.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int measId { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int measNum { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public int scanNum { get; }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public PlateTypes.Position well { get; }
            public CollectionInfo(int measId, int measNum, int scanNum, PlateTypes.Position well)
            {
                this.measId = measId;
                this.measNum = measNum;
                this.scanNum = scanNum;
                this.well = well;
            }
            internal override object Fields() => Tuple.Create(measId, measNum, scanNum, well);
        }

        /// <summary>
        /// A well of a plate as a sample container: the calibration constant is the plate's one at
        /// the attenuation level asked for, the solvent offsets are the plate's.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class WellContainer : PlateRecord<WellContainer>, Common.ISampleContainer
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public PlateTypes.Position well { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpOption<Plate> plate { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public PlateTypes.WellCount wellCount { get; }
            public WellContainer(PlateTypes.Position well, FSharpOption<Plate> plate, PlateTypes.WellCount wellCount)
            {
                this.well = well;
                this.plate = plate;
                this.wellCount = wellCount;
            }
            internal override object Fields() => Tuple.Create(well, plate, wellCount);

            /// <summary>
            /// Returns None when the well has no plate or when no calibration matches.
            /// </summary>
            FSharpOption<double> Common.ISampleContainer.CalibrationConstant(double attenuationLevel)
            {
                if (plate == null) return null;
                // Exact == on the attenuation level, so a NaN or a slightly different level finds
                // nothing. TryFind returns the first match, so later entries for the same level
                // are ignored.
                FSharpOption<PlateCalibration> cal = ListModule.TryFind(FSharpFunc<PlateCalibration, bool>.FromConverter(c => c.attenuationLevel == attenuationLevel), plate.Value.calibrations);
                return cal == null ? null : FSharpOption<double>.Some(cal.Value.calibrationConstant);
            }

            /// <summary>
            /// None when the well has no plate. Otherwise the plate's solvent offsets decide.
            /// </summary>
            FSharpOption<double> Common.ISampleContainer.InterpolateSolventOffset(string solventName, double temperature)
                => plate == null ? null : Common.interpolateSolventOffset(solventName, temperature, plate.Value.solventOffsets);

            /// <summary>
            /// A well has no turbidity calibration and no serial number, so both members always
            /// return None.
            /// </summary>
            FSharpOption<Common.TurbidityCalibration> Common.ISampleContainer.Turbidity => null;

            FSharpOption<string> Common.ISampleContainer.SerialNumber => null;
        }
    }
}
