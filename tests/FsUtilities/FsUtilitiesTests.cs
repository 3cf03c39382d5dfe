using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.FsUtilities;
using TORRETO.FsUtilities.Promises;
using Xunit;
using static TORRETO.FsUtilities.SaveRestoreState;

namespace TORRETO.Tests.FsUtilities
{
    /// <summary>
    /// Test observer: values go into a blocking collection so a test can wait, with a timeout, for
    /// values delivered on another thread. Errors are ignored.
    /// </summary>
    internal sealed class Obs<T> : IObserver<T>
    {
        public readonly BlockingCollection<T> Got = new BlockingCollection<T>();
        public int Completed;
        public void OnNext(T value) => Got.Add(value);
        public void OnCompleted() => Completed++;
        public void OnError(Exception error) { }
    }

    /// <summary>Configuration record read by ReadConfiguration: one constructor argument per property, in order.</summary>
    public sealed class Cfg
    {
        public Cfg(int count, double ratio, bool on, string name) { this.count = count; this.ratio = ratio; this.on = on; this.name = name; }
        public int count { get; }
        public double ratio { get; }
        public bool on { get; }
        public string name { get; }
    }

    public class SaveRestoreStateTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own fresh directory,
        /// and Dispose removes it with everything inside.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("fsu-state").FullName;
        string File1 => Path.Combine(dir, "state");
        /// <summary>
        /// V0 is the first version of a string format. V1 chains a second version onto it whose
        /// upgrade maps the old string to its length, so V1 reads V0 data as an int.
        /// </summary>
        static readonly ISerializer<string> V0 = makeSerializer(firstVersion<string>());
        static readonly ISerializer<int> V1 = makeSerializer(nextVersion(FSharpFunc<string, int>.FromConverter(s => s.Length), firstVersion<string>()));

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Restores with V0 and an identity conversion, so the result is the saved string itself.
        /// </summary>
        static FSharpResult<string, StateSaveRestoreError> Restore(string file) =>
            restoreState(file, V0, FSharpFunc<string, string>.FromConverter(s => s));

        [Fact]
        public void SaveThenRestore_OverwritesAndRemovesBackup()
        {
            Assert.True(saveStateBytes(true, File1, V0.Write("first")).IsOk);
            // The second save goes over an existing state file and must still succeed; afterwards
            // no ".bak" file may remain beside it.
            Assert.True(saveStateBytes(true, File1, V0.Write("second")).IsOk);
            Assert.Equal("second", Restore(File1).ResultValue);
            Assert.False(File.Exists(File1 + ".bak"));
        }

        [Fact]
        public void CorruptStateFile_FallsBackToBackup_ElseReportsChecksum()
        {
            // A good backup sits under the ".bak" name beside a state file of 40 characters that
            // are no valid encoded state, so restore has to take the backup.
            saveStateBytes(true, File1 + ".bak", V0.Write("backup"));
            File.WriteAllText(File1, new string('x', 40));
            Assert.Equal("backup", Restore(File1).ResultValue);

            File.Delete(File1 + ".bak");
            // With the backup gone, the same corrupt file is reported as a checksum mismatch, not
            // as a missing file.
            Assert.True(Restore(File1).ErrorValue.IsChecksumDoesntMatchData);
        }

        [Fact]
        public void NoStateNorBackup_IsStateFileDoesntExist()
        {
            var err = Restore(File1).ErrorValue;
            Assert.True(err.IsStateFileDoesntExist);
            // The error carries the path that was asked for.
            Assert.Equal(File1, ((StateSaveRestoreError.StateFileDoesntExist)err).Item);
        }

        [Fact]
        public void UnwritableStateFile_IsFileCopyAndWriteOut()
        {
            // The target's parent directories do not exist and the save does not create them, so
            // it fails as FileCopyAndWriteOut.
            Assert.True(saveStateBytes(true, Path.Combine(dir, "no", "such", "state"), V0.Write("x")).ErrorValue.IsFileCopyAndWriteOut);
        }

        [Fact]
        public void VersionChain_UpgradesOldData_RejectsNewerData()
        {
            // Reading V0 data through V1 runs the upgrade: "hello" has length 5.
            Assert.Equal(5, V1.Read(V0.Write("hello")));
            // Older readers refuse newer data instead of guessing; the mismatch holds 1, the
            // version V1 writes, and 0, the version V0 reads.
            var ex = Assert.Throws<VersionMismatchException>(() => V0.Read(V1.Write(3)));
            Assert.Equal(new VersionMismatch(1, 0), ex.Data0);
        }
    }

    public class DiffTests
    {
        [Fact]
        public void CheckLineDiff_ReportsEachKindWithLineNumbers()
        {
            // Lines that differ only in leading spaces count as equal.
            Assert.Empty(TestUtilities.Diff.checkLineDiff("a\nb", "a\n  b"));
            var mod = Assert.IsType<TestUtilities.Diff.LineDiff.Modified>(Assert.Single(TestUtilities.Diff.checkLineDiff("a\nb\nc", "a\nB\nc")));
            Assert.Equal(new TestUtilities.Diff.Modification(2, "b", "B"), mod.Item);
            // A deletion carries its line number in the old text, an insertion its line number in
            // the new text (3 for the appended "z").
            Assert.Equal(TestUtilities.Diff.LineDiff.NewDeleted(new TestUtilities.Diff.Deletion(2, "b")),
                Assert.Single(TestUtilities.Diff.checkLineDiff("a\nb\nc", "a\nc")));
            Assert.Equal(TestUtilities.Diff.LineDiff.NewInserted(new TestUtilities.Diff.Insertion(3, "z")),
                Assert.Single(TestUtilities.Diff.checkLineDiff("a\nb", "a\nb\nz")));
        }

        [Fact]
        public void TestLineDiff_ThrowsListingDifferences()
        {
            TestUtilities.Diff.testLineDiff("a\nb", "a\nb");
            var ex = Assert.Throws<Exception>(() => TestUtilities.Diff.testLineDiff("a\nb", "a\nc"));
            // The message lists each difference as "<n> OLD: ..." followed by "<n> NEW: ...".
            Assert.Contains("2 OLD: b\n2 NEW: c", ex.Message);
        }
    }

    public class ComputationTests
    {
        /// <summary>
        /// Logs each value it yields, and logs "disposed" from the finally block, which runs when a
        /// consumer stops early and disposes the enumerator.
        /// </summary>
        static IEnumerable<int> Counted(List<string> log)
        {
            try { for (int i = 1; i <= 4; i++) { log.Add("gen" + i); yield return i; } }
            finally { log.Add("disposed"); }
        }

        [Fact]
        public void FirstGood_For_StopsAtFirstSomeAndDisposes()
        {
            var log = new List<string>();
            var b = new OptionComputation.FirstGoodComputationBuilder<int>();
            // The body gives None for 1 and Some(20) for 2; For must stop there, never pull 3, and
            // dispose the enumerator.
            var r = b.For(Counted(log), FSharpFunc<int, FSharpOption<int>>.FromConverter(i => i >= 2 ? FSharpOption<int>.Some(i * 10) : null));
            Assert.Equal(20, r.Value);
            Assert.Equal(new[] { "gen1", "gen2", "disposed" }, log);
            // When the body gives None for every element the result is None, which is null from
            // C#.
            Assert.Null(b.For(new[] { 1 }, FSharpFunc<int, FSharpOption<int>>.FromConverter(_ => null)));
        }

        [Fact]
        public void FirstGood_TryWith_HandlerAnswersForAThrowingBody()
        {
            var b = new OptionComputation.FirstGoodComputationBuilder<int>();
            // The body throws, and the handler's Some(7) becomes the result instead of the
            // exception.
            var r = b.TryWith(FSharpFunc<Unit, FSharpOption<int>>.FromConverter(_ => throw new InvalidOperationException()),
                FSharpFunc<Exception, FSharpOption<int>>.FromConverter(e => e is InvalidOperationException ? FSharpOption<int>.Some(7) : null));
            Assert.Equal(7, r.Value);
        }

        [Fact]
        public void ResultBind_ShortCircuitsOnError()
        {
            var b = new ResultComputation.ResultComputationBuilder<string>();
            var called = false;
            // f records whether it ran, so the test can check that Bind skips it on Error.
            var f = FSharpFunc<int, FSharpResult<int, string>>.FromConverter(x => { called = true; return FSharpResult<int, string>.NewOk(x + 1); });
            Assert.Equal(2, b.Bind(FSharpResult<int, string>.NewOk(1), f).ResultValue);
            called = false;
            Assert.Equal("bad", b.Bind(FSharpResult<int, string>.NewError("bad"), f).ErrorValue);
            Assert.False(called);
            Assert.False(ResultComputation.isOk(FSharpResult<int, string>.NewError("bad")));
        }

        [Fact]
        public void FilterNones_And_EnumerateAllCases()
        {
            // null stands for an F# None here; only the values of the Some entries are kept, in
            // order.
            Assert.Equal(new[] { 1, 3 }, OptionUtils.filterNones(new[] { FSharpOption<int>.Some(1), null, FSharpOption<int>.Some(3) }));
            // Starts with the seed itself and follows the step until it gives None: 1, 2, 3, stop.
            Assert.Equal(new[] { 1, 2, 3 }, EnumerateAllCases.enumerateAllCases(1, FSharpFunc<int, FSharpOption<int>>.FromConverter(i => i < 3 ? FSharpOption<int>.Some(i + 1) : null)));
        }
    }

    public class ObservableTests
    {
        [Fact]
        public void Synchronous_NextDeliveredBeforeReturn_NotAfterUnsubscribe()
        {
            // Next delivers to every subscriber before it returns, so the checks right after it
            // need no waiting.
            using var c = new SynchronousObservable.Controller<int>();
            var a = new Obs<int>(); var b = new Obs<int>();
            var subA = c.Observable.Subscribe(a);
            c.Observable.Subscribe(b);
            c.Next(1);
            Assert.Equal(new[] { 1 }, a.Got.ToArray());
            // After this a gets no later values; b still gets 2 and exactly one completion.
            subA.Dispose();
            c.Next(2);
            c.Complete();
            Assert.Equal(new[] { 1 }, a.Got.ToArray());
            Assert.Equal(new[] { 1, 2 }, b.Got.ToArray());
            Assert.Equal(1, b.Completed);
        }

        [Fact]
        public void Multicast_DeliversInOrder_AndRunsOnDisposed()
        {
            var disposed = new ManualResetEventSlim();
            // Delivery happens on another thread, so values are taken with a timeout; the optional
            // callback must run once the controller is disposed.
            var c = new MulticastObservable.Controller<int>(FSharpOption<FSharpFunc<Unit, Unit>>.Some(FSharpFunc<Unit, Unit>.FromConverter(_ => { disposed.Set(); return null; })));
            var a = new Obs<int>();
            var sub = c.Observable.Subscribe(a);
            c.Next(1); c.Next(2);
            Assert.True(a.Got.TryTake(out var x, 5000)); Assert.Equal(1, x);
            Assert.True(a.Got.TryTake(out x, 5000)); Assert.Equal(2, x);
            sub.Dispose();
            // Sent after unsubscribing; the last 200 ms TryTake checks that it never reaches a.
            c.Next(3);
            c.Dispose();
            Assert.True(disposed.Wait(5000));
            Assert.False(a.Got.TryTake(out _, 200));
        }

        [Fact]
        public void Multicast_SubscribeAfterDispose_Returns()
        {
            var c = new MulticastObservable.Controller<int>(null);
            c.Dispose();
            // Subscribing after Dispose runs on a task with a timeout, so a subscribe that blocks
            // fails the test instead of hanging it.
            var subscribe = System.Threading.Tasks.Task.Run(() => c.Observable.Subscribe(new Obs<int>()));
            Assert.True(subscribe.Wait(5000));
            subscribe.Result.Dispose();
        }

        [Fact]
        public void Synchronous_SubscribeAfterDispose_Returns()
        {
            var c = new SynchronousObservable.Controller<int>();
            c.Dispose();
            var subscribe = System.Threading.Tasks.Task.Run(() => c.Observable.Subscribe(new Obs<int>()).Dispose());
            Assert.True(subscribe.Wait(5000));
        }
    }

    public class FileSystemTests
    {
        [Fact]
        public void TemporaryDirectory_TakesFreeNameAndDeletesWholeTree()
        {
            // A fresh GUID makes sure no directory of this name exists yet.
            var seed = Path.Combine(Path.GetTempPath(), "fsu-tmp-" + Guid.NewGuid().ToString("N"));
            var t1 = new FileSystem.TemporaryDirectory(seed);
            // The same seed again gets "1" appended, because the first instance holds the plain
            // name.
            var t2 = new FileSystem.TemporaryDirectory(seed);
            Assert.Equal(seed, t1.Name);
            Assert.Equal(seed + "1", t2.Name);
            // A nested file checks that Dispose removes the whole tree; t1 is then disposed twice,
            // which must not throw.
            Directory.CreateDirectory(Path.Combine(t1.Name, "sub"));
            File.WriteAllText(Path.Combine(t1.Name, "sub", "f"), "x");
            ((IDisposable)t1).Dispose();
            ((IDisposable)t1).Dispose();
            ((IDisposable)t2).Dispose();
            Assert.False(Directory.Exists(t1.Name));
            Assert.False(Directory.Exists(t2.Name));
        }
    }

    public class ParsingTests
    {
        [Fact]
        public void ReadConfig_SetsGivenValues_KeepsDefaultsAndReportsBadLines()
        {
            // Lines are "key = value", trimmed around both parts. Keys not given and keys with bad
            // values keep the defaults passed in, and booleans parse regardless of case.
            var res = ReadConfiguration.readConfig(new Cfg(1, 0.5, false, "x"),
                new[] { "count = 7", " name = y ", "junk", "ratio = abc", "on = TRUE", "a=b=c" });
            Assert.Equal((7, 0.5, true, "y"), (res.config.count, res.config.ratio, res.config.on, res.config.name));
            // Lines without exactly one '=' come first, with their line number counted from 1,
            // then bad values named by property.
            Assert.Equal(new[] { "Bad line at 3: junk", "Bad line at 6: a=b=c", "Bad value for ratio: abc" }, res.errors);
        }

        [Theory]
        [InlineData("1_000.5", 1000.5)]
        [InlineData(" -2.5e3 ", -2500.0)]
        [InlineData("1,000", null)]
        [InlineData("abc", null)]
        public void ParseWithUnits(string text, double? expected)
        {
            var r = ParseNumbers.parseWithUnits(text);
            Assert.Equal(expected, r == null ? (double?)null : r.Value);
        }

        [Theory]
        [InlineData("server", "server", 23, 0)]
        [InlineData("server:80", "server", 80, 0)]
        [InlineData("", null, 0, 0)]
        [InlineData("server:http", null, 0, 1)]
        [InlineData("a:1:2", null, 0, 2)]
        public void ParseAddress(string text, string host, int port, int outcome)
        {
            var r = NetworkAddress.parseAddress(text);
            switch (outcome)
            {
                case 0:
                    // Ok holds an option, and None for the empty text compares as null.
                    Assert.Equal(host == null ? null : new NetworkAddress.Address(host, port), r.ResultValue?.Value);
                    break;
                case 1: Assert.True(r.ErrorValue.IsPortIsNotANumber); break;
                default: Assert.True(r.ErrorValue.IsTooManyFieldsInAddressString); break;
            }
        }

        [Fact]
        public void HostPort_EqualByValue_OrderedByHostThenPort()
        {
            // Compared by value; as keys of an F# map they sort by hostname, then port, so ("a",
            // 9) comes before ("b", 1).
            Assert.Equal(new EndPoint.HostPort("a", 1), new EndPoint.HostPort("a", 1));
            var keys = MapModule.OfSeq(new[] { Tuple.Create(new EndPoint.HostPort("b", 1), 0), Tuple.Create(new EndPoint.HostPort("a", 9), 0), Tuple.Create(new EndPoint.HostPort("a", 2), 0) });
            Assert.Equal(new[] { ("a", 2), ("a", 9), ("b", 1) }, keys.Select(kv => (kv.Key.hostname, kv.Key.port)));
        }

        [Fact]
        public void UnitConstants()
        {
            // The two length factors are reciprocal, and cmInNm itself is 1e-7; degreesPerRadian
            // times π gives 180.
            Assert.Equal(1.0, MeasurementUnits.cmInNm * MeasurementUnits.nmInCm, 12);
            Assert.Equal(1e-7, MeasurementUnits.cmInNm * 1e7 * 1e-7, 15);
            Assert.Equal(180.0, Math.PI * MeasurementUnits.degreesPerRadian, 9);
            Assert.Equal(14.5038, MeasurementUnits.psiInBar, 4);
        }
    }

    public class AgentTests
    {
        [Fact]
        public void IndexAgent_HandsOutConsecutiveIdsPerAgent()
        {
            var next = IndexAgent.makeIndexAgent();
            // Each agent counts from 0 on its own: three calls give 0, 1, 2, and a new agent
            // starts again at 0. null passes F# unit.
            Assert.Equal(new ulong[] { 0, 1, 2 }, new[] { next.Invoke(null), next.Invoke(null), next.Invoke(null) });
            Assert.Equal(0ul, IndexAgent.makeIndexAgent().Invoke(null));
        }

        [Fact]
        public void Promise_CompletesFutureOnce_ErrorRethrownOnAwait()
        {
            // The promise and the future are linked; the future is not done until the promise is
            // set.
            var (p, f) = Future.createAndAttach<int>();
            Assert.False(Future.isDone(f));
            Promise.setDone(p, 5);
            // A promise is set only once: trySetDone on a done promise returns false, and the
            // first value 5 stays.
            Assert.False(Promise.trySetDone(p, 6));
            Assert.Equal(5, Future.@await(f));

            var (p2, f2) = Future.createAndAttach<int>();
            Promise.setError(p2, new InvalidOperationException("boom"));
            // An error set on the promise comes out of await wrapped in an AggregateException,
            // with the original as its inner exception.
            Assert.Equal("boom", Assert.Throws<AggregateException>(() => Future.@await(f2)).InnerException.Message);
        }
    }
}
