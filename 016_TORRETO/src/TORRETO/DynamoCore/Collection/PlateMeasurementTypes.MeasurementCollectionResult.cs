/*
 * Defines four cases of the plate-measurement message type CollectionMsg and the record
 * MeasurementCollectionResult that holds the outcome of a collection. The four cases carry a scan
 * number with a double while waiting between scans, a received CalculatedMeasurement, the
 * CollectionInfo when the stage moved mid-collection, and a PlateDlsError on failure. Each case
 * keeps its payload in readonly internal fields, set by an internal constructor and read through
 * get-only properties. MeasurementCollectionResult stores five values and gives them structural
 * equality and hashing that walk all five fields. Equals(object) routes to the typed Equals, and
 * GetHashCode() routes to the comparer overload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.Plates;

namespace TORRETO.DynamoCore.Collection {
    public static partial class PlateMeasurementTypes {
        /// Progress and result messages from plate measurement
        public partial class CollectionMsg {
            /// Waiting between scans delay progress
            [Serializable]
            public class BetweenScansDelayProgress : CollectionMsg {
                /// <summary>
                /// Backing store for scanNum, hidden from the debugger so only the property shows
                /// in watch windows.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly int _scanNum;

                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly double item2;

                [DebuggerNonUserCodeAttribute]
                internal BetweenScansDelayProgress(int _scanNum, double item2) : base(7) {
                    this._scanNum = _scanNum;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCodeAttribute]
                public int scanNum {
                    [DebuggerNonUserCodeAttribute]
                    get {
                        return _scanNum;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
                [DebuggerNonUserCodeAttribute]
                public double Item2 {
                    [DebuggerNonUserCodeAttribute]
                    get {
                        return item2;
                    }
                }
            }

            /// Got measurements from the measurement device
            [Serializable]
            public class GotMeasurement : CollectionMsg {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly CalculatedMeasurement item;

                [DebuggerNonUserCodeAttribute]
                internal GotMeasurement(CalculatedMeasurement item) : base(8) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                [DebuggerNonUserCodeAttribute]
                public CalculatedMeasurement Item {
                    [DebuggerNonUserCodeAttribute]
                    get {
                        return item;
                    }
                }
            }

            /// Stage moved while collection was still going on
            [Serializable]
            public class StageMovedDuringCollection : CollectionMsg {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly CollectionInfo item;

                [DebuggerNonUserCodeAttribute]
                internal StageMovedDuringCollection(CollectionInfo item) : base(9) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                [DebuggerNonUserCodeAttribute]
                public CollectionInfo Item {
                    [DebuggerNonUserCodeAttribute]
                    get {
                        return item;
                    }
                }
            }

            /// Collection failed
            [Serializable]
            public class Failure : CollectionMsg {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly PlateDlsError item;

                [DebuggerNonUserCodeAttribute]
                internal Failure(PlateDlsError item) : base(11) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                [DebuggerNonUserCodeAttribute]
                public PlateDlsError Item {
                    [DebuggerNonUserCodeAttribute]
                    get {
                        return item;
                    }
                }
            }
        }

        /// The measurement data, result Plate (if any) and CollectionInfo.
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed class MeasurementCollectionResult : System.IEquatable<PlateMeasurementTypes.MeasurementCollectionResult>, System.Collections.IStructuralEquatable {
            /// <summary>
            /// Parameters the collection ran with; compared and hashed like the other four fields.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal PlateMeasurementTypes.PlateMeasurementParameters _parameters;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal MeasurementTypes.MeasurementData _data;

            /// <summary>
            /// Null stands for None here, since FSharpOption represents None as null; the generic
            /// F# equality and hashing calls below accept it.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal FSharpOption<Plate> _plate;

            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal CollectionInfo _collectionInfo;

            /// <summary>
            /// None means no image outcome was recorded; Some holds either Ok with the image bytes
            /// or Error with an AcquireImageError.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal FSharpOption<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>> _image;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public PlateMeasurementTypes.PlateMeasurementParameters parameters => _parameters;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public MeasurementTypes.MeasurementData data => _data;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpOption<Plate> plate => _plate;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public CollectionInfo collectionInfo => _collectionInfo;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpOption<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>> image => _image;

            /// <summary>
            /// Stores all five arguments without checks, so the record is immutable from outside
            /// once built. A null parameters, data or collectionInfo is kept as is and will throw
            /// when hashing or equality dereferences it.
            /// </summary>
            public MeasurementCollectionResult(PlateMeasurementTypes.PlateMeasurementParameters parameters, MeasurementTypes.MeasurementData data, FSharpOption<Plate> plate, CollectionInfo collectionInfo, FSharpOption<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>> image) {
                _parameters = parameters;
                _data = data;
                _plate = plate;
                _collectionInfo = collectionInfo;
                _image = image;
            }

            /// <summary>
            /// Formats the whole record with F#'s structured %+A printf format, so nested options
            /// and results print in readable form.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateMeasurementTypes.MeasurementCollectionResult, string>, Unit, string, string, PlateMeasurementTypes.MeasurementCollectionResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Folds the five field hashes into one int, feeding each through the supplied comparer
            /// so hashing stays consistent with Equals(object, comp).
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    int hash = 0;
                    // Fields are mixed in reverse declaration order, starting with the image.
                    // Starting from hash 0, the shifts give 0, so after this line hash equals the
                    // image hash minus 1640531527. Each later line adds the next field hash to the
                    // previous hash shifted left by 6 plus that hash shifted right by 2. Overflow
                    // wraps silently because the arithmetic is unchecked.
                    hash =  -1640531527 +
                                (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>>>(comp, _image) + ((hash << 6) + (hash >> 2)));
                    hash =  -1640531527 +
                                (_collectionInfo.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash =  -1640531527 +
                                (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Plate>>(comp, _plate) + ((hash << 6) + (hash >> 2)));
                    hash =  -1640531527 +
                                (_data.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    // Parameters are mixed last, so a change in any field alters the final value
                    // through every remaining step.
                    hash =  -1640531527 +
                                (_parameters.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                else {
                    return 0;
                }
            }

            /// <summary>
            /// Uses FSharp.Core's generic equality comparer, so both hash paths share the one
            /// combining routine.
            /// </summary>
            public override sealed int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares field by field through the given comparer and stops at the first mismatch.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                if (this != null) {
                    PlateMeasurementTypes.MeasurementCollectionResult other;

                    // Any object that is not a MeasurementCollectionResult, including null, fails
                    // this test and yields false.
                    if ((obj as PlateMeasurementTypes.MeasurementCollectionResult) is PlateMeasurementTypes.MeasurementCollectionResult) {
                        PlateMeasurementTypes.PlateMeasurementParameters thisParameters = _parameters;
                        PlateMeasurementTypes.PlateMeasurementParameters otherParameters = (other = (PlateMeasurementTypes.MeasurementCollectionResult)obj)._parameters;

                        // Order is parameters, data, plate, collectionInfo, image; cheaper
                        // mismatches early avoid comparing the image bytes.
                        if (thisParameters.Equals(otherParameters, comp)) {
                            MeasurementTypes.MeasurementData thisData = _data;
                            MeasurementTypes.MeasurementData otherData = other._data;

                            if (thisData.Equals(otherData, comp)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Plate>>(comp, _plate, other._plate)) {
                                    CollectionInfo thisCollectionInfo = _collectionInfo;
                                    CollectionInfo otherCollectionInfo = other._collectionInfo;

                                    if (thisCollectionInfo.Equals(otherCollectionInfo, comp)) {
                                        // The image comparison goes last, and its result is the
                                        // overall answer once the other four fields match.
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>>>(comp, _image, other._image);
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            /// <summary>
            /// Typed equality without an external comparer. A null argument gives false; otherwise
            /// it checks the same five fields in the same order as the comparer overload.
            /// </summary>
            public bool Equals(PlateMeasurementTypes.MeasurementCollectionResult obj) {
                if (this != null) {
                    if (obj != null) {
                        if (_parameters.Equals(obj._parameters)) {
                            if (_data.Equals(obj._data)) {
                                // Options go through FSharp.Core generic equality because either
                                // side may be null, meaning None, which an instance Equals call
                                // could not handle.
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Plate>>(_plate, obj._plate)) {
                                    if (_collectionInfo.Equals(obj._collectionInfo)) {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>>>(_image, obj._image);
                                    }
                                    else {
                                        return false;
                                    }
                                }
                                else {
                                    return false;
                                }
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return obj == null;
                }
            }

            /// <summary>
            /// Casts and delegates to the typed Equals; a null or a foreign type returns false
            /// without touching any field.
            /// </summary>
            public override sealed bool Equals(object obj) {
                PlateMeasurementTypes.MeasurementCollectionResult other;
                return (obj as PlateMeasurementTypes.MeasurementCollectionResult) is PlateMeasurementTypes.MeasurementCollectionResult ? Equals(other = (PlateMeasurementTypes.MeasurementCollectionResult)obj) : false;
            }
        }
    }
}
