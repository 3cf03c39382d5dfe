// Stand-in for Suave.Logging, written from 007's calls (Server.SuaveLogger.MyLogger, the web
// server's logger): the Logger interface, LogLevel with its tags, Message, and a console target.
// Not Suave's source.
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Suave.Logging
{
    public sealed class LogLevel
    {
        public static class Tags
        {
            public const int Verbose = 0;
            public const int Debug = 1;
            public const int Info = 2;
            public const int Warn = 3;
            public const int Error = 4;
            public const int Fatal = 5;
        }

        private static readonly string[] names = { "verbose", "debug", "info", "warn", "error", "fatal" };

        private LogLevel(int tag) => Tag = tag;

        public int Tag { get; }

        public static LogLevel Verbose { get; } = new LogLevel(Tags.Verbose);
        public static LogLevel Debug { get; } = new LogLevel(Tags.Debug);
        public static LogLevel Info { get; } = new LogLevel(Tags.Info);
        public static LogLevel Warn { get; } = new LogLevel(Tags.Warn);
        public static LogLevel Error { get; } = new LogLevel(Tags.Error);
        public static LogLevel Fatal { get; } = new LogLevel(Tags.Fatal);

        public override string ToString() => names[Tag];
    }

    public sealed class Message
    {
        public Message(string[] name, LogLevel level, string value, FSharpOption<Exception> error)
        {
            this.name = name;
            this.level = level;
            this.value = value;
            this.error = error;
        }

        public string[] name { get; }

        public LogLevel level { get; }

        public string value { get; }

        public FSharpOption<Exception> error { get; }

        public static Message eventX(string value, LogLevel level) => new Message(new[] { "Suave" }, level, value, null);

        public override string ToString() =>
            $"{string.Join(".", name)} [{level}] {value}{(error == null ? "" : " " + error.Value)}";
    }

    public interface Logger
    {
        void log(LogLevel level, FSharpFunc<LogLevel, Message> messageFactory);

        FSharpAsync<Unit> logWithAck(LogLevel level, FSharpFunc<LogLevel, Message> messageFactory);
    }

    /// <summary>
    /// create ignores the name it is given, unlike Suave, which passes it to its console target.
    /// Each Message prints only its own name.
    /// </summary>
    public static class Targets
    {
        /// <summary>A logger that writes messages at minLevel and above to standard error.</summary>
        public static Logger create(LogLevel minLevel, string[] name) => new ConsoleWindowTarget(minLevel);

        private sealed class ConsoleWindowTarget : Logger
        {
            private readonly LogLevel minLevel;

            internal ConsoleWindowTarget(LogLevel minLevel) => this.minLevel = minLevel;

            public void log(LogLevel level, FSharpFunc<LogLevel, Message> messageFactory)
            {
                if (level.Tag >= minLevel.Tag)
                {
                    Console.Error.WriteLine(messageFactory.Invoke(level));
                }
            }

            public FSharpAsync<Unit> logWithAck(LogLevel level, FSharpFunc<LogLevel, Message> messageFactory) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unit) =>
                {
                    log(level, messageFactory);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }));
        }
    }
}
