using System;
using System.Diagnostics;
using System.IO;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace App.Sessions
{
        /// <summary>
        /// Supervising tool: starts the server watching this process, prints the server's output
        /// through SessionChannel.Mailbox, and starts it again with a new session whenever the
        /// server prints the restart line.
        /// </summary>
        public static class DynamoStarter {
                /// <summary>
                /// The mailbox body: writes each posted line out, then waits for the next one.
                /// </summary>
                internal sealed class PrintLoopFunction : FSharpFunc<FSharpMailboxProcessor<string>, FSharpAsync<Unit>> {
                        internal static readonly PrintLoopFunction Instance = new PrintLoopFunction();

                        public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<string> inbox) {
                                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                                return builder.Bind(inbox.Receive(null), FSharpFunc<string, FSharpAsync<Unit>>.FromConverter(line => {
                                        Console.WriteLine(line);
                                        return Invoke(inbox);
                                }));
                        }
                }

                /// <summary>
                /// Runs one session of the server with a new --guid; true when it asked for a new
                /// session, which ends this one.
                /// </summary>
                internal static bool runSession(string server, string[] argv) {
                        // In the server's own folder: it reads Logging.xml from its working directory.
                        var startInfo = new ProcessStartInfo(server) { RedirectStandardOutput = true, UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(server) };
                        startInfo.ArgumentList.Add("--watch");
                        startInfo.ArgumentList.Add(Environment.ProcessId.ToString());
                        startInfo.ArgumentList.Add("--guid");
                        startInfo.ArgumentList.Add(Guid.NewGuid().ToString());
                        foreach (var arg in argv) startInfo.ArgumentList.Add(arg);
                        using var process = Process.Start(startInfo);
                        string line;
                        while ((line = process.StandardOutput.ReadLine()) != null) {
                                SessionChannel.Mailbox.Post(line);
                                if (line.StartsWith(SessionChannel.RestartMessage)) {
                                        // The server has stopped its actor system; it would go on
                                        // watching this process, so it is ended here.
                                        process.Kill(true);
                                        return true;
                                }
                        }
                        process.WaitForExit();
                        return false;
                }

                internal static void run(string server, string[] argv) {
                        while (runSession(server, argv)) {
                                SessionChannel.SessionNumber++;
                        }
                }

                public static int Main(string[] argv) {
                        run(Path.Combine(AppContext.BaseDirectory, OperatingSystem.IsWindows() ? "DynamoServer.exe" : "DynamoServer"), argv);
                        return 0;
                }
        }
}
