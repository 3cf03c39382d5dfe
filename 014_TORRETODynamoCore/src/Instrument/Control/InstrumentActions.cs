/*
 * Defines equality, ordering and hashing for F# union values and an actions value used by the
 * instrument-control code. The ELS field-mode comparers first rank values by case, with every
 * non-voltage mode before ConstantVoltage, and then compare the amplitude stored in that case. The
 * actions hash folds the hash of each subsystem slot into one running integer in a fixed order, so
 * two values with equal slots always hash alike. CommandSent and SlsMeasurement keep their
 * fieldless cases as shared static instances and compare, equate and hash them only through an
 * integer tag, with null ranking below any instance. MeasurementType follows the same tag scheme,
 * except that its Sls case is built fresh around an SlsMeasurement.
 */
namespace TORRETO.DynamoCore.Instrument.Control
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Collections;
    using System.Diagnostics;
    
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class InstrumentActions
    {
        /// <summary>
        /// Orders two ELS field modes. A null obj ranks below any value, a difference in case is
        /// settled by case rank, and matching cases are settled by their stored amplitude. The
        /// default generic comparer is consulted only when the plain double comparisons cannot
        /// decide.
        /// </summary>
        internal static int CompareElsFieldModes(InstrumentActions.ElsFieldMode @this, InstrumentActions.ElsFieldMode obj, Unit unitVar)
        {
            // A null obj skips everything below and the method returns 1, placing null before
            // every mode.
            if (!(obj is null))
            {
                // Each side gets rank 1 if it is ConstantVoltage and 0 otherwise; these ranks
                // alone decide comparisons between different cases.
                int num = (@this is InstrumentActions.ElsFieldMode.ConstantVoltage) ? 1 : 0;
                int num2 = (obj is InstrumentActions.ElsFieldMode.ConstantVoltage) ? 1 : 0;
                // Example: @this ConstantCurrent (rank 0) against obj ConstantVoltage (rank 1)
                // skips this block and returns 0 - 1 = -1, so constant current sorts first; the
                // reverse pairing returns 1.
                if (num == num2)
                {
                    IComparer genericComparer;
                    // Equal ranks mean both values share a case, so casting obj to the case of
                    // @this succeeds. Every value that is not ConstantCurrent goes to the voltage
                    // branch.
                    if (@this is InstrumentActions.ElsFieldMode.ConstantCurrent)
                    {
                        InstrumentActions.ElsFieldMode.ConstantCurrent constantCurrent = (InstrumentActions.ElsFieldMode.ConstantCurrent)@this;
                        InstrumentActions.ElsFieldMode.ConstantCurrent constantCurrent2 = (InstrumentActions.ElsFieldMode.ConstantCurrent)obj;
                        genericComparer = LanguagePrimitives.GenericComparer;
                        var currentAmplitude = constantCurrent._currentAmplitude;
                        var currentAmplitude2 = constantCurrent2._currentAmplitude;
                        // For ordinary numbers one of the three tests holds, e.g. 0.5 against 1.5
                        // returns -1 and 2.0 against 2.0 returns 0. Only when an amplitude is NaN
                        // do all three fail, and then the generic comparison with the chosen
                        // comparer gives the result.
                        if (currentAmplitude < currentAmplitude2)
                            return -1;
                        else if (currentAmplitude > currentAmplitude2)
                            return 1;
                        else if (currentAmplitude == currentAmplitude2)
                            return 0;
                        else
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, currentAmplitude, currentAmplitude2);
                    }
                    else
                    {
                        // Reached only when both ranks are 1, so both casts to ConstantVoltage
                        // succeed.
                        InstrumentActions.ElsFieldMode.ConstantVoltage constantVoltage = (InstrumentActions.ElsFieldMode.ConstantVoltage)@this;
                        InstrumentActions.ElsFieldMode.ConstantVoltage constantVoltage2 = (InstrumentActions.ElsFieldMode.ConstantVoltage)obj;
                        genericComparer = LanguagePrimitives.GenericComparer;
                        var voltageAmplitude = constantVoltage._voltageAmplitude;
                        var voltageAmplitude2 = constantVoltage2._voltageAmplitude;
                        // Same three-way test as the current branch, applied to the voltage
                        // amplitudes; a NaN again falls through to the generic comparison.
                        if (voltageAmplitude < voltageAmplitude2)
                            return -1;
                        else if (voltageAmplitude > voltageAmplitude2)
                            return 1;
                        else if (voltageAmplitude == voltageAmplitude2)
                            return 0;
                        else
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, voltageAmplitude, voltageAmplitude2);
                    }
                }
                else
                    return num - num2;
            }
            else
                return 1;
        }

        /// <summary>
        /// Gives the same ordering as CompareElsFieldModes, but its NaN fallback uses the caller's
        /// comparer. The null test reads obj, while case and amplitude are read from objTemp, so
        /// callers pass the same value in both, with objTemp being obj already typed as
        /// ElsFieldMode.
        /// </summary>
        internal static int CompareElsFieldModesWithComparer(IComparer comp, InstrumentActions.ElsFieldMode @this, object obj, InstrumentActions.ElsFieldMode objTemp, Unit unitVar)
        {
            // Casting obj throws InvalidCastException if it holds a non-null value of some other
            // type; a null obj returns 1, so null ranks before any mode.
            if ((InstrumentActions.ElsFieldMode)obj is not null)
            {
                int num = (@this is InstrumentActions.ElsFieldMode.ConstantVoltage) ? 1 : 0;
                // The rank of the other side comes from objTemp, not obj; both must therefore
                // refer to the same mode.
                int num2 = (objTemp is InstrumentActions.ElsFieldMode.ConstantVoltage) ? 1 : 0;
                if (num == num2)
                {
                    if (@this is InstrumentActions.ElsFieldMode.ConstantCurrent)
                    {
                        InstrumentActions.ElsFieldMode.ConstantCurrent constantCurrent = (InstrumentActions.ElsFieldMode.ConstantCurrent)@this;
                        InstrumentActions.ElsFieldMode.ConstantCurrent constantCurrent2 = (InstrumentActions.ElsFieldMode.ConstantCurrent)objTemp;
                        var currentAmplitude = constantCurrent._currentAmplitude;
                        var currentAmplitude2 = constantCurrent2._currentAmplitude;
                        // Here the comp argument, not the default generic comparer, decides the
                        // result when an amplitude is NaN.
                        if (currentAmplitude < currentAmplitude2)
                            return -1;
                        else if (currentAmplitude > currentAmplitude2)
                            return 1;
                        else if (currentAmplitude == currentAmplitude2)
                            return 0;
                        else
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, currentAmplitude, currentAmplitude2);
                    }
                    else
                    {
                        // Both values are ConstantVoltage here, since their ranks matched and
                        // @this is not ConstantCurrent.
                        InstrumentActions.ElsFieldMode.ConstantVoltage constantVoltage = (InstrumentActions.ElsFieldMode.ConstantVoltage)@this;
                        InstrumentActions.ElsFieldMode.ConstantVoltage constantVoltage2 = (InstrumentActions.ElsFieldMode.ConstantVoltage)objTemp;
                        var voltageAmplitude = constantVoltage._voltageAmplitude;
                        var voltageAmplitude2 = constantVoltage2._voltageAmplitude;
                        if (voltageAmplitude < voltageAmplitude2)
                            return -1;
                        else if (voltageAmplitude > voltageAmplitude2)
                            return 1;
                        else if (voltageAmplitude == voltageAmplitude2)
                            return 0;
                        else
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, voltageAmplitude, voltageAmplitude2);
                    }
                }
                else
                    return num - num2;
            }
            else
                return 1;
        }

        /// <summary>
        /// Combines the hashes of every action slot into one integer. Each step adds the slot's
        /// hash to the running value shifted left by 6 and right by 2, then adds a fixed constant,
        /// so the result depends on the order of the slots as well as on their contents.
        /// </summary>
        internal static int HashActions(IEqualityComparer comp, InstrumentActions.Actions @this, Unit unitVar)
        {
            // The sums can exceed the int range; in C#'s default unchecked context they wrap
            // instead of throwing.
            int num = 0;
            // First step, with num at 0: both shifts contribute nothing, so num becomes the
            // constant plus the hash of n2. Every slot from here through laser is an option and is
            // hashed through comp, absent slots included.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IN2Actions>>(comp, @this.n2) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.ICameraActions>>(comp, @this.camera) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IMotorDoorActions>>(comp, @this.motorDoor) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IStageSystemActions>>(comp, @this.stageSystem) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IPressurizationSystemActions>>(comp, @this.pressurizationSystem) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IElsActions>>(comp, @this.els) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IDlsAngleActions>>(comp, @this.dlsAngle) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IHplcConnectActions>>(comp, @this.hplcConnect) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IObserverHplcActions>>(comp, @this.observerHplc) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IObserverProgressDisplayActions>>(comp, @this.observerProgressDisplay) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IAutoInjectCounterActions>>(comp, @this.autoInjectCounter) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IBackPanelOutputActions>>(comp, @this.backPanelOutputs) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.ICometActions>>(comp, @this.comet) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IIdleModeActions>>(comp, @this.idleMode) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IVaporActions>>(comp, @this.vapor) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IAlarmOutActions>>(comp, @this.alarmOut) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IOpticalFiberActions>>(comp, @this.opticalFiber) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.ICorrelatorActions>>(comp, @this.correlator) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.ITemperatureActions>>(comp, @this.temperature) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.IAttenuationActions>>(comp, @this.attenuation) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<InstrumentActions.ILaserActions>>(comp, @this.laser) + (num << 6) + (num >> 2));
            // lockout and daemons are plain interface values rather than options, so they are
            // hashed directly. Reordering or inserting any of these lines changes every hash
            // produced.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<InstrumentActions.ILockoutActions>(comp, @this.lockout) + (num << 6) + (num >> 2));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<InstrumentActions.IDaemonActions>(comp, @this.daemons) + (num << 6) + (num >> 2));
            return num;
        }
        /// <summary>
        /// Single-case union with no fields: every value is the same command marker, so comparison,
        /// equality and hashing depend only on whether each side is null.
        /// </summary>
        [Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class CommandSent : IEquatable<CommandSent>, global::System.Collections.IStructuralEquatable, IComparable<CommandSent>, IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The one shared instance handed out by AutoAttenuationConfigChange; callers receive
            /// this object and not a new one.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CommandSent _unique_AutoAttenuationConfigChange = new CommandSent();
            /// <summary>
            /// DynamicDependency keeps this type's fields, properties and nested types from being
            /// removed by trimming, so reflection over the type, such as the %A formatting, can
            /// still reach them.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CommandSent))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CommandSent()
            {
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static CommandSent AutoAttenuationConfigChange
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_AutoAttenuationConfigChange;
                }
            }
            /// <summary>
            /// Always 0, the index of the only case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public int Tag
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }
            /// <summary>
            /// Text that the DebuggerDisplay attribute shows for a value, produced with the %+0.8A
            /// structured format.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommandSent, string>>(new PrintfFormat<FSharpFunc<CommandSent, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Formats the value with F#'s %+A structured printer.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CommandSent, string>>((PrintfFormat<FSharpFunc<CommandSent, string>, Unit, string, string, CommandSent>)new PrintfFormat<FSharpFunc<CommandSent, string>, Unit, string, string, CommandSent>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Two non-null values always compare equal, since there is no field to separate them;
            /// a null argument returns 1, so null sorts first.
            /// </summary>
            public int CompareTo(CommandSent obj)
            {
                if (this is not null)
                {
                    if (obj is not null)
                    {
                        return 0;
                    }
                    return 1;
                }
                if (obj is not null)
                {
                    return -1;
                }
                return 0;
            }
            /// <summary>
            /// A non-null argument of another type throws InvalidCastException from the cast; a
            /// null argument passes through and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((CommandSent)obj);
            }
            /// <summary>
            /// Gives the same results as CompareTo(CommandSent); with no fields, only the null
            /// state of each side matters.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                CommandSent commandSent = (CommandSent)obj;
                if (this is not null)
                {
                    if ((CommandSent)obj is not null)
                    {
                        return 0;
                    }
                    return 1;
                }
                if ((CommandSent)obj is not null)
                {
                    return -1;
                }
                return 0;
            }
            /// <summary>
            /// Returns 0 for every value, which agrees with Equals treating any two non-null values
            /// as equal.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is not null)
                    return 0;
                else
                    return 0;
            }
            /// <summary>
            /// Delegates to the structural hash with F#'s generic equality comparer, so both hash
            /// overloads give the same value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// True for any non-null argument, false for null.
            /// </summary>
            public bool Equals(CommandSent obj, IEqualityComparer comp)
            {
                if (this is not null)
                    return obj is not null;
                else
                    return !(obj is not null);
            }
            /// <summary>
            /// The as cast turns null or a value of another type into null, and those inputs return
            /// false without reaching the typed Equals.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                CommandSent commandSent = this;
                CommandSent commandSent2 = obj as CommandSent;
                if (commandSent2 is not null)
                {
                    return commandSent.Equals(commandSent2, comp);
                }
                return false;
            }
            /// <summary>
            /// Same rule as the structural Equals: any non-null CommandSent is equal to this one.
            /// </summary>
            public bool Equals(CommandSent obj)
            {
                if (this is not null)
                    return obj is not null;
                else
                    return !(obj is not null);
            }
            /// <summary>
            /// Non-CommandSent and null arguments return false through the as cast.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                CommandSent commandSent = obj as CommandSent;
                if (commandSent is not null)
                {
                    return Equals(commandSent);
                }
                return false;
            }
        }
        /// <summary>
        /// Two-case fieldless union: MolarMass has tag 0 and ParticleConcentration tag 1, and every
        /// comparison, equality test and hash goes through that tag.
        /// </summary>
        [Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class SlsMeasurement : IEquatable<SlsMeasurement>, global::System.Collections.IStructuralEquatable, IComparable<SlsMeasurement>, IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Case index fixed at construction; it is the only state, and it is what CompareTo,
            /// Equals and GetHashCode read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Shared instances, one per case, so MolarMass and ParticleConcentration always return
            /// the same objects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SlsMeasurement _unique_MolarMass = new SlsMeasurement(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SlsMeasurement _unique_ParticleConcentration = new SlsMeasurement(1);
            /// <summary>
            /// Internal constructor: code outside the assembly can obtain only the two shared
            /// instances.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlsMeasurement))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SlsMeasurement(int _tag)
            {
                this._tag = _tag;
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static SlsMeasurement MolarMass
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_MolarMass;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool IsMolarMass
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Reads Tag, which returns _tag, so this is true only for the tag-0 instance.
                    return Tag == 0;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static SlsMeasurement ParticleConcentration
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_ParticleConcentration;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool IsParticleConcentration
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public int Tag
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }
            [global::System.Runtime.CompilerServices.SpecialName]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsMeasurement, string>>(new PrintfFormat<FSharpFunc<SlsMeasurement, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsMeasurement, string>>((PrintfFormat<FSharpFunc<SlsMeasurement, string>, Unit, string, string, SlsMeasurement>)new PrintfFormat<FSharpFunc<SlsMeasurement, string>, Unit, string, string, SlsMeasurement>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders by tag difference: MolarMass against ParticleConcentration gives 0 - 1 = -1,
            /// the reverse gives 1, and a null argument gives 1.
            /// </summary>
            public int CompareTo(SlsMeasurement obj)
            {
                if (this is not null)
                {
                    if (obj is not null)
                    {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        if (tag == tag2)
                        {
                            return 0;
                        }
                        // With tags limited to 0 and 1, the difference stays between -1 and 1, so
                        // the subtraction cannot overflow.
                        return tag - tag2;
                    }
                    return 1;
                }
                if (obj is not null)
                {
                    return -1;
                }
                return 0;
            }
            /// <summary>
            /// A non-null argument of another type throws InvalidCastException; null reaches the
            /// typed CompareTo and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((SlsMeasurement)obj);
            }
            /// <summary>
            /// Casts obj before any null test, so a value of another type throws immediately. The
            /// comparer plays no part because tags are plain integers.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                SlsMeasurement slsMeasurement = (SlsMeasurement)obj;
                if (this is not null)
                {
                    if ((SlsMeasurement)obj is not null)
                    {
                        int tag = _tag;
                        int tag2 = slsMeasurement._tag;
                        if (tag == tag2)
                        {
                            return 0;
                        }
                        return tag - tag2;
                    }
                    return 1;
                }
                if ((SlsMeasurement)obj is not null)
                {
                    return -1;
                }
                return 0;
            }
            /// <summary>
            /// The hash is the tag itself, 0 for MolarMass and 1 for ParticleConcentration, which
            /// matches the tag-based Equals.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is not null)
                    return _tag;
                else
                    return 0;
            }
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Equal exactly when both tags match; a null argument is unequal to any instance.
            /// </summary>
            public bool Equals(SlsMeasurement obj, IEqualityComparer comp)
            {
                if (this is not null)
                    if (obj is not null)
                    {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        return tag == tag2;
                    }
                    else
                        return false;
                else
                    return !(obj is not null);
            }
            /// <summary>
            /// A null or non-SlsMeasurement argument gives false through the as cast before the tag
            /// test runs.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                SlsMeasurement slsMeasurement = this;
                SlsMeasurement slsMeasurement2 = obj as SlsMeasurement;
                if (slsMeasurement2 is not null)
                {
                    return slsMeasurement.Equals(slsMeasurement2, comp);
                }
                return false;
            }
            /// <summary>
            /// Same tag test as the structural overload, e.g.
            /// MolarMass.Equals(ParticleConcentration) compares 0 with 1 and returns false.
            /// </summary>
            public bool Equals(SlsMeasurement obj)
            {
                if (this is not null)
                    if (obj is not null)
                    {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        return tag == tag2;
                    }
                    else
                        return false;
                else
                    return !(obj is not null);
            }
            /// <summary>
            /// Falls back to the typed Equals only when obj is an SlsMeasurement; anything else is
            /// unequal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                SlsMeasurement slsMeasurement = obj as SlsMeasurement;
                if (slsMeasurement is not null)
                {
                    return Equals(slsMeasurement);
                }
                return false;
            }
        }
        [Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public partial class MeasurementType: IEquatable<MeasurementType>, global::System.Collections.IStructuralEquatable, IComparable<MeasurementType>, IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Case index. Dls uses 0, Els 2 and Calibration 3, and NewSls is marked as union case
            /// 1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Dls, Els and Calibration carry no data and are stored as shared instances, so each
            /// property returns the same object every time.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MeasurementType _unique_Dls = new MeasurementType(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MeasurementType _unique_Els = new MeasurementType(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly MeasurementType _unique_Calibration = new MeasurementType(3);
            [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MeasurementType))]
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal MeasurementType(int _tag)
            {
                // The tag is the only state set here; IsDls and Tag-based checks read it.
                this._tag = _tag;
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public static MeasurementType Dls
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Dls;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool IsDls
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Tag comparison, so IsDls is true only for the value whose tag is 0.
                    return Tag == 0;
                }
            }
            /// <summary>
            /// Wraps the given SlsMeasurement in a new MeasurementType.Sls on each call, unlike the
            /// fieldless cases, which reuse shared instances.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static MeasurementType NewSls(SlsMeasurement item)
            {
                return new MeasurementType.Sls(item);
            }
        }
    }
    }
