/*
 * Presents one snapshot of instrument state through many narrow read-only interfaces, and defines
 * a second record, InternalStateNeon, that holds its values as internal fields behind lowercase
 * getters. Every interface member on InstState is an explicit implementation that returns one
 * stored field, so a consumer sees only the slice it asks for, such as laser, temperature, network
 * or pressurization state. InstState equality checks four leading fields inline, treating two NaN
 * laser powers as equal, and passes the rest to ZetaStarDef.InstStateEqualsPart1.
 * InternalStateNeon ordering compares temperature targets inline and hands any non-negative
 * result, with both objects, to ZetaStarDef.bqj.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using TORRETO.DynamoCore.Instrument.State;
using static TORRETO.DynamoCore.Instrument.State.Messages;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class ZetaStarDef
    {
        internal sealed partial class InstState : IEquatable<InstState>, System.Collections.IStructuralEquatable, IComparable<InstState>, IComparable, System.Collections.IStructuralComparable, State.State.IAlarmOutSwitchState, State.State.IFwCommunicationError, State.State.IElsDetectorState, State.State.IAutoInjectionState, State.State.IPressurizationState, State.State.IElectrodeState, State.State.IDlsAngleState, State.State.IVaporState, State.State.IConfigurationState, State.State.ISPModeSettingsState, State.State.INetworkState, State.State.IPowerButtonState, State.State.IControlState, State.State.ICuvetteState, State.State.IDoorState, State.State.ICorrelatorState, State.State.ITemperatureState, State.State.IAttenuationState, State.State.ILaserState, State.State.IStartupState, State.State.IState
        {
            /// <summary>
            /// Startup flags come straight from stored fields with nothing computed or cached, so a
            /// getter reflects whatever its field holds at the moment it is read.
            /// </summary>
            bool State.State.IStartupState.Starting
            {
                get
                {
                    return bsa;
                }
            }

            bool State.State.IStartupState.Failed
            {
                get
                {
                    return bsb;
                }
            }

            /// <summary>
            /// Laser members are explicit interface implementations, reachable only through an
            /// ILaserState reference and not through a variable typed as InstState.
            /// </summary>
            bool State.State.ILaserState.Enabled
            {
                get
                {
                    return bsc;
                }
            }

            double State.State.ILaserState.Power
            {
                get
                {
                    return bsd;
                }
            }

            bool State.State.ILaserState.DitherEnabled
            {
                get
                {
                    return bse;
                }
            }

            bool State.State.ILaserState.ConstantCurrentMode
            {
                get
                {
                    return bsf;
                }
            }

            /// <summary>
            /// Attenuation state is spread across several fields; the four integer targets and
            /// thresholds are returned as stored, with no check here that a lower value sits below
            /// its upper counterpart.
            /// </summary>
            AutoAttenuationState State.State.IAttenuationState.AutoAttenuationState
            {
                get
                {
                    return bsg;
                }
            }

            double State.State.IAttenuationState.Level
            {
                get
                {
                    return bsh;
                }
            }

            int State.State.IAttenuationState.LowerTarget
            {
                get
                {
                    return bsi;
                }
            }

            int State.State.IAttenuationState.LowerThreshold
            {
                get
                {
                    return bsj;
                }
            }

            int State.State.IAttenuationState.UpperTarget
            {
                get
                {
                    return bsk;
                }
            }

            int State.State.IAttenuationState.UpperThreshold
            {
                get
                {
                    return bsl;
                }
            }

            /// <summary>
            /// AAOverride reads btg, which lies outside the bsg to bsl run used by the other
            /// attenuation members, so any change to the field layout must keep this mapping by
            /// hand.
            /// </summary>
            AutoAttenuationOverride State.State.IAttenuationState.AAOverride
            {
                get
                {
                    return btg;
                }
            }

            /// <summary>
            /// Temperature values are passed through unchanged; Minimum, Maximum and LockRange are
            /// not used here to clamp Target or to derive Locked, which is its own stored flag.
            /// </summary>
            double State.State.ITemperatureState.Target
            {
                get
                {
                    return bsm;
                }
            }

            double State.State.ITemperatureState.RampRate
            {
                get
                {
                    return bsn;
                }
            }

            /// <summary>
            /// Both ITemperatureState and IPressurizationState declare a member named Locked;
            /// explicit implementation lets this type answer each from a separate field, bso here
            /// and bts further down.
            /// </summary>
            bool State.State.ITemperatureState.Locked
            {
                get
                {
                    return bso;
                }
            }

            double State.State.ITemperatureState.Minimum
            {
                get
                {
                    return bsp;
                }
            }

            double State.State.ITemperatureState.Maximum
            {
                get
                {
                    return bsq;
                }
            }

            double State.State.ITemperatureState.LockRange
            {
                get
                {
                    return bsr;
                }
            }

            double State.State.ICorrelatorState.IntegrationTime
            {
                get
                {
                    return bss;
                }
            }

            bool State.State.IDoorState.Closed
            {
                get
                {
                    return bst;
                }
            }

            /// <summary>
            /// The cuvette identifier reads bsv while the power button flag below reads bsu, so the
            /// field names do not follow the declaration order of the properties.
            /// </summary>
            CuvetteId.yz State.State.ICuvetteState.CuvetteId
            {
                get
                {
                    return bsv;
                }
            }

            /// <summary>
            /// The stored array reference itself is returned, so every caller shares the one array
            /// instance this state holds; no copy is made here.
            /// </summary>
            ControlClient[] State.State.IControlState.ControlClients
            {
                get
                {
                    return bsw;
                }
            }

            bool State.State.IPowerButtonState.PowerButtonReleased
            {
                get
                {
                    return bsu;
                }
            }

            /// <summary>
            /// Address and mask are plain strings handed out as stored; this getter does no
            /// parsing, validation or formatting.
            /// </summary>
            string State.State.INetworkState.IPAddress
            {
                get
                {
                    return bsx;
                }
            }

            string State.State.INetworkState.SubnetMask
            {
                get
                {
                    return bsy;
                }
            }

            bool State.State.INetworkState.DHCPEnabled
            {
                get
                {
                    return bsz;
                }
            }

            int State.State.INetworkState.Port
            {
                get
                {
                    return bta;
                }
            }

            bool State.State.ISPModeSettingsState.CollectionEnabled
            {
                get
                {
                    return btb;
                }
            }

            bool State.State.ISPModeSettingsState.USBExportEnabled
            {
                get
                {
                    return btc;
                }
            }

            /// <summary>
            /// Configuration is an F# immutable map keyed by daemon type and is returned as stored.
            /// </summary>
            FSharpMap<DaemonType, DaemonConfig> State.State.IConfigurationState.Configuration
            {
                get
                {
                    return btd;
                }
            }

            VaporSensitivity State.State.IVaporState.Sensitivity
            {
                get
                {
                    return bte;
                }
            }

            bool State.State.IVaporState.Detected
            {
                get
                {
                    return btf;
                }
            }

            /// <summary>
            /// Three interfaces each declare a member called State, for the DLS angle, pressure and
            /// alarm output; explicit implementation keeps them apart, reading bth, btl and btw
            /// respectively.
            /// </summary>
            DlsAngle State.State.IDlsAngleState.State
            {
                get
                {
                    return bth;
                }
            }

            double State.State.IElectrodeState.Distance
            {
                get
                {
                    return bti;
                }
            }

            double State.State.IElectrodeState.Area
            {
                get
                {
                    return btj;
                }
            }

            double State.State.IElectrodeState.PhaseFactor
            {
                get
                {
                    return btk;
                }
            }

            /// <summary>
            /// Pressurization exposes its state, a hardware presence flag and several durations and
            /// thresholds, each a direct field read with no unit conversion in this code.
            /// </summary>
            PressureState State.State.IPressurizationState.State
            {
                get
                {
                    return btl;
                }
            }

            bool State.State.IPressurizationState.IsHardwarePresent
            {
                get
                {
                    return btm;
                }
            }

            double State.State.IPressurizationState.PressurizationDuration
            {
                get
                {
                    return btn;
                }
            }

            double State.State.IPressurizationState.EquilibrationDuration
            {
                get
                {
                    return bto;
                }
            }

            double State.State.IPressurizationState.LeakCheckDuration
            {
                get
                {
                    return btp;
                }
            }

            double State.State.IPressurizationState.PressureDropThreshold
            {
                get
                {
                    return btq;
                }
            }

            double State.State.IPressurizationState.HiResBias
            {
                get
                {
                    return btr;
                }
            }

            bool State.State.IPressurizationState.Locked
            {
                get
                {
                    return bts;
                }
            }

            int State.State.IAutoInjectionState.InjectionCount
            {
                get
                {
                    return btt;
                }
            }

            bool State.State.IElsDetectorState.IsSaturated
            {
                get
                {
                    return btu;
                }
            }

            /// <summary>
            /// The error is returned as an F# option, so callers tell absence from a present
            /// message through the option rather than by testing for null or an empty string.
            /// </summary>
            FSharpOption<string> State.State.IFwCommunicationError.Error
            {
                get
                {
                    return btv;
                }
            }

            AlarmOutSwitchState State.State.IAlarmOutSwitchState.State
            {
                get
                {
                    return btw;
                }
            }

            /// <summary>
            /// Compares two snapshots field by field and stops at the first mismatch; the first
            /// four fields are checked here and the remainder by ZetaStarDef.InstStateEqualsPart1,
            /// which receives both objects and a null third argument.
            /// </summary>
            public bool Equals(InstState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // The boolean flags bsa, bsb and bsc must match, in this order, before the
                        // double bsd is examined.
                        if (bsa == obj.bsa)
                        {
                            if (bsb == obj.bsb)
                            {
                                if (bsc == obj.bsc)
                                {
                                    // The double needs its own handling because == is false for
                                    // NaN even when compared with NaN.
                                    double a = bsd;
                                    double b = obj.bsd;
                                    bool c;
                                    // Plain equality covers ordinary values and also treats 0.0
                                    // and -0.0 as equal.
                                    if (a == b)
                                    {
                                        c = true;
                                    }
                                    else if (a != a)
                                    {
                                        // Reached only when a is NaN; c is true just when b is NaN
                                        // as well. Example: bsd NaN and obj.bsd NaN give c true,
                                        // while bsd NaN and obj.bsd 5.0 give c false.
                                        c = !(b == b);
                                    }
                                    else
                                    {
                                        // Values that differ, such as 1.0 against 2.0, land here.
                                        // A NaN on the right side only, such as 1.0 against NaN,
                                        // lands here too, because a == b is false and a != a is
                                        // false.
                                        c = false;
                                    }

                                    if (c)
                                    {
                                        // Only after all four leading fields agree is the rest of
                                        // the comparison handed on, and its result becomes this
                                        // method's result.
                                        return ZetaStarDef.InstStateEqualsPart1(this, obj, null);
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

                // Reached only when this is null; the result is true exactly when obj is null as
                // well.
                return obj == null;
            }

            /// <summary>
            /// Untyped entry point that routes to the typed overload, so both paths share a single
            /// comparison.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                // The as cast yields null both for a null argument and for an object of any other
                // type, so both of those cases return false below.
                InstState a = obj as InstState;
                if (a != null)
                {
                    return Equals(a);
                }

                return false;
            }
        }

        [Serializable]
        internal sealed partial class InternalStateNeon : IEquatable<InternalStateNeon>, System.Collections.IStructuralEquatable, IComparable<InternalStateNeon>, IComparable, System.Collections.IStructuralComparable, DefUtils.InternalStateElements.IAlarmOutSwitchElement<InternalStateNeon>, DefUtils.InternalStateElements.IAutoInjectionCountElement<InternalStateNeon>, DefUtils.InternalStateElements.ITemperatureStateElements<InternalStateNeon>, DefUtils.InternalStateElements.IDlsAngleElement<InternalStateNeon>, DefUtils.InternalStateElements.IVaporSensitivityElement<InternalStateNeon>, DefUtils.InternalStateElements.IUsbExportEnabledElement<InternalStateNeon>, DefUtils.InternalStateElements.ICollectionEnabledElement<InternalStateNeon>, DefUtils.InternalStateElements.IAutoAttenuationConfigElement<InternalStateNeon>, DefUtils.InternalStateElements.IAutoAttenuationOverrideElement<InternalStateNeon>, DefUtils.InternalStateElements.IConfigurationElement<InternalStateNeon>, DefUtils.InternalStateElements.INetworkConfigElement<InternalStateNeon>, DefUtils.InternalStateElements.IAttenuationLevelElement<InternalStateNeon>, DefUtils.InternalStateElements.ICellIdElement<InternalStateNeon>, DefUtils.InternalStateElements.ILaserConstantCurrentStateElement<InternalStateNeon>, DefUtils.InternalStateElements.ILaserDitherStateElement<InternalStateNeon>, DefUtils.InternalStateElements.ILaserPowerStateElement<InternalStateNeon>, DefUtils.InternalStateElements.IAutoAttenuationStateElement<InternalStateNeon>
        {
            /// <summary>
            /// Lowercase getters give read access to the backing fields under descriptive names;
            /// each one returns its field with no computation.
            /// </summary>
            internal double temperatureTarget
            {
                // DebuggerNonUserCode lets the debugger step over these trivial getters.
                [DebuggerNonUserCode]
                get
                {
                    return btx;
                }
            }

            internal double temperatureRampRate
            {
                [DebuggerNonUserCode]
                get
                {
                    return bty;
                }
            }

            internal double laserPower
            {
                [DebuggerNonUserCode]
                get
                {
                    return btz;
                }
            }

            internal bool laserDither
            {
                [DebuggerNonUserCode]
                get
                {
                    return bua;
                }
            }

            internal bool constantCurrentMode
            {
                [DebuggerNonUserCode]
                get
                {
                    return bub;
                }
            }

            internal int cellId
            {
                [DebuggerNonUserCode]
                get
                {
                    return buc;
                }
            }

            /// <summary>
            /// Temperature control information is held as a separate TempCtrlInfo value alongside
            /// the plain target and ramp rate doubles.
            /// </summary>
            internal TempCtrlInfo tempInfo
            {
                [DebuggerNonUserCode]
                get
                {
                    return bud;
                }
            }

            internal double n2Pressure
            {
                [DebuggerNonUserCode]
                get
                {
                    return bue;
                }
            }

            internal double n2PressureLimit
            {
                [DebuggerNonUserCode]
                get
                {
                    return buf;
                }
            }

            internal bool coldRoom
            {
                [DebuggerNonUserCode]
                get
                {
                    return bug;
                }
            }

            internal AutoAttenuationState aaState
            {
                [DebuggerNonUserCode]
                get
                {
                    return buh;
                }
            }

            internal double attenuationLevel
            {
                [DebuggerNonUserCode]
                get
                {
                    return bui;
                }
            }

            internal AutoAttenuationConfig autoAttenuationConfig
            {
                [DebuggerNonUserCode]
                get
                {
                    return buj;
                }
            }

            internal NetworkConfig network
            {
                [DebuggerNonUserCode]
                get
                {
                    return buk;
                }
            }

            internal bool collectionEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return bul;
                }
            }

            internal bool usbExportEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return bum;
                }
            }

            internal DaemonConfig configuration
            {
                [DebuggerNonUserCode]
                get
                {
                    return bun;
                }
            }

            internal VaporSensitivity vaporSensitivity
            {
                [DebuggerNonUserCode]
                get
                {
                    return buo;
                }
            }

            internal AutoAttenuationOverride aaOverride
            {
                [DebuggerNonUserCode]
                get
                {
                    return bup;
                }
            }

            internal DlsAngle dlsAngle
            {
                [DebuggerNonUserCode]
                get
                {
                    return buq;
                }
            }

            internal double electrodeDistance
            {
                [DebuggerNonUserCode]
                get
                {
                    return bur;
                }
            }

            internal double electrodeArea
            {
                [DebuggerNonUserCode]
                get
                {
                    return bus;
                }
            }

            internal int autoInjectionCount
            {
                [DebuggerNonUserCode]
                get
                {
                    return but;
                }
            }

            internal AlarmOutSwitchState alarmOutSwitchState
            {
                [DebuggerNonUserCode]
                get
                {
                    return buu;
                }
            }

            /// <summary>
            /// Backing fields are internal and hidden from the debugger's variable view, so
            /// inspecting an instance shows the named getters rather than these fields.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double btx;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double bty;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double btz;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool bua;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool bub;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int buc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TempCtrlInfo bud;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double bue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double buf;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool bug;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AutoAttenuationState buh;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double bui;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AutoAttenuationConfig buj;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NetworkConfig buk;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool bul;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool bum;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DaemonConfig bun;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal VaporSensitivity buo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AutoAttenuationOverride bup;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DlsAngle buq;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double bur;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double bus;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int but;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AlarmOutSwitchState buu;

            /// <summary>
            /// DynamicDependency tells the .NET trimmer to keep all public and non-public fields
            /// and properties of this type whenever the constructor is kept, so reflection-based
            /// formatting such as ToString can still find them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InternalStateNeon))]
            internal InternalStateNeon(double temperatureTarget, double temperatureRampRate, double laserPower, bool laserDither, bool constantCurrentMode, int cellId, TempCtrlInfo tempInfo, double n2Pressure, double n2PressureLimit, bool coldRoom, AutoAttenuationState aaState, double attenuationLevel, AutoAttenuationConfig autoAttenuationConfig, NetworkConfig network, bool collectionEnabled, bool usbExportEnabled, DaemonConfig configuration, VaporSensitivity vaporSensitivity, AutoAttenuationOverride aaOverride, DlsAngle dlsAngle, double electrodeDistance, double electrodeArea, int autoInjectionCount, AlarmOutSwitchState alarmOutSwitchState)
            {
                // Arguments are stored one to one in parameter order; no value is validated or
                // clamped, and the getters above read these fields back unchanged.
                btx = temperatureTarget;
                bty = temperatureRampRate;
                btz = laserPower;
                bua = laserDither;
                bub = constantCurrentMode;
                buc = cellId;
                bud = tempInfo;
                bue = n2Pressure;
                buf = n2PressureLimit;
                bug = coldRoom;
                buh = aaState;
                bui = attenuationLevel;
                buj = autoAttenuationConfig;
                buk = network;
                bul = collectionEnabled;
                bum = usbExportEnabled;
                bun = configuration;
                buo = vaporSensitivity;
                bup = aaOverride;
                buq = dlsAngle;
                bur = electrodeDistance;
                bus = electrodeArea;
                but = autoInjectionCount;
                buu = alarmOutSwitchState;
            }

            /// <summary>
            /// Renders the whole record through F# structured %A formatting; the + flag makes it
            /// list non-public members as well.
            /// </summary>
            public override string ToString()
            {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ZetaStarDef.InternalStateNeon, string>>((Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ZetaStarDef.InternalStateNeon, string>, Microsoft.FSharp.Core.Unit, string, string>)new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ZetaStarDef.InternalStateNeon, string>, Microsoft.FSharp.Core.Unit, string, string, ZetaStarDef.InternalStateNeon>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders two records by temperatureTarget first. A negative result returns at once;
            /// otherwise the result so far goes, with both objects, to ZetaStarDef.bqj, whose value
            /// is returned.
            /// </summary>
            public int CompareTo(InternalStateNeon obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a;
                        // The F# generic comparer is fetched up front but is used only in the NaN
                        // fallback branch below.
                        System.Collections.IComparer b = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        double c = btx;
                        double d = obj.btx;
                        int e;
                        // These three branches cover any pair of non-NaN doubles. Example: btx
                        // 20.0 against 25.0 gives -1, 25.0 against 20.0 gives 1, and equal values
                        // give 0.
                        if (c < d)
                        {
                            e = -1;
                        }
                        else if (c > d)
                        {
                            e = 1;
                        }
                        else if (c == d)
                        {
                            e = 0;
                        }
                        else
                        {
                            // Reached only when at least one side is NaN, since <, > and == are
                            // then all false; F# generic comparison with the supplied comparer
                            // decides the order.
                            e = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(b, c, d);
                        }

                        a = e;
                        // Only a negative result short-circuits. Both 0 and 1 are passed on, so
                        // for 25.0 against 20.0 the final answer comes from the call below with a
                        // equal to 1.
                        if (a < 0)
                        {
                            return a;
                        }

                        return ZetaStarDef.bqj(this, obj, a, (System.Collections.IComparer)null);
                    }

                    // A non-null instance sorts after a null argument.
                    return 1;
                }

                // With this null, a non-null argument sorts first, and two nulls compare equal.
                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Casts without a type test: null becomes a null InternalStateNeon, so the typed
            /// overload returns 1, while an object of any other type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((InternalStateNeon)obj);
            }
        }
    }
}
