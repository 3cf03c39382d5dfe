/*
 * Defines the immutable values that a plate quick measurement passes around. A parameter record
 * bundles an id, user settings, wavelength, DLS constants, instrument actions and actor references
 * for readings, state updates and calculations. A closed set of failure reasons, a
 * calculation-progress union and a message union carry progress and results, and a result record
 * pairs the parameters with the collected data and collection info. Every type gets structural
 * equality and hashing through the F# core helpers, and the unions also order by case tag first
 * and then by payload, so values behave consistently as keys and in comparisons.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static TORRETO.AkkaUtilities.PubSub;
using TORRETO.DataQuality;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Collection;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Common.Plates;
using static TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Instrument.Control;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using TORRETO.DynamoCore.Instrument.Info;
using static TORRETO.DynamoCore.Instrument.InstrumentConstants;
using TORRETO.DynamoCore.Instrument.State;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Calculation.CalculationTypes;
using static TORRETO.DynamoCore.Collection.MeasurementTypes;
using static TORRETO.DynamoCore.Instrument.State.StateActor;
using UserPlateQuickMeasurementParameters = TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters;
using Types = TORRETO.DynamoCore.Instrument.Info.Types;
using Measurement = TORRETO.DynamoCore.Common.Measurements.Measurement;

namespace TORRETO.DynamoCore.Collection
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class PlateQuickMeasurementTypes
    {
        /// <summary>
        /// Builds the structural hash of a parameter record by folding ten field hashes into one
        /// accumulator, from instrumentCapabilities (the last declared field) up to id (the first).
        /// Each step computes constant + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)). The
        /// shifts spread earlier bits, so two records with the same field hashes in swapped
        /// positions still usually differ. The sums wrap on overflow rather than throwing, as int
        /// arithmetic does in the default unchecked context.
        /// </summary>
        internal static int HashPlateQuickMeasurementParameters(IEqualityComparer comp,
            PlateQuickMeasurementParameters _this, Unit unitVar)
        {
            // Starting from zero makes the first step reduce to the constant plus the first field
            // hash, because both shift terms are zero.
            int num = 0;
            // instrumentCapabilities is hashed through its own comparer-aware GetHashCode, so it
            // has to be non-null at this point.
            num = (-1640531527
                + (_this._instrumentCapabilities.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            // The actor references and the wavelength go through the F# generic hash helper with
            // the same comparer instead of a direct GetHashCode call, so the comparer choice
            // reaches every field.
            num = (-1640531527
                + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._calculation) + ((num << 6) + (num >> 2))));
            num = (-1640531527
                + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._state) + ((num << 6) + (num >> 2))));
            num = (-1640531527
                + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._dataPub) + ((num << 6) + (num >> 2))));
            num = (-1640531527
                + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._data) + ((num << 6) + (num >> 2))));
            // actions, dlsConstants and userParameters also call their own GetHashCode(comp), so
            // each of them must be non-null.
            num = (-1640531527
                + (_this._actions.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            num = (-1640531527
                + (_this._dlsConstants.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            num = (-1640531527
                + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _this._wavelength) + ((num << 6) + (num >> 2))));
            num = (-1640531527
                + (_this._userParameters.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            // A null id adds 0, leaving only the shift terms of the running value. A non-null id
            // uses the plain string hash, which does not consult comp.
            num = (-1640531527
                + ((!((object)_this._id is null) ? ((object)_this._id).GetHashCode() : 0) + ((num << 6) + (num >> 2))));
            return num;
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class PlateQuickMeasurementParameters : IEquatable<PlateQuickMeasurementParameters>, IStructuralEquatable
        {
            /// <summary>
            /// Identifier of this measurement. It is the first field checked for equality and the
            /// first piece of text in ActorName.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _id;

            /// <summary>
            /// The user-facing settings, under the alias for the type in the user-parameters module
            /// so it does not clash with this record's own name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UserPlateQuickMeasurementParameters _userParameters;

            /// <summary>
            /// Wavelength as a double. It is hashed with the generic helper, and the equality check
            /// for it happens in bgx and bgy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _wavelength;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DlsConstants _dlsConstants;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentActions.Actions _actions;

            /// <summary>
            /// Accepts Subscribe&lt;Reading&gt; messages, so consumers register for readings
            /// through this reference. _dataPub is the reference that takes Reading values
            /// themselves.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Subscribe<Reading>> _data;

            /// <summary>
            /// Takes Reading values directly, unlike _data, which takes subscriptions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Reading> _dataPub;

            /// <summary>
            /// Accepts Subscribe&lt;StateUpdate&gt;, the means of registering for instrument state
            /// changes.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Subscribe<StateUpdate>> _state;

            /// <summary>
            /// Reference that accepts CalculationMsg values.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<CalculationMsg> _calculation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.InstrumentCapabilities _instrumentCapabilities;

            /// <summary>
            /// Read-only accessors over the backing fields. The CompilationMapping index (0 to 9)
            /// records field order for F# reflection and the %A printer, so reordering these
            /// without keeping the indices in step changes how the record prints and reflects.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string id => _id;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public UserPlateQuickMeasurementParameters userParameters => _userParameters;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double wavelength => _wavelength;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public DlsConstants dlsConstants => _dlsConstants;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public InstrumentActions.Actions actions => _actions;

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public IActorRef<Subscribe<Reading>> data => _data;

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public IActorRef<Reading> dataPub => _dataPub;

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public IActorRef<Subscribe<StateUpdate>> state => _state;

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public IActorRef<CalculationMsg> calculation => _calculation;

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public Types.InstrumentCapabilities instrumentCapabilities => _instrumentCapabilities;

            /// <summary>
            /// Stores each argument unchanged with no validation. Nulls are accepted here and only
            /// surface later, when hashing or equality calls a method on a null field.
            /// </summary>
            public PlateQuickMeasurementParameters(string id, UserPlateQuickMeasurementParameters userParameters,
                double wavelength, DlsConstants dlsConstants, InstrumentActions.Actions actions,
                IActorRef<Subscribe<Reading>> data, IActorRef<Reading> dataPub, IActorRef<Subscribe<StateUpdate>> state,
                IActorRef<CalculationMsg> calculation, Types.InstrumentCapabilities instrumentCapabilities)
            {
                _id = id;
                _userParameters = userParameters;
                _wavelength = wavelength;
                _dlsConstants = dlsConstants;
                _actions = actions;
                _data = data;
                _dataPub = dataPub;
                _state = state;
                _calculation = calculation;
                _instrumentCapabilities = instrumentCapabilities;
            }


            /// <summary>
            /// Prints every field, actor references included, with the F# "%+A" structural
            /// formatter. The output can be long and mirrors field order.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementParameters, string>, Unit, string, string, PlateQuickMeasurementParameters>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Comparer-aware hash used by F# structural hashing. It delegates to the module-level
            /// fold so both hash entry points give the same value.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return HashPlateQuickMeasurementParameters(comp, this, null);
                }
                return 0;
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so the plain hash agrees with the plain
            /// Equals for values that compare equal.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares in a fixed order and stops at the first mismatch. The order is id (ordinal,
            /// case-sensitive), then userParameters with the given comparer, then the remaining
            /// fields through bgx. A non-record argument, including null, yields false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    PlateQuickMeasurementParameters plateQuickMeasurementParameters = obj as PlateQuickMeasurementParameters;
                    if (plateQuickMeasurementParameters != null)
                    {
                        // The static string.Equals treats two null ids as equal and a null against
                        // a non-null id as unequal, without throwing.
                        if (string.Equals(_id, plateQuickMeasurementParameters._id))
                        {
                            UserPlateQuickMeasurementParameters plateQuickMeasurementUserParameters = _userParameters;
                            // The user parameters must be non-null, because Equals is called on
                            // this field directly.
                            if (plateQuickMeasurementUserParameters.Equals(plateQuickMeasurementParameters._userParameters, comp))
                            {
                                // Only reached when id and user parameters match. The comparer is
                                // passed on so the other fields are compared under the same rules.
                                return bgx(this, plateQuickMeasurementParameters, comp, null);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Builds an actor name from the id and a caller-chosen suffix joined by hyphens. For
            /// example, id "p1" with suffix "collect" gives "plate-quick-meas-p1-collect".
            /// Different suffixes therefore give distinct names for actors serving the same
            /// measurement.
            /// </summary>
            public string ActorName<T>(T suffix)
            {
                return PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, Tuple<string, T>>("plate-quick-meas-%P()-%P()", new object[] { _id, suffix }, null));
            }

            /// <summary>
            /// Typed equality without a comparer. It follows the same order as the comparer
            /// version, with id first, then user parameters, then bgy for the rest. A null argument
            /// gives false.
            /// </summary>
            public bool Equals(PlateQuickMeasurementParameters obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(_id, obj._id))
                        {
                            if (_userParameters.Equals(obj._userParameters))
                            {
                                return bgy(this, obj, null);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Object equality. Any argument that is not this record type, including null, gives
            /// false before the typed Equals runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                PlateQuickMeasurementParameters plateQuickMeasurementParameters = obj as PlateQuickMeasurementParameters;
                if (plateQuickMeasurementParameters != null)
                {
                    return Equals(plateQuickMeasurementParameters);
                }
                return false;
            }
        }

        /// <summary>
        /// Closed set of reasons a plate quick measurement can fail. Seven payload-free cases use
        /// tags 0 to 6, and WorkflowError (tag 7) carries a message string. Equality, hashing and
        /// ordering go by tag first, and only WorkflowError looks at a payload.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PlateQuickMeasurementError : IEquatable<PlateQuickMeasurementError>, IStructuralEquatable, IComparable<PlateQuickMeasurementError>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case number from 0 to 7. It drives Tag, every Is… property, comparison and hashing,
            /// so the numbering must not change without updating the switches below.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Each payload-free case exists once as a shared instance handed out by its static
            /// property. Equality still compares tags, so it does not depend on sharing the
            /// instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementError _unique_Cancelled = new PlateQuickMeasurementError(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementError _unique_StateSetError = new PlateQuickMeasurementError(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementError _unique_DoorOpen = new PlateQuickMeasurementError(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementError _unique_MoveToWellFailed = new PlateQuickMeasurementError(3);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementError _unique_StageMovedDuringCollection = new PlateQuickMeasurementError(4);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementError _unique_LockoutFailed = new PlateQuickMeasurementError(5);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementError _unique_StateChangedError = new PlateQuickMeasurementError(6);

            /// <summary>
            /// Internal so only this assembly can create cases. Outside code must use the static
            /// properties or NewWorkflowError, which keeps tags within 0 to 7.
            /// </summary>
            [DebuggerNonUserCode]
            internal PlateQuickMeasurementError(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementError Cancelled
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Cancelled;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCancelled
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementError StateSetError
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_StateSetError;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStateSetError
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementError DoorOpen
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_DoorOpen;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDoorOpen
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementError MoveToWellFailed
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get
                {
                    return _unique_MoveToWellFailed;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMoveToWellFailed
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementError StageMovedDuringCollection
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get
                {
                    return _unique_StageMovedDuringCollection;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStageMovedDuringCollection
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementError LockoutFailed
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get
                {
                    return _unique_LockoutFailed;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLockoutFailed
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementError StateChangedError
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get
                {
                    return _unique_StateChangedError;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStateChangedError
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            /// <summary>
            /// Unlike the payload-free cases, each call allocates a new instance. A null message is
            /// stored as is; it hashes as 0 and equals another null message.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            public static PlateQuickMeasurementError NewWorkflowError(string item)
            {
                return new WorkflowError(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsWorkflowError
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            /// <summary>
            /// Exposes the stored case number that all comparisons and Is… properties read.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute, so debugger views show the F# printed form of
            /// the case instead of the type name.
            /// </summary>
            [DebuggerNonUserCode]
            [SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementError, string>, Unit, string, string, PlateQuickMeasurementError>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by tag, then for two WorkflowErrors by ordinal text comparison. Other
            /// equal tags compare as 0, and a null argument sorts below any instance.
            /// </summary>
            public int CompareTo(PlateQuickMeasurementError obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        if (num == num2)
                        {
                            if (Tag == 7)
                            {
                                WorkflowError workflowError = (WorkflowError)this;
                                WorkflowError workflowError2 = (WorkflowError)obj;
                                IComparer comp = LanguagePrimitives.GenericComparer;
                                // Ordinal comparison is culture-independent: "B" sorts before "a"
                                // because it compares by character code.
                                return string.CompareOrdinal(workflowError.item, workflowError2.item);
                            }
                            return 0;
                        }
                        // The tag difference is the result. For example, DoorOpen (2) against
                        // Cancelled (0) gives 2, and the reverse gives -2. Tags stay within 0 to
                        // 7, so the subtraction cannot overflow.
                        return num - num2;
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
            /// The cast means an argument of any other type throws InvalidCastException instead of
            /// returning a value.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((PlateQuickMeasurementError)obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, reached through IStructuralComparable. It
            /// casts first, so a foreign type fails there.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                PlateQuickMeasurementError plateQuickMeasurementError = (PlateQuickMeasurementError)obj;
                if (this != null)
                {
                    if ((PlateQuickMeasurementError)obj != null)
                    {
                        int num = _tag;
                        int num2 = plateQuickMeasurementError._tag;
                        if (num == num2)
                        {
                            if (Tag == 7)
                            {
                                WorkflowError workflowError = (WorkflowError)this;
                                WorkflowError workflowError2 = (WorkflowError)plateQuickMeasurementError;
                                return string.CompareOrdinal(workflowError.item, workflowError2.item);
                            }
                            return 0;
                        }
                        return num - num2;
                    }
                    return 1;
                }
                if ((PlateQuickMeasurementError)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Payload-free cases hash to their tag, so Cancelled hashes to 0 and StateChangedError
            /// to 6. WorkflowError mixes its text into a seed of 7.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    if (Tag == 7)
                    {
                        WorkflowError workflowError = (WorkflowError)this;
                        num = 7;
                        // Worked example: for a null message the text hash is 0, 7 << 6 is 448 and
                        // 7 >> 2 is 1. The result is -1640531527 + 449 = -1640531078.
                        num = (-1640531527
                            + ((!((object)workflowError.item is null) ? workflowError.item.GetHashCode() : 0) + ((num << 6) + (num >> 2))));
                        return num;
                    }
                    return _tag;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality through IStructuralEquatable. Tags must match, and for
            /// WorkflowError the messages must match ordinally as well; any non-error argument
            /// gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    PlateQuickMeasurementError plateQuickMeasurementError = obj as PlateQuickMeasurementError;
                    if (plateQuickMeasurementError != null)
                    {
                        int num = _tag;
                        int num2 = plateQuickMeasurementError._tag;
                        if (num == num2)
                        {
                            if (Tag == 7)
                            {
                                WorkflowError workflowError = (WorkflowError)this;
                                WorkflowError workflowError2 = (WorkflowError)plateQuickMeasurementError;
                                // Ordinal, case-sensitive text match, with two nulls counting as
                                // equal.
                                return string.Equals(workflowError.item, workflowError2.item);
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Typed equality with the same rules as the comparer version: matching tags, plus
            /// ordinal message equality for WorkflowError.
            /// </summary>
            public bool Equals(PlateQuickMeasurementError obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        if (num == num2)
                        {
                            if (Tag == 7)
                            {
                                WorkflowError workflowError = (WorkflowError)this;
                                WorkflowError workflowError2 = (WorkflowError)obj;
                                return string.Equals(workflowError.item, workflowError2.item);
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Any argument that is not a PlateQuickMeasurementError, including null, gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                PlateQuickMeasurementError plateQuickMeasurementError = obj as PlateQuickMeasurementError;
                if (plateQuickMeasurementError != null)
                {
                    return Equals(plateQuickMeasurementError);
                }
                return false;
            }

            /// <summary>
            /// The one case with data. It carries the workflow message in item and fixes its tag at
            /// 7 through the base constructor.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(WorkflowErrorProxy))]
            public class WorkflowError : PlateQuickMeasurementError
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }

                /// <summary>
                /// Passing 7 to the base constructor is what makes Tag, IsWorkflowError and the
                /// payload comparisons recognise this subclass.
                /// </summary>
                [DebuggerNonUserCode]
                internal WorkflowError(string item)
                    : base(7)
                {
                    this.item = item;
                }
            }

            /// <summary>
            /// Debugger-only view that shows just the Item message, hiding the internal fields, as
            /// wired by the DebuggerTypeProxy attribute on WorkflowError.
            /// </summary>
            [SpecialName]
            internal class WorkflowErrorProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowError _obj;

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }

                [DebuggerNonUserCode]
                public WorkflowErrorProxy(WorkflowError obj)
                {
                    _obj = obj;
                }
            }
        }

        /// <summary>
        /// Progress of the calculation phase, in three cases: StartCalculations, StepDone carrying
        /// maxNoOfSteps, and CalculationsFinished. Unlike the other unions here, it stores no tag
        /// field. The case is found by testing the runtime subclass, so every member that needs the
        /// tag repeats the same type checks.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public abstract class CalculationProgressState : IEquatable<CalculationProgressState>, IStructuralEquatable, IComparable<CalculationProgressState>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The two payload-free cases are single shared instances of internal subclasses.
            /// Outside code can only reach them through the static properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CalculationProgressState _unique_StartCalculations = new _StartCalculations();

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CalculationProgressState _unique_CalculationsFinished = new _CalculationsFinished();

            /// <summary>
            /// Internal constructor on an abstract class, so only this assembly can add subclasses
            /// and the set of cases stays closed.
            /// </summary>
            [DebuggerNonUserCode]
            internal CalculationProgressState()
            {
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static CalculationProgressState StartCalculations
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_StartCalculations;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStartCalculations
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is _StartCalculations;
                }
            }

            /// <summary>
            /// Creates a StepDone carrying the given step count. Each call makes a new instance,
            /// and no range check is applied, so zero or negative counts are stored as given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static CalculationProgressState NewStepDone(int _maxNoOfSteps)
            {
                return new StepDone(_maxNoOfSteps);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStepDone
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is StepDone;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static CalculationProgressState CalculationsFinished
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_CalculationsFinished;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCalculationsFinished
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is _CalculationsFinished;
                }
            }

            /// <summary>
            /// Tests CalculationsFinished first (2), then StepDone (1), and falls back to 0 for
            /// StartCalculations. The same mapping is repeated inline in the comparison and
            /// equality methods.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int result;
                    if (this is _CalculationsFinished)
                    {
                        result = 2;
                    }
                    else if (this is StepDone)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    return result;
                }
            }

            [DebuggerNonUserCode]
            [SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CalculationProgressState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CalculationProgressState, string>, Unit, string, string, CalculationProgressState>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case number, then for two StepDone values by maxNoOfSteps. A null argument
            /// sorts below any instance.
            /// </summary>
            public int CompareTo(CalculationProgressState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        CalculationProgressState calculationProgressState = this;
                        // Inline tag computation identical to the Tag property, done separately
                        // for each side.
                        int num = ((calculationProgressState is _CalculationsFinished) ? 2 : ((calculationProgressState is StepDone) ? 1 : 0));
                        CalculationProgressState calculationProgressState2 = obj;
                        int num2 = ((calculationProgressState2 is _CalculationsFinished) ? 2 : ((calculationProgressState2 is StepDone) ? 1 : 0));
                        int num3 = num - num2;
                        if (num3 == 0)
                        {
                            if (this is StepDone)
                            {
                                StepDone stepDone = (StepDone)this;
                                StepDone stepDone2 = (StepDone)obj;
                                IComparer comp = LanguagePrimitives.GenericComparer;
                                int maxNoOfSteps = stepDone._maxNoOfSteps;
                                int maxNoOfSteps2 = stepDone2._maxNoOfSteps;
                                // Yields -1, 0 or 1 without subtracting, so extreme int values
                                // cannot overflow. For example, 3 against 5 gives 0 - 1 = -1, and
                                // 5 against 3 gives 1 - 0 = 1.
                                return ((maxNoOfSteps > maxNoOfSteps2) ? 1 : 0) - ((maxNoOfSteps < maxNoOfSteps2) ? 1 : 0);
                            }
                            return 0;
                        }
                        // Different cases order by tag difference. StartCalculations against
                        // CalculationsFinished gives 0 - 2 = -2.
                        return num3;
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((CalculationProgressState)obj);
            }

            /// <summary>
            /// Same ordering reached through IStructuralComparable. The argument is cast first, so
            /// another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                CalculationProgressState calculationProgressState = (CalculationProgressState)obj;
                if (this != null)
                {
                    if ((CalculationProgressState)obj != null)
                    {
                        CalculationProgressState calculationProgressState2 = this;
                        int num = ((calculationProgressState2 is _CalculationsFinished) ? 2 : ((calculationProgressState2 is StepDone) ? 1 : 0));
                        CalculationProgressState calculationProgressState3 = calculationProgressState;
                        int num2 = ((calculationProgressState3 is _CalculationsFinished) ? 2 : ((calculationProgressState3 is StepDone) ? 1 : 0));
                        int num3 = num - num2;
                        if (num3 == 0)
                        {
                            if (this is StepDone)
                            {
                                StepDone stepDone = (StepDone)this;
                                StepDone stepDone2 = (StepDone)calculationProgressState;
                                int maxNoOfSteps = stepDone._maxNoOfSteps;
                                int maxNoOfSteps2 = stepDone2._maxNoOfSteps;
                                return ((maxNoOfSteps > maxNoOfSteps2) ? 1 : 0) - ((maxNoOfSteps < maxNoOfSteps2) ? 1 : 0);
                            }
                            return 0;
                        }
                        return num3;
                    }
                    return 1;
                }
                if ((CalculationProgressState)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// StepDone mixes its count into a seed of 1. The payload-free cases hash to their tag,
            /// 0 or 2.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    StepDone stepDone;
                    if (this is StepDone)
                    {
                        stepDone = (StepDone)this;
                        num = 1;
                        // Worked example: for maxNoOfSteps 10, 1 << 6 is 64 and 1 >> 2 is 0. The
                        // hash is -1640531527 + 74 = -1640531453.
                        num = (-1640531527
                            + (stepDone._maxNoOfSteps + ((num << 6) + (num >> 2))));
                        return num;
                    }
                    CalculationProgressState calculationProgressState = this;
                    return (calculationProgressState is _CalculationsFinished) ? 2 : ((calculationProgressState is StepDone) ? 1 : 0);
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal when the cases match, and for StepDone when the step counts match too. A
            /// non-progress argument gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    CalculationProgressState calculationProgressState = obj as CalculationProgressState;
                    if (calculationProgressState != null)
                    {
                        CalculationProgressState calculationProgressState2 = this;
                        int num = ((calculationProgressState2 is _CalculationsFinished) ? 2 : ((calculationProgressState2 is StepDone) ? 1 : 0));
                        CalculationProgressState calculationProgressState3 = calculationProgressState;
                        int num2 = ((calculationProgressState3 is _CalculationsFinished) ? 2 : ((calculationProgressState3 is StepDone) ? 1 : 0));
                        int num3 = num - num2;
                        if (num3 == 0)
                        {
                            if (this is StepDone)
                            {
                                StepDone stepDone = (StepDone)this;
                                StepDone stepDone2 = (StepDone)calculationProgressState;
                                return stepDone._maxNoOfSteps == stepDone2._maxNoOfSteps;
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Typed equality with the same rules as the comparer version. A null argument gives
            /// false.
            /// </summary>
            public bool Equals(CalculationProgressState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        CalculationProgressState calculationProgressState = this;
                        int num = ((calculationProgressState is _CalculationsFinished) ? 2 : ((calculationProgressState is StepDone) ? 1 : 0));
                        CalculationProgressState calculationProgressState2 = obj;
                        int num2 = ((calculationProgressState2 is _CalculationsFinished) ? 2 : ((calculationProgressState2 is StepDone) ? 1 : 0));
                        int num3 = num - num2;
                        if (num3 == 0)
                        {
                            if (this is StepDone)
                            {
                                StepDone stepDone = (StepDone)this;
                                StepDone stepDone2 = (StepDone)obj;
                                return stepDone._maxNoOfSteps == stepDone2._maxNoOfSteps;
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Anything that is not a CalculationProgressState, null included, gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                CalculationProgressState calculationProgressState = obj as CalculationProgressState;
                if (calculationProgressState != null)
                {
                    return Equals(calculationProgressState);
                }
                return false;
            }

            /// <summary>
            /// Payload-free subclass for StartCalculations. Its type alone identifies the case, and
            /// only the shared instance is created.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(StartCalculationsProxy))]
            internal class _StartCalculations : CalculationProgressState
            {
                [DebuggerNonUserCode]
                internal _StartCalculations()
                {
                }
            }

            /// <summary>
            /// The public case with data. maxNoOfSteps is stored read-only, and the type test
            /// against StepDone is what gives it tag 1.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(StepDoneProxy))]
            public class StepDone : CalculationProgressState
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _maxNoOfSteps;

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public int maxNoOfSteps
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _maxNoOfSteps;
                    }
                }

                [DebuggerNonUserCode]
                internal StepDone(int _maxNoOfSteps)
                {
                    this._maxNoOfSteps = _maxNoOfSteps;
                }
            }

            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(CalculationsFinishedProxy))]
            internal class _CalculationsFinished : CalculationProgressState
            {
                [DebuggerNonUserCode]
                internal _CalculationsFinished()
                {
                }
            }

            /// <summary>
            /// Debugger proxies for the three cases. Only the StepDone proxy exposes a field; the
            /// others show nothing beyond the case.
            /// </summary>
            [SpecialName]
            internal class StartCalculationsProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal _StartCalculations _obj;

                [DebuggerNonUserCode]
                public StartCalculationsProxy(_StartCalculations obj)
                {
                    _obj = obj;
                }
            }

            [SpecialName]
            internal class StepDoneProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal StepDone _obj;

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public int maxNoOfSteps
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj._maxNoOfSteps;
                    }
                }

                [DebuggerNonUserCode]
                public StepDoneProxy(StepDone obj)
                {
                    _obj = obj;
                }
            }

            [SpecialName]
            internal class CalculationsFinishedProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal _CalculationsFinished _obj;

                [DebuggerNonUserCode]
                public CalculationsFinishedProxy(_CalculationsFinished obj)
                {
                    _obj = obj;
                }
            }
        }

        /// <summary>
        /// Messages reporting the course of a plate quick measurement. Five payload-free cases use
        /// tags 0, 1, 2, 3 and 5, GotMeasurement (tag 4) carries a Measurement, and Failure (tag 6)
        /// carries a PlateQuickMeasurementError. Ordering, equality and hashing switch on the tag
        /// and only look at the payload for tags 4 and 6.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class PlateQuickMeasurementMsg : IEquatable<PlateQuickMeasurementMsg>, IStructuralEquatable, IComparable<PlateQuickMeasurementMsg>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementMsg _unique_MovingToWell = new PlateQuickMeasurementMsg(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementMsg _unique_SettingInstrumentParameters = new PlateQuickMeasurementMsg(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementMsg _unique_CollectingDls = new PlateQuickMeasurementMsg(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementMsg _unique_DoneCollectingDls = new PlateQuickMeasurementMsg(3);

            /// <summary>
            /// Uses tag 5, not 4. Tag 4 belongs to GotMeasurement, so the payload-free singletons
            /// skip it and case numbers keep declaration order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PlateQuickMeasurementMsg _unique_FinishedPlateQuickMeasurement = new PlateQuickMeasurementMsg(5);

            [DebuggerNonUserCode]
            internal PlateQuickMeasurementMsg(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementMsg MovingToWell
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_MovingToWell;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMovingToWell
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementMsg SettingInstrumentParameters
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_SettingInstrumentParameters;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSettingInstrumentParameters
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementMsg CollectingDls
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_CollectingDls;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCollectingDls
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementMsg DoneCollectingDls
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get
                {
                    return _unique_DoneCollectingDls;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDoneCollectingDls
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            /// <summary>
            /// Wraps a Measurement in a new GotMeasurement instance on each call. The measurement
            /// is stored without checks.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static PlateQuickMeasurementMsg NewGotMeasurement(Measurement item)
            {
                return new GotMeasurement(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGotMeasurement
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static PlateQuickMeasurementMsg FinishedPlateQuickMeasurement
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get
                {
                    return _unique_FinishedPlateQuickMeasurement;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFinishedPlateQuickMeasurement
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            /// <summary>
            /// Wraps an error reason in a new Failure message. A shared error singleton such as
            /// DoorOpen can be wrapped many times.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            public static PlateQuickMeasurementMsg NewFailure(PlateQuickMeasurementError item)
            {
                return new Failure(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFailure
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }
            /// <summary>
            /// Stored case number from 0 to 6, read by every Is… property and by the comparison and
            /// hashing switches.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            [DebuggerNonUserCode]
            [SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementMsg, string>, Unit, string, string, PlateQuickMeasurementMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag, then by payload for equal tags. Measurements use F# generic
            /// comparison, and failures defer to the error ordering (error tag, then message). A
            /// null argument sorts below any instance.
            /// </summary>
            public int CompareTo(PlateQuickMeasurementMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        if (num == num2)
                        {
                            switch (Tag)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 5:
                                    return 0;
                                case 4:
                                    {
                                        GotMeasurement gotMeasurement = (GotMeasurement)this;
                                        GotMeasurement gotMeasurement2 = (GotMeasurement)obj;
                                        IComparer comp = LanguagePrimitives.GenericComparer;
                                        Measurement measurement = gotMeasurement.item;
                                        Measurement measurement2 = gotMeasurement2.item;
                                        // F# generic comparison with the generic comparer, so
                                        // Measurement must support structural comparison for this
                                        // to succeed.
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, measurement, measurement2);
                                    }
                                case 6:
                                    {
                                        Failure failure = (Failure)this;
                                        Failure failure2 = (Failure)obj;
                                        IComparer comp = LanguagePrimitives.GenericComparer;
                                        PlateQuickMeasurementError plateQuickMeasurementError = failure.item;
                                        PlateQuickMeasurementError plateQuickMeasurementError2 = failure2.item;
                                        // Delegates to the error's comparer overload. Two
                                        // Failure(DoorOpen) messages compare as 0, while
                                        // Failure(Cancelled) against Failure(DoorOpen) gives -2.
                                        return plateQuickMeasurementError.CompareTo(plateQuickMeasurementError2, comp);
                                    }
                            }
                            return 0;
                        }
                        // For example, MovingToWell (0) against FinishedPlateQuickMeasurement (5)
                        // gives -5.
                        return num - num2;
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((PlateQuickMeasurementMsg)obj);
            }

            /// <summary>
            /// Same ordering through IStructuralComparable, passing the supplied comparer on to the
            /// measurement and error comparisons.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                PlateQuickMeasurementMsg plateQuickMeasurementMsg = (PlateQuickMeasurementMsg)obj;
                if (this != null)
                {
                    if ((PlateQuickMeasurementMsg)obj != null)
                    {
                        int num = _tag;
                        int num2 = plateQuickMeasurementMsg._tag;
                        if (num == num2)
                        {
                            switch (Tag)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 5:
                                    return 0;
                                case 4:
                                    {
                                        GotMeasurement gotMeasurement = (GotMeasurement)this;
                                        GotMeasurement gotMeasurement2 = (GotMeasurement)plateQuickMeasurementMsg;
                                        Measurement measurement = gotMeasurement.item;
                                        Measurement measurement2 = gotMeasurement2.item;
                                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, measurement, measurement2);
                                    }
                                case 6:
                                    {
                                        Failure failure = (Failure)this;
                                        Failure failure2 = (Failure)plateQuickMeasurementMsg;
                                        PlateQuickMeasurementError plateQuickMeasurementError = failure.item;
                                        PlateQuickMeasurementError plateQuickMeasurementError2 = failure2.item;
                                        return plateQuickMeasurementError.CompareTo(plateQuickMeasurementError2, comp);
                                    }
                            }
                            return 0;
                        }
                        return num - num2;
                    }
                    return 1;
                }
                if ((PlateQuickMeasurementMsg)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Payload-free cases hash to their tag. GotMeasurement and Failure seed with their tag
            /// and mix in the payload hash, using the same step as the other types.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    switch (Tag)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 5:
                            return _tag;
                        case 4:
                            {
                                GotMeasurement gotMeasurement = (GotMeasurement)this;
                                num = 4;
                                // Worked example: the seed 4 gives 4 << 6 = 256 and 4 >> 2 = 1.
                                // The hash is -1640531527 + measurementHash + 257.
                                num = (-1640531527
                                    + (gotMeasurement.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                                return num;
                            }
                        case 6:
                            {
                                Failure failure = (Failure)this;
                                num = 6;
                                // The seed 6 gives 6 << 6 = 384 and 6 >> 2 = 1. The hash is
                                // -1640531527 + errorHash + 385, and the error hash is its tag
                                // unless it is a WorkflowError.
                                num = (-1640531527
                                    + (failure.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                                return num;
                            }
                    }
                    return _tag;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality: tags must match, and for tags 4 and 6 the payloads must be
            /// equal under the same comparer. Any non-message argument gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    PlateQuickMeasurementMsg plateQuickMeasurementMsg = obj as PlateQuickMeasurementMsg;
                    if (plateQuickMeasurementMsg != null)
                    {
                        int num = _tag;
                        int num2 = plateQuickMeasurementMsg._tag;
                        if (num == num2)
                        {
                            switch (Tag)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 5:
                                    return true;
                                case 4:
                                    {
                                        GotMeasurement gotMeasurement = (GotMeasurement)this;
                                        GotMeasurement gotMeasurement2 = (GotMeasurement)plateQuickMeasurementMsg;
                                        Measurement measurement = gotMeasurement.item;
                                        Measurement measurement2 = gotMeasurement2.item;
                                        // Calls Equals on the stored measurement, so it must be
                                        // non-null.
                                        return measurement.Equals(measurement2, comp);
                                    }
                                case 6:
                                    {
                                        Failure failure = (Failure)this;
                                        Failure failure2 = (Failure)plateQuickMeasurementMsg;
                                        PlateQuickMeasurementError plateQuickMeasurementError = failure.item;
                                        PlateQuickMeasurementError plateQuickMeasurementError2 = failure2.item;
                                        return plateQuickMeasurementError.Equals(plateQuickMeasurementError2, comp);
                                    }
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Typed equality that compares payloads with their own comparer-free Equals. A null
            /// argument gives false.
            /// </summary>
            public bool Equals(PlateQuickMeasurementMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        if (num == num2)
                        {
                            switch (Tag)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                case 5:
                                    return true;
                                case 4:
                                    {
                                        GotMeasurement gotMeasurement = (GotMeasurement)this;
                                        GotMeasurement gotMeasurement2 = (GotMeasurement)obj;
                                        return gotMeasurement.item.Equals(gotMeasurement2.item);
                                    }
                                case 6:
                                    {
                                        Failure failure = (Failure)this;
                                        Failure failure2 = (Failure)obj;
                                        return failure.item.Equals(failure2.item);
                                    }
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Anything that is not a PlateQuickMeasurementMsg, null included, gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                PlateQuickMeasurementMsg plateQuickMeasurementMsg = obj as PlateQuickMeasurementMsg;
                if (plateQuickMeasurementMsg != null)
                {
                    return Equals(plateQuickMeasurementMsg);
                }
                return false;
            }

            /// <summary>
            /// Message carrying one collected Measurement, fixed at tag 4 by the base constructor.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(GotMeasurementProxy))]
            public class GotMeasurement : PlateQuickMeasurementMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly Measurement item;

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public Measurement Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }

                [DebuggerNonUserCode]
                internal GotMeasurement(Measurement item)
                    : base(4)
                {
                    this.item = item;
                }
            }
            /// <summary>
            /// Message carrying a failure reason, fixed at tag 6. Its ordering and hash come from
            /// the wrapped error.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(FailureProxy))]
            public class Failure : PlateQuickMeasurementMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly PlateQuickMeasurementError item;

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public PlateQuickMeasurementError Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }

                [DebuggerNonUserCode]
                internal Failure(PlateQuickMeasurementError item)
                    : base(6)
                {
                    this.item = item;
                }
            }

            /// <summary>
            /// Debugger proxies that show only the Item payload of GotMeasurement and Failure.
            /// </summary>
            [SpecialName]
            internal class GotMeasurementProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal GotMeasurement _obj;

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public Measurement Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }

                [DebuggerNonUserCode]
                public GotMeasurementProxy(GotMeasurement obj)
                {
                    _obj = obj;
                }
            }

            [SpecialName]
            internal class FailureProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Failure _obj;

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public PlateQuickMeasurementError Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }

                [DebuggerNonUserCode]
                public FailureProxy(Failure obj)
                {
                    _obj = obj;
                }
            }
        }

        /// <summary>
        /// Result of a completed collection, pairing the parameters used with the measurement data
        /// and collection info. It is immutable and compared field by field.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class PlateQuickMeasurementCollectionResult : IEquatable<PlateQuickMeasurementCollectionResult>, IStructuralEquatable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PlateQuickMeasurementParameters _parameters;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MeasurementData _data;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CollectionInfo _collectionInfo;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public PlateQuickMeasurementParameters parameters => _parameters;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public MeasurementData data => _data;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public CollectionInfo collectionInfo => _collectionInfo;

            /// <summary>
            /// Stores the three values as given without checks. Hashing and equality later call
            /// methods on each, so all three must be non-null.
            /// </summary>
            public PlateQuickMeasurementCollectionResult(PlateQuickMeasurementParameters parameters, MeasurementData data, CollectionInfo collectionInfo)
            {
                _parameters = parameters;
                _data = data;
                _collectionInfo = collectionInfo;
            }
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasurementCollectionResult, string>, Unit, string, string, PlateQuickMeasurementCollectionResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Folds the field hashes in the order collectionInfo, data, parameters, the reverse of
            /// declaration. The parameters contribute their own ten-field fold.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = (-1640531527
                        + (_collectionInfo.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                    num = (-1640531527
                        + (_data.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                    num = (-1640531527
                        + (_parameters.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares parameters, then data, then collection info, all with the given comparer,
            /// and stops at the first mismatch. Any other argument type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    PlateQuickMeasurementCollectionResult plateQuickMeasurementCollectionResult = obj as PlateQuickMeasurementCollectionResult;
                    if (plateQuickMeasurementCollectionResult != null)
                    {
                        PlateQuickMeasurementParameters plateQuickMeasurementParameters = _parameters;
                        PlateQuickMeasurementParameters plateQuickMeasurementParameters2 = plateQuickMeasurementCollectionResult._parameters;
                        if (plateQuickMeasurementParameters.Equals(plateQuickMeasurementParameters2, comp))
                        {
                            MeasurementData measurementData = _data;
                            MeasurementData measurementData2 = plateQuickMeasurementCollectionResult._data;
                            if (measurementData.Equals(measurementData2, comp))
                            {
                                CollectionInfo collectionInfo = _collectionInfo;
                                CollectionInfo collectionInfo2 = plateQuickMeasurementCollectionResult._collectionInfo;
                                return collectionInfo.Equals(collectionInfo2, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Typed equality in the same field order, using each field's comparer-free Equals. A
            /// null argument gives false.
            /// </summary>
            public bool Equals(PlateQuickMeasurementCollectionResult obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_parameters.Equals(obj._parameters))
                        {
                            if (_data.Equals(obj._data))
                            {
                                return _collectionInfo.Equals(obj._collectionInfo);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj is null;
            }

            /// <summary>
            /// Anything that is not a collection result, including null, gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                PlateQuickMeasurementCollectionResult plateQuickMeasurementCollectionResult = obj as PlateQuickMeasurementCollectionResult;
                if (plateQuickMeasurementCollectionResult != null)
                {
                    return Equals(plateQuickMeasurementCollectionResult);
                }
                return false;
            }
        }
    }
}
