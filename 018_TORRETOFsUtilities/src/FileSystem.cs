/*
 * Builds lazy sequences of candidate names and removes directory trees from disk. IndexedNames
 * makes an endless sequence that joins a seed to a rising integer. SeedNameSequence yields the
 * bare seed first and then hands over to IndexedNames starting at 1. For a seed "tmp" that gives
 * "tmp", "tmp1", "tmp2" and so on. TemporaryDirectory wraps a DirectoryInfo and forwards disposal
 * to a shared disposer handle. DeleteDirectoryFunc is the function that removes that directory's
 * tree through DeleteDirectoryTree.
 */
using DiffPlex;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Reflection;
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace TORRETO.FsUtilities
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class FileSystem
    {
        /// <summary>
        /// Returns the unbounded sequence seed+i, seed+(i+1), and so on; for ("run", 7) it yields
        /// "run7", "run8", and so on. Nothing is computed until the sequence is enumerated, and
        /// callers must take a finite prefix.
        /// </summary>
        internal static IEnumerable<string> IndexedNames(string nameSeed, int i)
        {
            return new FileSystem.IndexedNameSequence(nameSeed, i, 0, null);
        }

        /// <summary>
        /// Deletes depth-first: all files first, then each subdirectory by recursion, and the
        /// directory itself last.
        /// </summary>
        internal static void DeleteDirectoryTree(DirectoryInfo d)
        {
            foreach (FileInfo file in d.GetFiles())
                file.Delete();
            foreach (DirectoryInfo subDirectory in d.GetDirectories())
                FileSystem.DeleteDirectoryTree(subDirectory);
            // The parameterless Delete only removes an empty directory, so it must run after the
            // loops above have emptied it.
            d.Delete();
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public partial class TemporaryDirectory : IDisposable
        {
            /// <summary>
            /// The directory on disk that Name reports and that DeleteDirectoryFunc removes.
            /// </summary>
            internal DirectoryInfo dir;

            internal Disposer.DisposeHandle<FileSystem.TemporaryDirectory> disposer;

            public string Name => this.dir.FullName;

            /// <summary>
            /// Passes this instance to the disposer handle, so what happens on disposal is decided
            /// by that handle.
            /// </summary>
            void IDisposable.Dispose() => this.disposer.Dispose(this);
        }

        /// <summary>
        /// Sequence state machine that yields nameSeed unchanged and then splices in
        /// IndexedNames(nameSeed, 1).
        /// </summary>
        [CompilerGenerated]
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class SeedNameSequence : GeneratedSequenceBase<string>
        {
            public string nameSeed;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int ProgramCounter;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;

            public SeedNameSequence(string nameSeed, int pc, string current)
            {
                this.nameSeed = nameSeed;
                this.ProgramCounter = pc;
                this.current = current;
            }

            /// <summary>
            /// Follows the GeneratedSequenceBase contract: returning 1 yields current, 2 switches
            /// enumeration to the sequence placed in next, and 0 ends this one. ProgramCounter goes
            /// 0 → 1 → 2 → 3.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next)
            {
                switch (this.ProgramCounter)
                {
                    case 1:
                        this.ProgramCounter = 2;
                        // From here the rest of the elements come from the indexed sequence, so
                        // this object yields only the seed itself.
                        next = FileSystem.IndexedNames(this.nameSeed, 1);
                        return 2;
                    case 2:
                        this.ProgramCounter = 3;
                        this.current = (string)null;
                        return 0;
                    case 3:
                        this.current = (string)null;
                        return 0;
                    default:
                        this.ProgramCounter = 1;
                        this.current = this.nameSeed;
                        return 1;
                }
            }

            /// <summary>
            /// Moving to state 3 makes every later GenerateNext call report the end.
            /// </summary>
            public override void Close() => this.ProgramCounter = 3;

            public override bool CheckClose => false;

            [DebuggerNonUserCode]
            public override string LastGenerated => this.current;

            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator()
            {
                // Each enumeration starts again at state 0 with the same seed, so enumerating
                // twice gives the same names.
                return (IEnumerator<string>)new FileSystem.SeedNameSequence(this.nameSeed, 0, (string)null);
            }
        }

        /// <summary>
        /// Singleton F# function value wrapping Directory.Exists, for use where an
        /// FSharpFunc&lt;string, bool&gt; is required.
        /// </summary>
        [CompilerGenerated]
        [Serializable]
        internal sealed class DirectoryExistsFunc : FSharpFunc<string, bool>
        {
            internal static readonly FileSystem.DirectoryExistsFunc Instance;

            [DebuggerNonUserCode]
            internal DirectoryExistsFunc()
            {
            }

            [DebuggerNonUserCode]
            public override sealed bool Invoke(string arg00) => Directory.Exists(arg00);

            /// <summary>
            /// Creates the single shared Instance once, when the type is first used.
            /// </summary>
            static DirectoryExistsFunc() => FileSystem.DirectoryExistsFunc.Instance = new FileSystem.DirectoryExistsFunc();
        }

        [CompilerGenerated]
        [Serializable]
        internal sealed class DeleteDirectoryFunc : FSharpFunc<FileSystem.TemporaryDirectory, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FileSystem.TemporaryDirectory @this;

            public override Unit Invoke(FileSystem.TemporaryDirectory _arg1)
            {
                FileSystem.DeleteDirectoryTree(this.@this.dir);
                return (Unit)null;
            }
        }

        /// <summary>
        /// Wraps the int-to-string stage of the "%s%d" formatter.
        /// </summary>
        [CompilerGenerated]
        [Serializable]
        internal sealed class NameSuffixFunc : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> SuffixFunc;

            [DebuggerNonUserCode]
            internal NameSuffixFunc(FSharpFunc<int, string> clo2)
            {
                this.SuffixFunc = clo2;
            }

            [DebuggerNonUserCode]
            public override sealed string Invoke(int arg20) => this.SuffixFunc.Invoke(arg20);
        }

        /// <summary>
        /// Curried formatter wrapper: applying the seed string returns a NameSuffixFunc that still
        /// awaits the integer.
        /// </summary>
        [CompilerGenerated]
        [Serializable]
        internal sealed class NameSeedFunc : FSharpFunc<string, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<int, string>> SeedFunc;

            [DebuggerNonUserCode]
            internal NameSeedFunc(FSharpFunc<string, FSharpFunc<int, string>> clo1)
            {
                this.SeedFunc = clo1;
            }

            [DebuggerNonUserCode]
            public override sealed FSharpFunc<int, string> Invoke(string arg10)
            {
                FSharpFunc<int, string> fsharpFunc = this.SeedFunc.Invoke(arg10);
                return (FSharpFunc<int, string>)new FileSystem.NameSuffixFunc(fsharpFunc);
            }
        }

        /// <summary>
        /// State machine behind IndexedNames. It yields one formatted name per instance, then
        /// tail-switches to a new instance with Index + 1.
        /// </summary>
        [CompilerGenerated]
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IndexedNameSequence : GeneratedSequenceBase<string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string nameSeed;
            public int Index;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;

            public IndexedNameSequence(string nameSeed, int i, int pc, string current)
            {
                this.nameSeed = nameSeed;
                this.Index = i;
                this.pc = pc;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<string> next)
            {
                switch (this.pc)
                {
                    case 1:
                        this.pc = 2;
                        // Hands over to a fresh sequence for the next index instead of looping, so
                        // each element comes from its own instance.
                        next = FileSystem.IndexedNames(this.nameSeed, this.Index + 1);
                        return 2;
                    case 2:
                        this.pc = 3;
                        this.current = (string)null;
                        return 0;
                    case 3:
                        this.current = (string)null;
                        return 0;
                    default:
                        this.pc = 1;
                        // Builds a curried "%s%d" formatter and applies it to nameSeed and Index.
                        // For "tmp" and 4 it yields "tmp4".
                        FSharpFunc<string, FSharpFunc<int, string>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>("%s%d"));
                        this.current = FSharpFunc<string, int>.InvokeFast<string>(new FileSystem.NameSeedFunc(format), this.nameSeed, this.Index);
                        return 1;
                }
            }
            public override void Close() => this.pc = 3;

            public override bool CheckClose => false;

            [DebuggerNonUserCode]
            public override string LastGenerated => this.current;

            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator()
            {
                // Restarts at this instance's own Index, not at the index a previous enumeration
                // reached.
                return (IEnumerator<string>)new FileSystem.IndexedNameSequence(this.nameSeed, this.Index, 0, (string)null);
            }
        }
    }
}
