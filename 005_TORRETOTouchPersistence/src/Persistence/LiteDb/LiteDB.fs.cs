/*
 * Wraps LiteDB collection lookups so that a missing document comes back as an F# option rather
 * than a null: one lookup is by id, the other takes the first match of a query.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.TouchPersistence.Persistence.LiteDb
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Extensions
    {
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpOption<T> fy<T>(LiteDB.ILiteCollection<T> collection, LiteDB.BsonValue id)
        {
            T found = collection.FindById(id);
            // The object cast lets an unconstrained T be compared with null.
            if ((object)found == null)
            {
                // A null FSharpOption is F#'s None.
                return null;
            }
            return FSharpOption<T>.Some(found);
        }
        
        /// <summary>
        /// Skip 0 and limit 1 fetch at most one document, and TryHead turns an empty result into
        /// None.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static FSharpOption<T> fz<T>(LiteDB.ILiteCollection<T> collection, LiteDB.Query query) =>
            SeqModule.TryHead<T>((IEnumerable<T>)collection.Find(query, 0, 1));
    }
}
