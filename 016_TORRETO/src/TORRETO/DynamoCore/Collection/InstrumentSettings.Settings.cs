/*
 * Instrument settings are modelled as an F# union: an abstract Settings base holds an integer tag,
 * and each kind of setting is a nested subclass whose constructor passes its own fixed tag to the
 * base. NewX factories build cases, and IsX properties test the tag without casting. Ordering
 * compares tags first and hands same-tag pairs to CompareSettings, and hashing switches on the tag
 * and mixes it into the payload's hash. Equals(object) narrows to Settings and defers to the typed
 * Equals. ToString and the debugger display both render the value as text, through Printing.show
 * and a %A format.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Instrument.Control;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class InstrumentSettings
    {
        public abstract partial class Settings : IEquatable<Settings>, IStructuralEquatable, IComparable<Settings>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case 18 in declaration order, and its constructor's tag must match this number.
            /// Compare and hash both rely on that tag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
            public static Settings NewEnableN2Purge(bool item)
            {
                // Returns a fresh case object on each call, wrapping the flag. The only thing that
                // ties it to IsEnableN2Purge, CompareTo and the hash branch for 18 is the tag its
                // class passes to the base.
                return new EnableN2Purge(item);
            }
            
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsEnableN2Purge
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads only the tag, so the test never casts and cannot throw for any
                    // non-null Settings.
                    return Tag == 18;
                }
            }
            
            /// <summary>
            /// Wraps another setting, and the wrapped value takes part in equality, hashing and
            /// ordering. As a result, SetOnly(x) never equals x itself.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
            public static Settings NewSetOnly(Settings item)
            {
                // Any Settings can be wrapped, including another SetOnly, so wrappers can nest.
                // Two SetOnly values share tag 19, so CompareTo always sends them on to the
                // payload comparison rather than deciding by tag.
                return new SetOnly(item);
            }
            
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSetOnly
            {
                [DebuggerNonUserCode]
                get
                {
                    // Like the other IsX tests, this is a plain tag check, here against 19.
                    return Tag == 19;
                }
            }
            
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    // This is the number each case class passes in its base(...) call, from
                    // base(0) for AutoAttenuationEnabled up to base(12) for DlsAngleState among
                    // the classes declared below. Every IsX test, the GetHashCode switch and
                    // CompareTo read it.
                    return _tag;
                }
            }
            
            /// <summary>
            /// Each case class names this method in its DebuggerDisplay attribute as
            /// "{__DebugDisplay(),nq}", where nq drops the quotes the debugger would otherwise put
            /// around the returned string.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Debugger text uses the structured %A layout with depth and width limits, which
                // keeps large nested values such as SetOnly chains readable in watch windows.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Settings, string>>(new PrintfFormat<FSharpFunc<Settings, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            public override string ToString()
            {
                // Prints the case name with its payload, for example LaserPower 12.5. The
                // data-collection log relies on this text to tell changes apart.
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }
            
            /// <summary>
            /// Orders by case tag first, so any two different kinds of setting rank by declaration
            /// order, e.g. a LaserPower (tag 3) sorts before a DlsAngleState (tag 12). Only
            /// same-tag values reach the payload comparison. A null sorts before any non-null, and
            /// two nulls compare equal.
            /// </summary>
            public int CompareTo(Settings obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Both tags are read straight from the field, so the same-case check needs
                        // no cast and works for any pair of cases.
                        int tag = _tag;
                        int tag2 = obj._tag;
                        if (tag == tag2)
                        {
                            // Both values share a tag here, so the helper can assume one case type
                            // on both sides and compare their payloads directly.
                            return InstrumentSettings.CompareSettings(this, obj, null);
                        }
                        // The tag difference stays small because tags run from 0 to 19 here, so
                        // the subtraction cannot overflow. Callers should test only the sign, not
                        // the size; LaserEnabled against TemperatureTarget gives 2 - 5 = -3.
                        return tag - tag2;
                    }
                    else
                    {
                        // A non-null value ranks after a null one. This mirrors the -1 returned
                        // when only the left side is null, keeping the order antisymmetric.
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        // Only the argument is non-null here, so this value ranks first.
                        return -1;
                    }
                    // Both sides are null, and two nulls compare equal.
                    return 0;
                }
            }
            
            public int CompareTo(object obj)
            {
                // A non-Settings argument throws InvalidCastException at this cast instead of
                // returning a result. A null argument passes the cast and is ordered by the null
                // branch above.
                return CompareTo((Settings)obj);
            }
            
            /// <summary>
            /// Each case mixes its tag into the payload hash as -1640531527 + (payloadHash + (tag
            /// &lt;&lt; 6) + (tag &gt;&gt; 2)). Two cases holding the same payload therefore hash
            /// apart. For example, true as OpticalFiberExternal gives -1640531527 + (1 + 576 + 2) =
            /// -1640530948. The same true as AlarmOutPolarity gives -1640531527 + (1 + 640 + 2) =
            /// -1640530884. Any new case needs its own branch using its own tag number.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num;
                    // Each branch casts this to the class that its tag belongs to, then adds the
                    // payload hash to the tag mix (tag << 6) + (tag >> 2) and the constant
                    // -1640531527. The casts hold only while every class passes the tag its branch
                    // expects.
                    switch (Tag)
                    {
                        case 1:
                        {
                            AttenuationLevel attenuationLevel = (AttenuationLevel)this;
                            // Tag 1 adds 1 << 6 = 64 and 1 >> 2 = 0, so an attenuation level
                            // hashes as -1640531527 + (hash of the double + 64).
                            num = 1;
                            // Doubles go through the comparer, so this hash stays consistent with
                            // whatever equality the comparer applies to the payload.
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, attenuationLevel.item) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 2:
                        {
                            LaserEnabled laserEnabled = (LaserEnabled)this;
                            num = 2;
                            // A bool contributes 1 or 0 directly. For tag 2 with true: 1 + (2 <<
                            // 6) + (2 >> 2) = 1 + 128 + 0 = 129, then -1640531527 + 129 =
                            // -1640531398.
                            num = -1640531527 + ((laserEnabled._enabled ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 3:
                        {
                            LaserPower laserPower = (LaserPower)this;
                            num = 3;
                            // Tag 3 adds 3 << 6 = 192 and 3 >> 2 = 0 to the comparer's hash of the
                            // laser power.
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, laserPower.item) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 4:
                        {
                            LaserDither laserDither = (LaserDither)this;
                            num = 4;
                            // DitherState supplies its own structural hash through the same
                            // comparer, so equal dither states give equal LaserDither hashes. Tag
                            // 4 adds 256 + 1 = 257.
                            num = -1640531527 + (laserDither._ditherState.GetHashCode(comp) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 5:
                        {
                            TemperatureTarget temperatureTarget = (TemperatureTarget)this;
                            num = 5;
                            // Tag 5 adds 5 << 6 = 320 plus 5 >> 2 = 1, giving an offset of 321 on
                            // top of the temperature's hash.
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, temperatureTarget.item) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 6:
                        {
                            TemperatureTargetWithLowN2TempCheck temperatureTargetWithLowN2TempCheck = (TemperatureTargetWithLowN2TempCheck)this;
                            num = 6;
                            // num2 only holds the usual constant. The mix is the same as in the
                            // other branches, with tag 6 giving 384 + 1 = 385.
                            int num2 = -1640531527;
                            LowN2TempCheckRecord<FSharpOption<double>, double> item = temperatureTargetWithLowN2TempCheck.item;
                            // The record holds an optional double as well as a double. Hashing it
                            // through the comparer keeps structural equality across both fields,
                            // including the None case of the option.
                            num = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 7:
                        {
                            DlsIntegrationTime dlsIntegrationTime = (DlsIntegrationTime)this;
                            num = 7;
                            // Tag 7 gives an offset of 448 + 1 = 449 on the integration time's
                            // hash.
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, dlsIntegrationTime.item) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 8:
                        {
                            AutoAttenuationMode autoAttenuationMode = (AutoAttenuationMode)this;
                            num = 8;
                            // AutoAttenuationOverride hashes itself structurally with the comparer
                            // passed in. Tag 8 adds 512 + 2 = 514.
                            num = -1640531527 + (autoAttenuationMode.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 9:
                        {
                            OpticalFiberExternal opticalFiberExternal = (OpticalFiberExternal)this;
                            num = 9;
                            num = -1640531527 + ((opticalFiberExternal.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 10:
                        {
                            AlarmOutPolarity alarmOutPolarity = (AlarmOutPolarity)this;
                            num = 10;
                            // With false the bool adds 0, so AlarmOutPolarity false hashes as
                            // -1640531527 + 642 = -1640530885.
                            num = -1640531527 + ((alarmOutPolarity.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 11:
                        {
                            ConstantCurrentMode constantCurrentMode = (ConstantCurrentMode)this;
                            num = 11;
                            // Tag 11 adds 704 + 2 = 706, so ConstantCurrentMode true gives
                            // -1640531527 + 707 = -1640530820.
                            num = -1640531527 + ((constantCurrentMode.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 12:
                        {
                            DlsAngleState dlsAngleState = (DlsAngleState)this;
                            num = 12;
                            // The DlsAngle payload hashes itself with the same comparer. Tag 12
                            // adds 768 + 3 = 771.
                            num = -1640531527 + (dlsAngleState.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 13:
                        {
                            PressurizationState pressurizationState = (PressurizationState)this;
                            num = 13;
                            // PressurizationState's payload hashes itself with the comparer. Tag
                            // 13 adds 832 + 3 = 835.
                            num = -1640531527 + (pressurizationState.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 14:
                        {
                            WellCount wellCount = (WellCount)this;
                            num = 14;
                            // WellCount's payload also supplies its own structural hash. Tag 14
                            // adds 896 + 3 = 899.
                            num = -1640531527 + (wellCount.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 15:
                        {
                            DoorHeaterEnabled doorHeaterEnabled = (DoorHeaterEnabled)this;
                            num = 15;
                            // Tag 15 adds 960 + 3 = 963, so DoorHeaterEnabled true gives
                            // -1640531527 + 964 = -1640530563.
                            num = -1640531527 + ((doorHeaterEnabled.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 16:
                        {
                            EnableTopLight enableTopLight = (EnableTopLight)this;
                            num = 16;
                            // Tag 16 adds 1024 + 4 = 1028, so EnableTopLight true gives
                            // -1640531527 + 1029 = -1640530498.
                            num = -1640531527 + ((enableTopLight.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 17:
                        {
                            EnableCameraLight enableCameraLight = (EnableCameraLight)this;
                            num = 17;
                            // Tag 17 adds 1088 + 4 = 1092, so EnableCameraLight true gives
                            // -1640531527 + 1093 = -1640530434.
                            num = -1640531527 + ((enableCameraLight.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 18:
                        {
                            EnableN2Purge enableN2Purge = (EnableN2Purge)this;
                            num = 18;
                            // Tag 18 adds 1152 + 4 = 1156, so EnableN2Purge true gives -1640531527
                            // + 1157 = -1640530370.
                            num = -1640531527 + ((enableN2Purge.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                        case 19:
                        {
                            SetOnly setOnly = (SetOnly)this;
                            // Tag 19 adds 1216 + 4 = 1220 on top of the inner value's whole hash.
                            // A wrapper and the value it wraps therefore get different hashes,
                            // just as they differ in tag.
                            num = 19;
                            // A SetOnly wraps another Settings, so its hash recurses into the
                            // inner value with the same comparer. Nesting depth is bounded only by
                            // how the value was built.
                            num = -1640531527 + (setOnly.item.GetHashCode(comp) + (num << 6) + (num >> 2));
                            return num;
                        }
                        // The default branch assumes tag 0, the only tag without an explicit case
                        // above. Any tag not handled by a case lands here, and the cast to
                        // AutoAttenuationEnabled then throws.
                        default:
                        {
                            // Tag 0 makes both shift terms 0, so only the bool and the constant
                            // are left: true gives -1640531526 and false gives -1640531527.
                            AutoAttenuationEnabled autoAttenuationEnabled = (AutoAttenuationEnabled)this;
                            num = 0;
                            num = -1640531527 + ((autoAttenuationEnabled.item ? 1 : 0) + (num << 6) + (num >> 2));
                            return num;
                        }
                    }
                }
                // Reached only when this is null, which can happen if the method is called through
                // a null-tolerant path. In that case the hash is 0.
                return 0;
            }
            
            /// <summary>
            /// Uses F# generic equality semantics so that equal settings hash alike in dictionaries
            /// and sets. Sealed so no case can diverge from Equals.
            /// </summary>
            sealed public override int GetHashCode()
            {
                // This is the override that dictionaries and hash sets call. It runs the same
                // switch as the comparer overload above, so both routes give the same number for
                // the same value.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            sealed public override bool Equals(object obj)
            {
                // Any non-Settings argument, or null, yields false rather than throwing.
                Settings settings = obj as Settings;
                if (settings != null)
                {
                    // Only the type check happens here. The typed Equals decides structural
                    // equality, so a Settings passed as object and one passed as Settings compare
                    // by the same rule.
                    return Equals(settings);
                }
                return false;
            }
            
            /// <summary>
            /// This is the tag-0 case, the one that the hash switch's default branch casts to. Its
            /// flag hashes as 1 or 0 with no tag offset.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AutoAttenuationEnabledDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class AutoAttenuationEnabled : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool item;
                
                /// <summary>
                /// The constructor is internal, so outside code builds this case through a factory
                /// rather than with new.
                /// </summary>
                [DebuggerNonUserCode]
                internal AutoAttenuationEnabled(bool item) : base(0)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public bool Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-1 case, holding a double. Because the tag is compared first, it
            /// sorts after every AutoAttenuationEnabled, whatever the level is.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AttenuationLevelDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class AttenuationLevel : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double item;
                
                [DebuggerNonUserCode]
                internal AttenuationLevel(double item) : base(1)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-2 case. makeSettings in CuvetteCalibrationProgram builds
            /// LaserEnabled true together with a TemperatureTarget for a calibration run.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(LaserEnabledDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class LaserEnabled : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool _enabled;
                
                /// <summary>
                /// Unlike the other cases, the field is named _enabled and the public accessor
                /// enabled. Printing and pattern matching show the field name enabled.
                /// </summary>
                [DebuggerNonUserCode]
                internal LaserEnabled(bool _enabled) : base(2)
                {
                    this._enabled = _enabled;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public bool enabled
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _enabled;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-3 case, holding a double power value. Two LaserPower values differ
            /// only in that double once they reach the payload comparison.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(LaserPowerDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class LaserPower : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double item;
                
                [DebuggerNonUserCode]
                internal LaserPower(double item) : base(3)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-4 case. Its payload is a DitherState rather than a primitive, so
            /// hashing calls that type's GetHashCode(comp).
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(LaserDitherDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class LaserDither : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly InstrumentActions.DitherState _ditherState;
                
                /// <summary>
                /// DitherState's own structural hash and comparison decide how two LaserDither
                /// values relate.
                /// </summary>
                [DebuggerNonUserCode]
                internal LaserDither(InstrumentActions.DitherState _ditherState) : base(4)
                {
                    this._ditherState = _ditherState;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public InstrumentActions.DitherState ditherState
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _ditherState;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-5 case. makeSettings fills it from the calibration parameters'
            /// temperature.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(TemperatureTargetDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class TemperatureTarget : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double item;
                
                [DebuggerNonUserCode]
                internal TemperatureTarget(double item) : base(5)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-6 case, kept apart from TemperatureTarget: with the same temperature
            /// in both, TemperatureTarget still sorts first (5 before 6), and the two hash
            /// differently.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(TemperatureTargetWithLowN2TempCheckDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class TemperatureTargetWithLowN2TempCheck : Settings
            {
                /// <summary>
                /// The record combines an optional double with a double. A None in the option is
                /// one of the values equality and hashing tell apart.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly LowN2TempCheckRecord<FSharpOption<double>, double> item;
                
                [DebuggerNonUserCode]
                internal TemperatureTargetWithLowN2TempCheck(LowN2TempCheckRecord<FSharpOption<double>, double> item) : base(6)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public LowN2TempCheckRecord<FSharpOption<double>, double> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-7 case, holding the integration time as a double.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(DlsIntegrationTimeDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class DlsIntegrationTime : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double item;
                
                [DebuggerNonUserCode]
                internal DlsIntegrationTime(double item) : base(7)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-8 case. It is a different case from AutoAttenuationEnabled at tag 0,
            /// so any AutoAttenuationEnabled sorts before any AutoAttenuationMode.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AutoAttenuationModeDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class AutoAttenuationMode : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DaemonTypes.AutoAttenuationOverride item;
                
                /// <summary>
                /// Hashing delegates to the override value's structural GetHashCode, so that type
                /// must stay structurally equatable.
                /// </summary>
                [DebuggerNonUserCode]
                internal AutoAttenuationMode(DaemonTypes.AutoAttenuationOverride item) : base(8)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                [DebuggerNonUserCode]
                public DaemonTypes.AutoAttenuationOverride Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-9 case. It carries a lone bool, like tags 0, 10, 11 and 15 to 18, so
            /// in ordering and hashing only the tag keeps these cases apart.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(OpticalFiberExternalDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class OpticalFiberExternal : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool item;
                
                [DebuggerNonUserCode]
                internal OpticalFiberExternal(bool item) : base(9)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                [DebuggerNonUserCode]
                public bool Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-10 case, holding a single bool.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AlarmOutPolarityDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class AlarmOutPolarity : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool item;
                
                [DebuggerNonUserCode]
                internal AlarmOutPolarity(bool item) : base(10)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                [DebuggerNonUserCode]
                public bool Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-11 case, holding a single bool.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(ConstantCurrentModeDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ConstantCurrentMode : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly bool item;
                
                [DebuggerNonUserCode]
                internal ConstantCurrentMode(bool item) : base(11)
                {
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                [DebuggerNonUserCode]
                public bool Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
            
            /// <summary>
            /// This is the tag-12 case. Its payload is DaemonTypes.DlsAngle, which must supply
            /// GetHashCode(IEqualityComparer) for the hash branch to work.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(DlsAngleStateDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class DlsAngleState : Settings
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DaemonTypes.DlsAngle item;
                
                /// <summary>
                /// The angle value is hashed structurally through the comparer passed to
                /// GetHashCode, like the other union-typed payloads.
                /// </summary>
                [DebuggerNonUserCode]
                internal DlsAngleState(DaemonTypes.DlsAngle item) : base(12)
                {
                    // The angle is stored as given.
                    this.item = item;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                [DebuggerNonUserCode]
                public DaemonTypes.DlsAngle Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }
        }
    }
}
