/*
 * Parses the command line into a set of option cases, fills in missing values from an instrument
 * file or a fresh GUID, then builds and runs the web server. The server call blocks until it
 * finishes. Each option is read by picking the last parsed result of its case type. A --watch PID
 * ties the server's lifetime to another process, ending this one with code 0 when that process
 * exits or code 1 when it cannot be found.
 */
using System;
using System.IO;
using System.Linq;

using Argu;

using NLog;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

using TORRETO.Common;
using TORRETO.DynamoCore.Common;
using static TORRETO.DynamicsTouch.ServerLib.Server;

namespace TORRETO.DynamicsTouch.Server
{
	public static class Main
	{
		/// <summary>
		/// The CompilationMapping attributes give this class the shape F# reflection reads as a
		/// union, which Argu needs. Tag picks the case, and each nested subclass holds that case's
		/// single field.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.SumType)]
		public abstract class Args : IArgParserTemplate
		{
			internal Args(int tag)
			{
				Tag = tag;
			}

			public int Tag { get; }

			[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
			public static Args NewGuid(string guid) => new Guid(guid);
			public bool IsGuid => Tag == 0;

			[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
			public static Args NewWatch(int pid) => new Watch(pid);
			public bool IsWatch => Tag == 1;

			[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
			public static Args NewPort(int port) => new Port(port);
			public bool IsPort => Tag == 2;

			[CompilationMapping(SourceConstructFlags.UnionCase, 3)]
			public static Args NewMainDaemonPort(int mainDaemonPort) => new MainDaemonPort(mainDaemonPort);
			public bool IsMainDaemonPort => Tag == 3;

			[CompilationMapping(SourceConstructFlags.UnionCase, 4)]
			public static Args NewPortListenerFile(string file) => new PortListenerFile(file);
			public bool IsPortListenerFile => Tag == 4;

			/// <summary>
			/// The attributes below make instrument the main positional command: it is accepted at
			/// most once and must come last.
			/// </summary>
			public bool IsInstrument => Tag == 5;
			[ArguAttributes.Last]
			[ArguAttributes.MainCommand]
			[ArguAttributes.Unique]
			[CompilationMapping(SourceConstructFlags.UnionCase, 5)]
			public static Args NewInstrument(string instrument) => new Instrument(instrument);

			string IArgParserTemplate.Usage
			{
				get
				{
					// Tag 0 (guid) falls to the default branch, so every case has a usage line.
					switch (Tag)
					{
						case 1:
							return "Watch the given PID and if the process stops then the server shuts down.";
						case 2:
							return "The port to run the web-server on (default to 8081 if portlistenerfile is not provided. default to random if it is provided)";
						case 3:
							return "The port to use for the main control daemon communication (default is 23)";
						case 4:
							return "The file publish what port the web-server is running on.";
						case 5:
							return "The instrument to use for this session.";
						default:
							return "The guid for this session (used for state persistence).";
					}
				}
			}

			public class Guid : Args
			{
				internal Guid(string guid) : base(0)
				{
					this.guid = guid;
				}

				[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
				public string guid { get; }
			}

			public class Watch : Args
			{
				internal Watch(int pid) : base(1)
				{
					this.pid = pid;
				}

				[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
				public int pid { get; }
			}

			public class Port : Args
			{
				internal Port(int port) : base(2)
				{
					this.port = port;
				}

				[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
				public int port { get; }
			}

			public class MainDaemonPort : Args
			{
				internal MainDaemonPort(int mainDaemonPort) : base(3)
				{
					this.mainDaemonPort = mainDaemonPort;
				}

				[CompilationMapping(SourceConstructFlags.Field, 3, 0)]
				public int mainDaemonPort { get; }
			}

			public class PortListenerFile : Args
			{
				internal PortListenerFile(string file) : base(4)
				{
					this.file = file;
				}

				[CompilationMapping(SourceConstructFlags.Field, 4, 0)]
				public string file { get; }
			}

			public class Instrument : Args
			{
				internal Instrument(string instrument) : base(5)
				{
					this.instrument = instrument;
				}

				[CompilationMapping(SourceConstructFlags.Field, 5, 0)]
				public string instrument { get; }
			}
		}

		/// <summary>
		/// Returns the field of the last result of case TCase, or null (the F# None) if there is
		/// none. For example, with "--port 1 --port 2", matches holds [Port 1, Port 2] and index 1
		/// yields Some 2.
		/// </summary>
		private static FSharpOption<T> TryGetResult<TCase, T>(ParseResults<Args> results, Func<TCase, T> field) where TCase : Args
		{
			var matches = results.GetAllResults(null).OfType<TCase>().ToList();
			return matches.Count == 0 ? null : FSharpOption<T>.Some(field(matches[matches.Count - 1]));
		}

		[EntryPoint]
		public static int main(String[] argv)
		{
			Console.Out.WriteLine($"Starting Dynamo {TORRETO.DynamoCore.Common.Version.DynamoVersion}...");
			Logging.setupLogging("DYNAMO");
			var log = new NLog.FSharp.Logger("Main");
			log.Info("---------------------------------------------------------------------------------------------------------");
			log.Info("---------------------------------------------------------------------------------------------------------");
			log.Info($"Dynamo {TORRETO.DynamoCore.Common.Version.DynamoVersion}");

			try
			{
				var argumentParser = new ArgumentParser<Args>(FSharpOption<string>.Some("DynamoServer.exe"), null, null, null, null);
				var parsedArgs = argumentParser.Parse(FSharpOption<string[]>.Some(argv), null, null, null, FSharpOption<bool>.Some(true));

				// Falls back to the first line of the instrument file. A missing or unreadable
				// file is caught and gives None, and an empty file also gives None through
				// TryHead.
				FSharpOption<string> GetInstrument()
				{
					try
					{
						return SeqModule.TryHead(System.IO.File.ReadLines(Directories.directories.InstrumentFile));
					}
					catch (Exception)
					{
						return null;
					}
				}

				bool WatchProcess(int pid)
				{
					try
					{
						log.Info($"Watching process {pid} for exit");
						var proc = System.Diagnostics.Process.GetProcessById(pid);
						// The handler is attached before EnableRaisingEvents is set, so Exited
						// only starts firing once the handler is in place.
						proc.Exited += (sender, e) =>
						{
							log.Info($"Process {pid} exited, shutting down server...");
							Environment.Exit(0);
						};
						proc.EnableRaisingEvents = true;
						return true;
					}
					catch (Exception ex)
					{
						log.Error($"Error getting process {pid}: {ex}");
						Console.WriteLine($"Command line had --watch {pid}, but cant find process.");
						Console.WriteLine($"Error was: {ex}");
						// Failing to find the watched process ends the program with code 1, so
						// startup never continues without the tracker.
						Environment.Exit(1);
						return false;
					}
				}

				// The ?? operator works as an option fallback because None is null. The
				// command-line instrument wins over the file.
				var instrument = TryGetResult(parsedArgs, (Args.Instrument a) => a.instrument)	?? GetInstrument();
				var port       = TryGetResult(parsedArgs, (Args.Port a) => a.port);
				// Without --guid, each run gets a new random GUID, so it starts under a fresh
				// session identity.
				var guid       = TryGetResult(parsedArgs, (Args.Guid a) => a.guid)?.Value	?? Guid.NewGuid().ToString();
				var watch      = TryGetResult(parsedArgs, (Args.Watch a) => a.pid);
				// Thanks to short-circuiting, WatchProcess runs only when --watch was given, and
				// tracker is true only after the watch is set up.
				var tracker    = watch != null && WatchProcess(watch.Value);

				var daemonPort = TryGetResult(parsedArgs, (Args.MainDaemonPort a) => a.mainDaemonPort);
				var portFile   = TryGetResult(parsedArgs, (Args.PortListenerFile a) => a.file);

				log.Info($"Starting session {guid}, with instrument '{instrument}' with port '{daemonPort}'");

				var started = TORRETO.DynamicsTouch.ServerLib.Server.makeServer(tracker, guid, port, instrument, daemonPort, portFile);
				// Blocks the main thread until the server's async workflow completes.
				FSharpAsync.RunSynchronously(started.server, null, null);
			}
			catch (ArguParseException ex)
			{
				// A parse error, including a help request, is printed rather than thrown.
				Console.WriteLine($"{ex.Message}");
			}

			// The result is 0 after a normal run and after a parse error alike.
			return 0;
		}
	}

	/// <summary>
	/// A plain static Main that forwards to the entry point.
	/// </summary>
	internal static class Program { public static int Main(string[] argv) => global::TORRETO.DynamicsTouch.Server.Main.main(argv); }

	internal static class LoggerExtensions
	{
		/// <summary>
		/// The message is passed as a printf format, so each % is doubled to print literally. For
		/// example, "50%" becomes "50%%" and is logged as "50%".
		/// </summary>
		public static void Info(this NLog.FSharp.Logger log, string message)
		{
			log.Info(new PrintfFormat<Unit, Unit, string, Unit>(message.Replace("%", "%%")));
		}

		public static void Error(this NLog.FSharp.Logger log, string message)
		{
			log.Error(new PrintfFormat<Unit, Unit, string, Unit>(message.Replace("%", "%%")));
		}
	}
}
