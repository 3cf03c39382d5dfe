/*
 * Defines the events that drive the experiment-saving actor as a closed set of cases. Each case is
 * a nested subclass of Evt with readonly payload fields, identified by an integer tag that it
 * passes to the base constructor. Equality and hashing first dispatch on that tag, then compare or
 * fold in the fields of the matching case. Cases that carry no fields fall to the default
 * branches, where the tag alone decides. Nested proxy classes and DebuggerDisplay attributes
 * control how each case looks in the debugger. ToString and the debug display both use F#
 * structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static TORRETO.TouchPersistence.Persistence.Image;
using static TORRETO.TouchPersistence.Persistence.ObjectId;


namespace TORRETO.Dynamo.Management.Storage;

public static partial class ExperimentSavingActor
{

    internal static partial class Private
    {

        internal partial class Evt : IEquatable<Evt>, IStructuralEquatable
        {

            /// <summary>
            /// True only when the tag is 9. No case class with fields has tag 9, so equality and
            /// hashing handle this case through their default branches: it hashes to 9 and equals
            /// any other Evt with tag 9.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsStopReceived => Tag == 9;

            /// <summary>
            /// Every switch in this class branches on this tag, and each case constructor fixes it
            /// through base(n). Two events can only be equal if their tags match, so giving two
            /// cases the same number would make them compare and hash as one.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag => _tag;

            /// <summary>
            /// Carries a measurement into the actor. It uses tag 1, and both Equals overloads and
            /// GetHashCode look only at its single field.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(GotNewMeasurementProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class GotNewMeasurement : Evt
            {

                /// <summary>
                /// Stores the measurement as given, without a null check. Equals later calls Equals
                /// on this field, so it is expected to be non-null.
                /// </summary>
                [DebuggerNonUserCode]
                internal GotNewMeasurement(MeasurementData _meas) : base(1)
                {
                    this._meas = _meas;
                }

                /// <summary>
                /// The mapping records the case tag (1) and the field position (0) for F#
                /// reflection and printing. These numbers must stay in step with the base(1) tag.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal MeasurementData meas => _meas;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly MeasurementData _meas;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(StartedSavingImageProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class StartedSavingImage : Evt
            {

                [DebuggerNonUserCode]
                internal StartedSavingImage(SnapshotState _newState) : base(2)
                {
                    this._newState = _newState;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                internal SnapshotState newState => _newState;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SnapshotState _newState;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(StartedSavingMeasurementProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class StartedSavingMeasurement : Evt
            {

                [DebuggerNonUserCode]
                internal StartedSavingMeasurement(SnapshotState _newState) : base(3)
                {
                    this._newState = _newState;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                internal SnapshotState newState => _newState;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly SnapshotState _newState;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(ImageSavedProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ImageSaved : Evt
            {

                /// <summary>
                /// Pairs the stored image's id with the measurement it belongs to under tag 4. Both
                /// fields take part in equality and hashing.
                /// </summary>
                [DebuggerNonUserCode]
                internal ImageSaved(Tag<ImageIdTag> _id, MeasurementData _meas) : base(4)
                {
                    this._id = _id;
                    this._meas = _meas;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                internal Tag<ImageIdTag> id => _id;

                /// <summary>
                /// Field position 1 of case 4, after id at position 0. The proxy repeats the same
                /// numbering.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                [DebuggerNonUserCode]
                internal MeasurementData meas => _meas;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Tag<ImageIdTag> _id;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly MeasurementData _meas;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(MeasurementSavedProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class MeasurementSaved : Evt
            {

                /// <summary>
                /// Tag 5 holds only a count. Equality compares it with ==, and the hash adds it to
                /// the mix directly instead of hashing it through a comparer.
                /// </summary>
                [DebuggerNonUserCode]
                internal MeasurementSaved(int _finishedMeasCount) : base(5)
                {
                    this._finishedMeasCount = _finishedMeasCount;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                internal int finishedMeasCount => _finishedMeasCount;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _finishedMeasCount;
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(FailedToSaveProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class FailedToSave : Evt
            {

                /// <summary>
                /// Tag 7 wraps the exception from a failed save. Both Equals overloads pass it to
                /// F# generic equality. Tag 6 is skipped in the numbering, so neither switch has a
                /// case for it.
                /// </summary>
                [DebuggerNonUserCode]
                internal FailedToSave(Exception item) : base(7)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                internal Exception Item => item;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Exception item;
            }

            /// <summary>
            /// Formats with "%+A", the F# structured printer, so the text shows the case name and
            /// its fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new 
                    PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string, Evt>("%+A")).Invoke(this);
            }

            /// <summary>
            /// The DebuggerDisplay attribute on each case calls this method, and the ",nq" there
            /// drops the surrounding quotes. It uses a narrower "%+0.8A" format than ToString.
            /// </summary>
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new 
                    PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Hashes in two steps. It seeds num with the case tag, then for each field applies num
            /// = C + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), with the constant below as
            /// C. Arithmetic is unchecked, so overflow wraps instead of throwing. A null receiver
            /// hashes to 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                Evt __ = this;
                if ((object) __ != null)
                {
                    int num = 0;
                    // Cases without fields skip the mixing: the default branch returns the raw
                    // tag.
                    switch (this.Tag)
                    {
                        case 1:
                        {
                            var _this = (GotNewMeasurement) __;
                            num = 1;
                            // The comparer passed in is used on the field, so callers supplying a
                            // custom IEqualityComparer get a hash that matches Equals(object,
                            // comp).
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._meas) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                        case 2:
                        {
                            var _this = (StartedSavingImage) __;
                            num = 2;
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._newState) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                        case 3:
                        {
                            var _this = (StartedSavingMeasurement) __;
                            num = 3;
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._newState) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                        case 4:
                        {
                            // The fields are folded in a fixed order: meas first, then id.
                            // Swapping them changes every hash value, although equality checks id
                            // before meas.
                            var _this = (ImageSaved) __;
                            num = 4;
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._meas) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._id) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                        case 5:
                        {
                            var _this = (MeasurementSaved) __;
                            num = 5;
                            // Worked example with finishedMeasCount 10: num starts at 5, 5 << 6 =
                            // 320 and 5 >> 2 = 1, so the sum is 321 + 10 = 331, and the result is
                            // -1640531527 + 331 = -1640531196.
                            num = -1640531527 + (_this._finishedMeasCount + ((num << 6) + (num >> 2)));
                            return num;
                        }
                        case 7:
                        {
                            var _this = (FailedToSave) __;
                            num = 7;
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this.item) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                        // Here the hash equals the tag, which agrees with the default branch of
                        // Equals treating same-tag field-free cases as equal.
                        default:
                            return _tag;
                    }
                }

                return 0;
            }

            /// <summary>
            /// Routes the plain hash through the F# generic equality comparer, so it matches
            /// Equals(Evt) and Equals(object).
            /// </summary>
            public override sealed int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality under a caller-supplied comparer. It returns false for a non-Evt
            /// object or a different tag, and otherwise compares the payload fields case by case
            /// using comp.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                Evt   _ = this;

                Evt _2;
                if ((object) _ != null)
                {
                    if ((_2 = obj as Evt) != null)
                    {
                        int num = this._tag;
                        int tag = _2._tag;
                        // The tags are compared before any cast. The casts in the switch below are
                        // only valid because both objects are known to be the same case at that
                        // point.
                        if (num == tag)
                        {
                            switch (Tag)
                            {
                                case 1:
                                {
                                    var _this  = (GotNewMeasurement) _;
                                    var _obj2 = (GotNewMeasurement) _2;
                                    MeasurementData _meas1 = _this._meas;
                                    MeasurementData _meas2 = _obj2._meas;
                                    return _meas1.Equals(_meas2, comp);
                                }
                                case 2:
                                {
                                    var _this  = (StartedSavingImage) _;
                                    var _obj2 = (StartedSavingImage) _2;
                                    SnapshotState _newState1 = _this._newState;
                                    SnapshotState _newState2 = _obj2._newState;
                                    return _newState1.Equals(_newState2, comp);
                                }
                                case 3:
                                {
                                    var _this  = (StartedSavingMeasurement) _;
                                    var _obj2 = (StartedSavingMeasurement) _2;
                                    SnapshotState _newState1 = _this._newState;
                                    SnapshotState _newState2 = _obj2._newState;
                                    return _newState1.Equals(_newState2, comp);
                                }
                                case 4:
                                {
                                    var _this  = (ImageSaved) _;
                                    var _obj2 = (ImageSaved) _2;
                                    // Short-circuits on id. The measurement is compared only when
                                    // the ids are equal under the comparer.
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _this._id, _obj2._id))
                                    {
                                        MeasurementData _meas1 = _this._meas;
                                        MeasurementData _meas2 = _obj2._meas;
                                        return _meas1.Equals(_meas2, comp);
                                    }

                                    return false;
                                }
                                case 5:
                                {
                                    var _this  = (MeasurementSaved) _;
                                    var _obj2 = (MeasurementSaved) _2;
                                    return _this._finishedMeasCount == _obj2._finishedMeasCount;
                                }
                                case 7:
                                {
                                    var _this  = (FailedToSave) _;
                                    var _obj2 = (FailedToSave) _2;
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _this.item, _obj2.item);
                                }
                                // Field-free cases have nothing to compare, so a tag match alone
                                // makes them equal.
                                default:
                                    return true;
                            }
                        }

                        return false;
                    }

                    return false;
                }

                // This branch only runs when the receiver itself is null, so null equals only
                // null.
                return obj == null;
            }

            /// <summary>
            /// Typed equality used by IEquatable&lt;Evt&gt; and by Equals(object). It follows the
            /// same tag-then-fields order as the comparer overload, but uses each field's own
            /// Equals or F# ER generic equality instead of an external comparer.
            /// </summary>
            public bool Equals(Evt obj)
            {
                Evt   _ = this;
                if ((object) _ != null)
                {
                    if (obj != null)
                    {
                        Evt   _2 = obj;
                        int num = this._tag;
                        int tag = _2._tag;
                        if (num == tag)
                        {
                            switch (Tag)
                            {
                                case 1:
                                {
                                    var _this  = (GotNewMeasurement) _;
                                    var _obj2 = (GotNewMeasurement) _2;
                                    return _this._meas.Equals(_obj2._meas);
                                }
                                case 2:
                                {
                                    var _this  = (StartedSavingImage) _;
                                    var _obj2 = (StartedSavingImage) _2;
                                    return _this._newState.Equals(_obj2._newState);
                                }
                                case 3:
                                {
                                    var _this  = (StartedSavingMeasurement) _;
                                    var _obj2 = (StartedSavingMeasurement) _2;
                                    return _this._newState.Equals(_obj2._newState);
                                }
                                case 4:
                                {
                                    var _this  = (ImageSaved) _;
                                    var _obj2 = (ImageSaved) _2;
                                    // The ER form of F# generic equality is used here, so it
                                    // agrees with the default hash from the
                                    // GenericEqualityComparer.
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_this._id, _obj2._id))
                                    {
                                        return  _this._meas.Equals(_obj2._meas);
                                    }

                                    return false;
                                }
                                case 5:
                                {
                                    var _this  = (MeasurementSaved) _;
                                    var _obj2 = (MeasurementSaved) _2;
                                    return _this._finishedMeasCount == _obj2._finishedMeasCount;
                                }
                                case 7:
                                {
                                    var _this  = (FailedToSave) _;
                                    var _obj2 = (FailedToSave) _2;
                                    // The exception is compared through F# generic equality, which
                                    // falls back to the object's own Equals.
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_this.item, _obj2.item);
                                }
                                default:
                                {
                                    return true;
                                }
                            }
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Any object that is not an Evt (including null) gives false. All others delegate to
            /// the typed Equals, so both paths give the same answer.
            /// </summary>
            public override sealed bool Equals(object obj)
            {
                Evt   _;
                if ((_ = obj as Evt) != null)
                {

                    return Equals(_);
                }

                return false;
            }

            /// <summary>
            /// The debugger window shows this proxy instead of the raw case. It exposes the payload
            /// under its case-field name and hides the backing field.
            /// </summary>
            internal class GotNewMeasurementProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal GotNewMeasurement _obj;

                [DebuggerNonUserCode]
                public GotNewMeasurementProxy(GotNewMeasurement obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public MeasurementData meas => _obj._meas;
            }

            internal class StartedSavingImageProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal StartedSavingImage _obj;

                [DebuggerNonUserCode]
                public StartedSavingImageProxy(StartedSavingImage obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public SnapshotState newState => _obj._newState;
            }

            internal class StartedSavingMeasurementProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal StartedSavingMeasurement _obj;

                [DebuggerNonUserCode]
                public StartedSavingMeasurementProxy(StartedSavingMeasurement obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public SnapshotState newState => _obj._newState;
            }

            /// <summary>
            /// Shows both fields of an ImageSaved in the same order as the case's field mapping: id
            /// at position 0, meas at position 1.
            /// </summary>
            internal class ImageSavedProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ImageSaved _obj;

                [DebuggerNonUserCode]
                public ImageSavedProxy(ImageSaved obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public Tag<ImageIdTag> id => _obj._id;

                [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
                [DebuggerNonUserCode]
                public MeasurementData meas => _obj._meas;
            }

            /// <summary>
            /// Exposes the finished-measurement count of a MeasurementSaved case.
            /// </summary>
            internal class MeasurementSavedProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal MeasurementSaved _obj;

                [DebuggerNonUserCode]
                public MeasurementSavedProxy(MeasurementSaved obj)
                {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public int finishedMeasCount => _obj._finishedMeasCount;
            }

            internal partial class FailedToSaveProxy
            {
                /// <summary>
                /// Holds the wrapped FailedToSave case. The attribute hides this field itself from
                /// the debugger view.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FailedToSave _obj;
            }
        }
    }
}
