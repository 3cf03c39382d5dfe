// Members the files of this part use but that no file of the repo holds, written from their
// callers (see README): constructors of the classes whose fields the files set, the halves of the
// partial closures, the dispose handle's Dispose, SaveRestoreState's md5/getBytes, the option
// builder, readConfig's result record and the unit helpers other parts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace TORRETO.FsUtilities
{
    /// <summary>
    /// Result of ReadConfiguration.readConfig: the record built and the messages gathered while
    /// reading.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class w<c, e>
    {
        internal c _config;
        internal e _errors;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public c config => _config;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public e errors => _errors;

        public w(c config, e errors)
        {
            this._config = config;
            this._errors = errors;
        }
    }

    public static partial class Disposer
    {
        public partial class DisposeHandle<T>
        {
            public DisposeHandle(FSharpFunc<T, Unit> dispose, FSharpOption<FSharpFunc<T, Unit>> finalize)
            {
                this.dispose = dispose;
                this.finalize = finalize;
            }

            /// <summary>
            /// Runs the dispose action once; later calls do nothing.
            /// </summary>
            public void Dispose(T x)
            {
                if (!this.disposed)
                {
                    this.disposed = true;
                    this.dispose.Invoke(x);
                }
            }
        }
    }

    public static partial class MeasurementUnits
    {
        // Units of measure are erased at run time: these only change the compile-time type in F#.
        public static double addUnits(double x) => x;

        public static double stripUnits(double x) => x;

        public static double[] removeUnitsFromArray(double[] a) => ArrayModule.Copy<double>(a);
    }

    public static partial class OptionComputation
    {
        [Serializable]
        public class OptionComputationBuilder
        {
            public FSharpOption<b> Bind<a, b>(FSharpOption<a> m, FSharpFunc<a, FSharpOption<b>> f)
            {
                return m == null ? null : f.Invoke(m.Value);
            }

            public FSharpOption<a> Return<a>(a x) => FSharpOption<a>.Some(x);
        }

        public partial class FirstGoodComputationBuilder<value>
        {
            /// <summary>
            /// Runs body while guard holds and stops at the first Some, which is the result.
            /// </summary>
            public FSharpOption<value> While(FSharpFunc<Unit, bool> guard, FSharpFunc<Unit, FSharpOption<value>> body)
            {
                while (guard.Invoke(null))
                {
                    FSharpOption<value> result = body.Invoke(null);
                    if (result != null)
                        return result;
                }
                return null;
            }
        }

        internal sealed partial class ForEachClosure<value, a>
        {
            internal ForEachClosure(FirstGoodComputationBuilder<value> @this, FSharpFunc<a, FSharpOption<value>> body)
            {
                this.@this = @this;
                this.body = body;
            }

            public override FSharpOption<value> Invoke(IEnumerator<a> @enum)
            {
                return this.@this.While(new MoveNextFunc<a>(@enum), new CurrentElementBody<value, a>(this.body, @enum));
            }
        }
    }

    public static partial class SaveRestoreState
    {
        internal sealed partial class ChainedVersion<prev, cur>
        {
            internal ChainedVersion(FSharpFunc<prev, cur> converter, IVersion<prev> prevVersion)
            {
                this.converter = converter;
                this.prevVersion = prevVersion;
            }
        }

        internal sealed partial class VersionedSerializer<readType>
        {
            internal VersionedSerializer(IVersion<readType> curVersion)
            {
                this.curVersion = curVersion;
            }
        }

        internal sealed partial class StateRestorer<state, result>
        {
            public override result Invoke(byte[] bytes)
            {
                return this.restoreStateFunc.Invoke(this.serializer.Read(bytes));
            }
        }

        /// <summary>
        /// MD5 of the bytes as 32 lowercase hex digits.
        /// </summary>
        internal static string md5(byte[] bytes)
        {
            return ArrayModule.Fold<byte, StringBuilder>(ByteHexAppender.Instance, new StringBuilder(), MD5.HashData(bytes)).ToString();
        }

        /// <summary>
        /// Reads the file; with a checksum, Ok holds the data after it, Error the whole file when
        /// it does not match.
        /// </summary>
        internal static FSharpResult<byte[], byte[]> getBytes(bool hasChecksum, string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            return hasChecksum ? VerifyChecksum(bytes, null) : FSharpResult<byte[], byte[]>.NewOk(bytes);
        }
    }

    public static partial class FileSystem
    {
        /// <summary>
        /// The seed itself, then the seed with 1, 2, ... appended.
        /// </summary>
        public static IEnumerable<string> names(string nameSeed) => new SeedNameSequence(nameSeed, 0, null);

        public partial class TemporaryDirectory
        {
            /// <summary>
            /// Creates the first directory of names(nameSeed) that does not exist yet.
            /// </summary>
            public TemporaryDirectory(string nameSeed)
            {
                this.dir = Directory.CreateDirectory(SeqModule.Head<string>(SeqModule.SkipWhile<string>(DirectoryExistsFunc.Instance, names(nameSeed))));
                this.disposer = new Disposer.DisposeHandle<TemporaryDirectory>(new DeleteDirectoryFunc { @this = this }, null);
            }
        }
    }

    public static partial class MulticastObservable
    {
        public partial class Controller<msg>
        {
            public Controller(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed)
            {
                this.agent = FSharpMailboxProcessor<Internal.ObservableMsg<msg>>.Start(new AgentStartFunc<msg>(onDisposed), null);
                this.disposer = new Disposer.DisposeHandle<Controller<msg>>(new DisposeAgentFunc<msg> { @this = this }, null);
            }
        }

        /// <summary>
        /// Stops the subscriber's agent and drops it from the map; an unknown id changes nothing.
        /// </summary>
        internal static FSharpAsync<Unit> HandleUnsubscribe<msg>(FSharpOption<FSharpFunc<Unit, Unit>> onDisposed, FSharpMailboxProcessor<Internal.ObservableMsg<msg>> inbox, Internal.ObservableState<msg> state, int id)
        {
            FSharpOption<FSharpMailboxProcessor<Internal.ObserverMsg<msg>>> obs = state.subscriberMap.TryFind(id);
            if (obs != null)
                obs.Value.Post(Internal.ObserverMsg<msg>.Stop);
            return ReceiveLoop<msg>(onDisposed, inbox, new Internal.ObservableState<msg>(state.subscriberMap.Remove(id), state.nextIdCounter));
        }
    }

    public static partial class SynchronousObservable
    {
        public partial class Controller<msg>
        {
            public Controller()
            {
                this.agent = FSharpMailboxProcessor<Private.Msg<msg>>.Start(AgentStarter<msg>.Instance, null);
                this.disposer = new Disposer.DisposeHandle<Controller<msg>>(new DisposeAction<msg> { @this = this }, null);
            }
        }

        internal sealed partial class Subscription<msg>
        {
            internal Subscription(Controller<msg> __, int id)
            {
                this.__ = __;
                this.id = id;
            }
        }

        internal sealed partial class ObservableSource<msg>
        {
            internal ObservableSource(Controller<msg> __)
            {
                this.__ = __;
            }
        }
    }
}
