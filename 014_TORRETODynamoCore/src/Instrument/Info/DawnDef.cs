/*
 * Defines the instrument configuration for the Dawn-family MALS instruments (Dawn, UltraDawn, and
 * everything else, which goes to HeleosEos). dawnDef picks a main daemon for a MalsType and wraps
 * both in MamidaTecConfig. That config reports capabilities, streams, lockout type, start state,
 * command actions, monitors and data mapping. Instrument constants are fetched by a chain of
 * function objects, from OnInstrumentInfo through OnComputerName, each issuing one daemon request
 * and carrying earlier answers forward. Two immutable records hold state: InstState, the start
 * state changed by Change messages, and InternalStateNeon, which the monitors and triggers update.
 * The static compare, hash and equality helpers implement these records' structural ordering and
 * equality field by field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using NLog;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using R = FsToolkit.ErrorHandling.Result;
using Messages = TORRETO.DynamoCore.Instrument.State.Messages;
using Monitors = TORRETO.DynamoCore.Instrument.State.Monitors;
using StateTypes = TORRETO.DynamoCore.Instrument.State.State;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;
using Elements = TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using ControlInternal = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal;
using DataMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping;
using Common = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using ControlRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>;
using StreamRef = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>;
using LeaksOption = Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>;
using ConfigMap = Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>;
using ConstantsAction = TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentConstantsResult>;
using TriggerUpdateAction = TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers.ITriggerUpdate<TORRETO.DynamoCore.Instrument.Info.DawnDef.InternalStateNeon>>;

namespace TORRETO.DynamoCore.Instrument.Info;

[CompilationMapping(SourceConstructFlags.Module)]
internal static partial class DawnDef
{
    /// <summary>
    /// Logger shared by this module; makeGetInfoProgram uses it when no daemon is found, and
    /// InstState.Update uses it for an unsupported comet change.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Logger log
    {
        get
        {
            return global::g.m.DynamoCore.Instrument.Info.DawnDef.logger;
        }
    }

    /// <summary>
    /// Ready-made configurations for the three MAL types; each getter only returns the stored
    /// value. dawnDef is the function that builds such a configuration for any MalsType.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.IInstrumentConfig ultraDawn
    {
        get
        {
            return global::g.m.DynamoCore.Instrument.Info.DawnDef.ultraDawnConfig;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.IInstrumentConfig dawn
    {
        get
        {
            return global::g.m.DynamoCore.Instrument.Info.DawnDef.dawnConfig;
        }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Types.IInstrumentConfig heleos
    {
        get
        {
            return global::g.m.DynamoCore.Instrument.Info.DawnDef.heleosConfig;
        }
    }

    /// <summary>
    /// Builds the action that collects instrument constants. It picks the first available daemon,
    /// then chains one daemon request per step: instrument info, "SerialNumber", "Optical Bench
    /// Serial Number", "Production Model", firmware version, computer name. Each step's answer is
    /// captured in the next continuation object, and OnComputerName assembles the result. If no
    /// daemon is found, the action finishes at once with a MissingDaemon result and sends no
    /// request.
    /// </summary>
    internal static ConstantsAction makeGetInfoProgram(
      FSharpMap<DaemonType, ControlRef> daemons)
    {
        // The error value always names UltradawnNeon, even though DawnNeon and HeleosEos are also
        // searched. Callers see that tag whichever daemons were absent.
        Types.InstrumentConstantsResult missingDaemon = Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.UltradawnNeon);

        FSharpOption<Tuple<ControlRef, DaemonType>> found = null;
        // The order of the candidates sets the priority. For example, with DawnNeon and HeleosEos
        // both present and no UltradawnNeon, DawnNeon is chosen and its type becomes
        // mainDaemonType. The break keeps the first hit.
        foreach (DaemonType candidate in new DaemonType[] { DaemonType.UltradawnNeon, DaemonType.DawnNeon, DaemonType.HeleosEos })
        {
            FSharpOption<ControlRef> daemonOption = daemons.TryFind(candidate);
            // An F# option of None is represented as null, so a non-null value means the map held
            // this daemon type.
            if (daemonOption != null)
            {
                found = FSharpOption<Tuple<ControlRef, DaemonType>>.Some(
                    new Tuple<ControlRef, DaemonType>(daemonOption.Value, candidate));
                break;
            }
        }

        // requireSome turns the option into a Result: Ok with the tuple when a daemon was found,
        // otherwise Error carrying missingDaemon. `found` stays null (None) when the loop never
        // breaks.
        FSharpResult<Tuple<ControlRef, DaemonType>, Types.InstrumentConstantsResult> fsharpResult =
            R.requireSome<Types.InstrumentConstantsResult, Tuple<ControlRef, DaemonType>>(missingDaemon, found);

        // The failure is logged and wrapped in a Done action, so the caller still receives an
        // action to run rather than an exception.
        if (fsharpResult.IsError)
        {
            Types.InstrumentConstantsResult fieldValue = fsharpResult.ErrorValue;
            DawnDef.log.Error($"Couldn't find daemon: {fieldValue}");
            return ConstantsAction.NewDone(fieldValue);
        }

        // Item1 is the control reference and Item2 the daemon type chosen by the loop above. Both
        // are passed down every continuation so later requests target the same daemon.
        DaemonType mainDaemonType = fsharpResult.ResultValue.Item2;
        ControlRef daemon = fsharpResult.ResultValue.Item1;
        // bindAction runs getInstrumentInfo and feeds its InstrumentInfo to
        // OnInstrumentInfo.Invoke, which starts the next request. The full chain ends in
        // OnComputerName.
        return RunActions.bindAction<Common.InstrumentInfo, Types.InstrumentConstantsResult>(
            new OnInstrumentInfo(mainDaemonType, daemon), Common.getInstrumentInfo(daemon));
    }

    /// <summary>
    /// Third stage of InstState ordering with the default generic comparer. It compares subnetMask,
    /// dhcpEnabled, port and vaporSensitivity in that order and returns at the first difference.
    /// Ties pass on to compare_state_rest. It is reached from compare_state_control after the
    /// laser, idle-mode, client and IP fields tie.
    /// </summary>
    internal static int compare_state(
      InstState obj,
      InstState objTemp,
      Unit unitArg1)
    {
        int result;
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        // Ordinal comparison looks at UTF-16 code units only, so culture settings do not affect
        // the ordering. A null string sorts before any non-null string.
        result = System.String.CompareOrdinal(obj.subnetMask, objTemp.subnetMask);
        
        if (result < 0)
        {
            return result;
        }

        if (result > 0)
        {
            return result;
        }
        
        genericComparer = LanguagePrimitives.GenericComparer;
        bool dhcpEnabled_ = obj.dhcpEnabled;
        bool dhcpEnabled_2 = objTemp.dhcpEnabled;
        // Booleans map to 0 or 1 and are subtracted, so false sorts before true. For example,
        // false versus true gives 0 - 1 = -1.
        int num = (dhcpEnabled_ ? 1 : 0) - (dhcpEnabled_2 ? 1 : 0);
        
        if (num < 0)
        {
            return num;
        }
        
        if (num > 0)
        {
            return num;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        int port_ = obj.port;
        int port_2 = objTemp.port;
        // Subtracting two booleans gives -1, 0 or 1 without computing port_ - port_2, which could
        // overflow for extreme ints. For example, ports 80 and 9004 give 0 - 1 = -1.
        int num2 = ((port_ > port_2) ? 1 : 0) - ((port_ < port_2) ? 1 : 0);
        
        if (num2 < 0)
        {
            return num2;
        }
        
        if (num2 > 0)
        {
            return num2;
        }
        
        genericComparer = LanguagePrimitives.GenericComparer;
        VaporSensitivity vaporSensitivity = obj.vaporSensitivity;
        VaporSensitivity vaporSensitivity2 = objTemp.vaporSensitivity;
        // VaporSensitivity supplies its own structural CompareTo, which is given the generic
        // comparer for any nested values.
        num2 = vaporSensitivity.CompareTo(vaporSensitivity2, genericComparer);
        
        if (num2 < 0)
        {
            return num2;
        }
        
        if (num2 > 0) {
            return num2;
        }
        
        // Only fully tied prefixes reach this call, so compare_state_rest decides among states
        // equal in every field checked so far.
        return DawnDef.compare_state_rest(obj, objTemp, null);
    }

    /// <summary>
    /// Second stage of InstState ordering, after laserEnabled has tied in CompareTo. It compares
    /// laserPower, idleModeAllowed, controlClients and ipAddress, then defers to compare_state. The
    /// overall order therefore follows the record's field order.
    /// </summary>
    internal static int compare_state_control(
      InstState obj,
      InstState objTemp,
      Unit unitArg1)
    {
        int result;
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        double laserPower_ = obj.laserPower;
        double laserPower_2 = objTemp.laserPower;
        // These three tests cover all ordinary doubles. The final else runs only when at least one
        // value is NaN, because every ordered or equality test involving NaN is false.
        if (laserPower_ < laserPower_2)
        {
            result = -1;
        }
        else if (laserPower_ > laserPower_2)
        {
            result = 1;
        }
        else if (laserPower_ == laserPower_2)
        {
            result = 0;
        }
        else
        {
            // For NaN operands the generic comparer decides the result, so NaN still gets a fixed
            // position in the order instead of being treated as equal to everything.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, laserPower_, laserPower_2);
        }

        if (result < 0)
        {
            return result;
        }

        if (result > 0)
        {
            return result;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        bool idleModeAllowed_ = obj.idleModeAllowed;
        bool idleModeAllowed_2 = objTemp.idleModeAllowed;
        int num = (idleModeAllowed_ ? 1 : 0) - (idleModeAllowed_2 ? 1 : 0);
        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }

        // The client arrays are compared structurally through F#'s generic comparison rather than
        // by reference, so two distinct arrays with equal contents tie here.
        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ControlClient[]>(
            LanguagePrimitives.GenericComparer,
            obj.controlClients,
            objTemp.controlClients);
        if (num2 < 0)
        {
            return num2;
        }

        if (num2 > 0)
        {
            return num2;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        // ipAddress is the last field of this stage. A tie here hands over to compare_state, which
        // starts with subnetMask.
        int num3 = string.CompareOrdinal(obj.ipAddress, objTemp.ipAddress);
        if (num3 < 0)
        {
            return num3;
        }

        if (num3 > 0)
        {
            return num3;
        }

        // The null argument fills the trailing unit parameter that these helper signatures carry.
        return DawnDef.compare_state(obj, objTemp, null);
    }

    /// <summary>
    /// Same field order as compare_state (subnetMask, dhcpEnabled, port, vaporSensitivity), but the
    /// caller's comparer is threaded into VaporSensitivity and the rest of the comparison. Used by
    /// IStructuralComparable.CompareTo.
    /// </summary>
    internal static int compare_state_temp(
        IComparer comp, 
        InstState obj, 
        InstState objTemp, 
        Unit unitArg2)
    {
        int num = string.CompareOrdinal(obj.subnetMask, objTemp.subnetMask);

        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }

        int num2;
        bool dhcpEnabled_ = obj.dhcpEnabled;
        bool dhcpEnabled_2 = objTemp.dhcpEnabled;
        num2 = (dhcpEnabled_ ? 1 : 0) - (dhcpEnabled_2 ? 1 : 0);
        if (num2 < 0)
        {
            return num2;
        }

        if (num2 > 0)
        {
            return num2;
        }

        int num3;
        int port_ = obj.port;
        int port_2 = objTemp.port;
        num3 = ((port_ > port_2) ? 1 : 0) - ((port_ < port_2) ? 1 : 0);
        if (num3 < 0)
        {
            return num3;
        }

        if (num3 > 0)
        {
            return num3;
        }

        VaporSensitivity vaporSensitivity = obj.vaporSensitivity;
        VaporSensitivity vaporSensitivity2 = objTemp.vaporSensitivity;
        // The supplied comparer, not the global default, governs this nested comparison, so an
        // outer structural comparison stays consistent.
        num3 = vaporSensitivity.CompareTo(vaporSensitivity2, comp);
        if (num3 < 0)
        {
            return num3;
        }

        if (num3 > 0)
        {
            return num3;
        }

        // Remaining fields go to compare_state_rest_temp with the same comparer.
        return DawnDef.compare_state_rest_temp(comp, obj, objTemp, null);
    }

    /// <summary>
    /// Comparer-aware counterpart of compare_state_control, called by CompareTo(object, IComparer).
    /// It compares laserPower, idleModeAllowed, controlClients and ipAddress, then falls through to
    /// compare_state_temp.
    /// </summary>
    internal static int compare_state_control_temp(
      IComparer comp,
      InstState obj,
      InstState objTemp,
      Unit unitArg2)
    {
        int result;
        double laserPower_ = obj.laserPower;
        double laserPower_2 = objTemp.laserPower;

        if (laserPower_ < laserPower_2)
        {
            result = -1;
        }
        else if (laserPower_ > laserPower_2)
        {
            result = 1;
        }
        else if (laserPower_ == laserPower_2)
        {
            result = 0;
        }
        else
        {
            // As in compare_state_control, this path runs only for NaN operands. Here the caller's
            // comparer, not the default, settles their order.
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, laserPower_, laserPower_2);
        }

        int result_ = result;
        if (result_ < 0)
        {
            return result_;
        }
        
        if (result_ > 0)
        {
            return result_;
        }
        
        int num;
        bool idleModeAllowed_ = obj.idleModeAllowed;
        bool idleModeAllowed_2 = objTemp.idleModeAllowed;
        num = (idleModeAllowed_ ? 1 : 0) - (idleModeAllowed_2 ? 1 : 0);
        if (num < 0)
        {
            return num;
        }
        
        if (num > 0)
        {
            return num;
        }
        
        // The comparer passed in decides how array elements compare, so custom comparison
        // semantics reach the ControlClient values.
        int num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ControlClient[]>(comp, obj.controlClients, objTemp.controlClients);
        
        if (num2 < 0)
        {
            return num2;
        }
        
        if (num2 > 0)
        {
            return num2;
        }

        int num3 = string.CompareOrdinal(obj.ipAddress, objTemp.ipAddress);
        if (num3 < 0)
        {
            return num3;
        }

        if (num3 > 0)
        {
            return num3;
        }
        
        // Hands over to the network and vapor stage with the same comparer, keeping the
        // field-by-field order intact.
        return DawnDef.compare_state_temp(comp, obj, objTemp, null);
    }

    /// <summary>
    /// Hash for InstState, folding all fourteen fields from the last field (configuration) back to
    /// the first (laserEnabled). Each step computes constant + (fieldHash + (acc &lt;&lt; 6) + (acc
    /// &gt;&gt; 2)), so order matters and equal states hash equally. Arithmetic wraps on overflow
    /// because C# is unchecked by default.
    /// </summary>
    internal static int hash_state(
        IEqualityComparer comp, 
        InstState obj, 
        Unit unitArg3)
    {
        int num = 0;
        // With the accumulator at 0 the shift terms vanish, so the first result is the constant
        // plus configuration's hash. For a later accumulator of 4, the mix adds (4 << 6) + (4 >>
        // 2) = 256 + 1 = 257 before the field hash and constant.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ConfigMap>(comp, obj.configuration) + ((num << 6) + (num >> 2)));
        // Booleans contribute 0 or 1 directly, matching how equality compares them field by field.
        num = -1640531527 + ((obj.cometNotSonicating ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((obj.cometBadConnection ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LeaksOption>(comp, obj.leaks) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((obj.vaporDetected ? 1 : 0) + ((num << 6) + (num >> 2)));
        // VaporSensitivity hashes itself with the same comparer used for the record, so the hash
        // stays consistent with Equals(object, IEqualityComparer).
        num = -1640531527 + (obj.vaporSensitivity.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (obj.port + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((obj.dhcpEnabled ? 1 : 0) + ((num << 6) + (num >> 2)));

        // A null string contributes 0. Otherwise the string's own hash is used; on current .NET
        // string hashes change between processes, so this value must not be stored or sent between
        // runs.
        string text = obj.subnetMask;
        int num3;
        if (text == null)
        {
            num3 = 0;
        }
        else
        {
            num3 = text.GetHashCode();
        }
        num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));

        text = obj.ipAddress;
        int num5;
        if (text == null)
        {
            num5 = 0;
        }
        else
        {
            num5 = text.GetHashCode();
        }
        num = -1640531527 + (num5 + ((num << 6) + (num >> 2)));

        // Arrays are hashed structurally through the comparer, which matches the structural array
        // equality in Equals.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ControlClient[]>(comp, obj.controlClients) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((obj.idleModeAllowed ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, obj.laserPower) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((obj.laserEnabled ? 1 : 0) + ((num << 6) + (num >> 2)));

        return num;
    }

    /// <summary>
    /// Comparer-aware equality for the InstState fields from subnetMask to configuration. It is
    /// called by Equals(InstState, IEqualityComparer) after that method has checked laser,
    /// idle-mode, client and IP fields itself. It returns false at the first mismatch and leaves
    /// configuration, the costliest check, for last.
    /// </summary>
    internal static bool eq_state_flat(
        InstState obj,
        InstState obj2,
        IEqualityComparer comp,
        Unit unitArg4)
    {
        // string.Equals on two strings is ordinal and treats two nulls as equal, consistent with
        // CompareOrdinal in the comparison helpers.
        if (!string.Equals(obj.subnetMask, obj2.subnetMask))
        {
            return false;
        }

        if (obj.dhcpEnabled != obj2.dhcpEnabled)
        {
            return false;
        }

        if (obj.port != obj2.port)
        {
            return false;
        }
        var vaporSensitivity = obj.vaporSensitivity;
        var vaporSensitivity2 = obj2.vaporSensitivity;
        if (!vaporSensitivity.Equals(vaporSensitivity2, comp))
        {
            return false;
        }

        if (obj.vaporDetected != obj2.vaporDetected)
        {
            return false;
        }

        // The leaks option is compared through the comparer, so a None (null) on one side and Some
        // on the other is unequal.
        if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LeaksOption>(comp, obj.leaks, obj2.leaks))
        {
            return false;
        }

        if (obj.cometBadConnection != obj2.cometBadConnection)
        {
            return false;
        }

        if (obj.cometNotSonicating != obj2.cometNotSonicating)
        {
            return false;
        }

        // Equality of the F# map of per-daemon configurations, done through the comparer over all
        // keys and values.
        return LanguagePrimitives.HashCompare
            .GenericEqualityWithComparerIntrinsic<ConfigMap>(comp, obj.configuration, obj2.configuration);
    }

    /// <summary>
    /// Plain equality for the InstState fields from ipAddress to configuration, called from
    /// Equals(InstState) once the first four fields match. It uses the ER intrinsics, the same ones
    /// Equals(InstState) uses for its array check.
    /// </summary>
    internal static bool eq_state(InstState obj, InstState obj2, Unit unitArg5)
    {
        // ipAddress is checked here because Equals(InstState) stops before it, unlike the comparer
        // path, which checks ipAddress before calling eq_state_flat.
        if (!string.Equals(obj.ipAddress, obj2.ipAddress))
        {
            return false;
        }

        if (!string.Equals(obj.subnetMask, obj2.subnetMask))
        {
            return false;
        }

        if (obj.dhcpEnabled != obj2.dhcpEnabled)
        {
            return false;
        }

        if (obj.port != obj2.port)
        {
            return false;
        }

        if (!obj.vaporSensitivity.Equals(obj2.vaporSensitivity))
        {
            return false;
        }

        if (obj.vaporDetected != obj2.vaporDetected)
        {
            return false;
        }

        // The ER intrinsic is F#'s default equality for options and maps, the one generic
        // structural equality uses for these types.
        if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LeaksOption>(obj.leaks, obj2.leaks))
        {
            return false;
        }

        if (obj.cometBadConnection != obj2.cometBadConnection)
        {
            return false;
        }

        if (obj.cometNotSonicating != obj2.cometNotSonicating)
        {
            return false;
        }

        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ConfigMap>(obj.configuration, obj2.configuration);
    }

    /// <summary>
    /// Final stage of InternalStateNeon.CompareTo, run once laserPower has tied. The caller passes
    /// in the network comparison, which is already known not to be negative. A positive value is
    /// returned unchanged; zero goes on to configuration, idleModeAllowed, vaporSensitivity and
    /// then leaks.
    /// </summary>
    internal static int compare_neon_state(
      InternalStateNeon obj,
      InternalStateNeon objTemp,
      int _continue,
      Unit unitArg)
    {        
        // Example: if this network sorts after the other, _continue is 1 and is returned without
        // looking at any later field.
        if (_continue > 0)
        {
            return _continue;
        }
        
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        DaemonConfig configuration_ = obj.configuration;
        DaemonConfig configuration_2 = objTemp.configuration;
        // DaemonConfig's own structural CompareTo orders the per-daemon configuration. Its result
        // decides whenever the two configurations differ.
        int result_ = configuration_.CompareTo(configuration_2, genericComparer);
        if (result_ < 0)
        {
            return result_;
        }
        
        if (result_ > 0)
        {
            return result_;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        int num;
        var idleModeAllowed_ = obj.idleModeAllowed;
        var idleModeAllowed_2 = objTemp.idleModeAllowed;
        num = (idleModeAllowed_ ? 1 : 0) - (idleModeAllowed_2 ? 1 : 0);
        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }

        genericComparer = LanguagePrimitives.GenericComparer;
        VaporSensitivity vaporSensitivity = obj.vaporSensitivity;
        VaporSensitivity vaporSensitivity2 = objTemp.vaporSensitivity;
        int num2 = vaporSensitivity.CompareTo(vaporSensitivity2, genericComparer);
        if (num2 < 0)
        {
            return num2;
        }
        
        if (num2 > 0)
        {
            return num2;
        }

        // leaks is the last field, so its comparison is the final result, and 0 means every field
        // tied.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LeaksOption>(
            LanguagePrimitives.GenericComparer, obj.leaks, objTemp.leaks);
    }

    /// <summary>
    /// Comparer-aware last stage for InternalStateNeon, used by CompareTo(object, IComparer).
    /// Unlike compare_neon_state it compares network itself, then configuration, idleModeAllowed,
    /// vaporSensitivity and leaks, all through comp.
    /// </summary>
    internal static int compare_neon_state_temp(
      IComparer comp,
      InternalStateNeon obj,
      InternalStateNeon objTemp,
      Unit unitArg2)
    {
        NetworkConfig network_ = obj.network;
        NetworkConfig network_2 = objTemp.network;
        int result_ = network_.CompareTo(network_2, comp);
        if (result_ < 0)
        {
            return result_;
        }
        
        if (result_ > 0)
        {
            return result_;
        }

        DaemonConfig configuration_ = obj.configuration;
        DaemonConfig configuration_2 = objTemp.configuration;
        int num = configuration_.CompareTo(configuration_2, comp);
        if (num < 0)
        {
            return num;
        }

        if (num > 0)
        {
            return num;
        }
        
        bool idleModeAllowed_ = obj.idleModeAllowed;
        bool idleModeAllowed_2 = objTemp.idleModeAllowed;
        int num2 = (idleModeAllowed_ ? 1 : 0) - (idleModeAllowed_2 ? 1 : 0);
        if (num2 < 0)
        {
            return num2;
        }
        
        if (num2 > 0)
        {
            return num2;
        }

        VaporSensitivity vaporSensitivity = obj.vaporSensitivity;
        VaporSensitivity vaporSensitivity2 = objTemp.vaporSensitivity;
        int num3 = vaporSensitivity.CompareTo(vaporSensitivity2, comp);
        if (num3 < 0)
        {
            return num3;
        }

        if (num3 > 0)
        {
            return num3;
        }
        
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LeaksOption>(comp, obj.leaks, objTemp.leaks);
    }

    /// <summary>
    /// Assembles everything monitoring needs for a Neon-style daemon. It builds a default starting
    /// state, three sources of alarm-slice monitors, two trigger monitors and data-element
    /// monitoring for laser power and leaks. All of these are passed with the daemon type, control
    /// and stream to a new Monitors.ub. The type parameters pass through unchanged; createMonitors
    /// instantiates them as object.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    internal static Monitors.ub<a, InternalStateNeon, b> monitorsNeon<a, b>(
        DaemonType daemonType,
        ControlRef control,
        StreamRef stream)
    {
        // Monitoring starts from the record defaults (zero laser power, port 9004, empty
        // configuration, Low sensitivity, no leaks) until triggers and data update it.
        InternalStateNeon initialState = InternalStateNeon.Default;

        // ListCollector is a struct, so default gives an empty collector ready for Add.
        // AddManyAndClose appends the comet monitors and produces the final immutable list.
        ListCollector<Monitors.IAlarmSliceMonitor<InternalStateNeon>> sliceMonitors = default;
        // The laserEnabled slice monitor is created with false as its argument; vaporDetected and
        // the comet monitors follow in list order.
        sliceMonitors.Add(DefUtils.AlarmSliceMonitors.laserEnabled<InternalStateNeon>(false));
        sliceMonitors.Add(DefUtils.AlarmSliceMonitors.vaporDetected<InternalStateNeon>());
        FSharpList<Monitors.IAlarmSliceMonitor<InternalStateNeon>> alarmSliceMonitors =
            sliceMonitors.AddManyAndClose(DefUtils.AlarmSliceMonitors.comet<InternalStateNeon>());

        // Two trigger monitors in order: one reacting to the "Parameters updated" alarm and one
        // polling network settings every five seconds. Both use this daemon's control reference.
        FSharpList<Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>> triggerMonitors =
            FSharpList<Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>>.Cons(
                new ParametersUpdatedTrigger<a, b>(daemonType, control),
                FSharpList<Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>>.Cons(
                    new NetworkPollingTrigger<a, b>(control),
                    FSharpList<Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>>.Empty));

        // The argument order of this constructor matters, since every argument is passed by
        // position.
        return new Monitors.ub<a, InternalStateNeon, b>(
            daemonType,
            control,
            stream,
            initialState,
            alarmSliceMonitors,
            triggerMonitors,
            DefUtils.DataMonitoring.monitorDataElements<InternalStateNeon>(
                FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<InternalStateNeon>>.Cons(
                    DefUtils.DataMonitoring.laserPower<InternalStateNeon>(),
                    FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<InternalStateNeon>>.Cons(
                        DefUtils.DataMonitoring.leak<InternalStateNeon>(),
                        FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<InternalStateNeon>>.Empty))));
    }
    
    /// <summary>
    /// Builds the command action set for a Dawn-family instrument. It starts from the defaults,
    /// replaces laser, vapor, idle-mode, comet and back-panel actions with implementations bound to
    /// the main daemon's control, and adds auto-inject counter and observer progress actions only
    /// for UltraDawn. Every other slot keeps its default value.
    /// </summary>
    internal static InstrumentActions.Actions createCommandActions(
        Types.MalsType malsType,
        Types.CommandActionsArgs args,
        ControlRef main)
    {
        // The default set provides the daemon and lockout actions and the slots this method does
        // not override, such as attenuation, temperature and the HPLC-related entries.
        InstrumentActions.Actions expr = InstrumentActions.defaultActions(
            new InstrumentActions.Implementations.DaemonDefault(args.cke, args.ckb, args.ckd),
            new InstrumentActions.Implementations.LockoutDefault(args.cke));

        InstrumentActions.IDaemonActions daemon = expr.daemons;
        InstrumentActions.ILockoutActions lockout = expr.lockout;

        // The laser actions send their commands through `main`, the control reference that
        // CommandActions resolved for the main daemon.
        FSharpOption<InstrumentActions.ILaserActions> laser_ = FSharpOption<InstrumentActions.ILaserActions>.
            Some(new InstrumentActions.Implementations.LaserDawnDefault(args.cke, main));
        
        FSharpOption<InstrumentActions.IAttenuationActions> attenuation = expr.attenuation;
        FSharpOption<InstrumentActions.ITemperatureActions> temperature = expr.temperature;
        FSharpOption<InstrumentActions.ICorrelatorActions> correlator = expr.correlator;
        FSharpOption<InstrumentActions.IOpticalFiberActions> opticalFiber = expr.opticalFiber;
        FSharpOption<InstrumentActions.IAlarmOutActions> alarmOut = expr.alarmOut;

        FSharpOption<InstrumentActions.IVaporActions> vapor = FSharpOption<InstrumentActions.IVaporActions>.Some(
            new InstrumentActions.Implementations.VaporDefault(args.cke, main));

        FSharpOption<InstrumentActions.IIdleModeActions> idleMode = FSharpOption<InstrumentActions.IIdleModeActions>
            .Some(new InstrumentActions.Implementations.IdleModeDefault(args.cke, main));
        
        FSharpOption<InstrumentActions.ICometActions> comet = FSharpOption<InstrumentActions.ICometActions>.Some
            (new InstrumentActions.Implementations.CometDefault(args.cke, main));
            
        // Two outputs with QC support, the same values that OnComputerName reports in
        // BackPanelOutputs(2, true). Changing one without the other would make reported constants
        // disagree with the available actions.
        FSharpOption<InstrumentActions.IBackPanelOutputActions> backOutputs = InstrumentActions.Implementations.BackPanelOutputsDefault.Make(
            args.cke, 
            main,
            numOutputs: 2, 
            supportsQC: true
        );

        Types.MalsType malsType2 = Types.MalsType.UltraDawn;

        FSharpOption<InstrumentActions.IAutoInjectCounterActions> object3;
        // Structural equality on the MalsType union, so only an UltraDawn type gets an auto-inject
        // counter.
        if (malsType.Equals(malsType2, LanguagePrimitives.GenericEqualityComparer))
        {
            object3 = FSharpOption<InstrumentActions.IAutoInjectCounterActions>.Some(
                new InstrumentActions.Implementations.AutoInjectCounterDefault(args.cke, main));
        }
        else
        {
            // null is F#'s None, leaving the capability absent for Dawn and other types.
            object3 = null;
        }

        malsType2 = Types.MalsType.UltraDawn;

        FSharpOption<InstrumentActions.IObserverProgressDisplayActions> object4;
        if (malsType.Equals(malsType2, LanguagePrimitives.GenericEqualityComparer))
        {
            object4 = FSharpOption<InstrumentActions.IObserverProgressDisplayActions>.Some(
                new InstrumentActions.Implementations.ObserverProgressDisplayDefault(args.cke, main));
        }
        else
        {
            object4 = null;
        }

        // The Actions constructor is positional with 23 arguments. Slots must stay in this order,
        // because a swapped option of a compatible type would compile but route the wrong actions.
        return new InstrumentActions.Actions(daemon, lockout, laser_, attenuation, temperature,
            correlator, opticalFiber, alarmOut, vapor, idleMode, comet, backOutputs, object3, object4, expr.observerHplc
            , expr.hplcConnect, expr.dlsAngle, expr.els, expr.pressurizationSystem, expr.stageSystem, expr.motorDoor, expr.camera,
            expr.n2);
    }

    /// <summary>
    /// Produces the single monitor set for the main daemon. It fails with MissingDaemonStream when
    /// the stream map has no entry for mainDaemonType. Otherwise it wraps monitorsNeon in a
    /// one-element list, instantiating its open type parameters as object.
    /// </summary>
    internal static FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> createMonitors(
        DaemonType mainDaemonType,
        FSharpMap<DaemonType, StreamRef> streams,
        ControlRef mainControl)
    {
        // streams.TryFind returns None when the key is absent; requireSome turns that into Error
        // carrying the given ConfigError.
        FSharpResult<StreamRef, Types.ConfigError> fsharpResult = R.requireSome
            <Types.ConfigError, StreamRef>
                (Types.ConfigError.NewMissingDaemonStream(mainDaemonType), streams.TryFind(mainDaemonType));
        
        if (fsharpResult.IsError)
        {
            Types.ConfigError fieldValue = fsharpResult.ErrorValue;
            return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(fieldValue);
        }

        StreamRef resultValue = fsharpResult.ResultValue;
        // wrapMonitors erases the generic state type so this list can hold monitor sets with
        // different state types.
        return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.
            NewOk(FSharpList<StateActor.MonitorsWrapper>.Cons
            (StateActor.wrapMonitors<object, DawnDef.InternalStateNeon, object>
                    (DawnDef.monitorsNeon<object, object>(mainDaemonType, mainControl, resultValue)),
                FSharpList<StateActor.MonitorsWrapper>.Empty));
    }

    /// <summary>
    /// Maps an instrument type to its main daemon and returns the configuration built around the
    /// pair. Dawn maps to DawnNeon, UltraDawn to UltradawnNeon, and any other tag to HeleosEos.
    /// </summary>
    internal static Types.IInstrumentConfig dawnDef(Types.MalsType malsType)
    {
        DaemonType daemonType;
        switch (malsType.Tag)
        {
            case Types.MalsType.Tags.Dawn:
                daemonType = DaemonType.DawnNeon;
                break;
            case Types.MalsType.Tags.UltraDawn:
                daemonType = DaemonType.UltradawnNeon;
                break;
            // Every tag other than Dawn and UltraDawn lands here, so any MalsType added later also
            // gets HeleosEos unless a case is added.
            default:
                daemonType = DaemonType.HeleosEos;
                break;
        }
        DaemonType mainDaemonType = daemonType;
        // The MalsType is stored too, because MamidaTecConfig still branches on it for
        // capabilities, lockout type and command actions.
        return new MamidaTecConfig(malsType, mainDaemonType);
    }

    /// <summary>
    /// Last step of the constants chain. Its fields hold everything collected so far, and Invoke
    /// receives the computer name, then builds the InstrumentConstants record.
    /// </summary>
    [Serializable]
    internal sealed class OnComputerName : FSharpFunc<string, ConstantsAction>
    {
        public DaemonType daemonType;
        public Common.InstrumentInfo info;
        public string serialNum;
        public string benchSerialNum;
        public string prodModelNum;
        public string neonFirmwareVersion;

        [DebuggerNonUserCode]
        internal OnComputerName(DaemonType daemonType, Common.InstrumentInfo info,
            string serialNum, string benchSerialNum,
            string prodModelNum, string neonFirmwareVersion)
        {
            this.daemonType = daemonType;
            this.info = info;
            this.serialNum = serialNum;
            this.benchSerialNum = benchSerialNum;
            this.prodModelNum = prodModelNum;
            this.neonFirmwareVersion = neonFirmwareVersion;
        }

        /// <summary>
        /// If the instrument info has no wavelength, the whole chain ends with MissingWavelength
        /// and the other collected values are dropped. Otherwise this builds firmware, laser and
        /// MALS constants and returns GotConstants.
        /// </summary>
        public override ConstantsAction Invoke(string compName)
        {
            FSharpOption<double> wavelength = info.wavelength;
            if (wavelength == null)
            {
                return ConstantsAction.NewDone(Types.InstrumentConstantsResult.MissingWavelength);
            }

            // Exactly one firmware entry, keyed by daemonTypeToIndex of the chosen daemon, plus an
            // empty array of extra versions.
            InstrumentConstants.FirmwareVersions firmware =
                new InstrumentConstants.FirmwareVersions(
                    new InstrumentConstants.FirmwareVersion(daemonTypeToIndex(this.daemonType), this.neonFirmwareVersion),
                    Array.Empty<InstrumentConstants.FirmwareVersion>());

            FSharpOption<InstrumentConstants.LaserConstants> laser_ =
                FSharpOption<InstrumentConstants.LaserConstants>.Some(
                    new InstrumentConstants.LaserConstants(wavelength.Value, InstrumentConstants.WavelengthClass.DawnDefault));

            // 18 fixed angle values in ascending order, from 22.5 up to 147. They are the same for
            // every Dawn-family instrument, since none depends on the daemon or MalsType.
            double[] angles = new double[]
            {
                22.5, 28,     32,  38,  44,  50,  57,  
                64,   72,     81,  90,  99,  108, 117, 
                126,  134,    141, 147
            };

            // Builds a parallel array where each value has been passed through addUnits, keeping
            // the same order and length.
            double[] anglesWithUnits = new double[angles.Length];
            for (int num = 0; num < anglesWithUnits.Length; num++)
            {
                anglesWithUnits[num] = FsUtilities.MeasurementUnits.addUnits(angles[num]);
            }

            // Arguments are positional: serial number, bench serial, computer name, firmware,
            // production model and laser constants. Four unset (None) options follow, then the
            // MALS angles, another None, true, and back-panel outputs (2 outputs, QC supported).
            // These match what createCommandActions configures.
            InstrumentConstants.InstrumentInfo instrument = new InstrumentConstants.InstrumentInfo(
                this.serialNum,
                this.benchSerialNum,
                compName,
                firmware,
                this.prodModelNum,
                laser_,
                null,
                null,
                null,
                null,
                FSharpOption<InstrumentConstants.MalsConstants>.Some(new InstrumentConstants.MalsConstants(anglesWithUnits)),
                null,
                true,
                FSharpOption<InstrumentConstants.BackPanelOutputs>.Some(new InstrumentConstants.BackPanelOutputs(2, true)));

            Types.InstrumentConstantsResult instrumentConstantsResult = Types.InstrumentConstantsResult.NewGotConstants(instrument);
            return ConstantsAction.NewDone(instrumentConstantsResult);
        }
    }

    /// <summary>
    /// Fifth step of the constants chain. Its fields carry what earlier steps collected, and Invoke
    /// receives the firmware version, then requests the computer name for OnComputerName.
    /// </summary>
    [Serializable]
    internal sealed class OnFirmwareVersion : FSharpFunc<string, ConstantsAction>
    {
        public DaemonType daemonType;
        public ControlRef daemon;
        public Common.InstrumentInfo info;
        public string serialNum;
        public string benchSerialNum;
        public string prodModelNum;

        [DebuggerNonUserCode]
        internal OnFirmwareVersion(DaemonType daemonType, 
            ControlRef daemon, Common.InstrumentInfo info,
            string serialNum, string benchSerialNum, 
            string prodModelNum)
        {
            this.daemonType = daemonType;
            this.daemon = daemon;
            this.info = info;
            this.serialNum = serialNum;
            this.benchSerialNum = benchSerialNum;
            this.prodModelNum = prodModelNum;
        }

        /// <summary>
        /// The firmware version comes from the same daemon reference that every earlier request
        /// used.
        /// </summary>
        public override ConstantsAction Invoke(string neonFirmwareVersion)
        {
            return RunActions.bindAction<string, Types.InstrumentConstantsResult>
                (new OnComputerName(daemonType, this.info, this.serialNum, 
                this.benchSerialNum, this.prodModelNum, 
                neonFirmwareVersion), 
                Common.getComputerName(this.daemon)
                );
        }
    }

    /// <summary>
    /// Fourth step. It receives the "Production Model" parameter value and asks the daemon for its
    /// firmware version next.
    /// </summary>
    [Serializable]
    internal sealed class OnProductionModel : FSharpFunc<string, ConstantsAction>
    {
        public DaemonType daemonType;
        public ControlRef daemon;
        public Common.InstrumentInfo info;
        public string serialNum;
        public string benchSerialNum;

        [DebuggerNonUserCode]
        internal OnProductionModel(DaemonType daemonType, ControlRef daemon, 
            Common.InstrumentInfo info, string serialNum, string benchSerialNum)
        {
            this.daemonType = daemonType;
            this.daemon = daemon;
            this.info = info;
            this.serialNum = serialNum;
            this.benchSerialNum = benchSerialNum;
        }

        public override ConstantsAction Invoke(string prodModelNum)
        {
            return RunActions.bindAction<string, Types.InstrumentConstantsResult>
                (new OnFirmwareVersion(this.daemonType, this.daemon, info, serialNum, benchSerialNum, prodModelNum), 
                Common.getFirmwareVersion(daemon));
        }
    }

    /// <summary>
    /// Third step. It receives the "Optical Bench Serial Number" value and then requests the
    /// "Production Model" parameter. The exact parameter name string must match what the daemon
    /// exposes.
    /// </summary>
    [Serializable]
    internal sealed class OnBenchSerialNumber : FSharpFunc<string, ConstantsAction>
    {
        public DaemonType daemonType;
        public ControlRef daemon;
        public Common.InstrumentInfo info;
        public string serialNum;

        [DebuggerNonUserCode]
        internal OnBenchSerialNumber(DaemonType daemonType, ControlRef daemon, Common.InstrumentInfo info, string serialNum)
        {
            this.daemonType = daemonType;
            this.daemon = daemon;
            this.info = info;
            this.serialNum = serialNum;
        }

        public override ConstantsAction Invoke(string benchSerialNum)
        {
            return RunActions.bindAction<string, Types.InstrumentConstantsResult>
                (new OnProductionModel(this.daemonType, this.daemon, this.info, this.serialNum, benchSerialNum), 
                Common.getParameter(this.daemon, "Production Model")
                );
        }
    }

    /// <summary>
    /// Second step. It receives the "SerialNumber" value and then requests "Optical Bench Serial
    /// Number".
    /// </summary>
    [Serializable]
    internal sealed class OnSerialNumber : FSharpFunc<string, ConstantsAction>
    {
        public DaemonType daemonType;
        public ControlRef daemon;
        public Common.InstrumentInfo info;

        [DebuggerNonUserCode]
        internal OnSerialNumber(DaemonType daemonType, ControlRef daemon, 
            Common.InstrumentInfo info)
        {
            this.daemonType = daemonType;
            this.daemon = daemon;
            this.info = info;
        }

        public override ConstantsAction Invoke(string serialNum)
        {
            return RunActions.bindAction<string, Types.InstrumentConstantsResult>
                (new OnBenchSerialNumber(this.daemonType, this.daemon, this.info, serialNum), 
                Common.getParameter(this.daemon, "Optical Bench Serial Number")
                );
        }
    }

    /// <summary>
    /// First continuation, created by makeGetInfoProgram. Invoke keeps the InstrumentInfo, whose
    /// wavelength is checked only at the very end, and requests the "SerialNumber" parameter.
    /// </summary>
    [Serializable]
    internal sealed class OnInstrumentInfo : 
        FSharpFunc<Common.InstrumentInfo, ConstantsAction>
    {
        public DaemonType daemonType;
        public ControlRef daemon;

        [DebuggerNonUserCode]
        internal OnInstrumentInfo(DaemonType daemonType, ControlRef daemon)
        {
            this.daemonType = daemonType;
            this.daemon = daemon;
        }

        /// <summary>
        /// The info object is carried unchanged through every later step, so OnComputerName sees
        /// the wavelength reported at the start.
        /// </summary>
        public override ConstantsAction Invoke(Common.InstrumentInfo info)
        {
            return RunActions.bindAction<string, Types.InstrumentConstantsResult>
                (new OnSerialNumber(this.daemonType, this.daemon, info), 
                Common.getParameter(
                    this.daemon, "SerialNumber"));
        }
    }

    /// <summary>
    /// Immutable fourteen-field record used as the instrument's start state (see
    /// MamidaTecConfig.StartState). It exposes its fields through the laser, control, network,
    /// configuration, idle-mode, vapor, leak and comet state interfaces. Changes never mutate it:
    /// Update returns a new instance with one field replaced. Ordering, hashing and equality are
    /// structural and field by field, through the static helpers in DawnDef.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class InstState : 
        IEquatable<InstState>, 
        IStructuralEquatable, 
        IComparable<InstState>, 
        IComparable, 
        IStructuralComparable, 
        StateTypes.ICometState, 
        StateTypes.ILeakState, 
        StateTypes.IVaporState, 
        StateTypes.IIdleModeState, 
        StateTypes.IConfigurationState, 
        StateTypes.INetworkState, 
        StateTypes.IControlState, 
        StateTypes.ILaserState, 
        StateTypes.IState
    {
        /// <summary>
        /// Backing fields in record order (laserEnabled index 0 to configuration index 13). The
        /// comparison and hash helpers depend on this order, so new fields need matching changes
        /// there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool laserEnabled_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double laserPower_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool idleModeAllowed_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ControlClient[] controlClients_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string ipAddress_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string subnetMask_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool dhcpEnabled_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int port_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VaporSensitivity vaporSensitivity_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool vaporDetected_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LeaksOption leaks_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool cometBadConnection_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool cometNotSonicating_;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ConfigMap configuration_;


        /// <summary>
        /// The read-only properties carry CompilationMapping field indexes 0 to 13, which tell F#
        /// reflection and %A printing the record's field order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal bool laserEnabled 
        {
            [DebuggerNonUserCode]
            get
            {
                return this.laserEnabled_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal double laserPower
        {
            [DebuggerNonUserCode]
            get
            {
                return this.laserPower_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal bool idleModeAllowed
        {
            [DebuggerNonUserCode]
            get
            {
                return this.idleModeAllowed_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal ControlClient[] controlClients
        {
            [DebuggerNonUserCode]
            get
            {
                return this.controlClients_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal string ipAddress
        {
            [DebuggerNonUserCode]
            get
            {
                return this.ipAddress_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        internal string subnetMask
        {
            [DebuggerNonUserCode]
            get
            {
                return this.subnetMask_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        internal bool dhcpEnabled
        {
            [DebuggerNonUserCode]
            get
            {
                return this.dhcpEnabled_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        internal int port
        {
            [DebuggerNonUserCode]
            get
            {
                return this.port_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        internal VaporSensitivity vaporSensitivity
        {
            [DebuggerNonUserCode]
            get
            {
                return this.vaporSensitivity_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        internal bool vaporDetected
        {
            [DebuggerNonUserCode]
            get
            {
                return this.vaporDetected_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        internal LeaksOption leaks
        {
            [DebuggerNonUserCode]
            get
            {
                return this.leaks_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        internal bool cometBadConnection
        {
            [DebuggerNonUserCode]
            get
            {
                return this.cometBadConnection_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        internal bool cometNotSonicating
        {
            [DebuggerNonUserCode]
            get
            {
                return this.cometNotSonicating_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        internal ConfigMap configuration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.configuration_;
            }
        }

        /// <summary>
        /// Stores all fields as given. Arrays and maps are kept by reference, so the caller must
        /// not mutate a controlClients array after passing it in.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(InstState))]
        internal InstState(
            bool laserEnabled, double laserPower, 
            bool idleModeAllowed, 
            ControlClient[] controlClients, 
            string ipAddress, 
            string subnetMask, 
            bool dhcpEnabled, 
            int port, 
            VaporSensitivity vaporSensitivity,
            bool vaporDetected, 
            LeaksOption leaks,
            bool cometBadConnection, 
            bool cometNotSonicating, 
            ConfigMap configuration)
        {
            this.laserEnabled_ = laserEnabled;
            this.laserPower_ = laserPower;
            this.idleModeAllowed_ = idleModeAllowed;
            this.controlClients_ = controlClients;
            this.ipAddress_ = ipAddress;
            this.subnetMask_ = subnetMask;
            this.dhcpEnabled_ = dhcpEnabled;
            this.port_ = port;
            this.vaporSensitivity_ = vaporSensitivity;
            this.vaporDetected_ = vaporDetected;
            this.leaks_ = leaks;
            this.cometBadConnection_ = cometBadConnection;
            this.cometNotSonicating_ = cometNotSonicating;
            this.configuration_ = configuration;
        }

        /// <summary>
        /// Formats the record with F#'s "%+A" pattern, which prints every field with its name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstState, string>>
                (new PrintfFormat<FSharpFunc<InstState, string>, Unit, string, string, InstState>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by laserEnabled first (false before true), then hands over to
        /// compare_state_control and its later stages. A null argument gives 1, so null sorts
        /// before any instance.
        /// </summary>
        public int CompareTo(InstState obj)
        {
            if (obj == null)
            {
                return 1;
            }

            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int result = (this.laserEnabled_ ? 1 : 0) - (obj.laserEnabled_ ? 1 : 0);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            return DawnDef.compare_state_control(this, obj, null);
        }

        /// <summary>
        /// A non-null argument that is not an InstState makes the cast throw InvalidCastException;
        /// null becomes the typed null case and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((InstState)obj);
        }

        /// <summary>
        /// Same order as CompareTo(InstState), but the supplied comparer is passed through
        /// compare_state_control_temp to every nested comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            InstState objTemp = (InstState)obj;
            if (objTemp == null)
            {
                return 1;
            }

            int result = (this.laserEnabled_ ? 1 : 0) - (objTemp.laserEnabled_ ? 1 : 0);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            return DawnDef.compare_state_control_temp(comp, this, objTemp, null);
        }

        /// <summary>
        /// Delegates to hash_state so the comparer reaches the nested option, map and array hashes.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return DawnDef.hash_state(comp, this, null);
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware equality. It checks laserEnabled, laserPower, idleModeAllowed,
        /// controlClients and ipAddress here, then the remaining fields in eq_state_flat. Null is
        /// never equal.
        /// </summary>
        internal bool Equals(InstState obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }

            if (this.laserEnabled_ != obj.laserEnabled_)
            {
                return false;
            }

            // The != test is true whenever either power is NaN, so on this path a NaN power never
            // equals another NaN. Equals(InstState) treats two NaNs as equal instead.
            if (this.laserPower_ != obj.laserPower_)
            {
                return false;
            }

            if (this.idleModeAllowed_ != obj.idleModeAllowed_)
            {
                return false;
            }

            if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ControlClient[]>(comp, this.controlClients_, obj.controlClients_))
            {
                return false;
            }

            if (!string.Equals(this.ipAddress_, obj.ipAddress_))
            {
                return false;
            }

            return DawnDef.eq_state_flat(this, obj, comp, null);
        }

        /// <summary>
        /// Uses an as cast, so null or another type simply gives false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            InstState instState = obj as InstState;
            if (instState != null)
            {
                return this.Equals(instState, comp);
            }
            return false;
        }

        /// <summary>
        /// A fresh instance on every read: laser off, zero power, idle mode disallowed, no clients,
        /// empty IP and mask, DHCP off, port 9004, Low sensitivity, no vapor, no leaks (None),
        /// comet flags off, empty configuration map.
        /// </summary>
        internal static InstState Default
        {
            get
            {
                return new InstState(
                    false,
                    0.0,
                    false,
                    Array.Empty<ControlClient>(),
                    "",
                    "",
                    false,
                    9004,
                    VaporSensitivity.Low,
                    false,
                    null,
                    false,
                    false,
                    MapModule.Empty<DaemonType, DaemonConfig>());
            }
        }

        /// <summary>
        /// Applies one Change message. Each handled case copies every field and replaces the one
        /// the message targets, returning Some of the new state. A comet IsPresent change is logged
        /// and leaves the state as it was. IgnoreChange returns the same instance. Any other
        /// message returns None (null), which tells the caller this state does not handle it.
        /// </summary>
        FSharpOption<StateTypes.IState> StateTypes.IState.Update(Messages.Change msg)
        {
            switch (msg)
            {
                case Messages.Change.LaserEnabled change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(change.enabled, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.LaserPower change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, change.Item, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.ControlClients change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, change.Item, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.IPAddress change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, change.Item, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.SubnetMask change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, change.Item, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.DHCPEnabled change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, change.enabled, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.Configuration change:
                    // FSharpMap.Add inserts the daemon's config or replaces an existing entry for
                    // that daemon, so only the latest config per daemon is kept.
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_.Add(change.daemon, change.config)));
                case Messages.Change.IdleModeAllowed change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, change.allowed, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.VaporSensitivityLevel change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, change.Item, vaporDetected_, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.VaporDetected change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, change.detected, leaks_, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.Leak change:
                    return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, change.Item, cometBadConnection_, cometNotSonicating_, configuration_));
                case Messages.Change.Comet change:
                    switch (change.Item)
                    {
                        case Messages.Comet.BadConnection comet:
                            return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, comet.badConnection, cometNotSonicating_, configuration_));
                        case Messages.Comet.NotSonicating comet:
                            return FSharpOption<StateTypes.IState>.Some(new InstState(laserEnabled_, laserPower_, idleModeAllowed_, controlClients_, ipAddress_, subnetMask_, dhcpEnabled_, port_, vaporSensitivity_, vaporDetected_, leaks_, cometBadConnection_, comet.notSonicating, configuration_));
                        // The comet is always reported present (see ICometState.IsPresent), so a
                        // presence change is not stored. The state is returned as it was.
                        default:
                            DawnDef.log.Error("Got IsPresent change for comet (not implemented for Dawn)");
                            return FSharpOption<StateTypes.IState>.Some(this);
                    }
                // Returning null here means None, which sets an unhandled message apart from
                // IgnoreChange, which still yields Some.
                default:
                    if (msg.IsIgnoreChange)
                    {
                        return FSharpOption<StateTypes.IState>.Some(this);
                    }
                    return null;
            }
        }

        bool StateTypes.ILaserState.Enabled
        {
            get
            {
                return this.laserEnabled_;
            }
        }

        double StateTypes.ILaserState.Power
        {
            get
            {
                return this.laserPower_;
            }
        }

        /// <summary>
        /// Dither and constant-current mode are not tracked in this record; both properties always
        /// return false.
        /// </summary>
        bool StateTypes.ILaserState.DitherEnabled
        {
            get
            {
                return false;
            }
        }

        bool StateTypes.ILaserState.ConstantCurrentMode
        {
            get
            {
                return false;
            }
        }

        ControlClient[] StateTypes.IControlState.ControlClients
        {
            get
            {
                return this.controlClients_;
            }
        }

        string StateTypes.INetworkState.IPAddress
        {
            get
            {
                return this.ipAddress_;
            }
        }

        string StateTypes.INetworkState.SubnetMask
        {
            get
            {
                return this.subnetMask_;
            }
        }

        bool StateTypes.INetworkState.DHCPEnabled
        {
            get
            {
                return this.dhcpEnabled_;
            }
        }

        int StateTypes.INetworkState.Port
        {
            get
            {
                return this.port_;
            }
        }

        ConfigMap StateTypes.IConfigurationState.Configuration
        {
            get
            {
                return this.configuration_;
            }
        }

        bool StateTypes.IIdleModeState.Allowed
        {
            get
            {
                return this.idleModeAllowed_;
            }
        }

        bool StateTypes.IVaporState.Detected
        {
            get
            {
                return this.vaporDetected_;
            }
        }

        VaporSensitivity StateTypes.IVaporState.Sensitivity
        {
            get
            {
                return this.vaporSensitivity_;
            }
        }

        LeaksOption StateTypes.ILeakState.Leaks
        {
            get
            {
                return this.leaks_;
            }
        }

        /// <summary>
        /// Always true: the comet is treated as present on every Dawn-family instrument, and only
        /// its connection and sonication flags change.
        /// </summary>
        bool StateTypes.ICometState.IsPresent
        {
            get
            {
                return true;
            }
        }

        bool StateTypes.ICometState.BadConnection
        {
            get
            {
                return this.cometBadConnection_;
            }
        }

        bool StateTypes.ICometState.NotSonicating
        {
            get
            {
                return this.cometNotSonicating_;
            }
        }

        /// <summary>
        /// Typed equality used by Equals(object). It checks laserEnabled, laserPower,
        /// idleModeAllowed and controlClients, then the rest in eq_state. Null is never equal.
        /// </summary>
        public bool Equals(InstState obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (this.laserEnabled_ != obj.laserEnabled_)
            {
                return false;
            }

            double laserPower1 = this.laserPower_;
            double laserPower2 = obj.laserPower_;
            // Two NaN powers count as equal here, which keeps equality reflexive for a state whose
            // power is NaN. For example, NaN versus NaN gives true and 1.5 versus NaN gives false.
            bool samePower = laserPower1 == laserPower2 || (double.IsNaN(laserPower1) && double.IsNaN(laserPower2));
            if (!samePower)
            {
                return false;
            }

            if (this.idleModeAllowed_ != obj.idleModeAllowed_)
            {
                return false;
            }

            if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ControlClient[]>(this.controlClients_, obj.controlClients_))
            {
                return false;
            }

            // eq_state starts at ipAddress, the first field not checked above.
            return DawnDef.eq_state(this, obj, null);
        }

        /// <summary>
        /// Sealed override so dictionary and set lookups use the structural equality above, paired
        /// with the structural GetHashCode.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            InstState instState = obj as InstState;
            if (instState != null)
            {
                return this.Equals(instState);
            }
            return false;
        }
    }

    /// <summary>
    /// Immutable six-field state used by the Neon monitors: laser power, network settings, daemon
    /// configuration, idle-mode flag, vapor sensitivity and leaks. It implements the state-element
    /// interfaces, so generic triggers and data monitors can read one field or get a copy with that
    /// field replaced. Ordering, hashing and equality are structural in field order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class InternalStateNeon :
        IEquatable<InternalStateNeon>, 
        IStructuralEquatable, 
        IComparable<InternalStateNeon>, 
        IComparable, 
        IStructuralComparable,
        Elements.ILeakElement<InternalStateNeon>, 
        Elements.IVaporSensitivityElement<InternalStateNeon>, 
        Elements.IConfigurationElement<InternalStateNeon>, 
        Elements.INetworkConfigElement<InternalStateNeon>, 
        Elements.IIdleModeAllowedElement<InternalStateNeon>, 
        Elements.ILaserPowerStateElement<InternalStateNeon>
    {
        /// <summary>
        /// Field order (laserPower 0 to leaks 5) is the order CompareTo and Equals check, and the
        /// reverse of the order GetHashCode folds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double laserPower_;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal NetworkConfig network_;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DaemonConfig configuration_;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool idleModeAllowed_;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal VaporSensitivity vaporSensitivity_;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LeaksOption leaks_;


        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal double laserPower
        {
            [DebuggerNonUserCode]
            get
            {
                return this.laserPower_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal NetworkConfig network
        {
            [DebuggerNonUserCode]
            get
            {
                return this.network_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal DaemonConfig configuration
        {
            [DebuggerNonUserCode]
            get
            {
                return this.configuration_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal bool idleModeAllowed
        {
            [DebuggerNonUserCode]
            get
            {
                return this.idleModeAllowed_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal VaporSensitivity vaporSensitivity
        {
            [DebuggerNonUserCode]
            get
            {
                return this.vaporSensitivity_;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        internal LeaksOption leaks
        {
            [DebuggerNonUserCode]
            get
            {
                return this.leaks_;
            }
        }

        /// <summary>
        /// Stores the six values as given, without any checks.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
            DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(InternalStateNeon))]
        internal InternalStateNeon
        (
            double laserPower, 
            NetworkConfig network,
            DaemonConfig configuration, 
            bool idleModeAllowed, 
            VaporSensitivity vaporSensitivity,
            LeaksOption leaks
        )
        {
            this.laserPower_ = laserPower;
            this.network_ = network;
            this.configuration_ = configuration;
            this.idleModeAllowed_ = idleModeAllowed;
            this.vaporSensitivity_ = vaporSensitivity;
            this.leaks_ = leaks;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InternalStateNeon, string>>
                (new PrintfFormat<FSharpFunc<InternalStateNeon, string>, Unit, string, string, InternalStateNeon>("%+A")).Invoke(this); 
        }

        /// <summary>
        /// Orders by laserPower, with NaN resolved by the generic comparer. network is compared
        /// next, and a negative result returns at once. Otherwise compare_neon_state returns a
        /// positive network result or goes on to configuration, idleModeAllowed, vaporSensitivity
        /// and leaks. A null argument gives 1.
        /// </summary>
        public int CompareTo(InternalStateNeon obj)
        {
            int result;
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    double laserPower_ = this.laserPower;
                    double laserPower_2 = obj.laserPower;
                    int result_;
                    if (laserPower_ < laserPower_2)
                    {
                        result_ = -1;
                    }
                    else if (laserPower_ > laserPower_2)
                    {
                        result_ = 1;
                    }
                    else if (laserPower_ == laserPower_2)
                    {
                        result_ = 0;
                    }
                    else
                    {
                        result_ = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, 
                            laserPower_, laserPower_2);
                    }
                    result = result_;

                    if (result < 0)
                    {
                        return result;
                    }
                    else
                    {
                        if (result > 0)
                        {
                            return result;
                        }
                        else
                        {
                            genericComparer = LanguagePrimitives.GenericComparer;
                            NetworkConfig networkConfig_ = this.network;
                            NetworkConfig networkConfig_2 = obj.network;
                            // NetworkConfig's structural CompareTo orders the IP, mask, DHCP and
                            // port settings it holds.
                            int _continue = networkConfig_.CompareTo(networkConfig_2, genericComparer);
                            if (_continue < 0)
                            {
                                return _continue;
                            }
                            // The non-negative network result is passed along rather than
                            // recomputed, so compare_neon_state can return it directly when
                            // positive.
                            return DawnDef.compare_neon_state(this, obj, _continue, null);
                        }
                    }
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if (obj != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((InternalStateNeon)obj);
        }

        /// <summary>
        /// Comparer-aware ordering with the same field order. Only laserPower is compared here, and
        /// compare_neon_state_temp handles network and the later fields. The cast throws
        /// InvalidCastException for a non-null argument of another type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            InternalStateNeon objTemp = (InternalStateNeon)obj;
            int result;
            if (this != null)
            {
                if (objTemp != null)
                {
                    double laserPower_ = this.laserPower;
                    double laserPower_2 = objTemp.laserPower;
                    int result_;
                    if (laserPower_ < laserPower_2)
                    {
                        result_ = -1;
                    }
                    else if (laserPower_ > laserPower_2)
                    {
                        result_ = 1;
                    }
                    else if (laserPower_ == laserPower_2)
                    {
                        result_ = 0;
                    }
                    else
                    {
                        result_ = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, 
                            laserPower_, laserPower_2);
                    }
                    result = result_;

                    if (result < 0)
                    {
                        return result;
                    }
                    else
                    {
                        if (result > 0)
                        {
                            return result;
                        }
                        else
                        {
                            // The whole remaining comparison, network included, runs under the
                            // supplied comparer.
                            return DawnDef.compare_neon_state_temp(comp, this, objTemp, null);
                        }
                    }
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                if (objTemp != null)
                {
                    result = -1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Folds the fields from leaks back to laserPower with the same mixing step as hash_state:
        /// constant + (fieldHash + (acc &lt;&lt; 6) + (acc &gt;&gt; 2)). Nested values hash through
        /// comp, so the result agrees with Equals(object, IEqualityComparer).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num;
            if (this != null)
            {
                num = 0;
                int num2 = -1640531527;
                int result = num;
                int hashCode = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<LeaksOption>(comp, this.leaks);
                num = num2 + (hashCode + ((result << 6) + (result >> 2)));
                
                num2 = -1640531527;
                result = num;
                int hashCode3 = this.vaporSensitivity.GetHashCode(comp);
                num = num2 + (hashCode3 + ((result << 6) + (result >> 2)));
                
                num2 = -1640531527;
                result = num;
                bool idleModeAllowed_ = this.idleModeAllowed;
                num = num2 + ((idleModeAllowed_ ? 1 : 0) + ((result << 6) + (result >> 2)));
                
                num2 = -1640531527;
                result = num;
                int hashCode4 = this.configuration.GetHashCode(comp);
                num = num2 + (hashCode4 + ((result << 6) + (result >> 2)));
                
                num2 = -1640531527;
                result = num;
                int hashCode5 = this.network.GetHashCode(comp);
                num = num2 + (hashCode5 + ((result << 6) + (result >> 2)));
                
                num2 = -1640531527;
                result = num;
                int hashCode6 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.laserPower);
                num = num2 + (hashCode6 + ((result << 6) + (result >> 2)));
            }
            else
            {
                num = 0;
            }
            return num;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Comparer-aware equality in field order: laserPower, network, configuration,
        /// idleModeAllowed, vaporSensitivity, leaks. It gives false at the first mismatch and for a
        /// null argument.
        /// </summary>
        internal bool Equals(InternalStateNeon obj, IEqualityComparer comp)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    // A plain == on doubles, so on this path two NaN powers are unequal. The typed
                    // Equals(InternalStateNeon) treats them as equal.
                    if (this.laserPower == obj.laserPower)
                    {
                        NetworkConfig networkConfig_ = this.network;
                        NetworkConfig networkConfig_2 = obj.network;
                        if (networkConfig_.Equals(networkConfig_2, comp))
                        {
                            DaemonConfig daemonConfig_ = this.configuration;
                            DaemonConfig daemonConfig_2 = obj.configuration;
                            if (daemonConfig_.Equals(daemonConfig_2, comp))
                            {
                                if (this.idleModeAllowed == obj.idleModeAllowed)
                                {
                                    VaporSensitivity vaporSensitivity_ = this.vaporSensitivity;
                                    VaporSensitivity vaporSensitivity_2 = obj.vaporSensitivity;
                                    if (vaporSensitivity_.Equals(vaporSensitivity_2, comp))
                                    {
                                        result = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<LeaksOption>(comp, this.leaks, obj.leaks);
                                    }
                                    else
                                    {
                                        result = false;
                                    }
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            InternalStateNeon internalStateNeon = obj as InternalStateNeon;
            bool result;
            if (internalStateNeon != null)
            {
                result = this.Equals(internalStateNeon, comp);
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// A fresh default every read: zero power, empty IP and mask, DHCP off, port 9004, an empty
        /// raw configuration with no parameters, idle mode off, Low sensitivity, no leaks.
        /// monitorsNeon starts from this value.
        /// </summary>
        internal static InternalStateNeon Default
        {
            get
            {
                return new InternalStateNeon(
                    0.0, 
                    new NetworkConfig
                        (
                            ipAddress: "", 
                            subnetMask: "", 
                            dhcpEnabled: false, 
                            port: 9004
                        ),
                    new DaemonConfig
                        (
                            rawConfig: "",
                            parameters: new ParameterValue[0]),
                    false, 
                    VaporSensitivity.Low, 
                    null
                    );
            }
        }

        /// <summary>
        /// Explicit element implementations: each Value returns one field, and each Update builds a
        /// new record that differs only in that field. Callers holding the old instance keep seeing
        /// the old values.
        /// </summary>
        double Elements.IStateElement<Elements.LaserPowerStateElementTag, 
            InternalStateNeon, double>.Value
        {
            get
            {
                return this.laserPower;
            }
        }

        /// <summary>
        /// Copies all other fields from this instance; only laserPower takes the new value.
        /// </summary>
        InternalStateNeon Elements.IStateElement<Elements.LaserPowerStateElementTag, 
            InternalStateNeon, double>.Update(double value)
        {
            return new InternalStateNeon
                (
                    value, this.network, this.configuration,
                    this.idleModeAllowed, this.vaporSensitivity, 
                    this.leaks
                );
        }

        bool Elements.IStateElement<Elements.IdleModeAllowedStateElementTag, 
            InternalStateNeon, bool>.Value
        {
            get
            {
                return this.idleModeAllowed;
            }
        }

        InternalStateNeon Elements.IStateElement<Elements.IdleModeAllowedStateElementTag, 
            InternalStateNeon, bool>.Update(bool value)
        {
            return new InternalStateNeon(this.laserPower, this.network, this.configuration, 
                value, this.vaporSensitivity, this.leaks);
        }

        NetworkConfig Elements.IStateElement<Elements.NetworkConfigStateElementTag, 
            InternalStateNeon, NetworkConfig>.Value
        {
            get
            {
                return this.network;
            }
        }

        InternalStateNeon Elements.IStateElement<Elements.NetworkConfigStateElementTag, 
            InternalStateNeon, NetworkConfig>.Update(NetworkConfig value)
        {
            return new InternalStateNeon(this.laserPower, value, this.configuration, this.idleModeAllowed, 
                this.vaporSensitivity, this.leaks);
        }

        DaemonConfig Elements.IStateElement<Elements.ConfigurationStateElementTag, 
            InternalStateNeon, DaemonConfig>.Value
        {
            get
            {
                return this.configuration;
            }
        }

        InternalStateNeon Elements.IStateElement<Elements.ConfigurationStateElementTag, 
            InternalStateNeon, DaemonConfig>.Update(DaemonConfig value)
        {
            return new InternalStateNeon(this.laserPower, this.network, value, this.idleModeAllowed, 
            this.vaporSensitivity, this.leaks);
        }

        InternalStateNeon Elements.IStateElement<Elements.VaporSensitivityStateElementTag, 
            InternalStateNeon, VaporSensitivity>.Update(VaporSensitivity value)
        {
            return new InternalStateNeon(this.laserPower, this.network, this.configuration, this.idleModeAllowed,
                value, this.leaks);
        }

        VaporSensitivity Elements.IStateElement<Elements.VaporSensitivityStateElementTag, 
            InternalStateNeon, VaporSensitivity>.Value
        {
            get
            {
                return this.vaporSensitivity;
            }
        }

        InternalStateNeon Elements.IStateElement<Elements.LeakStateElementTag, 
            InternalStateNeon, LeaksOption>.Update(LeaksOption value)
        {
            return new InternalStateNeon(this.laserPower, this.network, this.configuration, 
                this.idleModeAllowed, this.vaporSensitivity, value);
        }

        LeaksOption Elements.IStateElement<Elements.LeakStateElementTag, 
            InternalStateNeon, LeaksOption>.Value
        {
            get
            {
                return this.leaks;
            }
        }

        /// <summary>
        /// Typed equality in field order. Two NaN laser powers count as equal, and the last check,
        /// on leaks, uses F#'s ER equality for options. A null argument is never equal.
        /// </summary>
        public bool Equals(InternalStateNeon obj)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    double laserPower1 = this.laserPower;
                    double laserPower2 = obj.laserPower;
                    bool samePower = laserPower1 == laserPower2 || (double.IsNaN(laserPower1) && double.IsNaN(laserPower2));
                    if (samePower)
                    {
                        if (this.network.Equals(obj.network))
                        {
                            if (this.configuration.Equals(obj.configuration))
                            {
                                if (this.idleModeAllowed == obj.idleModeAllowed)
                                {
                                    if (this.vaporSensitivity.Equals(obj.vaporSensitivity))
                                    {
                                        result = LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<LeaksOption>(this.leaks, obj.leaks);
                                    }
                                    else
                                    {
                                        result = false;
                                    }
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        public sealed override bool Equals(object obj)
        {
            InternalStateNeon internalStateNeon = obj as InternalStateNeon;
            bool result;
            if (internalStateNeon != null)
            {
                result = this.Equals(internalStateNeon);
            }
            else
            {
                result = false;
            }
            return result;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class ParametersUpdatedTrigger<a, b> : Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>
    {
        /// <summary>
        /// Daemon type and control reference used to build the handlers. The handler asks this
        /// daemon for its configuration and settings when the "Parameters updated" alarm fires.
        /// </summary>
        public DaemonType daemonType;
        public ControlRef control;

        /// <summary>
        /// The trigger is an alarm named "Parameters updated"; the monitoring side runs Handler
        /// when an alarm with that name arrives.
        /// </summary>
        Monitors.Trigger Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>.Trigger
        {
            get
            {
                return Monitors.Trigger.NewAlarm("Parameters updated");
            }
        }

        /// <summary>
        /// A new handler list is built on each read. It fetches configuration, then idle-mode
        /// permission, then vapor sensitivity, and runTriggerHandlers combines their updates into
        /// the state.
        /// </summary>
        Daemon.DaemonActions.Types.Action<Monitors.ITriggerResult<InternalStateNeon>> Monitors.IAlarmTriggerMonitor<a, 
            InternalStateNeon, b>.Handler
        {
            get
            {
                return DefUtils.Triggers.runTriggerHandlers<InternalStateNeon>(
                    FSharpList<TriggerUpdateAction>.Cons
                    (
                        DefUtils.Triggers.getConfiguration<InternalStateNeon>(control, daemonType),
                        FSharpList<TriggerUpdateAction>.Cons
                            (DefUtils.Triggers.getIdleModeAllowed<InternalStateNeon>(control),
                                FSharpList<TriggerUpdateAction>.Cons
                                    (DefUtils.Triggers.getVaporSensitivity<InternalStateNeon>
                                            (control),
                                     FSharpList<TriggerUpdateAction>.Empty)
                                )
                    )
                );
            }
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class NetworkPollingTrigger<a, b> : Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>
    {
        /// <summary>
        /// Control reference of the main daemon; every poll sends its network query through it.
        /// </summary>
        public ControlRef control;

        Monitors.Trigger Monitors.IAlarmTriggerMonitor<a, InternalStateNeon, b>.Trigger
        {
            get
            {
                // A polling trigger with a fixed period of 5 seconds, so the network query repeats
                // on that interval no matter which alarms arrive.
                return Monitors.Trigger.NewPolling(TimeSpan.FromSeconds(5.0));
            }
        }

        /// <summary>
        /// The only update is getNetworkConfig, which refreshes the network element of
        /// InternalStateNeon.
        /// </summary>
        Daemon.DaemonActions.Types.Action<Monitors.ITriggerResult<InternalStateNeon>> Monitors.IAlarmTriggerMonitor<a, 
            InternalStateNeon, b>.Handler
        {
            get
            {
                return DefUtils.Triggers.runTriggerHandlers<InternalStateNeon>(
                    FSharpList<TriggerUpdateAction>.Cons
                        (DefUtils.Triggers.getNetworkConfig<InternalStateNeon>(control),
                            FSharpList<TriggerUpdateAction>.Empty)
                    );
            }
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class MamidaTecConfig : Types.IInstrumentConfig
    {
        /// <summary>
        /// The instrument type and the main daemon chosen by dawnDef. Every IInstrumentConfig
        /// member below derives its answer from these two fields.
        /// </summary>
        public Types.MalsType malsType;
        public DaemonType mainDaemonType;


        /// <summary>
        /// Reports the instrument as a MALS instrument of the stored subtype.
        /// </summary>
        Types.InstrumentType Types.IInstrumentConfig.InstrumentType
        {
            get
            {
                return Types.InstrumentType.NewMals(this.malsType);
            }
        }

        /// <summary>
        /// Builds the capability flags. The constructor is positional, so each local's name records
        /// what its slot means. Only the eighteenth flag depends on the instrument: it is true for
        /// UltraDawn and false for Dawn and others. The last four are always false.
        /// </summary>
        Types.InstrumentCapabilities Types.IInstrumentConfig.Capabilities
        {
            get
            {
                bool bit_hours = true;
                bool analog_forward_monitor = false;
                bool electrical_laser_power = false;
                bool analog_out = false;
                bool chamber_thermistor = false;
                bool automatic_start = false;
                bool set_laser = false;
                bool frequency_change = true;
                bool has_enable_laser = false;
                bool has_disable_laser = false;
                bool has_idle_mode = false;
                bool correlator_supported = false;
                bool has_lockout_tagout = true;
                bool constant_current_mode = true;
                bool has_laser_on = true;
                bool has_laser_off = true;
                bool has_log_levels = true;
                // Used only in the structural equality check passed as the eighteenth constructor
                // argument.
                Types.MalsType malsType_value = Types.MalsType.UltraDawn;

                return new Types.InstrumentCapabilities
                    (
                        bit_hours,
                        analog_forward_monitor,
                        electrical_laser_power,
                        analog_out,
                        chamber_thermistor,
                        automatic_start,
                        set_laser,
                        frequency_change,
                        has_enable_laser,
                        has_disable_laser,
                        has_idle_mode,
                        correlator_supported,
                        has_lockout_tagout,
                        constant_current_mode,
                        has_laser_on,
                        has_laser_off,
                        has_log_levels,
                        this.malsType.Equals(malsType_value, LanguagePrimitives.GenericEqualityComparer),
                        false,
                        false,
                        false,
                        false
                    );
            }
        }

        /// <summary>
        /// The main daemon whose control and stream entries CommandActions and StateMonitors look
        /// up.
        /// </summary>
        DaemonType Types.IInstrumentConfig.MainDaemon
        {
            get
            {
                return this.mainDaemonType;
            }
        }

        /// <summary>
        /// Exactly one stream is required, from the main daemon, with its flag set to false.
        /// createMonitors fails if that stream is absent.
        /// </summary>
        Types.StreamType[] Types.IInstrumentConfig.StreamsNeeded
        {
            get
            {
                return new Types.StreamType[]
                    {
                        new Types.StreamType(this.mainDaemonType, false)
                    };
            }
        }

        /// <summary>
        /// No optional streams for this family, so an empty array.
        /// </summary>
        Types.StreamType[] Types.IInstrumentConfig.StreamsOptional
        {
            get
            {
                return Array.Empty<Types.StreamType>();
            }
        }

        /// <summary>
        /// Dawn and UltraDawn use the lockout command. Any other type, including the
        /// HeleosEos-backed default, uses the control command.
        /// </summary>
        ControlInternal.LockoutType Types.IInstrumentConfig.LockoutType
        {
            get
            {
                switch (this.malsType.Tag)
                {
                    case Types.MalsType.Tags.Dawn:
                        return ControlInternal.LockoutType.LockoutCommand;
                    case Types.MalsType.Tags.UltraDawn:
                        return ControlInternal.LockoutType.LockoutCommand;
                    default:
                        return ControlInternal.LockoutType.ControlCommand;
                }
            }
        }

        /// <summary>
        /// The start state is InstState.Default, the fourteen-field record that Change messages
        /// update, while the monitors track InternalStateNeon.
        /// </summary>
        StateTypes.IState Types.IInstrumentConfig.StartState
        {
            get
            {
                return InstState.Default;
            }
        }

        /// <summary>
        /// Runs the constants chain. makeGetInfoProgram searches UltradawnNeon, DawnNeon and
        /// HeleosEos in that order on its own and does not use mainDaemonType.
        /// </summary>
        ConstantsAction Types.IInstrumentConfig.GetConstants(
            FSharpMap<DaemonType, ControlRef> daemons
        )
        {
            return DawnDef.makeGetInfoProgram(daemons);
        }

        /// <summary>
        /// Builds command actions once the main daemon's control is found in args.ckb. A missing
        /// entry gives MissingDaemonControl instead of actions.
        /// </summary>
        FSharpResult<
                InstrumentActions.Actions,
                Types.ConfigError
            > Types.IInstrumentConfig.CommandActions(
            Types.CommandActionsArgs args
        )
        {
            // requireSome turns the TryFind option into Ok with the control reference, or Error
            // with MissingDaemonControl naming the main daemon.
            FSharpResult<ControlRef, Types.ConfigError> fsharpResult = 
                R.requireSome<Types.ConfigError, ControlRef>
                    (Types.ConfigError.NewMissingDaemonControl(this.mainDaemonType), args.ckb.TryFind(this.mainDaemonType));
            
            if (fsharpResult.IsError)
            {
                Types.ConfigError fieldValue = fsharpResult.ErrorValue;
                return FSharpResult<InstrumentActions.Actions, 
                    Types.ConfigError>.NewError(fieldValue);
            }

            ControlRef resultValue = fsharpResult.ResultValue;
            
            return FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewOk
                (DawnDef.createCommandActions(this.malsType, args, resultValue));
        }

        /// <summary>
        /// Builds monitors in two checks. First the main daemon's control must be in the daemons
        /// map (MissingDaemonControl otherwise). Then createMonitors requires its stream
        /// (MissingDaemonStream otherwise). The first failure is returned.
        /// </summary>
        FSharpResult<
                FSharpList<StateActor.MonitorsWrapper>,
                Types.ConfigError
            > Types.IInstrumentConfig.StateMonitors(
            FSharpMap<DaemonType, ControlRef> daemons,
            FSharpMap<DaemonType, StreamRef> streams
        )
        {
            FSharpResult<ControlRef, Types.ConfigError> fsharpResult = 
                R.requireSome<Types.ConfigError, ControlRef>
                (Types.ConfigError.NewMissingDaemonControl(this.mainDaemonType), daemons.TryFind(this.mainDaemonType));
            if (fsharpResult.IsError)
            {
                Types.ConfigError fieldValue = fsharpResult.ErrorValue;
                return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(fieldValue);
            }

            ControlRef resultValue = fsharpResult.ResultValue;

            DaemonType mainDaemonType = this.mainDaemonType;
            ControlRef mainControl = resultValue;
            // The stream map is passed on as a whole; createMonitors picks the main daemon's entry
            // from it.
            return DawnDef.createMonitors(mainDaemonType, streams, mainControl);
        }

        /// <summary>
        /// Returns the default slice mapping with only the MALS entry filled in. That entry uses
        /// the main daemon's channels named for temperature, detector, laser monitor, forward
        /// monitor, aux input and auto-inject counter. The daemons argument is not consulted.
        /// </summary>
        DataMapping.SliceMappingInfo Types.IInstrumentConfig.DataMap(
            FSharpMap<DaemonType, ControlRef> daemons
        )
        {
            DataMapping.SliceMappingInfo default_ = DataMapping.SliceMappingInfo.Default;
            // The channel names are positional and must match the daemon's published channel names
            // exactly, or the data mapping finds no data.
            DataMapping.MalsMappingInfo value = new DataMapping.MalsMappingInfo
                (
                    this.mainDaemonType,
                    "Flow Cell Temperature",
                    "LS Detector",
                    "Laser Monitor",
                    "Forward Monitor",
                    "Aux Input",
                    "Auto Inject Counter"
                );
            // Every other slot of the mapping (dcf, dch, dci, dcj, dck, dcl) is copied from
            // SliceMappingInfo.Default, so only MALS data is mapped.
            return new DataMapping.SliceMappingInfo(
                default_.dcf, 
                FSharpOption<DataMapping.MalsMappingInfo>.Some(value), 
                default_.dch, 
                default_.dci, 
                default_.dcj, 
                default_.dck, 
                default_.dcl
                );
        }
    }
}
