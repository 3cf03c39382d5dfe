/*
 * Defines three cases of the Change union that each carry one read-only value (a plate well count,
 * a stage-moving flag and a camera well position), plus the debugger proxies for the cases
 * numbered 0 through 19. Each case class passes its case number to the Change base constructor and
 * records the same number in CompilationMapping, which FSharp.Core reflection uses to match the
 * class to its case. A DebuggerTypeProxy attribute names a proxy class for each case. When a
 * debugger inspects a Change value, it builds that proxy from the instance and lists the proxy's
 * properties, which read the case's stored field directly while the raw field stays hidden.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.Operators;

namespace TORRETO.DynamoCore.Instrument.State;

public static partial class Messages
{
    public partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case 63 of Change, carrying a PlateTypes.WellCount. The debugger's summary line comes
        /// from the instance's __DebugDisplay method, and the nq specifier drops the quotes it
        /// would otherwise put around that string.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Change.WellCountDebugTypeProxy))]
        public class WellCount : Change
        {
            /// <summary>
            /// Hidden from the debugger so the value appears once, through Item or the proxy,
            /// instead of also as a raw field.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PlateTypes.WellCount item;

            /// <summary>
            /// Internal, so only code in this assembly can create the case. DynamicDependency keeps
            /// Change's public and non-public fields and properties whenever this constructor
            /// survives trimming, so code that reaches them by reflection still finds them.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            internal WellCount(PlateTypes.WellCount item) : base(63)
            {
                // Stored once and never reassigned, because the field is readonly.
                this.item = item;
            }

            /// <summary>
            /// Marks Item as field 0 of case 63, which lets FSharp.Core reflection list this case's
            /// fields in order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 63, 0)]
            [DebuggerNonUserCode]
            public PlateTypes.WellCount Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the value given to the constructor on every call; the getter does no
                    // work beyond reading the field.
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 64 of Change, carrying a single bool. It is displayed and proxied the same way as
        /// WellCount.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Change.StageMovingDebugTypeProxy))]
        public class StageMoving : Change
        {
            /// <summary>
            /// Hidden raw flag; the debugger shows it through Item or StageMovingDebugTypeProxy
            /// instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Same trimming rule as the other case constructors; 64 is passed to Change, and it
            /// matches the case number in the mapping on Item.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            internal StageMoving(bool item) : base(64)
            {
                // The flag is kept exactly as passed; both true and false are valid payloads.
                this.item = item;
            }

            /// <summary>
            /// Records Item as field 0 of case 64, so reflection over the union finds this bool as
            /// the case's only field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 64, 0)]
            [DebuggerNonUserCode]
            public bool Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Plain read of the readonly flag; its value cannot change after construction.
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Case 66 of Change, carrying a PlateTypes.WellPosition. The debugger uses __DebugDisplay
        /// for the summary line and CameraPositionDebugTypeProxy for the expanded view.
        /// </summary>
        [SpecialName]
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(Change.CameraPositionDebugTypeProxy))]
        public class CameraPosition : Change
        {
            /// <summary>
            /// Hidden so the position is not listed twice when the object is expanded.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PlateTypes.WellPosition item;

            /// <summary>
            /// Passes case number 66 to Change, the same number recorded on Item below; the two
            /// must agree for reflection to match field to case.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            internal CameraPosition(PlateTypes.WellPosition item) : base(66)
            {
                // The position is stored as given, with no check on its contents.
                this.item = item;
            }

            /// <summary>
            /// Field 0 of case 66 for FSharp.Core reflection.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 66, 0)]
            [DebuggerNonUserCode]
            public PlateTypes.WellPosition Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the position set at construction.
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of StartingUp, case 0. That case keeps its flag in a field named _starting
        /// rather than item, so the proxy exposes it under the name starting.
        /// </summary>
        [SpecialName]
        internal class StartingUpDebugTypeProxy
        {
            /// <summary>
            /// Hidden so the expanded view lists only the flag, not the wrapped StartingUp object
            /// as well.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal StartingUp _obj;

            /// <summary>
            /// The debugger calls this constructor with the instance being inspected.
            /// DynamicDependency keeps Change's members through trimming so the proxy's field reads
            /// still resolve.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public StartingUpDebugTypeProxy(StartingUp obj)
            {
                // Keeps a reference to the live case rather than a copy of its value, so each
                // getter call reads the object itself.
                this._obj = obj;
            }

            /// <summary>
            /// Marks the property as field 0 of case 0, matching the case it mirrors.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public bool starting
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the private-style _starting field directly; it is reachable because
                    // the proxy is nested in Change.
                    return this._obj._starting;
                }
            }
        }

        /// <summary>
        /// Debugger view of StartupFailed, case 1, whose flag is stored in _failed and shown here
        /// as failed.
        /// </summary>
        [SpecialName]
        internal class StartupFailedDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance; only the failed property appears in the debugger.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal StartupFailed _obj;

            /// <summary>
            /// Receives the StartupFailed instance that the debugger is expanding.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public StartupFailedDebugTypeProxy(StartupFailed obj)
            {
                // Holds the case by reference, so the proxy has no state of its own.
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public bool failed
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the stored flag with no conversion.
                    return this._obj._failed;
                }
            }
        }

        /// <summary>
        /// Debugger view of LaserEnabled, case 2. Like the other bool cases with named fields, it
        /// reads _enabled rather than item.
        /// </summary>
        [SpecialName]
        internal class LaserEnabledDebugTypeProxy
        {
            /// <summary>
            /// Hidden so the expanded view shows just enabled.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LaserEnabled _obj;

            /// <summary>
            /// Built by the debugger from the inspected LaserEnabled value.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public LaserEnabledDebugTypeProxy(LaserEnabled obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 2; the property name enabled follows the stored field name.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public bool enabled
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the case's _enabled flag.
                    return this._obj._enabled;
                }
            }
        }

        /// <summary>
        /// Debugger view of LaserPower, case 3, whose double payload is stored in item and shown as
        /// Item.
        /// </summary>
        [SpecialName]
        internal class LaserPowerDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected LaserPower case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LaserPower _obj;

            /// <summary>
            /// The debugger passes the instance being expanded.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public LaserPowerDebugTypeProxy(LaserPower obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 3, typed double as in the case itself.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored double unchanged; no rounding or unit conversion happens
                    // here.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of LaserDitherEnabled, case 4, which stores its flag in _enabled like
        /// LaserEnabled does.
        /// </summary>
        [SpecialName]
        internal class LaserDitherEnabledDebugTypeProxy
        {
            /// <summary>
            /// Hidden so the view lists only the enabled flag.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal LaserDitherEnabled _obj;

            /// <summary>
            /// Receives the LaserDitherEnabled instance under inspection.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public LaserDitherEnabledDebugTypeProxy(LaserDitherEnabled obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 4.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public bool enabled
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads _enabled from the dither case, not from LaserEnabled; the two proxies
                    // share a property name but wrap different types.
                    return this._obj._enabled;
                }
            }
        }

        /// <summary>
        /// Debugger view of AttenuationAutoState, case 5, whose payload is a
        /// Messages.AutoAttenuationState.
        /// </summary>
        [SpecialName]
        internal class AttenuationAutoStateDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AttenuationAutoState _obj;

            /// <summary>
            /// Built by the debugger from the AttenuationAutoState value.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public AttenuationAutoStateDebugTypeProxy(AttenuationAutoState obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 5, typed as the enclosing Messages.AutoAttenuationState.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public Messages.AutoAttenuationState Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored state value as held by the case.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of AttenuationLevel, case 6, a double payload.
        /// </summary>
        [SpecialName]
        internal class AttenuationLevelDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AttenuationLevel _obj;

            /// <summary>
            /// Receives the AttenuationLevel being expanded.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public AttenuationLevelDebugTypeProxy(AttenuationLevel obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 6.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the double stored in item.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of AttenuationLowerTarget, case 7. It is the first of four attenuation
        /// cases numbered 7 to 10 whose payload is an int rather than a double.
        /// </summary>
        [SpecialName]
        internal class AttenuationLowerTargetDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AttenuationLowerTarget _obj;

            /// <summary>
            /// Receives the AttenuationLowerTarget instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public AttenuationLowerTargetDebugTypeProxy(AttenuationLowerTarget obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 7, typed int.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the int as stored.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of AttenuationLowerThreshold, case 8, with an int payload.
        /// </summary>
        [SpecialName]
        internal class AttenuationLowerThresholdDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AttenuationLowerThreshold _obj;

            /// <summary>
            /// Built from the AttenuationLowerThreshold value under inspection.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public AttenuationLowerThresholdDebugTypeProxy(AttenuationLowerThreshold obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 8.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
            [DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the stored int.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of AttenuationUpperTarget, case 9, with an int payload.
        /// </summary>
        [SpecialName]
        internal class AttenuationUpperTargetDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AttenuationUpperTarget _obj;

            /// <summary>
            /// Receives the AttenuationUpperTarget instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public AttenuationUpperTargetDebugTypeProxy(AttenuationUpperTarget obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 9.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
            [DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored int.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of AttenuationUpperThreshold, case 10, the last of the int-valued
        /// attenuation cases.
        /// </summary>
        [SpecialName]
        internal class AttenuationUpperThresholdDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AttenuationUpperThreshold _obj;

            /// <summary>
            /// Built from the AttenuationUpperThreshold being expanded.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public AttenuationUpperThresholdDebugTypeProxy(AttenuationUpperThreshold obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 10.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
            [DebuggerNonUserCode]
            public int Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the stored int.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of TemperatureTarget, case 11, a double payload.
        /// </summary>
        [SpecialName]
        internal class TemperatureTargetDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TemperatureTarget _obj;

            /// <summary>
            /// Receives the TemperatureTarget instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public TemperatureTargetDebugTypeProxy(TemperatureTarget obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 11.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored double.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of TemperatureRampRate, case 12, a double payload.
        /// </summary>
        [SpecialName]
        internal class TemperatureRampRateDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TemperatureRampRate _obj;

            /// <summary>
            /// Built from the TemperatureRampRate being inspected.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public TemperatureRampRateDebugTypeProxy(TemperatureRampRate obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 12.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the stored double.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of TemperatureLocked, case 13, whose flag is held in _locked and shown as
        /// locked.
        /// </summary>
        [SpecialName]
        internal class TemperatureLockedDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TemperatureLocked _obj;

            /// <summary>
            /// Receives the TemperatureLocked instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public TemperatureLockedDebugTypeProxy(TemperatureLocked obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 13; the property is named after the stored field rather than Item.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
            [DebuggerNonUserCode]
            public bool locked
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the _locked flag.
                    return this._obj._locked;
                }
            }
        }

        /// <summary>
        /// Debugger view of MinimumTemperature, case 14, a double payload.
        /// </summary>
        [SpecialName]
        internal class MinimumTemperatureDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MinimumTemperature _obj;

            /// <summary>
            /// Built from the MinimumTemperature under inspection.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public MinimumTemperatureDebugTypeProxy(MinimumTemperature obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 14.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the stored double.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of MaximumTemperature, case 15, a double payload.
        /// </summary>
        [SpecialName]
        internal class MaximumTemperatureDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MaximumTemperature _obj;

            /// <summary>
            /// Receives the MaximumTemperature instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public MaximumTemperatureDebugTypeProxy(MaximumTemperature obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 15.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored double.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of TemperatureLockRange, case 16, a double payload.
        /// </summary>
        [SpecialName]
        internal class TemperatureLockRangeDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TemperatureLockRange _obj;

            /// <summary>
            /// Built from the TemperatureLockRange being expanded.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public TemperatureLockRangeDebugTypeProxy(TemperatureLockRange obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 16.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the stored double.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of CorrelatorIntegrationTime, case 17, a double payload.
        /// </summary>
        [SpecialName]
        internal class CorrelatorIntegrationTimeDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CorrelatorIntegrationTime _obj;

            /// <summary>
            /// Receives the CorrelatorIntegrationTime instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public CorrelatorIntegrationTimeDebugTypeProxy(CorrelatorIntegrationTime obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 17.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
            [DebuggerNonUserCode]
            public double Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored double.
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view of DoorClosed, case 18, whose flag lives in _closed and is shown as
        /// closed.
        /// </summary>
        [SpecialName]
        internal class DoorClosedDebugTypeProxy
        {
            /// <summary>
            /// Hidden wrapped instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DoorClosed _obj;

            /// <summary>
            /// Built from the DoorClosed value under inspection.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public DoorClosedDebugTypeProxy(DoorClosed obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 18.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
            [DebuggerNonUserCode]
            public bool closed
            {
                [DebuggerNonUserCode]
                get
                {
                    // Reads the _closed flag.
                    return this._obj._closed;
                }
            }
        }

        /// <summary>
        /// Debugger view of MotorDoorState, case 19, whose payload is a PlateTypes.MotorDoorState.
        /// </summary>
        [SpecialName]
        internal class MotorDoorStateDebugTypeProxy
        {
            /// <summary>
            /// Hidden reference to the inspected case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal MotorDoorState _obj;

            /// <summary>
            /// Receives the MotorDoorState instance; the case class and its payload type share a
            /// name but live in different scopes.
            /// </summary>
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Change))]
            public MotorDoorStateDebugTypeProxy(MotorDoorState obj)
            {
                this._obj = obj;
            }

            /// <summary>
            /// Field 0 of case 19, typed as PlateTypes.MotorDoorState rather than the case class of
            /// the same name.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
            [DebuggerNonUserCode]
            public PlateTypes.MotorDoorState Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // Returns the stored door state.
                    return this._obj.item;
                }
            }
        }

        [SpecialName]
        internal partial class PowerButtonReleasedDebugTypeProxy
        {
            /// <summary>
            /// Holds the inspected PowerButtonReleased case; it is hidden from the debugger like
            /// the wrapped instance in every other proxy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PowerButtonReleased _obj;
        }
    }
}
