/*
 * Loads the NLog configuration from Logging.xml and adds two configuration variables: the process
 * name and a log directory created under the application data folder. It then subscribes a handler
 * to the current AppDomain's UnhandledException event, so that any exception reaching it is
 * written as an error to a logger named after the process.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Control;
using NLog;
using NLog.Config;

namespace TORRETO.Common
{
    public static class Logging
    {
        public static void setupLogging(string processName)
        {
            LogManager.Configuration = new NLog.Config.XmlLoggingConfiguration("Logging.xml");
            LogManager.Configuration.Variables.Add("processName", processName);
            LogManager.Configuration.Variables.Add("logdir", Directories.directories.makeAppDataDir("Logs"));

            // The logger name is the process name plus a fixed suffix, so "Server" gives
            // "Server.UnhandledException".
            Logger logger = LogManager.GetLogger(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("%s.UnhandledException")).Invoke(processName));
            AppDomain eventTarget = AppDomain.CurrentDomain;
            // The event is wrapped as an F# observable: the first two delegates attach and detach
            // the handler on the AppDomain, and the third adapts the F# callback to the .NET
            // delegate type.
            CommonExtensions.AddToObservable<UnhandledExceptionEventArgs>(RuntimeHelpers.CreateEvent<UnhandledExceptionEventHandler, UnhandledExceptionEventArgs>(FSharpFunc<UnhandledExceptionEventHandler, Unit>.FromConverter(delegate (UnhandledExceptionEventHandler eventDelegate)
            {
                eventTarget.UnhandledException += eventDelegate;
                return null;
            }), FSharpFunc<UnhandledExceptionEventHandler, Unit>.FromConverter(delegate (UnhandledExceptionEventHandler eventDelegate)
            {
                eventTarget.UnhandledException -= eventDelegate;
                return null;
            }), FSharpFunc<FSharpFunc<object, FSharpFunc<UnhandledExceptionEventArgs, Unit>>, UnhandledExceptionEventHandler>.FromConverter(delegate (FSharpFunc<object, FSharpFunc<UnhandledExceptionEventArgs, Unit>> callback)
            {
                return (object delegateArg0, UnhandledExceptionEventArgs delegateArg1) => FSharpFunc<object, UnhandledExceptionEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            })), FSharpFunc<UnhandledExceptionEventArgs, Unit>.FromConverter(delegate (UnhandledExceptionEventArgs args)
            {
                // %A renders the exception object with F# structured formatting.
                logger.Error(PrintfModule.PrintFormatToStringThen<FSharpFunc<object, string>>(new PrintfFormat<FSharpFunc<object, string>, Unit, string, string, object>("UNHANDLED EXCEPTION: %A")).Invoke(args.ExceptionObject));
                return null;
            }));
        }
    }
}
