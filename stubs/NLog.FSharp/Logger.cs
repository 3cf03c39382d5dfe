// Stand-in for the NLog.FSharp package (not served by the registry): the printf-style
// logger that the parts call, written from their call sites. Each call formats its
// message with F#'s printf and hands it on to the NLog logger of the same name.
using System;
using Microsoft.FSharp.Core;

namespace NLog.FSharp
{
    public class Logger
    {
        private readonly NLog.Logger logger;

        public Logger(string name)
        {
            logger = LogManager.GetLogger(name);
        }

        private T Log<T>(LogLevel level, Exception exn, PrintfFormat<T, Unit, string, Unit> format) =>
            PrintfModule.PrintFormatToStringThen(
                FSharpFunc<string, Unit>.FromConverter(message =>
                {
                    logger.Log(level, exn, message);
                    return null;
                }),
                format);

        public T Trace<T>(PrintfFormat<T, Unit, string, Unit> format) => Log(LogLevel.Trace, null, format);

        public T Debug<T>(PrintfFormat<T, Unit, string, Unit> format) => Log(LogLevel.Debug, null, format);

        public T Info<T>(PrintfFormat<T, Unit, string, Unit> format) => Log(LogLevel.Info, null, format);

        public T Warn<T>(PrintfFormat<T, Unit, string, Unit> format) => Log(LogLevel.Warn, null, format);

        public T Error<T>(PrintfFormat<T, Unit, string, Unit> format) => Log(LogLevel.Error, null, format);

        public T ErrorException<T>(Exception exn, PrintfFormat<T, Unit, string, Unit> format) => Log(LogLevel.Error, exn, format);
    }
}
