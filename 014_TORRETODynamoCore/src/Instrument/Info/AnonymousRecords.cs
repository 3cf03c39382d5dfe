namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// F# anonymous records that the Info files read under their compiled (short) names but that
    /// are written nowhere; written from their callers with the fields they read.
    /// </summary>
    /// <remarks>The HPLC definitions' daemons: the HPLC Connect control daemon.</remarks>
    internal sealed class mz<a>
    {
        internal mz(a hplcConnect)
        {
            this.hplcConnect = hplcConnect;
        }

        internal a hplcConnect { get; }
    }

    /// <summary>The three typed references of the instrument state actor (StateActor.start).</summary>
    internal sealed class sd<a, b, c>
    {
        internal sd(a commandSent, b controlClients, c stop)
        {
            this.commandSent = commandSent;
            this.controlClients = controlClients;
            this.stop = stop;
        }

        internal a commandSent { get; }

        internal b controlClients { get; }

        internal c stop { get; }
    }
}
