/*
 * Defines the cases of the CollectionData result union; each case wraps one collection result from
 * a different measurement area, and equality first matches case tags and then compares the wrapped
 * items. Debugger proxy classes let a debugger show each case's Item. IntermediateCollectionData
 * wraps plate measurement calibration data as a single case and passes equality, ordering and
 * hashing on to that data. It also formats itself as text through F# %A printing. WorkflowData is
 * the abstract root that tells its CollectionData case from its IntermediateCollectionData case
 * through Tag and the Is* properties, and it is built through the New* factory methods.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection;

public static partial class WorkflowTypes
{
    public abstract partial class CollectionData : IEquatable<CollectionData>, IStructuralEquatable
    {
        /// <summary>
        /// Value equality across the cases: two instances are equal only when their tags match and
        /// their wrapped items compare equal with the item's own Equals.
        /// </summary>
        public bool Equals(CollectionData obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    // The raw tag fields are compared before any cast, so a mismatch returns false
                    // without touching the items. For example, a PlateMeasurementCollectionResult
                    // (tag 1) against a CalibrationCollectionResult (tag 2) is unequal straight
                    // away.
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        // Once the tags match, both objects are the same case, so casting this and
                        // obj to the same case class cannot fail, and each branch compares only
                        // that case's item field.
                        switch (Tag)
                        {
                            case 1:
                            {
                                PlateMeasurementCollectionResult self = (PlateMeasurementCollectionResult)this;
                                PlateMeasurementCollectionResult other = (PlateMeasurementCollectionResult)obj;
                                return self.item.Equals(other.item);
                            }
                            case 2:
                            {
                                CalibrationCollectionResult self = (CalibrationCollectionResult)this;
                                CalibrationCollectionResult other = (CalibrationCollectionResult)obj;
                                return self.item.Equals(other.item);
                            }
                            case 3:
                            {
                                ConductivityCollectionResult self = (ConductivityCollectionResult)this;
                                ConductivityCollectionResult other = (ConductivityCollectionResult)obj;
                                return self.item.Equals(other.item);
                            }
                            case 4:
                            {
                                LeakCheckCollectionResult self = (LeakCheckCollectionResult)this;
                                LeakCheckCollectionResult other = (LeakCheckCollectionResult)obj;
                                return self.item.Equals(other.item);
                            }
                            case 5:
                            {
                                PlateQuickMeasurementCollectionResult self = (PlateQuickMeasurementCollectionResult)this;
                                PlateQuickMeasurementCollectionResult other = (PlateQuickMeasurementCollectionResult)obj;
                                return self.item.Equals(other.item);
                            }
                            // Tag 0, MeasurementCollectionResult, has no explicit case and falls
                            // through here, as does any tag not listed above. A new case added
                            // without its own branch would therefore be cast to
                            // MeasurementCollectionResult and throw.
                            default:
                            {
                                MeasurementCollectionResult self = (MeasurementCollectionResult)this;
                                MeasurementCollectionResult other = (MeasurementCollectionResult)obj;
                                return self.item.Equals(other.item);
                            }
                        }
                    }
                    // Reached only when the two tags differ.
                    return false;
                }
                // A null argument is never equal to an existing instance.
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Takes in any object: null or anything that is not a CollectionData gives false, and
        /// everything else goes to the typed Equals, so both overloads agree.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            CollectionData other = obj as CollectionData;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Case with tag 0, holding a general measurement collection result. Its debugger display
        /// goes through MeasurementCollectionResultDebugView.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(MeasurementCollectionResultDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class MeasurementCollectionResult : CollectionData
        {
            /// <summary>
            /// The raw field is hidden from the debugger, so the value appears only once, through
            /// the Item property or the proxy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly MeasurementTypes.MeasurementCollectionResult item;

            /// <summary>
            /// The constructor is internal, so code outside the assembly cannot create this case
            /// directly. The base call fixes its tag at 0, and the Equals switch depends on that
            /// tag.
            /// </summary>
            [DebuggerNonUserCode]
            internal MeasurementCollectionResult(MeasurementTypes.MeasurementCollectionResult item)
                : base(0)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only access to the wrapped result. The value is set once in the constructor and
            /// never changes afterwards.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public MeasurementTypes.MeasurementCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 1, wrapping a plate measurement collection result. Equals matches it
        /// through its case 1 branch.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PlateMeasurementCollectionResultDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PlateMeasurementCollectionResult : CollectionData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PlateMeasurementTypes.MeasurementCollectionResult item;

            /// <summary>
            /// Passes tag 1 to the base class, and this must stay in step with the case 1 branch of
            /// Equals.
            /// </summary>
            [DebuggerNonUserCode]
            internal PlateMeasurementCollectionResult(PlateMeasurementTypes.MeasurementCollectionResult item)
                : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public PlateMeasurementTypes.MeasurementCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 2, wrapping a cuvette calibration collection result.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CalibrationCollectionResultDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CalibrationCollectionResult : CollectionData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly CuvetteCalibrationTypes.CalibrationCollectionResult item;

            /// <summary>
            /// Passes tag 2 to the base class, which the case 2 branch of Equals uses to pick this
            /// type for the cast.
            /// </summary>
            [DebuggerNonUserCode]
            internal CalibrationCollectionResult(CuvetteCalibrationTypes.CalibrationCollectionResult item)
                : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public CuvetteCalibrationTypes.CalibrationCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 3, wrapping a conductivity collection result.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ConductivityCollectionResultDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ConductivityCollectionResult : CollectionData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ConductivityTypes.ConductivityCollectionResult item;

            /// <summary>
            /// Passes tag 3 to the base class, matched by the case 3 branch of Equals.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConductivityCollectionResult(ConductivityTypes.ConductivityCollectionResult item)
                : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public ConductivityTypes.ConductivityCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 4, wrapping a leak check collection result.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(LeakCheckCollectionResultDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class LeakCheckCollectionResult : CollectionData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly LeakCheckTypes.LeakCheckCollectionResult item;

            /// <summary>
            /// Passes tag 4 to the base class, matched by the case 4 branch of Equals.
            /// </summary>
            [DebuggerNonUserCode]
            internal LeakCheckCollectionResult(LeakCheckTypes.LeakCheckCollectionResult item)
                : base(4)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public LeakCheckTypes.LeakCheckCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case with tag 5, wrapping a plate quick measurement collection result.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PlateQuickMeasurementCollectionResultDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PlateQuickMeasurementCollectionResult : CollectionData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult item;

            /// <summary>
            /// Passes tag 5 to the base class, matched by the case 5 branch of Equals.
            /// </summary>
            [DebuggerNonUserCode]
            internal PlateQuickMeasurementCollectionResult(PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult item)
                : base(5)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Debugger proxy named by the DebuggerTypeProxy attribute on MeasurementCollectionResult.
        /// The debugger builds it from the instance being inspected and shows only its Item.
        /// </summary>
        [SpecialName]
        internal class MeasurementCollectionResultDebugView
        {
            /// <summary>
            /// The inspected instance is kept hidden, so the debugger shows the wrapped item and
            /// not the wrapper itself.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MeasurementCollectionResult _obj;

            [DebuggerNonUserCode]
            public MeasurementCollectionResultDebugView(MeasurementCollectionResult obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Reads the case's internal field directly, so the view shows the same object that the
            /// case's Item returns.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public MeasurementTypes.MeasurementCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the tag 1 plate measurement case, built the same way as the other
        /// views.
        /// </summary>
        [SpecialName]
        internal class PlateMeasurementCollectionResultDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PlateMeasurementCollectionResult _obj;

            [DebuggerNonUserCode]
            public PlateMeasurementCollectionResultDebugView(PlateMeasurementCollectionResult obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public PlateMeasurementTypes.MeasurementCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the tag 2 calibration case.
        /// </summary>
        [SpecialName]
        internal class CalibrationCollectionResultDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CalibrationCollectionResult _obj;

            [DebuggerNonUserCode]
            public CalibrationCollectionResultDebugView(CalibrationCollectionResult obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public CuvetteCalibrationTypes.CalibrationCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the tag 3 conductivity case.
        /// </summary>
        [SpecialName]
        internal class ConductivityCollectionResultDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ConductivityCollectionResult _obj;

            [DebuggerNonUserCode]
            public ConductivityCollectionResultDebugView(ConductivityCollectionResult obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public ConductivityTypes.ConductivityCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the tag 4 leak check case.
        /// </summary>
        [SpecialName]
        internal class LeakCheckCollectionResultDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LeakCheckCollectionResult _obj;

            [DebuggerNonUserCode]
            public LeakCheckCollectionResultDebugView(LeakCheckCollectionResult obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public LeakCheckTypes.LeakCheckCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }

        /// <summary>
        /// Debugger proxy for the tag 5 plate quick measurement case.
        /// </summary>
        [SpecialName]
        internal class PlateQuickMeasurementCollectionResultDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PlateQuickMeasurementCollectionResult _obj;

            [DebuggerNonUserCode]
            public PlateQuickMeasurementCollectionResultDebugView(PlateQuickMeasurementCollectionResult obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult Item
            {
                [DebuggerNonUserCode]
                get { return _obj.item; }
            }
        }
    }

    /// <summary>
    /// Union with a single case that wraps plate measurement calibration data. Because it has only
    /// one case, every comparison, hash and equality check goes straight to the wrapped item, and
    /// no tag check is needed.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class IntermediateCollectionData : IEquatable<IntermediateCollectionData>, IStructuralEquatable, IComparable<IntermediateCollectionData>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state of the type. It is set once by the constructor and read by every
        /// comparison and hash method below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PlateMeasurementTypes.PlateMeasurementCalibrationData item;

        /// <summary>
        /// Public factory for the one case, and the only public way to build an instance, since the
        /// constructor is internal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static IntermediateCollectionData NewPlateMeasurementIntermediateResult(PlateMeasurementTypes.PlateMeasurementCalibrationData item)
        {
            return new IntermediateCollectionData(item);
        }

        [DebuggerNonUserCode]
        internal IntermediateCollectionData(PlateMeasurementTypes.PlateMeasurementCalibrationData item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public PlateMeasurementTypes.PlateMeasurementCalibrationData Item
        {
            [DebuggerNonUserCode]
            get { return item; }
        }

        /// <summary>
        /// Always 0, because this union has a single case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return 0; }
        }

        /// <summary>
        /// Text used by the DebuggerDisplay attribute, made with F# structured %A formatting and
        /// the format options given in the string.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal string __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IntermediateCollectionData, string>>(new PrintfFormat<FSharpFunc<IntermediateCollectionData, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the whole value, including the wrapped item, with F# %A printing.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IntermediateCollectionData, string>>(new PrintfFormat<FSharpFunc<IntermediateCollectionData, string>, Unit, string, string, IntermediateCollectionData>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by the wrapped item alone, using the F# generic comparer. A null argument sorts
        /// before an instance, so the result is 1.
        /// </summary>
        public int CompareTo(IntermediateCollectionData obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IntermediateCollectionData self = this;
                    IntermediateCollectionData other = obj;
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    PlateMeasurementTypes.PlateMeasurementCalibrationData selfItem = self.item;
                    PlateMeasurementTypes.PlateMeasurementCalibrationData otherItem = other.item;
                    return selfItem.CompareTo(otherItem, comparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of any other type. A null reference
        /// casts cleanly, reaches the typed overload and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((IntermediateCollectionData)obj);
        }

        /// <summary>
        /// Same ordering as the typed overload, but the caller's comparer goes to the item's
        /// comparison in place of the F# generic comparer, as IStructuralComparable requires.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            IntermediateCollectionData typed = (IntermediateCollectionData)obj;
            if (this != null)
            {
                // Null ordering matches CompareTo(IntermediateCollectionData): an instance is
                // greater than null.
                if ((IntermediateCollectionData)obj != null)
                {
                    IntermediateCollectionData self = this;
                    IntermediateCollectionData other = typed;
                    PlateMeasurementTypes.PlateMeasurementCalibrationData selfItem = self.item;
                    PlateMeasurementTypes.PlateMeasurementCalibrationData otherItem = other.item;
                    return selfItem.CompareTo(otherItem, comp);
                }
                return 1;
            }
            if ((IntermediateCollectionData)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Hashes only the wrapped item with the given comparer, so two values that are equal under
        /// that comparer hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int hash = 0;
                IntermediateCollectionData self = this;
                hash = 0;
                // Because hash is 0 at this point, the shift terms add nothing and the result is
                // the item's hash plus a fixed constant. For example, an item hash of 10 gives
                // -1640531517.
                hash = -1640531527 + (self.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
            return 0;
        }

        /// <summary>
        /// Uses the F# generic equality comparer, so the default hash follows the same structural
        /// rules as the structural Equals overload.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality under the caller's comparer. An object of another type, or null,
        /// gives false, and otherwise only the wrapped items are compared.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                IntermediateCollectionData typed = obj as IntermediateCollectionData;
                if (typed != null)
                {
                    IntermediateCollectionData self = this;
                    IntermediateCollectionData other = typed;
                    PlateMeasurementTypes.PlateMeasurementCalibrationData selfItem = self.item;
                    PlateMeasurementTypes.PlateMeasurementCalibrationData otherItem = other.item;
                    return selfItem.Equals(otherItem, comp);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Typed equality, which uses the item's own Equals and not a supplied comparer. A null
        /// argument is never equal to an instance.
        /// </summary>
        public bool Equals(IntermediateCollectionData obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IntermediateCollectionData self = this;
                    IntermediateCollectionData other = obj;
                    return self.item.Equals(other.item);
                }
                return false;
            }
            return !(obj != null);
        }

        /// <summary>
        /// Sends objects of this type to the typed Equals. Anything else, null included, gives
        /// false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            IntermediateCollectionData other = obj as IntermediateCollectionData;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class WorkflowData : IEquatable<WorkflowData>, IStructuralEquatable
    {
        /// <summary>
        /// Internal constructor, so only types in this assembly can derive from WorkflowData, which
        /// keeps the set of cases closed to outside code.
        /// </summary>
        [DebuggerNonUserCode]
        internal WorkflowData()
        {
        }

        /// <summary>
        /// Builds the CollectionData case of WorkflowData around a CollectionData result. Whatever
        /// case that result is passes through unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static WorkflowData NewCollectionData(WorkflowTypes.CollectionData item)
        {
            return new CollectionData(item);
        }

        /// <summary>
        /// A runtime type test, true only for the CollectionData case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCollectionData
        {
            [DebuggerNonUserCode]
            get { return this is CollectionData; }
        }

        /// <summary>
        /// Builds the IntermediateCollectionData case around an intermediate plate calibration
        /// value.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static WorkflowData NewIntermediateCollectionData(WorkflowTypes.IntermediateCollectionData item)
        {
            return new IntermediateCollectionData(item);
        }

        /// <summary>
        /// A runtime type test, true only for the IntermediateCollectionData case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsIntermediateCollectionData
        {
            [DebuggerNonUserCode]
            get { return this is IntermediateCollectionData; }
        }

        /// <summary>
        /// Worked out from the runtime type and not stored: 1 for the IntermediateCollectionData
        /// case and 0 for everything else, which means the CollectionData case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int tag;
                if (this is IntermediateCollectionData)
                {
                    tag = 1;
                }
                else
                {
                    tag = 0;
                }
                return tag;
            }
        }
    }
}
