namespace Startup.DynamoCore.Instrument.Info
{
  using NLog;
  using static TORRETO.DynamoCore.Instrument.Info.Types;

  internal static class WPRDef
  {
    /// <summary>
    /// The logger is named after the TORRETO WPRDef type, so its log entries sit under that
    /// class's name, not this one's.
    /// </summary>
    internal static readonly Logger logger = LogManager.GetLogger(typeof(TORRETO.DynamoCore.Instrument.Info.WPRDef).FullName);

    /// <summary>
    /// A single shared configuration instance is used for this instrument.
    /// </summary>
    internal static readonly IInstrumentConfig instrumentConfig = new TORRETO.DynamoCore.Instrument.Info.WPRDef.WPRConfig();
  }
}
