/*
 * Builds F# logger functions over an actor's log, taking either a ready string or a printf-style
 * format.
 */
namespace TORRETO.AkkaUtilities {
  using static Akkling.Actors;
  using Microsoft.FSharp.Core;
  using Akka.Event;

  public static partial class SimplePersist {

    /// <summary>
    /// Each call writes its string at ErrorLevel.
    /// </summary>
    public static FSharpFunc<string, Unit> DefaultLoggerError(Actor<object> ctx) =>
      FuncConvert.FromAction<string>(msg => ctx.Log.Value.Log(LogLevel.ErrorLevel, msg));

    /// <summary>
    /// T is the format's remaining curried arguments; once all of them are applied, the formatted
    /// string goes to the error logger.
    /// </summary>
    public static FSharpFunc<PrintfFormat<T, Unit, string, Unit>, T> DefaultLoggerColoredError<T>(Actor<object> ctx) {
      FSharpFunc<string, Unit> continuation = DefaultLoggerError(ctx);
      return FuncConvert.FromFunc<PrintfFormat<T, Unit, string, Unit>, T>(
        format => PrintfModule.PrintFormatToStringThen<Unit, T>(continuation, format));
    }

    /// <summary>
    /// Writes at DebugLevel, not at an info level.
    /// </summary>
    public static FSharpFunc<string, Unit> DefaultLoggerInfo(Actor<object> ctx) =>
      FuncConvert.FromAction<string>(msg => ctx.Log.Value.Log(LogLevel.DebugLevel, msg));

    /// <summary>
    /// Same formatting path as the error variant, but the string ends in the DebugLevel logger.
    /// </summary>
    public static FSharpFunc<PrintfFormat<T, Unit, string, Unit>, T> DefaultLoggerColoredInfo<T>(Actor<object> ctx) {
      FSharpFunc<string, Unit> continuation = DefaultLoggerInfo(ctx);
      return FuncConvert.FromFunc<PrintfFormat<T, Unit, string, Unit>, T>(
        format => PrintfModule.PrintFormatToStringThen<Unit, T>(continuation, format));
    }
  }
}
