/*
 * Runs an external chart-rendering server process and renders graphs by posting JSON configuration
 * to it over HTTP, returning the reply body as base64 text. Public calls talk to a single mailbox
 * agent that owns all mutable state: the running process with its port, the info-file path, the
 * executable name, the current infile and the list of pending jobs. Each job captures the infile
 * set just before it, POSTs it to localhost on the process's port and posts its result back to the
 * agent, which replies to the waiting caller. Process output, exit and port conflicts also arrive
 * as messages, so restarts and port changes happen inside the same loop. An info file holding the
 * process name and id lets a later start kill a leftover process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using NLog;
using NLog.FSharp;
namespace TORRETO.Dynamo.ReportGenerator
{
  /**
  Api for rendering graphs using highcharts.js
  
  Example:
  <code>
  var output = Highcharts.renderGraph(config)
  </code>
  The infile should be the json config that is passed in to highcharts.options
  */
  public static partial class Highcharts
  {
    internal static NLog.FSharp.Logger log
    {
      get
      {
        return global::e.l.Dynamo.ReportGenerator.Highcharts.logger;
      }
    }
    /// <summary>
    /// Reads only the first line of the info file and splits it on commas into a name and an
    /// integer id, so "server,4321" gives Some(("server", 4321)) and "a,1,x" gives ("a", 1) because
    /// extra fields are ignored. A missing or unreadable file, an empty file (Head of no lines
    /// throws), a line without a second field or a non-numeric id all yield None, which the F#
    /// option type represents as null.
    /// </summary>
    internal static FSharpOption<Tuple<string,int>> parseHighchartsInfo(string highchartsInfoPath)
    {
      FSharpOption<string> info;
      try
      {
        info = FSharpOption<string>.Some(ArrayModule.Head(File.ReadAllLines(highchartsInfoPath)));
      }
      catch(Exception)
      {
        info = null;
      }
      FSharpOption<Tuple<string,int>> fallbackArg0;
      try
      {
        // Map leaves None as None, so the split only runs when a line was read; exceptions from
        // indexing or parsing are caught below and also become None.
        fallbackArg0 = OptionModule.Map(FSharpFunc<string,Tuple<string,int>>.FromConverter((string line) =>
        {
          var arr = line.Split(new string[]{ "," }, System.StringSplitOptions.None);
          return Tuple.Create(arr[0], LanguagePrimitives.ParseInt32(arr[1]));
        }), info);
      }
      catch(Exception)
      {
        fallbackArg0 = null;
      }
      return fallbackArg0;
    }
    /**
      Kills the instance of highcharts running at the info file
      
      The server info path is a file of the form
      <code>exe-name,pid</code>
    */
    public static void killHighcharts(string highchartsInfoPath)
    {
      // Looks up processes by the recorded name and kills only the one whose id also matches, so
      // another process that has the same name but a different id is left running.
      var matchValue = parseHighchartsInfo(highchartsInfoPath);
      if(matchValue != null)
      {
        var name = matchValue.Value.Item1;
        var pid = matchValue.Value.Item2;
        var procs = Process.GetProcessesByName(name);
        var matchValue2 = ArrayModule.TryFind(FSharpFunc<Process,bool>.FromConverter((Process proc) =>
        {
          return proc.Id == pid;
        }), procs);
        if(matchValue2 != null)
        {
          var proc = matchValue2.Value;
          proc.EnableRaisingEvents = false;
          proc.Kill();
        }
      }
      // Emptying the file means a second call parses nothing and kills nothing, since an empty
      // file gives None.
      File.WriteAllText(highchartsInfoPath, "");
    }
    /// <summary>
    /// Blocks until the agent has killed the running process, if any, and replied. Pending jobs are
    /// not failed; they are kept with fresh cancellation sources, so their callers keep waiting
    /// until a later start runs them.
    /// </summary>
    public static void stopHighcharts()
    {
      Highcharts.Private.manager.PostAndReply(FSharpFunc<FSharpAsyncReplyChannel<Unit>,Highcharts.Private.HighchartsManagerMsg>.FromConverter((FSharpAsyncReplyChannel<Unit> rc) =>
      {
        return Highcharts.Private.HighchartsManagerMsg.NewStopHighcharts(rc);
      }), null);
    }
    /**
    Sets the infile and runs highcharts to render the graph
    */
    public static string renderGraph(string infile)
    {
      // SetInfile is posted before RunJob, and the agent handles messages in order, so the job
      // created for RunJob captures this infile.
      Highcharts.Private.manager.Post(Highcharts.Private.HighchartsManagerMsg.NewSetInfile(infile));
      // Blocks this thread until the agent replies for this job, which happens when a JobFinished
      // message with the job's id is handled.
      var result = Highcharts.Private.manager.PostAndReply(FSharpFunc<FSharpAsyncReplyChannel<FSharpResult<string,string>>,Highcharts.Private.HighchartsManagerMsg>.FromConverter((FSharpAsyncReplyChannel<FSharpResult<string,string>> rc) =>
      {
        return Highcharts.Private.HighchartsManagerMsg.NewRunJob(rc);
      }), null);
      // An Error result carries the exception message from the HTTP call; it is logged and
      // rethrown as a plain Exception. An Ok result is the response body encoded as base64.
      if(result.IsError)
      {
        var err = result.ErrorValue;
        Highcharts.log.Error(new PrintfFormat<FSharpFunc<string,Unit>,Unit,string,Unit>("Got error rendering graph: %s")).Invoke(err);
        throw new Exception(err);
      }
      return result.ResultValue;
    }
    internal static partial class Private
    {
      /// <summary>
      /// Writes "ProcessName,Id" as the file's whole content, the format parseHighchartsInfo reads
      /// back; a process named server with id 4321 gives "server,4321".
      /// </summary>
      internal static void writeHighchartsInfo(string highchartsInfoPath, Process proc)
      {
        var format = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string,FSharpFunc<int,string>>,Unit,string,string>("%s,%i"));
        File.WriteAllText(highchartsInfoPath, FSharpFunc<string,int>.InvokeFast(format, proc.ProcessName, proc.Id));
      }
      internal static string assemblyDir
      {
        get
        {
          return global::e.l.Dynamo.ReportGenerator.Highcharts.assemblyDir;
        }
      }
      internal static string highchartsPath
      {
        get
        {
          return global::e.l.Dynamo.ReportGenerator.Highcharts.highchartsDir;
        }
      }
      /// <summary>
      /// Cancels each job's running async through its current token and returns copies that keep
      /// the same infile, function, reply channel and id but hold a fresh, uncancelled
      /// CancellationTokenSource. The fresh source is what lets the TryStartHighcharts handler
      /// start the same jobs again on a new process; reusing the cancelled token would cancel them
      /// at once.
      /// </summary>
      internal static FSharpList<HighchartsJob> cancelJobs(FSharpList<HighchartsJob> jobs)
      {
        return ListModule.Map(FSharpFunc<HighchartsJob,HighchartsJob>.FromConverter((HighchartsJob job) =>
        {
          job._cancellationToken.Cancel();
          return new HighchartsJob(job._infile, job._job, new CancellationTokenSource(), job._replyChannel, job._id);
        }), jobs);
      }
      /// <summary>
      /// Structural hash for a message: the running value starts at the case tag, and each field's
      /// hash is folded in as constant + (fieldHash + (h &lt;&lt; 6) + (h &gt;&gt; 2)). Cases with
      /// no fields hash to their tag alone, so StartHighcharts is 0 and HighchartsExited is 5. A
      /// null string field contributes 0. The default branch handles tag 9, StopHighcharts.
      /// </summary>
      internal static int hashManagerMsg(IEqualityComparer comp, HighchartsManagerMsg msg, Unit unitVar)
      {
        int combinedHash = 0;
        switch (msg.Tag) {
          case 0:
            combinedHash = 0;
            break;
          case 1:
            combinedHash = 1;
            var setPath = msg as HighchartsManagerMsg.SetHighchartsInfoPath;
            combinedHash = -1640531527 + ((setPath._path != null ? setPath._path.GetHashCode() : 0) + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
          case 2:
            combinedHash = 2;
            var setExeName = msg as HighchartsManagerMsg.SetHighchartsExeName;
            combinedHash = -1640531527 + ((setExeName._exeName != null ? setExeName._exeName.GetHashCode() : 0) + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
          case 3:
            combinedHash = 3;
            var tryStart = msg as HighchartsManagerMsg.TryStartHighcharts;
            combinedHash = -1640531527 + (tryStart._port + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
          case 4:
            combinedHash = 4;
            var gotOutput = msg as HighchartsManagerMsg.GotHighchartsOutput;
            combinedHash = -1640531527 + ((gotOutput._output != null ? gotOutput._output.GetHashCode() : 0) + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
          case 5:
            combinedHash = 5;
            break;
          case 6:
            combinedHash = 6;
            var setInfile = msg as HighchartsManagerMsg.SetInfile;
            combinedHash = -1640531527 + ((setInfile._infile != null ? setInfile._infile.GetHashCode() : 0) + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
          case 7:
            combinedHash = 7;
            var runJob = msg as HighchartsManagerMsg.RunJob;
            combinedHash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<string,string>>>(comp, runJob.item) + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
          case 8:
            combinedHash = 8;
            var jobFinished = msg as HighchartsManagerMsg.JobFinished;
            combinedHash = -1640531527 + (jobFinished._result.GetHashCode(comp) + ((combinedHash << 6) + (combinedHash >> 2)));
            // JobFinished folds in the result first and the id second, so both fields affect the
            // final value.
            combinedHash = -1640531527 + (jobFinished._id + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
          default:
            combinedHash = 9;
            var stop = msg as HighchartsManagerMsg.StopHighcharts;
            combinedHash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, stop.item) + ((combinedHash << 6) + (combinedHash >> 2)));
            break;
        }
        return combinedHash;
      }
      /// <summary>
      /// Compares two messages field by field. It relies on the caller having already checked that
      /// both tags are equal, because it casts that to the same case as msg. Reply channels and
      /// results are compared through the supplied comparer.
      /// </summary>
      internal static bool equalsManagerMsgWithComparer(HighchartsManagerMsg msg, HighchartsManagerMsg that, IEqualityComparer comp, Unit unitVar)
      {
        switch (msg.Tag) {
          case 0:
            return true;
          case 1:
            var path1 = msg as HighchartsManagerMsg.SetHighchartsInfoPath;
            var path2 = that as HighchartsManagerMsg.SetHighchartsInfoPath;
            return string.Equals(path1._path, path2._path);
          case 2:
            var exeName1 = msg as HighchartsManagerMsg.SetHighchartsExeName;
            var exeName2 = that as HighchartsManagerMsg.SetHighchartsExeName;
            return string.Equals(exeName1._exeName, exeName2._exeName);
          case 3:
            var start1 = msg as HighchartsManagerMsg.TryStartHighcharts;
            var start2 = that as HighchartsManagerMsg.TryStartHighcharts;
            return start1._port == start2._port;
          case 4:
            var output1 = msg as HighchartsManagerMsg.GotHighchartsOutput;
            var output2 = that as HighchartsManagerMsg.GotHighchartsOutput;
            return string.Equals(output1._output, output2._output);
          case 5:
            return true;
          case 6:
            var infile1 = msg as HighchartsManagerMsg.SetInfile;
            var infile2 = that as HighchartsManagerMsg.SetInfile;
            return string.Equals(infile1._infile, infile2._infile);
          case 7:
            var run1 = msg as HighchartsManagerMsg.RunJob;
            var run2 = that as HighchartsManagerMsg.RunJob;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<FSharpResult<string,string>>>(comp, run1.item, run2.item);
          case 8:
            var finished1 = msg as HighchartsManagerMsg.JobFinished;
            var finished2 = that as HighchartsManagerMsg.JobFinished;
            // Ids are compared first, so results are only compared when both messages are for the
            // same job id.
            if(finished1._id == finished2._id)
            {
              var _result = finished1._result;
              var _result2 = finished2._result;
              return _result.Equals(_result2, comp);
            }
            else
            {
              return false;
            }
          default:
            var stop1 = msg as HighchartsManagerMsg.StopHighcharts;
            var stop2 = that as HighchartsManagerMsg.StopHighcharts;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpAsyncReplyChannel<Unit>>(comp, stop1.item, stop2.item);
        }
      }
      /// <summary>
      /// Uses the same per-case comparison as equalsManagerMsgWithComparer, but with F# generic
      /// equality instead of a caller-supplied comparer; it also expects the tags to be equal
      /// already.
      /// </summary>
      internal static bool equalsManagerMsg(HighchartsManagerMsg msg, HighchartsManagerMsg obj, Unit unitVar)
      {
        switch (msg.Tag) {
          case 0:
            return true;
          case 1:
            var path1 = msg as HighchartsManagerMsg.SetHighchartsInfoPath;
            var path2 = obj as HighchartsManagerMsg.SetHighchartsInfoPath;
            return string.Equals(path1._path, path2._path);
          case 2:
            var exeName1 = msg as HighchartsManagerMsg.SetHighchartsExeName;
            var exeName2 = obj as HighchartsManagerMsg.SetHighchartsExeName;
            return string.Equals(exeName1._exeName, exeName2._exeName);
          case 3:
            var start1 = msg as HighchartsManagerMsg.TryStartHighcharts;
            var start2 = obj as HighchartsManagerMsg.TryStartHighcharts;
            return start1._port == start2._port;
          case 4:
            var output1 = msg as HighchartsManagerMsg.GotHighchartsOutput;
            var output2 = obj as HighchartsManagerMsg.GotHighchartsOutput;
            return string.Equals(output1._output, output2._output);
          case 5:
            return true;
          case 6:
            var infile1 = msg as HighchartsManagerMsg.SetInfile;
            var infile2 = obj as HighchartsManagerMsg.SetInfile;
            return string.Equals(infile1._infile, infile2._infile);
          case 7:
            var run1 = msg as HighchartsManagerMsg.RunJob;
            var run2 = obj as HighchartsManagerMsg.RunJob;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<FSharpResult<string,string>>>(run1.item, run2.item);
          case 8:
            var finished1 = msg as HighchartsManagerMsg.JobFinished;
            var finished2 = obj as HighchartsManagerMsg.JobFinished;
            if(finished1._id == finished2._id)
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<string,string>>(finished1._result, finished2._result);
            }
            else
            {
              return false;
            }
          default:
            var stop1 = msg as HighchartsManagerMsg.StopHighcharts;
            var stop2 = obj as HighchartsManagerMsg.StopHighcharts;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpAsyncReplyChannel<Unit>>(stop1.item, stop2.item);
        }
      }
      internal static FSharpMailboxProcessor<HighchartsManagerMsg> manager
      {
        get
        {
          return global::e.l.Dynamo.ReportGenerator.Highcharts.manager;
        }
      }
      /// <summary>
      /// Runs one step of the agent: it waits for the next message, computes the new state for it
      /// and continues with a recursive call that carries that state. State is therefore never
      /// changed in place, and only this loop sees it. The handlers for StartHighcharts, a port
      /// conflict and HighchartsExited post follow-up messages to the same inbox rather than acting
      /// directly, so each transition finishes before the next one begins.
      /// </summary>
      internal static FSharpAsync<T> managerLoop<T>(FSharpMailboxProcessor<HighchartsManagerMsg> inbox, HighchartsManagerState state)
      {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit,FSharpAsync<T>>.FromConverter((Unit unitVar) =>
        {
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(inbox.Receive(null), FSharpFunc<HighchartsManagerMsg,FSharpAsync<T>>.FromConverter((HighchartsManagerMsg msg) =>
          {
            switch (msg.Tag) {
              case 0:
                // Starting is skipped while a process is recorded. Otherwise any process left in
                // the info file is killed first, then a start is tried on port 15100; each port
                // conflict moves the next attempt up by one port.
                if(state._highchartsProcess == null)
                {
                  Highcharts.killHighcharts(state._highchartsInfoPath);
                  inbox.Post(HighchartsManagerMsg.NewTryStartHighcharts(15100));
                  return Private.managerLoop<T>(inbox, state);
                }
                else
                {
                  return Private.managerLoop<T>(inbox, state);
                }
              case 1:
              {
                var highchartsInfoPath = ((HighchartsManagerMsg.SetHighchartsInfoPath)msg)._path;
                return Private.managerLoop<T>(inbox, new HighchartsManagerState(highchartsInfoPath, state._exeName, state._highchartsProcess, state._infile, state._jobs));
              }
              case 2:
              {
                var exeName = ((HighchartsManagerMsg.SetHighchartsExeName)msg)._exeName;
                return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, exeName, state._highchartsProcess, state._infile, state._jobs));
              }
              case 3:
              {
                var port = ((HighchartsManagerMsg.TryStartHighcharts)msg)._port;
                Highcharts.log.Info(new PrintfFormat<FSharpFunc<int,Unit>,Unit,string,Unit>("Trying to start highcharts on port %i")).Invoke(port);
                Highcharts.log.Info(new PrintfFormat<FSharpFunc<string,Unit>,Unit,string,Unit>("Current directory is %s")).Invoke(System.Environment.CurrentDirectory);
                Highcharts.log.Info(new PrintfFormat<FSharpFunc<string,Unit>,Unit,string,Unit>("Highcharts path is %s")).Invoke(highchartsPath);
                // The executable is looked up in the highcharts directory using the exe name from
                // state, and the server mode and port go on the command line, for example
                // "--enableServer 1 --port 15100".
                var exePath = Path.Combine(highchartsPath, state._exeName);
                Highcharts.log.Info(new PrintfFormat<FSharpFunc<string,Unit>,Unit,string,Unit>("Highcharts exe path is %s")).Invoke(exePath);
                var args = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<int,string>,Unit,string,string>("--enableServer 1 --port %i")).Invoke(port);
                // Output and error are redirected, and shell execution is turned off because
                // redirection requires it; the child runs in the highcharts directory without a
                // window.
                var startInfo = new ProcessStartInfo(){ CreateNoWindow = true, Arguments = args, FileName = exePath, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false, WorkingDirectory = highchartsPath};
                var proc = new Process(){ StartInfo = startInfo};
                // Handlers are attached before Start so that an early exit or early output is not
                // lost. Each handler only posts to the inbox, because these events fire on other
                // threads and state must only change inside the loop.
                proc.EnableRaisingEvents = true;
                proc.Exited += (sender, e) => inbox.Post(HighchartsManagerMsg.HighchartsExited);
                proc.OutputDataReceived += (sender, e) => inbox.Post(HighchartsManagerMsg.NewGotHighchartsOutput(e.Data));
                proc.ErrorDataReceived += (sender, e) => inbox.Post(HighchartsManagerMsg.NewGotHighchartsOutput(e.Data));
                // An exception thrown here leaves the loop and reaches the inbox Error handler set
                // in managerBody.
                if(!proc.Start())
                {
                  Highcharts.log.Error<Unit>(new PrintfFormat<Unit,Unit,string,Unit>("Failed to start highcharts executable"));
                  throw new Exception("Failed to start highcharts executable");
                }
                var x = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(x, FSharpFunc<Unit,FSharpAsync<T>>.FromConverter((Unit unitVar1) =>
                {
                  return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit,FSharpAsync<T>>.FromConverter((Unit unitVar2) =>
                  {
                    // The data events only fire after asynchronous reading begins; without these
                    // calls a port-conflict message on either stream would never be seen.
                    proc.BeginOutputReadLine();
                    proc.BeginErrorReadLine();
                    // Recording the name and id lets a later StartHighcharts kill this process if
                    // it is still running.
                    Private.writeHighchartsInfo(state._highchartsInfoPath, proc);
                    Highcharts.log.Info(new PrintfFormat<FSharpFunc<int,Unit>,Unit,string,Unit>("Started highcharts on port %i")).Invoke(port);
                    var highchartsProcess = new HighchartsProcess(port, proc);
                    // Jobs queued while no process was running, or renewed by cancelJobs, are
                    // started now against the new port.
                    foreach(var job in state._jobs)
                    {
                      job.Start(port);
                    }
                    return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, state._exeName, FSharpOption<HighchartsProcess>.Some(highchartsProcess), state._infile, state._jobs));
                  }));
                }));
              }
              case 4:
              {
                // A null output marks the end of a redirected stream and is ignored, as is any
                // output that arrives when no process is recorded.
                var output = ((HighchartsManagerMsg.GotHighchartsOutput)msg)._output;
                if(output != null && state._highchartsProcess != null)
                {
                  var process = state._highchartsProcess.Value;
                  // On a port conflict, the jobs are cancelled and renewed, and the process is
                  // killed without raising Exited, so no restart on the default port is triggered.
                  // A new attempt is then posted on the next port, so a conflict on 15100 retries
                  // on 15101. Both streams lead here, because stdout and stderr post the same
                  // message.
                  if(output.Contains("address already in use"))
                  {
                    var remainingJobs = Private.cancelJobs(state._jobs);
                    process.SilentKill();
                    Highcharts.log.Info(new PrintfFormat<FSharpFunc<int,Unit>,Unit,string,Unit>("Port %i already in use, trying next port")).Invoke(process._port);
                    var port = process._port + 1;
                    inbox.Post(HighchartsManagerMsg.NewTryStartHighcharts(port));
                    return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, state._exeName, null, state._infile, remainingJobs));
                  }
                  else
                  {
                    return Private.managerLoop<T>(inbox, state);
                  }
                }
                else
                {
                  return Private.managerLoop<T>(inbox, state);
                }
              }
              case 5:
              {
                // An unexpected exit cancels and renews all jobs, clears the process and posts
                // StartHighcharts, which kills any leftover instance and restarts from port 15100.
                // SilentKill disables raising events before it kills.
                Highcharts.log.Info<Unit>(new PrintfFormat<Unit,Unit,string,Unit>("Highcharts exited, attempting to restart"));
                var remainingJobs = Private.cancelJobs(state._jobs);
                inbox.Post(HighchartsManagerMsg.StartHighcharts);
                return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, state._exeName, null, state._infile, remainingJobs));
              }
              case 6:
              {
                // The infile is only stored here; it is read when the next RunJob builds its job.
                var infile = ((HighchartsManagerMsg.SetInfile)msg)._infile;
                return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, state._exeName, state._highchartsProcess, infile, state._jobs));
              }
              case 7:
              {
                var replyChannel = ((HighchartsManagerMsg.RunJob)msg).item;
                Highcharts.log.Info(new PrintfFormat<FSharpFunc<int,Unit>,Unit,string,Unit>("Got a new job request, already have %i jobs")).Invoke(state._jobs.Length);
                // The new id is one above the largest id still pending, or 0 when none are
                // pending, so pending ids 0 and 2 give 3. Only pending jobs are counted, so an id
                // can be used again after earlier jobs finish.
                var id = state._jobs.IsEmpty ? 0 : 1 + ListModule.Max(ListModule.Map(FSharpFunc<HighchartsJob,int>.FromConverter((HighchartsJob existing) =>
                {
                  return existing._id;
                }), state._jobs));
                // The job function receives the port and infile when it starts, so a restarted job
                // posts to whatever port the current process uses.
                var jobFunc = FSharpFunc<Tuple<int,string>,FSharpAsync<Unit>>.FromConverter((Tuple<int,string> tupledArg) =>
                {
                  var jobPort = tupledArg.Item1;
                  var jobInfile = tupledArg.Item2;
                  return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit,FSharpAsync<Unit>>.FromConverter((Unit unitVar1) =>
                  {
                    var render = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit,FSharpAsync<FSharpResult<string,string>>>.FromConverter((Unit unitVar2) =>
                    {
                      // Any exception from the request, including a failed connection, becomes an
                      // Error result holding the exception's message through handleJobError
                      // instead of escaping the async.
                      return ExtraTopLevelOperators.DefaultAsyncBuilder.TryWith(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit,FSharpAsync<FSharpResult<string,string>>>.FromConverter((Unit unitVar3) =>
                      {
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new HttpClient(), FSharpFunc<HttpClient,FSharpAsync<FSharpResult<string,string>>>.FromConverter((HttpClient client) =>
                        {
                          return ExtraTopLevelOperators.DefaultAsyncBuilder.Using(new StringContent(jobInfile, Encoding.UTF8, "application/json"), FSharpFunc<StringContent,FSharpAsync<FSharpResult<string,string>>>.FromConverter((StringContent content) =>
                          {
                            // The JSON infile is posted to the server root on localhost at the
                            // job's port.
                            var url = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<int,string>,Unit,string,string>("http://localhost:%i")).Invoke(jobPort);
                            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(FSharpAsync.AwaitTask(client.PostAsync(url, content)), FSharpFunc<HttpResponseMessage,FSharpAsync<FSharpResult<string,string>>>.FromConverter((HttpResponseMessage response) =>
                            {
                              return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(FSharpAsync.AwaitTask(response.Content.ReadAsByteArrayAsync()), FSharpFunc<byte[],FSharpAsync<FSharpResult<string,string>>>.FromConverter((byte[] bytes) =>
                              {
                                // The whole response body is returned as base64 text.
                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpResult<string,string>.NewOk(Convert.ToBase64String(bytes)));
                              }));
                            }));
                          }));
                        }));
                      })), FSharpFunc<Exception,FSharpAsync<FSharpResult<string,string>>>.FromConverter(Private.handleJobError));
                    }));
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(render, FSharpFunc<FSharpResult<string,string>,FSharpAsync<Unit>>.FromConverter((FSharpResult<string,string> result) =>
                    {
                      // The result goes back through the inbox rather than straight to the caller,
                      // so the loop can find the reply channel and remove the job from state.
                      inbox.Post(HighchartsManagerMsg.NewJobFinished(id, result));
                      return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }));
                  }));
                });
                // The job captures the infile from state, which is the one set by the SetInfile
                // message handled just before.
                var job = new HighchartsJob(state._infile, jobFunc, new CancellationTokenSource(), replyChannel, id);
                var jobs = FSharpList<HighchartsJob>.Cons(job, state._jobs);
                FSharpAsync<Unit> started;
                // With no process running, the job is only queued; the TryStartHighcharts handler
                // starts it once a process is up.
                if(state._highchartsProcess == null)
                {
                  Highcharts.log.Debug<Unit>(new PrintfFormat<Unit,Unit,string,Unit,int>("Highcharts is not started, delaying job %P()", new object[]{ id }, null));
                  started = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                  var process = state._highchartsProcess.Value;
                  Highcharts.log.Debug<Unit>(new PrintfFormat<Unit,Unit,string,Unit,int>("Starting job %P()", new object[]{ id }, null));
                  job.Start(process._port);
                  started = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(started, FSharpFunc<Unit,FSharpAsync<T>>.FromConverter((Unit unitVar4) =>
                {
                  return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit,FSharpAsync<T>>.FromConverter((Unit unitVar5) =>
                  {
                    return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, state._exeName, state._highchartsProcess, state._infile, jobs));
                  }));
                }));
              }
              case 8:
              {
                var finished = (HighchartsManagerMsg.JobFinished)msg;
                var result = finished._result;
                var id = finished._id;
                Highcharts.log.Debug<Unit>(new PrintfFormat<Unit,Unit,string,Unit,int>("Job %P() finished", new object[]{ id }, null));
                // If no pending job has this id, the result is dropped and the state is left
                // unchanged.
                var matchValue = ListModule.TryFind(FSharpFunc<HighchartsJob,bool>.FromConverter((HighchartsJob job) =>
                {
                  return job._id == id;
                }), state._jobs);
                if(matchValue == null)
                {
                  Highcharts.log.Debug<Unit>(new PrintfFormat<Unit,Unit,string,Unit,int>("Couldn't find Job %P() result channel", new object[]{ id }, null));
                  return Private.managerLoop<T>(inbox, state);
                }
                var finishedJob = matchValue.Value;
                Highcharts.log.Debug<Unit>(new PrintfFormat<Unit,Unit,string,Unit,int>("Sent Job %P() result", new object[]{ id }, null));
                // Replying releases the caller blocked in renderGraph. The job is then removed, so
                // its id is not matched again.
                finishedJob._replyChannel.Reply(result);
                return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, state._exeName, state._highchartsProcess, state._infile, ListModule.Filter(FSharpFunc<HighchartsJob,bool>.FromConverter((HighchartsJob job) =>
                {
                  return !(job._id == id);
                }), state._jobs)));
              }
              default:
              {
                // With no process recorded, the caller is answered at once. Otherwise the jobs are
                // cancelled and renewed, and the process is killed without raising Exited, so no
                // automatic restart follows. The reply is sent only after the kill, so
                // stopHighcharts returns once the process is gone.
                var kill = ((HighchartsManagerMsg.StopHighcharts)msg).item;
                if(state._highchartsProcess == null)
                {
                  kill.Reply(null);
                  return Private.managerLoop<T>(inbox, state);
                }
                else
                {
                  var process = state._highchartsProcess.Value;
                  var remainingJobs = Private.cancelJobs(state._jobs);
                  process.SilentKill();
                  kill.Reply(null);
                  return Private.managerLoop<T>(inbox, new HighchartsManagerState(state._highchartsInfoPath, state._exeName, null, state._infile, remainingJobs));
                }
              }
            }
          }));
        }));
      }
      /// <summary>
      /// Turns an exception from a render into an Error result holding the exception message, which
      /// renderGraph later throws again as a new Exception.
      /// </summary>
      internal static FSharpAsync<FSharpResult<string,string>> handleJobError(Exception error)
      {
        var result = FSharpResult<string,string>.NewError(error.Message);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(result);
      }
      /// <summary>
      /// Serves as the body of the agent: it logs any exception that escapes the loop and starts
      /// the loop with an empty info path, exe name and infile, no process and no jobs.
      /// SetHighchartsInfoPath and SetHighchartsExeName need to be handled before StartHighcharts,
      /// since the start reads both values from state.
      /// </summary>
      internal static FSharpAsync<Unit> managerBody(FSharpMailboxProcessor<HighchartsManagerMsg> inbox)
      {
        inbox.Error += (sender, err) => Highcharts.log.Error(new PrintfFormat<FSharpFunc<Exception,Unit>,Unit,string,Unit>("Error in highcharts manager: %A")).Invoke(err);
        return Private.managerLoop<Unit>(inbox, new HighchartsManagerState("", "", null, "", FSharpList<HighchartsJob>.Empty));
      }
      /// <summary>
      /// Pairs a started server process with the port it was launched on; the port is what RunJob
      /// and the conflict handler read.
      /// </summary>
      [Serializable()]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      internal sealed class HighchartsProcess : IEquatable<HighchartsProcess>, IStructuralEquatable
      {
        internal HighchartsProcess(int port, Process proc)
        {
          this._port = port;
          this._proc = proc;
        }
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HighchartsProcess,string>,Unit,string,string>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Folds the process hash and then the port into one value with the same shift-and-add
        /// mixing as hashManagerMsg.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if(this == null)
          {
            return 0;
          }
          else
          {
            int combinedHash = 0;
            combinedHash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Process>(comp, this._proc) + ((combinedHash << 6) + (combinedHash >> 2)));
            combinedHash = -1640531527 + (this._port + ((combinedHash << 6) + (combinedHash >> 2)));
            return combinedHash;
          }
        }
        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns true only when the other object is a HighchartsProcess with the same port and a
        /// Process that is equal under comp; ports are compared first.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if(this == null)
          {
            return !(obj != null);
          }
          else
          {
            var that = obj as HighchartsProcess;
            if(that != null)
            {
              return this._port == that._port ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Process>(comp, this._proc, that._proc) : false;
            }
            else
            {
              return false;
            }
          }
        }
        /**
          Kills the highcharts process with no consequences for exit callbacks
        */
        internal void SilentKill()
        {
          // Events are switched off before the kill, so the Exited handler attached at start does
          // not post HighchartsExited and trigger an automatic restart. The handle is then
          // disposed, so this object's process must not be used again.
          this._proc.EnableRaisingEvents = false;
          this._proc.Kill();
          this._proc.Dispose();
        }
        /// <summary>
        /// Follows the same rule as the comparer overload, but uses F# generic equality for the
        /// Process.
        /// </summary>
        public bool Equals(HighchartsProcess obj)
        {
          if(this == null)
          {
            return !(obj != null);
          }
          else
          {
            if(obj != null)
            {
              return this._port == obj._port ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Process>(this._proc, obj._proc) : false;
            }
            else
            {
              return false;
            }
          }
        }
        public sealed override bool Equals(object obj)
        {
          var other = obj as HighchartsProcess;
          if(other != null)
          {
            return this.Equals(other);
          }
          else
          {
            return false;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int port
        {
          get
          {
            return _port;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal Process proc
        {
          get
          {
            return _proc;
          }
        }
        internal int _port;
        internal Process _proc;
      }
      /// <summary>
      /// Represents one pending render: the infile it will post, the async function that performs
      /// it, the token source that can cancel a running attempt, the caller's reply channel and the
      /// id used to route JobFinished. A job stays in state from RunJob until its JobFinished is
      /// handled, and it may be started several times if the process restarts.
      /// </summary>
      [Serializable()]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      internal sealed class HighchartsJob
      {
        internal HighchartsJob(string infile, FSharpFunc<Tuple<int,string>,FSharpAsync<Unit>> job, CancellationTokenSource cancellationToken, FSharpAsyncReplyChannel<FSharpResult<string,string>> replyChannel, int id)
        {
          this._infile = infile;
          this._job = job;
          this._cancellationToken = cancellationToken;
          this._replyChannel = replyChannel;
          this._id = id;
        }
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HighchartsJob,string>,Unit,string,string>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Starts the job on the thread pool without waiting, under this job's current token; the
        /// job reports back only by posting JobFinished.
        /// </summary>
        internal void Start(int port)
        {
          FSharpAsync.Start(this._job.Invoke(Tuple.Create(port, this._infile)), FSharpOption<CancellationToken>.Some(this._cancellationToken.Token));
        }
        /**
          Cancels the job without sending a result
        */
        internal void Cancel()
        {
          this._cancellationToken.Cancel();
        }
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal string infile
        {
          get
          {
            return _infile;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal FSharpFunc<Tuple<int,string>,FSharpAsync<Unit>> job
        {
          get
          {
            return _job;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal CancellationTokenSource cancellationToken
        {
          get
          {
            return _cancellationToken;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal FSharpAsyncReplyChannel<FSharpResult<string,string>> replyChannel
        {
          get
          {
            return _replyChannel;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal int id
        {
          get
          {
            return _id;
          }
        }
        internal string _infile;
        internal FSharpFunc<Tuple<int,string>,FSharpAsync<Unit>> _job;
        internal CancellationTokenSource _cancellationToken;
        internal FSharpAsyncReplyChannel<FSharpResult<string,string>> _replyChannel;
        internal int _id;
      }
      /// <summary>
      /// Holds the agent's state without changing it; every handler that changes something builds a
      /// new instance with one or more fields replaced. The process field is Some only between a
      /// successful start and a stop, an exit or a port conflict.
      /// </summary>
      [Serializable()]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      internal sealed class HighchartsManagerState
      {
        internal HighchartsManagerState(string highchartsInfoPath, string exeName, FSharpOption<HighchartsProcess> highchartsProcess, string infile, FSharpList<HighchartsJob> jobs)
        {
          this._highchartsInfoPath = highchartsInfoPath;
          this._exeName = exeName;
          this._highchartsProcess = highchartsProcess;
          this._infile = infile;
          this._jobs = jobs;
        }
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HighchartsManagerState,string>,Unit,string,string>("%+A")).Invoke(this);
        }
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal string highchartsInfoPath
        {
          get
          {
            return _highchartsInfoPath;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal string exeName
        {
          get
          {
            return _exeName;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal FSharpOption<HighchartsProcess> highchartsProcess
        {
          get
          {
            return _highchartsProcess;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal string infile
        {
          get
          {
            return _infile;
          }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal FSharpList<HighchartsJob> jobs
        {
          get
          {
            return _jobs;
          }
        }
        internal string _highchartsInfoPath;
        internal string _exeName;
        /// <summary>
        /// This is None, represented as null, while no server is running; jobs then wait in _jobs.
        /// </summary>
        internal FSharpOption<HighchartsProcess> _highchartsProcess;
        internal string _infile;
        /// <summary>
        /// The newest job comes first, because RunJob conses new jobs onto the front.
        /// </summary>
        internal FSharpList<HighchartsJob> _jobs;
      }
      /// <summary>
      /// Lists the messages the agent handles, tagged 0 through 9 as in Tags. Cases without data
      /// are shared single instances, while cases with data are nested subclasses that carry their
      /// fields; managerLoop switches on Tag to pick the handler.
      /// </summary>
      [Serializable()]
      [CompilationMapping(SourceConstructFlags.SumType)]
      internal class HighchartsManagerMsg : IEquatable<HighchartsManagerMsg>, IStructuralEquatable
      {
        public static class Tags { public const int StartHighcharts = 0; public const int SetHighchartsInfoPath = 1; public const int SetHighchartsExeName = 2; public const int TryStartHighcharts = 3; public const int GotHighchartsOutput = 4; public const int HighchartsExited = 5; public const int SetInfile = 6; public const int RunJob = 7; public const int JobFinished = 8; public const int StopHighcharts = 9; }
        internal readonly int _tag;
        internal HighchartsManagerMsg(int _tag)
        {
          this._tag = _tag;
        }
        /// <summary>
        /// One shared instance is used for each case without data, so every StartHighcharts message
        /// is the same object.
        /// </summary>
        internal static readonly HighchartsManagerMsg _unique_StartHighcharts = new HighchartsManagerMsg(0);
        internal static HighchartsManagerMsg StartHighcharts
        {
          get
          {
            return _unique_StartHighcharts;
          }
        }
        internal bool IsStartHighcharts
        {
          get
          {
            return this.Tag == 0;
          }
        }

        [Serializable()]
        internal class SetHighchartsInfoPath : HighchartsManagerMsg
        {
          internal SetHighchartsInfoPath(string _path) : base(1)
          {
            this._path = _path;
          }
          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          internal string path
          {
            get
            {
              return _path;
            }
          }
          internal readonly string _path;
        }

        internal static HighchartsManagerMsg NewSetHighchartsInfoPath(string _path)
        {
          return new HighchartsManagerMsg.SetHighchartsInfoPath(_path);
        }
        internal bool IsSetHighchartsInfoPath
        {
          get
          {
            return this.Tag == 1;
          }
        }

        [Serializable()]
        internal class SetHighchartsExeName : HighchartsManagerMsg
        {
          internal SetHighchartsExeName(string _exeName) : base(2)
          {
            this._exeName = _exeName;
          }
          [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
          internal string exeName
          {
            get
            {
              return _exeName;
            }
          }
          internal readonly string _exeName;
        }

        internal static HighchartsManagerMsg NewSetHighchartsExeName(string _exeName)
        {
          return new HighchartsManagerMsg.SetHighchartsExeName(_exeName);
        }
        internal bool IsSetHighchartsExeName
        {
          get
          {
            return this.Tag == 2;
          }
        }

        /// <summary>
        /// Carries the port to launch on; StartHighcharts posts it with 15100, and the conflict
        /// handler posts it with the failed port plus one.
        /// </summary>
        [Serializable()]
        internal class TryStartHighcharts : HighchartsManagerMsg
        {
          internal TryStartHighcharts(int _port) : base(3)
          {
            this._port = _port;
          }
          [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
          internal int port
          {
            get
            {
              return _port;
            }
          }
          internal readonly int _port;
        }

        internal static HighchartsManagerMsg NewTryStartHighcharts(int _port)
        {
          return new HighchartsManagerMsg.TryStartHighcharts(_port);
        }
        internal bool IsTryStartHighcharts
        {
          get
          {
            return this.Tag == 3;
          }
        }

        /// <summary>
        /// Carries one line from either output stream, or null at the end of a stream.
        /// </summary>
        [Serializable()]
        internal class GotHighchartsOutput : HighchartsManagerMsg
        {
          internal GotHighchartsOutput(string _output) : base(4)
          {
            this._output = _output;
          }
          [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
          internal string output
          {
            get
            {
              return _output;
            }
          }
          internal readonly string _output;
        }

        internal static HighchartsManagerMsg NewGotHighchartsOutput(string _output)
        {
          return new HighchartsManagerMsg.GotHighchartsOutput(_output);
        }
        internal bool IsGotHighchartsOutput
        {
          get
          {
            return this.Tag == 4;
          }
        }
        internal static readonly HighchartsManagerMsg _unique_HighchartsExited = new HighchartsManagerMsg(5);
        internal static HighchartsManagerMsg HighchartsExited
        {
          get
          {
            return _unique_HighchartsExited;
          }
        }
        internal bool IsHighchartsExited
        {
          get
          {
            return this.Tag == 5;
          }
        }

        [Serializable()]
        internal class SetInfile : HighchartsManagerMsg
        {
          internal SetInfile(string _infile) : base(6)
          {
            this._infile = _infile;
          }
          [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
          internal string infile
          {
            get
            {
              return _infile;
            }
          }
          internal readonly string _infile;
        }

        internal static HighchartsManagerMsg NewSetInfile(string _infile)
        {
          return new HighchartsManagerMsg.SetInfile(_infile);
        }
        internal bool IsSetInfile
        {
          get
          {
            return this.Tag == 6;
          }
        }

        /// <summary>
        /// Carries the reply channel of the caller that will receive the job's result.
        /// </summary>
        [Serializable()]
        internal class RunJob : HighchartsManagerMsg
        {
          internal RunJob(FSharpAsyncReplyChannel<FSharpResult<string,string>> item) : base(7)
          {
            this.item = item;
          }
          [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
          internal FSharpAsyncReplyChannel<FSharpResult<string,string>> Item
          {
            get
            {
              return item;
            }
          }
          internal readonly FSharpAsyncReplyChannel<FSharpResult<string,string>> item;
        }

        internal static HighchartsManagerMsg NewRunJob(FSharpAsyncReplyChannel<FSharpResult<string,string>> item)
        {
          return new HighchartsManagerMsg.RunJob(item);
        }
        internal bool IsRunJob
        {
          get
          {
            return this.Tag == 7;
          }
        }

        /// <summary>
        /// Posted by a job itself with its id and result; the id routes the result to the matching
        /// reply channel.
        /// </summary>
        [Serializable()]
        internal class JobFinished : HighchartsManagerMsg
        {
          internal JobFinished(int _id, FSharpResult<string,string> _result) : base(8)
          {
            this._id = _id;
            this._result = _result;
          }
          [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
          internal int id
          {
            get
            {
              return _id;
            }
          }
          [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
          internal FSharpResult<string,string> result
          {
            get
            {
              return _result;
            }
          }
          internal readonly int _id;
          internal readonly FSharpResult<string,string> _result;
        }

        internal static HighchartsManagerMsg NewJobFinished(int _id, FSharpResult<string,string> _result)
        {
          return new HighchartsManagerMsg.JobFinished(_id, _result);
        }
        internal bool IsJobFinished
        {
          get
          {
            return this.Tag == 8;
          }
        }

        [Serializable()]
        internal class StopHighcharts : HighchartsManagerMsg
        {
          internal StopHighcharts(FSharpAsyncReplyChannel<Unit> item) : base(9)
          {
            this.item = item;
          }
          [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
          internal FSharpAsyncReplyChannel<Unit> Item
          {
            get
            {
              return item;
            }
          }
          internal readonly FSharpAsyncReplyChannel<Unit> item;
        }
        internal static HighchartsManagerMsg NewStopHighcharts(FSharpAsyncReplyChannel<Unit> item)
        {
          return new HighchartsManagerMsg.StopHighcharts(item);
        }
        internal bool IsStopHighcharts
        {
          get
          {
            return this.Tag == 9;
          }
        }
        internal int Tag
        {
          get
          {
            return this._tag;
          }
        }
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HighchartsManagerMsg,string>,Unit,string,string>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Returns 0 for a null this; otherwise it returns the per-case hash from hashManagerMsg.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          return this == null ? 0 : Private.hashManagerMsg(comp, this, null);
        }
        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Messages of different cases are unequal without looking at their fields, which is what
        /// lets the per-case helpers cast both sides to the same subclass.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if(this == null)
          {
            return !(obj != null);
          }
          else
          {
            var that = obj as HighchartsManagerMsg;
            if(that != null)
            {
              return this._tag == that._tag ? Private.equalsManagerMsgWithComparer(this, that, comp, null) : false;
            }
            else
            {
              return false;
            }
          }
        }
        public bool Equals(HighchartsManagerMsg obj)
        {
          if(this == null)
          {
            return !(obj != null);
          }
          else
          {
            if(obj != null)
            {
              return this._tag == obj._tag ? Private.equalsManagerMsg(this, obj, null) : false;
            }
            else
            {
              return false;
            }
          }
        }
        /// <summary>
        /// Objects that are not messages, including null, compare unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          var other = obj as HighchartsManagerMsg;
          if(other != null)
          {
            return this.Equals(other);
          }
          else
          {
            return false;
          }
        }
      }
    }
  }
}
