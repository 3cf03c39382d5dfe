/*
 * Defines two value types for instrument control actions. The first is a record that bundles a
 * name with two Akkling actor references, one taking CollectionError messages and one taking
 * Reading messages. The second is a tagged image-acquisition status whose cases are told apart by
 * an integer tag; two of the cases also carry an int. Both types give structural equality, hashing
 * and ordering through FSharp.Core's generic comparison helpers, so instances with equal contents
 * are equal, hash alike and sort together. The typed Equals and CompareTo overloads hold the main
 * logic, and the object-taking overloads cast and forward to them or repeat their steps with a
 * supplied comparer.
 */
namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentActions
    {
        /// <summary>
        /// Record of a name and the two actor references that take collection errors and readings.
        /// Equality, hashing and ordering all use these three fields and nothing else. Order is by
        /// name first, then error receiver, then data receiver. The type can be used as a
        /// dictionary key or placed in a sorted collection.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class ConductivityParameters : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing store for name. It is set only by the constructor and read through the name
            /// getter and by every comparison and hash step below.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::System.String _name;

            /// <summary>
            /// Actor reference that receives CollectionError messages. In ordering it is the second
            /// key and is compared only when the names tie.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError> _errorRecv;

            /// <summary>
            /// Actor reference that receives Reading messages. It is the last ordering key, and
            /// GetHashCode(comp) hashes it first.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading> _dataRecv;

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public global::System.String name
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _name;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError> errorRecv
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _errorRecv;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataRecv
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _dataRecv;
                }
            }

            /// <summary>
            /// Stores the three arguments exactly as given, with no null checks; a null name is
            /// accepted and is handled later by the ordinal compare and by the null branch in the
            /// hash. DynamicDependency keeps the fields and properties of this type from being
            /// removed by trimming, so reflection-based printing such as the ToString format can
            /// still see them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters))]
            public ConductivityParameters(global::System.String name, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError> errorRecv, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataRecv)
            {
                _name = name;
                _errorRecv = errorRecv;
                _dataRecv = dataRecv;
            }

            /// <summary>
            /// Renders the record with FSharp.Core's %+A structured formatting, which lists each
            /// field by name.
            /// </summary>
            public override global::System.String ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters, global::System.String>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String>)new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders lexicographically: the first field that differs decides, and later fields are
            /// looked at only on a tie. For example, names "a" and "b" give a negative result
            /// whatever the actor references are. With equal names, the two error receivers decide,
            /// and only after that the data receivers.
            /// </summary>
            public int CompareTo(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int nameOrder;
                        // Ordinal comparison compares raw char values with no culture rules, so
                        // "B" sorts before "a". A null name sorts before any non-null name. This
                        // matches the ordinal String.Equals used by the equality methods.
                        nameOrder = string.CompareOrdinal(_name, obj._name);
                        if (nameOrder < 0)
                        {
                            return nameOrder;
                        }
                        if (nameOrder > 0)
                        {
                            return nameOrder;
                        }
                        // Actor references have no ordering of their own here, so FSharp.Core's
                        // generic comparer supplies one. A non-zero result ends the comparison at
                        // once.
                        int errorRecvOrder = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, _errorRecv, obj._errorRecv);
                        if (errorRecvOrder < 0)
                        {
                            return errorRecvOrder;
                        }
                        if (errorRecvOrder > 0)
                        {
                            return errorRecvOrder;
                        }
                        // Names and error receivers are both tied, so the data receivers' order is
                        // the final answer, including 0 for a full tie.
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, _dataRecv, obj._dataRecv);
                    }
                    // A non-null instance sorts after a null argument.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The direct cast throws InvalidCastException when obj is some other type. A null obj
            /// passes the cast and reaches the typed overload, which returns 1.
            /// </summary>
            public int CompareTo(global::System.Object obj)
            {
                return CompareTo((global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters)obj);
            }

            /// <summary>
            /// Same lexicographic order as the typed overload, but the two actor references are
            /// compared with the supplied comparer rather than FSharp.Core's default one. The name
            /// is still compared ordinally whatever the comparer, and a non-ConductivityParameters
            /// obj throws at the cast.
            /// </summary>
            public int CompareTo(global::System.Object obj, global::System.Collections.IComparer comp)
            {
                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters conductivityParameters = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters)obj;
                if (this != null)
                {
                    if ((global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters)obj != null)
                    {
                        int nameOrder = string.CompareOrdinal(_name, conductivityParameters._name);
                        if (nameOrder < 0)
                        {
                            return nameOrder;
                        }
                        if (nameOrder > 0)
                        {
                            return nameOrder;
                        }
                        int errorRecvOrder = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError>>(comp, _errorRecv, conductivityParameters._errorRecv);
                        if (errorRecvOrder < 0)
                        {
                            return errorRecvOrder;
                        }
                        if (errorRecvOrder > 0)
                        {
                            return errorRecvOrder;
                        }
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(comp, _dataRecv, conductivityParameters._dataRecv);
                    }
                    return 1;
                }
                if ((global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the three field hashes into one value. The fields go in reverse declaration
            /// order: dataRecv, then errorRecv, then name. Each step computes seed + (fieldHash +
            /// (hash &lt;&lt; 6) + (hash &gt;&gt; 2)) and lets it wrap on overflow. Because the
            /// running hash is shifted at each step, swapping two field values usually changes the
            /// result.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    // The running hash starts at 0, so this first step reduces to the seed plus
                    // the data receiver's hash. For example, if that hash were 10 the result would
                    // be -1640531517.
                    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(comp, _dataRecv) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError>>(comp, _errorRecv) + ((hash << 6) + (hash >> 2)));
                    // Applies the same seed and mixing as the two steps above, here for the name.
                    int seed = -1640531527;
                    global::System.String nameValue = _name;
                    int nameHash;
                    // A null name hashes as 0 rather than throwing, which keeps GetHashCode
                    // consistent with Equals treating two null names as equal.
                    if (nameValue == null)
                    {
                        nameHash = 0;
                    }
                    else
                    {
                        // String.GetHashCode is not guaranteed to be stable across processes, so
                        // this hash should not be persisted or sent elsewhere.
                        nameHash = nameValue.GetHashCode();
                    }
                    hash = seed + (nameHash + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                return 0;
            }

            /// <summary>
            /// Uses FSharp.Core's GenericEqualityComparer for the actor references, so equal
            /// records give equal hashes as Equals requires.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the fields in order and stops at the first mismatch, so the actor references
            /// are examined only when the names already match. The supplied comparer is used only
            /// for the actor references.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters obj, global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Ordinal, case-sensitive equality; two null names count as equal.
                        if (global::System.String.Equals(_name, obj._name))
                        {
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError>>(comp, _errorRecv, obj._errorRecv))
                            {
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(comp, _dataRecv, obj._dataRecv);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// The 'as' cast yields null for a null obj or for an object of another type, and both
            /// cases return false without throwing.
            /// </summary>
            public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
            {
                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters conductivityParameters = obj as global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters;
                if (conductivityParameters != null)
                {
                    return Equals(conductivityParameters, comp);
                }
                return false;
            }

            /// <summary>
            /// Same field-by-field check as the comparer overload, but the actor references use
            /// FSharp.Core's default equivalence-relation equality instead of a supplied comparer.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (global::System.String.Equals(_name, obj._name))
                        {
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Els.CollectionError>>(_errorRecv, obj._errorRecv))
                            {
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(_dataRecv, obj._dataRecv);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Returns false for null and for objects of other types; otherwise it defers to the
            /// typed Equals.
            /// </summary>
            public sealed override bool Equals(global::System.Object obj)
            {
                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters conductivityParameters = obj as global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ConductivityParameters;
                if (conductivityParameters != null)
                {
                    return Equals(conductivityParameters);
                }
                return false;
            }
        }

        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public partial class AcquireImageStatus : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Case index. 0 means Ready and 7 means UnknownError, the two cases that carry an int;
            /// 1 to 6 mean the six cases that carry nothing. Ordering, hashing and equality all
            /// test this value first.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Each case with no data has exactly one shared instance, created once when the type
            /// is initialised. Every read of CameraDisabled therefore returns the same object, and
            /// the static getters below never allocate.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus _unique_CameraDisabled = new global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus(1);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus _unique_CameraInactive = new global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus(2);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus _unique_ImageAlreadyBeingAcquired = new global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus(3);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus _unique_CameraMoving = new global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus(4);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus _unique_DoorOpen = new global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus(5);

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus _unique_CameraStartingUp = new global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus(6);

            /// <summary>
            /// Tag 0 marks a Ready value, which NewReady creates together with its int.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsReady
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            /// <summary>
            /// The static getters for tags 1 to 6 return the shared instances; the matching Is
            /// properties test only the tag.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus CameraDisabled
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)] get
                {
                    return _unique_CameraDisabled;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCameraDisabled
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus CameraInactive
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)] get
                {
                    return _unique_CameraInactive;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCameraInactive
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus ImageAlreadyBeingAcquired
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)] get
                {
                    return _unique_ImageAlreadyBeingAcquired;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsImageAlreadyBeingAcquired
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus CameraMoving
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)] get
                {
                    return _unique_CameraMoving;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCameraMoving
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus DoorOpen
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)] get
                {
                    return _unique_DoorOpen;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDoorOpen
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus CameraStartingUp
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)] get
                {
                    return _unique_CameraStartingUp;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCameraStartingUp
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            /// <summary>
            /// Tag 7 has no shared instance, because each UnknownError carries its own int and is
            /// created through NewUnknownError.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsUnknownError
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            /// <summary>
            /// Exposes the case index so callers can switch on it. The switches in CompareTo,
            /// GetHashCode and Equals rely on it to pick the cast to Ready or UnknownError.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Internal, so code outside the assembly can get a status only through the static
            /// getters and the two factory methods. DynamicDependency keeps the fields, nested
            /// types and properties from being removed by trimming.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus))]
            internal AcquireImageStatus(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Builds a new Ready carrying the given int each time it is called. Two calls with the
            /// same int give distinct objects that still compare equal and hash the same.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus NewReady(int item)
            {
                return new Ready(item);
            }

            /// <summary>
            /// Builds a new UnknownError carrying the given int, such as a device code. As with
            /// Ready, equality and ordering compare the int rather than object identity.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
            public static global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus NewUnknownError(int item)
            {
                return new UnknownError(item);
            }

            /// <summary>
            /// Text the debugger shows for a status, produced with a separate FSharp.Core format
            /// string from the one ToString uses.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Runtime.CompilerServices.SpecialName]
            internal global::System.Object __DebugDisplay()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus, global::System.String>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String>)new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Renders the case name with FSharp.Core's %+A formatting; for Ready and UnknownError
            /// the carried int is printed as well.
            /// </summary>
            public override global::System.String ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus, global::System.String>>((global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String>)new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by tag, so Ready (0) sorts before all other cases and UnknownError (7)
            /// after them all. For example, CameraDisabled (1) against DoorOpen (5) returns 1 - 5 =
            /// -4. Only when the tags match does the carried int decide: Ready(3) against Ready(9)
            /// returns -1.
            /// </summary>
            public int CompareTo(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        if (tag == tag2)
                        {
                            // Only tags 0 and 7 carry an int, so only those need a second
                            // comparison; every other matching tag falls through as equal.
                            switch (Tag)
                            {
                                case 0:
                                    {
                                        // The cast holds because a tag-0 instance is always a
                                        // Ready. If a new case were given tag 0 without being a
                                        // Ready, this line would throw InvalidCastException.
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready ready = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready)(object)this;
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready ready2 = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready)(object)obj;
                                        int item = ready.item;
                                        int item2 = ready2.item;
                                        // Gives -1, 0 or 1 without subtracting the ints, so
                                        // extreme values cannot overflow. For example,
                                        // int.MinValue against 1 correctly returns -1, whereas
                                        // subtracting the two would wrap around to a positive
                                        // number.
                                        return ((item > item2) ? 1 : 0) - ((item < item2) ? 1 : 0);
                                    }
                                case 7:
                                    {
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError unknownError = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError)(object)this;
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError unknownError2 = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError)(object)obj;
                                        int item3 = unknownError.item;
                                        int item4 = unknownError2.item;
                                        return ((item3 > item4) ? 1 : 0) - ((item3 < item4) ? 1 : 0);
                                    }
                            }
                            // Two instances of the same data-free case are equal in the ordering.
                            return 0;
                        }
                        // Tags lie in 0 to 7, so this difference cannot overflow, and its sign
                        // alone gives the order.
                        return tag - tag2;
                    }
                    // A non-null status sorts after a null argument.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The direct cast throws InvalidCastException for a non-AcquireImageStatus. A null obj
            /// reaches the typed overload and gives 1.
            /// </summary>
            public int CompareTo(global::System.Object obj)
            {
                return CompareTo((global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus)obj);
            }

            /// <summary>
            /// Applies the same tag-then-item ordering as the typed overload, casting obj directly,
            /// so a foreign type throws. The carried ints are compared with the same sign
            /// expression.
            /// </summary>
            public int CompareTo(global::System.Object obj, global::System.Collections.IComparer comp)
            {
                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus acquireImageStatus = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus)obj;
                if (this != null)
                {
                    if ((global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus)obj != null)
                    {
                        int tag = _tag;
                        int tag2 = acquireImageStatus._tag;
                        if (tag == tag2)
                        {
                            switch (Tag)
                            {
                                case 0:
                                    {
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready ready = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready)(object)this;
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready ready2 = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready)(object)acquireImageStatus;
                                        int item = ready.item;
                                        int item2 = ready2.item;
                                        return ((item > item2) ? 1 : 0) - ((item < item2) ? 1 : 0);
                                    }
                                case 7:
                                    {
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError unknownError = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError)(object)this;
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError unknownError2 = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError)(object)acquireImageStatus;
                                        int item3 = unknownError.item;
                                        int item4 = unknownError2.item;
                                        return ((item3 > item4) ? 1 : 0) - ((item3 < item4) ? 1 : 0);
                                    }
                            }
                            return 0;
                        }
                        return tag - tag2;
                    }
                    return 1;
                }
                if ((global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Hashing matches equality: the data-free cases hash to their tag, while Ready and
            /// UnknownError mix their tag with the carried int. For example, Ready(5) gives
            /// -1640531527 + (5 + 0) = -1640531522.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    switch (Tag)
                    {
                        case 0:
                            {
                                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready ready = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready)(object)this;
                                hash = 0;
                                hash = -1640531527 + (ready.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 7:
                            {
                                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError unknownError = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError)(object)this;
                                // Starting from the tag 7 makes UnknownError hash apart from a
                                // Ready with the same int. For example, UnknownError(3) gives (7
                                // << 6) + (7 >> 2) = 449, plus 3 makes 452, and adding the seed
                                // gives -1640531075.
                                hash = 7;
                                hash = -1640531527 + (unknownError.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                    }
                    // Cases without data hash to their tag, so DoorOpen hashes to 5; this matches
                    // equality for those cases, which tests only the tag.
                    return _tag;
                }
                return 0;
            }

            /// <summary>
            /// Forwards to the comparer overload with FSharp.Core's GenericEqualityComparer, so
            /// both routes give the same hash for a given value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Two statuses are equal when their tags match and, for Ready or UnknownError, their
            /// carried ints also match. Different tags return false before any cast is tried, so
            /// Ready(1) never equals UnknownError(1).
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus obj, global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        if (tag == tag2)
                        {
                            switch (Tag)
                            {
                                case 0:
                                    {
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready ready = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready)(object)this;
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready ready2 = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.Ready)(object)obj;
                                        return ready.item == ready2.item;
                                    }
                                case 7:
                                    {
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError unknownError = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError)(object)this;
                                        global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError unknownError2 = (global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus.UnknownError)(object)obj;
                                        return unknownError.item == unknownError2.item;
                                    }
                            }
                            // Matching tags for a data-free case are enough, since there is
                            // nothing else to compare.
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// The 'as' cast gives null for a null obj or a foreign type, and both return false;
            /// otherwise it defers to the typed comparer overload.
            /// </summary>
            public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
            {
                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus acquireImageStatus = this;
                global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus acquireImageStatus2 = obj as global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus;
                if (acquireImageStatus2 != null)
                {
                    return acquireImageStatus.Equals(acquireImageStatus2, comp);
                }
                return false;
            }
        }
    }
}
