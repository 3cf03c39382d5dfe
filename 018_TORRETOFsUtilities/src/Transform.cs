/*
 * Defines a two-case result, Done or Continue, each carrying a state value, plus two loop helpers
 * that drive a step function. RunWhileContinue keeps feeding a state to a step function until the
 * function answers Done, then returns that state. ApplyRepeatedly applies a plain step function a
 * fixed number of times. TransformResult follows F# union equality, ordering and hashing, so
 * values can be compared, hashed and shown by value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FsUtilities
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Transform
    {
        /// <summary>
        /// Union of Done and Continue. The internal constructor keeps other assemblies from adding
        /// more cases, so code here can treat anything that is not Continue as Done.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class TransformResult<state> : IEquatable<TransformResult<state>>, IStructuralEquatable, IComparable<TransformResult<state>>, IComparable, IStructuralComparable
        {
            [DebuggerNonUserCode]
            internal TransformResult() { }

            /// <summary>
            /// Wraps a final state; RunWhileContinue stops when it receives this case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static TransformResult<state> NewDone(state item) => new TransformResult<state>.Done(item);

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDone
            {
                [DebuggerNonUserCode]
                get { return this is TransformResult<state>.Done; }
            }

            [Serializable]
            [CompilerGenerated]
            [DebuggerTypeProxy(typeof(Transform.TransformResult<>.DoneDebugProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Done : TransformResult<state>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly state item;

                [DebuggerNonUserCode]
                internal Done(state item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public state Item
                {
                    [DebuggerNonUserCode]
                    get { return item; }
                }
            }

            /// <summary>
            /// Wraps an intermediate state that RunWhileContinue feeds back into the step function.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static TransformResult<state> NewContinue(state item) => new TransformResult<state>.Continue(item);

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsContinue
            {
                [DebuggerNonUserCode]
                get { return this is TransformResult<state>.Continue; }
            }

            [Serializable]
            [CompilerGenerated]
            [DebuggerTypeProxy(typeof(Transform.TransformResult<>.ContinueDebugProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Continue : TransformResult<state>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly state item;

                [DebuggerNonUserCode]
                internal Continue(state item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public state Item
                {
                    [DebuggerNonUserCode]
                    get { return item; }
                }
            }

            /// <summary>
            /// 0 for Done and 1 for Continue, matching the UnionCase indices in the attributes.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get { return this is TransformResult<state>.Continue ? 1 : 0; }
            }

            /// <summary>
            /// Text shown by the DebuggerDisplay attributes, using the F# structured "%A" printer.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TransformResult<state>, string>>(new PrintfFormat<FSharpFunc<TransformResult<state>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TransformResult<state>, string>>(new PrintfFormat<FSharpFunc<TransformResult<state>, string>, Unit, string, string, TransformResult<state>>("%+A")).Invoke(this);
            /// <summary>
            /// Orders first by case, so any Done sorts before any Continue, then by the carried
            /// items with F# generic comparison. A null reference sorts before any value.
            /// </summary>
            public int CompareTo(TransformResult<state> obj)
            {
                if (this == null)
                    return obj == null ? 0 : -1;
                if (obj == null)
                    return 1;
                int num = this is TransformResult<state>.Continue ? 1 : 0;
                int i2 = obj is TransformResult<state>.Continue ? 1 : 0;
                // The tags are 0 or 1, so this difference is -1 or 1.
                if (num != i2)
                    return num - i2;
                // The cases match at this point, so casting obj to the same case as this cannot
                // fail.
                return this is TransformResult<state>.Done ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, (state)((TransformResult<state>.Done)this).item, (state)((TransformResult<state>.Done)obj).item) : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, (state)((TransformResult<state>.Continue)this).item, (state)((TransformResult<state>.Continue)obj).item);
            }

            /// <summary>
            /// Throws InvalidCastException when obj is not a TransformResult of the same state
            /// type.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((TransformResult<state>)obj);

            /// <summary>
            /// Same ordering as the typed CompareTo, except that the items are compared with the
            /// supplied comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                TransformResult<state> x = (TransformResult<state>)obj;
                if (this == null)
                    return x == null ? 0 : -1;
                if (x == null)
                    return 1;
                int num = this is TransformResult<state>.Continue ? 1 : 0;
                int i2 = x is TransformResult<state>.Continue ? 1 : 0;
                if (num != i2)
                    return num - i2;
                return this is TransformResult<state>.Done ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, (state)((TransformResult<state>.Done)this).item, (state)((TransformResult<state>.Done)x).item) : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, (state)((TransformResult<state>.Continue)this).item, (state)((TransformResult<state>.Continue)x).item);
            }

            /// <summary>
            /// Mixes the item hash with a constant plus a tag term (tag&lt;&lt;6)+(tag&gt;&gt;2),
            /// which is 0 for Done and 64 for Continue. Equal items in different cases therefore
            /// usually hash differently. A null reference hashes to 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => this != null ? (this is TransformResult<state>.Done ? -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, (state)((TransformResult<state>.Done)this).item) + ((0 << 6) + (0 >> 2))) : -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, (state)((TransformResult<state>.Continue)this).item) + ((1 << 6) + (1 >> 2)))) : 0;

            public sealed override int GetHashCode() => this.GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Different cases or a non-TransformResult argument give false. Otherwise the items
            /// are compared with the supplied comparer.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this == null)
                    return obj == null;
                TransformResult<state> transformResult = obj as TransformResult<state>;
                if (transformResult == null)
                    return false;
                int num = this is TransformResult<state>.Continue ? 1 : 0;
                int i2 = transformResult is TransformResult<state>.Continue ? 1 : 0;
                if (num != i2)
                    return false;
                return this is TransformResult<state>.Done ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, (state)((TransformResult<state>.Done)this).item, (state)((TransformResult<state>.Done)transformResult).item) : LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, (state)((TransformResult<state>.Continue)this).item, (state)((TransformResult<state>.Continue)transformResult).item);
            }

            /// <summary>
            /// Uses F#'s ER equality for the items, the mode F# uses so that Equals behaves as an
            /// equivalence relation.
            /// </summary>
            public bool Equals(TransformResult<state> obj)
            {
                if (this == null)
                    return obj == null;
                if (obj == null)
                    return false;
                int num = this is TransformResult<state>.Continue ? 1 : 0;
                int i2 = obj is TransformResult<state>.Continue ? 1 : 0;
                if (num != i2)
                    return false;
                return this is TransformResult<state>.Done ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TransformResult<state>.Done)this).item, (state)((TransformResult<state>.Done)obj).item) : LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((TransformResult<state>.Continue)this).item, (state)((TransformResult<state>.Continue)obj).item);
            }

            /// <summary>
            /// Returns false for null or any other type, then defers to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                TransformResult<state> transformResult = obj as TransformResult<state>;
                return transformResult != null && this.Equals(transformResult);
            }

            /// <summary>
            /// Debugger views that expose each case's carried item as Item.
            /// </summary>
            [CompilerGenerated]
            internal class DoneDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TransformResult<state>.Done _obj;

                [DebuggerNonUserCode]
                public DoneDebugProxy(TransformResult<state>.Done obj) => this._obj = obj;

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public state Item
                {
                    [DebuggerNonUserCode]
                    get { return this._obj.item; }
                }
            }

            [CompilerGenerated]
            internal class ContinueDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TransformResult<state>.Continue _obj;

                [DebuggerNonUserCode]
                public ContinueDebugProxy(TransformResult<state>.Continue obj) => this._obj = obj;

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public state Item
                {
                    [DebuggerNonUserCode]
                    get { return this._obj.item; }
                }
            }
        }


        /// <summary>
        /// Calls f on s, then on each Continue's state, until f returns Done, and returns that
        /// state. For example, with f = n &lt; 3 ? Continue(n+1) : Done(n) and s = 0, the calls go
        /// 0, 1, 2, 3 and the result is 3. If f never returns Done, the loop never ends.
        /// </summary>
        internal static state RunWhileContinue<state>(
          FSharpFunc<state, Transform.TransformResult<state>> f,
          state s)
        {
            Transform.TransformResult<state> transformResult;
            while (true)
            {
                transformResult = f.Invoke(s);
                if (transformResult is Transform.TransformResult<state>.Continue)
                {
                    Transform.TransformResult<state>.Continue continue1 = (Transform.TransformResult<state>.Continue)transformResult;
                    s = continue1.item;
                }
                else
                    break;
            }
            // Anything that is not Continue is taken to be Done. A null result from f makes this
            // cast yield null, and reading item then throws NullReferenceException.
            return ((Transform.TransformResult<state>.Done)transformResult).item;
        }

        /// <summary>
        /// Applies f (numTransforms - i) times in order. For numTransforms = 3 and i = 0 the result
        /// is f(f(f(s))). If i is already at least numTransforms, s comes back unchanged and f is
        /// never called.
        /// </summary>
        internal static state ApplyRepeatedly<state>(
          int numTransforms,
          FSharpFunc<state, state> f,
          int i,
          state s)
        {
            while (i < numTransforms)
            {
                s = f.Invoke(s);
                i = i + 1;
            }
            return s;
        }
    }
}
