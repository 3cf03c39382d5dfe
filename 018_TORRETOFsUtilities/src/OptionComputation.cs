/*
 * Supplies builder methods for an F# computation expression over option values, where try-with,
 * try-finally, using and for become calls that take F# function objects. For obtains an enumerator
 * and routes it through Using. Using packs the body and a dispose step into two small function
 * objects and hands both to TryFinally, so the enumerator is disposed whether the body returns or
 * throws. MoveNextFunc and CurrentElementBody expose an enumerator's MoveNext and Current as unit
 * functions. ForEachClosure carries the builder and the per-element body.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;

namespace TORRETO.FsUtilities
{
    public static partial class OptionComputation
    {
        /// <summary>
        /// A single instance, created when the class is initialized and shared by every caller.
        /// </summary>
        public static OptionComputationBuilder option { get; } = new OptionComputation.OptionComputationBuilder();

        [Serializable]
        public partial class FirstGoodComputationBuilder<value>
        {
            // TryWith encapsulates a try...with inside the F# computation
            // expression and TryFinally encapsulates a try...finally.

            public FSharpOption<value> TryWith(
                FSharpFunc<Unit, FSharpOption<value>> body,
                FSharpFunc<Exception, FSharpOption<value>> handler)
            {
                FSharpOption<value> result;

                // If body throws, handler's return value becomes the result; an exception thrown
                // by handler itself reaches the caller.
                try
                {
                    // F# unit is passed as null, the same value the function objects below return
                    // for Unit.
                    result = body.Invoke(null);
                }
                catch (Exception ex)
                {
                    result = handler.Invoke(ex);
                }

                return result;
            }

            public FSharpOption<value> TryFinally(
                FSharpFunc<Unit, FSharpOption<value>> body,
                FSharpFunc<Unit, Unit> compensation)
            {
                FSharpOption<value> result;

                // compensation runs after body returns or throws; a body exception continues
                // outward after it, unless compensation throws and replaces it.
                try
                {
                    result = body.Invoke(null);
                }
                finally
                {
                    compensation.Invoke(null);
                }

                return result;
            }

            internal FSharpOption<value> Using<a>(a disposable, FSharpFunc<a, FSharpOption<value>> body) where a : class, IDisposable
            {
                // Both function objects hold the same disposable, so TryFinally disposes it after
                // body has run, even when body throws.
                return this.TryFinally(new UsingBodyInvoker<value, a>(disposable, body), new DisposeCompensation<a>(disposable));
            }

            public FSharpOption<value> For<a>(IEnumerable<a> sequence, FSharpFunc<a, FSharpOption<value>> body)
            {
                FirstGoodComputationBuilder<value> @this = this;
                // UsingBodyInvoker passes the enumerator to the ForEachClosure as its argument,
                // and DisposeCompensation disposes it once that closure returns or throws.
                return @this.Using<IEnumerator<a>>(sequence.GetEnumerator(), new ForEachClosure<value, a>(this, body));
            }
        }

        /// <summary>
        /// Turns a one-argument body into a unit function by supplying the stored disposable as its
        /// argument.
        /// </summary>
        [Serializable]
        internal sealed class UsingBodyInvoker<value, a> : FSharpFunc<Unit, FSharpOption<value>> where a : class, IDisposable
        {
            public a disposable;
            public FSharpFunc<a, FSharpOption<value>> body;

            internal UsingBodyInvoker(a disposable, FSharpFunc<a, FSharpOption<value>> body)
            {
                this.disposable = disposable;
                this.body = body;
            }

            public override FSharpOption<value> Invoke(Unit unitVar0)
            {
                return body.Invoke(disposable);
            }
        }

        [Serializable]
        internal sealed class DisposeCompensation<a> : FSharpFunc<Unit, Unit> where a : class, IDisposable
        {
            public a disposable;

            internal DisposeCompensation(a disposable)
            {
                this.disposable = disposable;
            }

            public override Unit Invoke(Unit unitVar0)
            {
                // The null check lets a null resource go through Using without a dispose call on
                // it.
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                return null;
            }
        }

        /// <summary>
        /// Wraps advancing as a unit-to-bool function; each Invoke moves the shared enumerator
        /// forward by one element.
        /// </summary>
        [Serializable]
        internal sealed class MoveNextFunc<a> : FSharpFunc<Unit, bool>
        {
            public IEnumerator<a> @enum;

            internal MoveNextFunc(IEnumerator<a> @enum)
            {
                this.@enum = @enum;
            }

            public override bool Invoke(Unit unitVar)
            {
                return @enum.MoveNext();
            }
        }

        /// <summary>
        /// Applies body to whichever element the enumerator is on when called, so it must follow a
        /// MoveNext that returned true.
        /// </summary>
        [Serializable]
        internal sealed class CurrentElementBody<value, a> : FSharpFunc<Unit, FSharpOption<value>>
        {
            public FSharpFunc<a, FSharpOption<value>> body;
            public IEnumerator<a> @enum;

            internal CurrentElementBody(FSharpFunc<a, FSharpOption<value>> body, IEnumerator<a> @enum)
            {
                this.body = body;
                this.@enum = @enum;
            }

            public override FSharpOption<value> Invoke(Unit unitVar0)
            {
                return body.Invoke(@enum.Current);
            }
        }

        [Serializable]
        internal sealed partial class ForEachClosure<value, a> : FSharpFunc<IEnumerator<a>, FSharpOption<value>>
        {
            /// <summary>
            /// The builder and element body are kept for the callback that For hands to Using.
            /// </summary>
            public FirstGoodComputationBuilder<value> @this;
            public FSharpFunc<a, FSharpOption<value>> body;
        }
    }
}
