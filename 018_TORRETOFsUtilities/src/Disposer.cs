/*
 * Holds, for values of type T, an optional finalize callback, a dispose callback and a disposed
 * flag.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.FsUtilities {
    public static partial class Disposer {
        [Serializable]
        public partial class DisposeHandle<T> {
            /// <summary>
            /// Being an FSharpOption, this callback may be absent.
            /// </summary>
            internal FSharpOption<FSharpFunc<T, Unit>> finalize;
            internal FSharpFunc<T, Unit> dispose;
            internal bool disposed;
        }
    }
}
