/*
 * Holds an immutable record of laser, attenuation, configuration, collection and USB-export
 * settings inside WPRDef. Each setting is read through a get-only property or an explicit
 * IStateElement Value getter. It is changed only by the matching Update, which builds a new record
 * with that one field replaced. Ordering compares aaState first and leaves ties to WPRDef.bjk. The
 * equality methods check a few leading fields themselves and hand the rest to other WPRDef
 * helpers. Default supplies the starting values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using System.Diagnostics.CodeAnalysis;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;

namespace TORRETO.DynamoCore.Instrument.Info;

internal static partial class WPRDef
{
    /// <summary>
    /// The RecordType mapping, together with the numbered Field mappings on the properties below,
    /// gives the field order 0 through 10 that F# reflection and %A formatting use.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class InternalStateControl : IEquatable<InternalStateControl>, IComparable<InternalStateControl>, IComparable, IStructuralComparable, IStructuralEquatable, IUsbExportEnabledElement<InternalStateControl>, ICollectionEnabledElement<InternalStateControl>, IAutoAttenuationConfigElement<InternalStateControl>, IAutoAttenuationOverrideElement<InternalStateControl>, IConfigurationElement<InternalStateControl>, IDlsIntegrationTimeElement<InternalStateControl>, IAttenuationLevelElement<InternalStateControl>, ILaserConstantCurrentStateElement<InternalStateControl>, ILaserDitherStateElement<InternalStateControl>, ILaserPowerStateElement<InternalStateControl>, IAutoAttenuationStateElement<InternalStateControl> 
    {
        /// <summary>
        /// DynamicDependency keeps every field and property of this type when the assembly is
        /// trimmed. The arguments are stored as given, and several share a type: three doubles and
        /// four bools. Swapping two arguments of the same type at a call site still compiles, but
        /// the values land in the wrong fields.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InternalStateControl))]
        internal InternalStateControl(AutoAttenuationState aaState, double laserPower, bool laserDither, bool constantCurrentMode, double attenuationLevel, double integrationTime, AutoAttenuationConfig autoAttenuationConfig, DaemonConfig configuration, AutoAttenuationOverride aaOverride, bool collectionEnabled, bool usbExportEnabled)
        {
            this.aaState = aaState;
            this.laserPower = laserPower;
            this.laserDither = laserDither;
            this.constantCurrentMode = constantCurrentMode;
            this.attenuationLevel = attenuationLevel;
            this.integrationTime = integrationTime;
            this.autoAttenuationConfig = autoAttenuationConfig;
            this.configuration = configuration;
            this.aaOverride = aaOverride;
            this.collectionEnabled = collectionEnabled;
            this.usbExportEnabled = usbExportEnabled;
        }
        /// <summary>
        /// aaState is field 0 and the first sort key in CompareTo. No property has a setter, so a
        /// record never changes after it is built.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field)]
        internal AutoAttenuationState aaState { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal double laserPower { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal bool laserDither { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal bool constantCurrentMode { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal double attenuationLevel { [DebuggerNonUserCode] get; }
        /// <summary>
        /// This value is read and replaced through the DlsIntegrationTime element tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        internal double integrationTime { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        internal AutoAttenuationConfig autoAttenuationConfig { [DebuggerNonUserCode] get; }
        /// <summary>
        /// configuration holds a single DaemonConfig, reached through the Configuration element
        /// tag.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        internal DaemonConfig configuration { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        internal AutoAttenuationOverride aaOverride { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        internal bool collectionEnabled { [DebuggerNonUserCode] get; }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        internal bool usbExportEnabled { [DebuggerNonUserCode] get; }
        /// <summary>
        /// Formats with the F# %+A specifier, which prints the record with each field named.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InternalStateControl, string>, Unit, string, string, InternalStateControl>("%+A")).Invoke(this);
        }
        /// <summary>
        /// A null receiver or argument sorts before any non-null record, and two nulls compare
        /// equal. Between non-null records, aaState decides first, using F#'s generic comparer.
        /// WPRDef.bjk gives the result only when aaState ties.
        /// </summary>
        public int CompareTo(InternalStateControl obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    AutoAttenuationState a = aaState;
                    AutoAttenuationState b = obj.aaState;
                    num = a.CompareTo(b, genericComparer);
                    // Any nonzero result is returned unchanged, for example a negative value when
                    // this aaState sorts lower. Only zero falls through to bjk.
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    return WPRDef.bjk(this, obj, null);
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
        /// The cast is direct, so an argument of another type throws InvalidCastException. A null
        /// argument casts to null and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((InternalStateControl)obj);
        }
        /// <summary>
        /// This is structural comparison with a caller-supplied comparer and the same null
        /// ordering. Non-null pairs are decided entirely by WPRDef.bjn with comp, without comparing
        /// aaState here first. An argument of another type throws on the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            InternalStateControl other = (InternalStateControl)obj;
            if (this != null)
            {
                if (other != null)
                {
                    return WPRDef.bjn(comp, this, other, null);
                }
                return 1;
            }
            if (other != null)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// The hash comes from WPRDef.bjo with the given comparer. GetHashCode() below passes F#'s
        /// generic equality comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return WPRDef.bjo(comp, this, null);
            }
            return 0;
        }
        /// <summary>
        /// Any change to the equality rules must still give equal records equal hashes through this
        /// path.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Equality under comp checks aaState with comp, then laserPower with plain ==, then
        /// laserDither, and only then WPRDef.bjp. Because == is used here, two NaN laserPower
        /// values make this return false, whereas Equals(InternalStateControl) counts them as
        /// equal.
        /// </summary>
        internal bool Equals(InternalStateControl obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    AutoAttenuationState a = aaState;
                    AutoAttenuationState b = obj.aaState;
                    if (a.Equals(b, comp))
                    {
                        if (laserPower == obj.laserPower)
                        {
                            if (laserDither == obj.laserDither)
                            {
                                return WPRDef.bjp(this, obj, comp, null);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // Two nulls count as equal; null against a record does not.
            return !(obj != null);
        }
        /// <summary>
        /// The as cast makes null or an argument of another type return false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            InternalStateControl b = this;
            InternalStateControl a = obj as InternalStateControl;
            if (a != null)
            {
                return b.Equals(a, comp);
            }
            return false;
        }
        /// <summary>
        /// A fresh record is built on each read, so no instance is shared between callers.
        /// Auto-attenuation starts Disabled with NoOverride. laserPower, attenuationLevel and
        /// integrationTime are 0.0, the AutoAttenuationConfig holds four zeros and the DaemonConfig
        /// has an empty parameter array. Dither and constant-current mode are off, while collection
        /// and USB export are on.
        /// </summary>
        internal static InternalStateControl Default
        {
            get
            {
                return new InternalStateControl(AutoAttenuationState.Disabled, 0.0, false, false, 0.0, 0.0, new AutoAttenuationConfig(0, 0, 0, 0), new DaemonConfig("", Array.Empty<ParameterValue>()), AutoAttenuationOverride.NoOverride, true, true);
            }
        }
        /// <summary>
        /// These explicit IStateElement implementations let generic code read or update one field
        /// through its tag type without naming the field. The tag tells apart elements of the same
        /// value type, such as the three double and four bool fields. Value returns the stored
        /// field.
        /// </summary>
        AutoAttenuationState IStateElement<AutoAttenuationStateElementTag, InternalStateControl, AutoAttenuationState>.Value
        {
            get
            {
                return aaState;
            }
        }
        /// <summary>
        /// Returns a new record with only aaState replaced and leaves the receiver untouched. Every
        /// Update below passes the other ten fields in constructor order, so adding a field means
        /// editing each of them.
        /// </summary>
        InternalStateControl IStateElement<AutoAttenuationStateElementTag, InternalStateControl, AutoAttenuationState>.Update(AutoAttenuationState value)
        {
            return new InternalStateControl(value, laserPower, laserDither, constantCurrentMode, attenuationLevel, integrationTime, autoAttenuationConfig, configuration, aaOverride, collectionEnabled, usbExportEnabled);
        }
        double IStateElement<LaserPowerStateElementTag, InternalStateControl, double>.Value
        {
            get
            {
                return laserPower;
            }
        }
        /// <summary>
        /// For example, Update(2.5) on Default gives laserPower 2.5, with every other field still
        /// at its default.
        /// </summary>
        InternalStateControl IStateElement<LaserPowerStateElementTag, InternalStateControl, double>.Update(double value)
        {
            return new InternalStateControl(aaState, value, laserDither, constantCurrentMode, attenuationLevel, integrationTime, autoAttenuationConfig, configuration, aaOverride, collectionEnabled, usbExportEnabled);
        }
        bool IStateElement<LaserDitherStateElementTag, InternalStateControl, bool>.Value
        {
            get
            {
                return laserDither;
            }
        }
        /// <summary>
        /// laserDither is the third argument. It shares type bool with three other fields, so its
        /// position is all that selects it.
        /// </summary>
        InternalStateControl IStateElement<LaserDitherStateElementTag, InternalStateControl, bool>.Update(bool value)
        {
            return new InternalStateControl(aaState, laserPower, value, constantCurrentMode, attenuationLevel, integrationTime, autoAttenuationConfig, configuration, aaOverride, collectionEnabled, usbExportEnabled);
        }
        bool IStateElement<LaserConstantCurrentStateElementTag, InternalStateControl, bool>.Value
        {
            get
            {
                return constantCurrentMode;
            }
        }
        /// <summary>
        /// constantCurrentMode is the fourth argument, and the same care over bool positions
        /// applies.
        /// </summary>
        InternalStateControl IStateElement<LaserConstantCurrentStateElementTag, InternalStateControl, bool>.Update(bool value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, value, attenuationLevel, integrationTime, autoAttenuationConfig, configuration, aaOverride, collectionEnabled, usbExportEnabled);
        }
        double IStateElement<AttenuationLevelStateElementTag, InternalStateControl, double>.Value
        {
            get
            {
                return attenuationLevel;
            }
        }
        /// <summary>
        /// Replaces attenuationLevel, the fifth argument, which sits between two other double
        /// fields.
        /// </summary>
        InternalStateControl IStateElement<AttenuationLevelStateElementTag, InternalStateControl, double>.Update(double value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, constantCurrentMode, value, integrationTime, autoAttenuationConfig, configuration, aaOverride, collectionEnabled, usbExportEnabled);
        }
        double IStateElement<DlsIntegrationTimeStateElementTag, InternalStateControl, double>.Value
        {
            get
            {
                return integrationTime;
            }
        }
        /// <summary>
        /// The DlsIntegrationTime tag maps to integrationTime, the sixth argument.
        /// </summary>
        InternalStateControl IStateElement<DlsIntegrationTimeStateElementTag, InternalStateControl, double>.Update(double value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, constantCurrentMode, attenuationLevel, value, autoAttenuationConfig, configuration, aaOverride, collectionEnabled, usbExportEnabled);
        }
        DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateControl, DaemonConfig>.Value
        {
            get
            {
                return configuration;
            }
        }
        /// <summary>
        /// Replaces the whole DaemonConfig and keeps autoAttenuationConfig, which comes just before
        /// it in the constructor.
        /// </summary>
        InternalStateControl IStateElement<ConfigurationStateElementTag, InternalStateControl, DaemonConfig>.Update(DaemonConfig value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, constantCurrentMode, attenuationLevel, integrationTime, autoAttenuationConfig, value, aaOverride, collectionEnabled, usbExportEnabled);
        }
        AutoAttenuationOverride IStateElement<AutoAttenuationOverrideStateElementTag, InternalStateControl, AutoAttenuationOverride>.Value
        {
            get
            {
                return aaOverride;
            }
        }
        /// <summary>
        /// Replaces aaOverride only. aaState, the auto-attenuation state, keeps its value.
        /// </summary>
        InternalStateControl IStateElement<AutoAttenuationOverrideStateElementTag, InternalStateControl, AutoAttenuationOverride>.Update(AutoAttenuationOverride value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, constantCurrentMode, attenuationLevel, integrationTime, autoAttenuationConfig, configuration, value, collectionEnabled, usbExportEnabled);
        }
        AutoAttenuationConfig IStateElement<AutoAttenuationConfigStateElementTag, InternalStateControl, AutoAttenuationConfig>.Value
        {
            get
            {
                return autoAttenuationConfig;
            }
        }
        InternalStateControl IStateElement<AutoAttenuationConfigStateElementTag, InternalStateControl, AutoAttenuationConfig>.Update(AutoAttenuationConfig value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, constantCurrentMode, attenuationLevel, integrationTime, value, configuration, aaOverride, collectionEnabled, usbExportEnabled);
        }
        bool IStateElement<CollectionEnabledStateElementTag, InternalStateControl, bool>.Value
        {
            get
            {
                return collectionEnabled;
            }
        }
        /// <summary>
        /// collectionEnabled is the tenth argument and starts true in Default.
        /// </summary>
        InternalStateControl IStateElement<CollectionEnabledStateElementTag, InternalStateControl, bool>.Update(bool value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, constantCurrentMode, attenuationLevel, integrationTime, autoAttenuationConfig, configuration, aaOverride, value, usbExportEnabled);
        }
        bool IStateElement<UsbExportStateElementTag, InternalStateControl, bool>.Value
        {
            get
            {
                return usbExportEnabled;
            }
        }
        /// <summary>
        /// usbExportEnabled is the last argument and also starts true in Default.
        /// </summary>
        InternalStateControl IStateElement<UsbExportStateElementTag, InternalStateControl, bool>.Update(bool value)
        {
            return new InternalStateControl(aaState, laserPower, laserDither, constantCurrentMode, attenuationLevel, integrationTime, autoAttenuationConfig, configuration, aaOverride, collectionEnabled, value);
        }
        /// <summary>
        /// Checks aaState, laserPower, laserDither and constantCurrentMode in that order and stops
        /// at the first mismatch. Any remaining comparison is left to WPRDef.bjq.
        /// </summary>
        public bool Equals(InternalStateControl obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (aaState.Equals(obj.aaState))
                    {
                        double value = laserPower;
                        double value2 = obj.laserPower;
                        // NaN never equals itself under ==, so a NaN on both sides is counted as a
                        // match here. With laserPower NaN in both records, this step passes.
                        bool same = value == value2 || (double.IsNaN(value) && double.IsNaN(value2));
                        if (same)
                        {
                            if (laserDither == obj.laserDither)
                            {
                                if (constantCurrentMode == obj.constantCurrentMode)
                                {
                                    return WPRDef.bjq(this, obj, null);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            // As in the other overloads, two nulls are equal and null against a record is not.
            return !(obj != null);
        }
        /// <summary>
        /// The as cast makes null or another type return false; a matching record goes through
        /// Equals(InternalStateControl).
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            InternalStateControl b = obj as InternalStateControl;
            if (b != null)
            {
                return Equals(b);
            }
            return false;
        }
    }
}
