// Stand-in for WAkka (the product maker's own library, not served by the registry), written from
// the project's call sites: namespace WAkka.Logging (the project only opens it). The logger of
// an action (WAkka.Common.Logger) is made here from an Akka logging adapter.
using Akka.Event;
using WAkka.Common;

namespace WAkka.Logging
{
    public static class LoggerAdapter
    {
        /// <summary>The action logger writing to an Akka logging adapter.</summary>
        public static Logger ofAkka(ILoggingAdapter log) => new Logger(log);
    }
}
