using Akka.Event;
using Microsoft.FSharp.Core;

namespace TORRETO.AkkaUtilities
{
    public static partial class SimplePersist
    {
        /// <summary>
        /// Writes an already formatted message to the actor's log at the given level.
        /// </summary>
        internal static FSharpFunc<string, Unit> ActorLogger(Akkling.Actors.Actor<object> ctx, LogLevel level) =>
            FuncConvert.FromAction<string>(msg => LoggingExtensions.Log(ctx.Log.Value, level, msg));

        /// <summary>
        /// Formats the arguments of a printf style format and hands the text to the continuation.
        /// </summary>
        internal static TPrinter FormatThen<TPrinter>(FSharpFunc<string, Unit> continuation, PrintfFormat<TPrinter, Unit, string, Unit> format) =>
            PrintfModule.PrintFormatToStringThen<Unit, TPrinter>(continuation, format);

        /// <summary>
        /// Printf style logging to the actor's log at error level.
        /// </summary>
        internal static TPrinter LogErrorFormat<TPrinter>(Akkling.Actors.Actor<object> ctx, PrintfFormat<TPrinter, Unit, string, Unit> format) =>
            FormatThen(ActorLogger(ctx, LogLevel.ErrorLevel), format);

        /// <summary>
        /// Printf style logging to the actor's log at debug level.
        /// </summary>
        internal static TPrinter LogDebugFormat<TPrinter>(Akkling.Actors.Actor<object> ctx, PrintfFormat<TPrinter, Unit, string, Unit> format) =>
            FormatThen(ActorLogger(ctx, LogLevel.DebugLevel), format);
    }
}
