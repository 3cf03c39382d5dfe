namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The storage of ZetaStarDef.InstState: its constructor (ZetaStarDef.InstStateConstructor.cs) and readers
    /// (ZetaStarDef.InstStateHashAndNeonCompare/.InstStateFieldsAndAngleSteps/.InstStateConstructor/.InstStateUpdate/.InstStateInterfacesAndNeon.cs, ZetaStarDef.cs) use these 49 fields, which no piece declares
    /// (ZetaStarDef.InstStateFieldsAndAngleSteps.cs declares a different, unused set).
    /// </summary>
    internal static partial class ZetaStarDef
    {
        internal sealed partial class InstState
        {
            /// <summary>
            /// No field has an initializer, so each starts at its type default (false, 0, 0.0 or
            /// null) until it is assigned. Anything read before then sees those defaults.
            /// </summary>
            internal bool bsa;
            internal bool bsb;
            internal bool bsc;
            internal double bsd;
            internal bool bse;
            internal bool bsf;
            internal TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState bsg;
            internal double bsh;
            internal int bsi;
            internal int bsj;
            internal int bsk;
            internal int bsl;
            internal double bsm;
            internal double bsn;
            internal bool bso;
            internal double bsp;
            internal double bsq;
            internal double bsr;
            internal double bss;
            internal bool bst;
            internal bool bsu;
            internal TORRETO.DynamoCore.Instrument.State.CuvetteId.yz bsv;
            internal TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] bsw;
            internal string bsx;
            internal string bsy;
            internal bool bsz;
            internal int bta;
            internal bool btb;
            internal bool btc;
            /// <summary>
            /// FSharpMap is immutable, so a change to this map means assigning a new map to btd.
            /// Existing holders of the old map keep seeing the old contents.
            /// </summary>
            internal Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig> btd;
            internal TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity bte;
            internal bool btf;
            internal TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride btg;
            internal TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle bth;
            internal double bti;
            internal double btj;
            internal double btk;
            internal TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState btl;
            internal bool btm;
            internal double btn;
            internal double bto;
            internal double btp;
            internal double btq;
            internal double btr;
            internal bool bts;
            internal int btt;
            internal bool btu;
            /// <summary>
            /// An FSharpOption None is null at run time, so a btv that was never assigned reads as
            /// None, not as a missing value.
            /// </summary>
            internal Microsoft.FSharp.Core.FSharpOption<string> btv;
            internal TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState btw;
        }
    }
}
