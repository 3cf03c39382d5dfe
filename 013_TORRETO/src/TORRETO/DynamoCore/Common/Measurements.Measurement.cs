// Written for the build: the Measurement record that 013, 006, 015, 016 and 017 name and no file
// holds, written from its callers (field order as 016 builds it).
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Measurements
    {
        /// <summary>One measurement: its acquisitions and the results calculated from them.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Measurement : IEquatable<Measurement>, IStructuralEquatable
        {
            /// <summary>
            /// Field indices 0 to 12 record the F# field order. Keep them, the constructor
            /// parameters and the order inside Fields() in the same sequence, because equality and
            /// hashing walk Fields().
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public DateTime timestamp { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpResult<CumulantsResults, string> cumulants { get; }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpResult<RegularizationResults, string> regularization { get; }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public OptionalCalculation<double> molarMass { get; }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public OptionalCalculation<double> particleConcentration { get; }
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public DataQuality dataQuality { get; }
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpList<DlsAcquisition> acqs { get; }
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public OptionalCalculation<double> turbidity { get; }
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpOption<ElsDataAndResults> els { get; }
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpOption<ElsAveragedResults> elsAveragedResults { get; }
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpOption<PressurizationData> pressurization { get; }
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpOption<Plates.CollectionInfo> plateCollectionInfo { get; }
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public FSharpOption<string> imageId { get; }

            /// <summary>
            /// No argument is checked. An FSharpOption that is None is represented as null, so null
            /// for els, elsAveragedResults, pressurization, plateCollectionInfo or imageId means
            /// None.
            /// </summary>
            public Measurement(DateTime timestamp, FSharpResult<CumulantsResults, string> cumulants, FSharpResult<RegularizationResults, string> regularization, OptionalCalculation<double> molarMass, OptionalCalculation<double> particleConcentration, DataQuality dataQuality, FSharpList<DlsAcquisition> acqs, OptionalCalculation<double> turbidity, FSharpOption<ElsDataAndResults> els, FSharpOption<ElsAveragedResults> elsAveragedResults, FSharpOption<PressurizationData> pressurization, FSharpOption<Plates.CollectionInfo> plateCollectionInfo, FSharpOption<string> imageId)
            {
                this.timestamp = timestamp;
                this.cumulants = cumulants;
                this.regularization = regularization;
                this.molarMass = molarMass;
                this.particleConcentration = particleConcentration;
                this.dataQuality = dataQuality;
                this.acqs = acqs;
                this.turbidity = turbidity;
                this.els = els;
                this.elsAveragedResults = elsAveragedResults;
                this.pressurization = pressurization;
                this.plateCollectionInfo = plateCollectionInfo;
                this.imageId = imageId;
            }

            /// <summary>
            /// Tuple.Create takes at most eight items, so the thirteen fields are split: fields 0
            /// to 6 go in the first tuple and fields 7 to 12 in the second. Moving a field between
            /// the tuples changes the hash value but not which records are equal.
            /// </summary>
            private object Fields() => Tuple.Create(Tuple.Create(timestamp, cumulants, regularization, molarMass, particleConcentration, dataQuality, acqs),
                Tuple.Create(turbidity, els, elsAveragedResults, pressurization, plateCollectionInfo, imageId));

            /// <summary>
            /// Null and any other type give false. The comparer reaches every field through the
            /// tuples, so the caller's comparer decides how a NaN inside the results compares.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => obj is Measurement other && HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, this.Fields(), other.Fields());
            /// <summary>
            /// Goes through the object overload, so a null argument returns false.
            /// </summary>
            public bool Equals(Measurement obj) => this.Equals((object)obj, GenericEqualityComparer);
            public override bool Equals(object obj) => this.Equals(obj, GenericEqualityComparer);
            /// <summary>
            /// Hashes the same tuples that Equals compares, so two records equal under comp also
            /// hash equal under comp. The record has equality only and no ordering.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => HashCompare.GenericHashWithComparerIntrinsic<object>(comp, this.Fields());
            public override int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
        }
    }
}
