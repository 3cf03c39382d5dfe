/*
 * Generates an F# list from a seed value by repeatedly applying the step function until it returns
 * None; the lazy sequence is fully consumed by ListModule.OfSeq.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.FsUtilities {
    public static class EnumerateAllCases {
        public static FSharpList<t> enumerateAllCases<t>(t first, FSharpFunc<t, FSharpOption<t>> next) {
            var cells =
              Microsoft.FSharp.Collections.ListModule.OfSeq<t>(CaseSequence(first, next));

            return cells;
        }

        private static IEnumerable<t> CaseSequence<t>(t first, FSharpFunc<t, FSharpOption<t>> next) {
            var cur = new FSharpRef<FSharpOption<t>>(FSharpOption<t>.Some(first));
            // F# None is null at runtime, so a None from next ends the loop; if next never returns
            // None, the list is never finished.
            while (cur.contents != null) {
                yield return cur.contents.Value;
                cur.contents = next.Invoke(cur.contents.Value);
            }
        }
    }
}
