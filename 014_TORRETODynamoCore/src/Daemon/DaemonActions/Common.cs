/*
 * Gives the instrument-info record structural equality, hashing and ordering, and defines small F#
 * function objects that turn raw daemon response strings into typed values. Stateless helpers keep
 * one shared singleton in a static Instance field: they wrap Internal.parseInt or
 * Internal.parseFloat, wrap a string in Some, or wrap it as a finished Done action. Decoder
 * objects send a response string through a Common or Internal conversion and then
 * Internal.convertDecodeResult, which yields an Action of the target type. Closure objects keep
 * their inputs in public fields set by their constructors, such as the raw results text, a JSON
 * serializer, a parser or a name. On the configuration path, one object looks up the Configuration
 * entry, one turns a JSON string map into parameter values, and one logs an exception and falls
 * back to a config with no parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Quotations;
using Newtonsoft.Json;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    public static partial class Actions
    {
        public static partial class Common
        {
            public sealed partial class InstrumentInfo : IEquatable<Common.InstrumentInfo>, IStructuralEquatable,
                IComparable<Common.InstrumentInfo>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Orders two records by _instType, then _frequency, then whatever
                /// Common.compareInstrumentInfoWithComparer decides for the remaining fields. It
                /// returns at the first nonzero step. A null sorts before any non-null record, and
                /// two nulls compare as 0. The cast on the next line throws InvalidCastException if
                /// obj is some other non-null type.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    // A null obj casts to null without error, so the null checks below still
                    // decide the outcome.
                    var other = (Common.InstrumentInfo) obj;
                    // The else branch covers a null receiver: the result is -1 when obj is
                    // non-null and 0 when both are null.
                    if (this != null)
                    {
                        if ((Common.InstrumentInfo) obj != null)
                        {
                            int result;
                            int thisValue = this._instType;
                            int otherValue = other._instType;
                            // Builds the sign of the difference without subtracting, so the result
                            // cannot overflow. For example, 3 versus 5 gives 0 - 1 = -1, and 7
                            // versus 2 gives 1 - 0 = 1.
                            result = (thisValue > otherValue ? 1 : 0) - (thisValue < otherValue ? 1 : 0);
                            if (result < 0)
                            {
                                return result;
                            }

                            if (result > 0)
                            {
                                return result;
                            }

                            double thisFloat = this._frequency;
                            double otherFloat = other._frequency;
                            int floatResult;
                            // The three ordinary tests settle every pair of finite or infinite
                            // values.
                            if (thisFloat < otherFloat)
                            {
                                floatResult = -1;
                            }
                            else if (thisFloat > otherFloat)
                            {
                                floatResult = 1;
                            }
                            else if (thisFloat == otherFloat)
                            {
                                floatResult = 0;
                            }
                            else
                            {
                                // Reached only when neither <, > nor == holds, which means at
                                // least one operand is NaN. For example, NaN against 1.0 lands
                                // here, and F# generic comparison with the supplied comparer then
                                // decides where NaN sorts.
                                floatResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisFloat, otherFloat);
                            }

                            result = floatResult;
                            if (result < 0)
                            {
                                return result;
                            }

                            if (result > 0)
                            {
                                return result;
                            }

                            // The type and frequency are equal at this point, so the remaining
                            // fields decide the order.
                            return Common.compareInstrumentInfoWithComparer(comp, this, other, null);
                        }

                        // A non-null record against a null obj is greater, which keeps nulls first
                        // in ascending order.
                        return 1;
                    }
                    else
                    {
                        if ((Common.InstrumentInfo) obj != null)
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }

                /// <summary>
                /// Hashes through Common.hashInstrumentInfo with the caller's comparer. A null
                /// receiver hashes to 0, matching the null branches of the Equals overloads.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        return Common.hashInstrumentInfo(comp, this, null);
                    }

                    return 0;
                }

                /// <summary>
                /// Routes the plain hash through the comparer overload using F#'s generic equality
                /// comparer. Any change to the fields that Equals compares has to stay consistent
                /// with Common.hashInstrumentInfo.
                /// </summary>
                public override sealed int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Compares fields in a fixed order: _instType, _frequency, _dataPort,
                /// _highResPort, _nextCommandPort, _wavelength, then _model. The first mismatch
                /// returns false. Frequency uses plain ==, so here a NaN frequency never equals
                /// another NaN. The two option fields go through generic equality with the supplied
                /// comparer.
                /// </summary>
                public bool Equals(Common.InstrumentInfo obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            if (this._instType == obj._instType)
                            {
                                if (this._frequency == obj._frequency)
                                {
                                    if (this._dataPort == obj._dataPort)
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp,
                                            this._highResPort, obj._highResPort))
                                        {
                                            if (this._nextCommandPort == obj._nextCommandPort)
                                            {
                                                if (LanguagePrimitives.HashCompare
                                                    .GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp,
                                                        this._wavelength, obj._wavelength))
                                                {
                                                    // The static string.Equals is an ordinal comparison,
                                                    // and two null models count as equal.
                                                    return string.Equals(this._model, obj._model);
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // When the receiver is null, the result is true only if obj is null too.
                        return !((Common.InstrumentInfo) obj != null);
                    }
                }

                /// <summary>
                /// Non-generic entry for structural equality. A null obj or any non-InstrumentInfo
                /// fails the type pattern and yields false.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    Common.InstrumentInfo self = this;
                    if (obj is Common.InstrumentInfo other)
                    {
                        return self.Equals(other, comp);
                    }

                    return false;
                }

                /// <summary>
                /// Checks the same fields in the same order as the comparer overload, but uses
                /// equivalence-relation semantics. Two NaN frequencies count as equal here, and the
                /// option fields use the ER form of F# generic equality. This is the overload that
                /// Equals(object) relies on.
                /// </summary>
                public bool Equals(Common.InstrumentInfo obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            if (this._instType == obj._instType)
                            {
                                double thisFloat = this._frequency;
                                double otherFloat = obj._frequency;
                                bool floatsEqual;
                                // Equal finite or infinite values match at once.
                                if (thisFloat == otherFloat)
                                {
                                    floatsEqual = true;
                                }
                                else if (thisFloat != thisFloat)
                                {
                                    floatsEqual = !(otherFloat == otherFloat);
                                }
                                else
                                {
                                    // One side is a number and the other differs from it, so the
                                    // frequencies differ.
                                    floatsEqual = false;
                                }

                                if (floatsEqual)
                                {
                                    if (this._dataPort == obj._dataPort)
                                    {
                                        // The ER variant of generic equality makes a Some NaN
                                        // wavelength equal another Some NaN, consistent with the
                                        // frequency rule above.
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(this._highResPort,
                                            obj._highResPort))
                                        {
                                            if (this._nextCommandPort == obj._nextCommandPort)
                                            {
                                                if (LanguagePrimitives.HashCompare
                                                    .GenericEqualityERIntrinsic<FSharpOption<double>>(this._wavelength,
                                                        obj._wavelength))
                                                {
                                                    return string.Equals(this._model, obj._model);
                                                }
                                                else
                                                {
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return !((Common.InstrumentInfo) obj != null);
                    }
                }

                /// <summary>
                /// Hashed collections and object.Equals go through here. Any object that is not an
                /// InstrumentInfo, including null, is unequal.
                /// </summary>
                public override sealed bool Equals(object obj)
                {
                    if (obj is Common.InstrumentInfo other)
                    {
                        return this.Equals(other);
                    }

                    return false;
                }
            }

            /// <summary>
            /// Stateless function object that parses a string into an optional int through
            /// Internal.parseInt. The shared Instance means no allocation per use.
            /// </summary>
            [Serializable]
            internal sealed class ParseInt1 : FSharpFunc<string, FSharpOption<int>>
            {
                [DebuggerNonUserCode]
                internal ParseInt1()
                {
                }

                public override FSharpOption<int> Invoke(string s)
                {
                    return Internal.parseInt(s);
                }

                /// <summary>
                /// Single shared instance. The class keeps no state, so sharing it across calls and
                /// threads needs no coordination.
                /// </summary>
                internal static readonly Common.ParseInt1 Instance = new Common.ParseInt1();
            }

            /// <summary>
            /// Stateless function object that parses a string into an optional double through
            /// Internal.parseFloat.
            /// </summary>
            [Serializable]
            internal sealed class ParseFloat1 : FSharpFunc<string, FSharpOption<double>>
            {
                [DebuggerNonUserCode]
                internal ParseFloat1()
                {
                }

                public override FSharpOption<double> Invoke(string s)
                {
                    return Internal.parseFloat(s);
                }

                internal static readonly Common.ParseFloat1 Instance = new Common.ParseFloat1();
            }

            /// <summary>
            /// Behaves exactly like ParseInt1 but is a distinct type with its own singleton.
            /// </summary>
            [Serializable]
            internal sealed class ParseInt2 : FSharpFunc<string, FSharpOption<int>>
            {
                [DebuggerNonUserCode]
                internal ParseInt2()
                {
                }

                public override FSharpOption<int> Invoke(string s)
                {
                    return Internal.parseInt(s);
                }

                internal static readonly Common.ParseInt2 Instance = new Common.ParseInt2();
            }

            /// <summary>
            /// Another int parser with the same behavior as ParseInt1, through Internal.parseInt.
            /// </summary>
            [Serializable]
            internal sealed class ParseInt3 : FSharpFunc<string, FSharpOption<int>>
            {
                [DebuggerNonUserCode]
                internal ParseInt3()
                {
                }

                public override FSharpOption<int> Invoke(string s)
                {
                    return Internal.parseInt(s);
                }

                internal static readonly Common.ParseInt3 Instance = new Common.ParseInt3();
            }

            /// <summary>
            /// Wraps its argument in Some and never returns None. Every string is accepted as a
            /// present value.
            /// </summary>
            [Serializable]
            internal sealed class SomeString1 : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeString1()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeString1 Instance = new Common.SomeString1();
            }

            /// <summary>
            /// Decodes a response string into an instrument-info action. Common.toInstrumentInfo
            /// produces a result, and Internal.convertDecodeResult turns that into the Action.
            /// </summary>
            [Serializable]
            internal sealed class DecodeInstrumentInfo : FSharpFunc<string, Types.Action<Common.InstrumentInfo>>
            {
                [DebuggerNonUserCode]
                internal DecodeInstrumentInfo()
                {
                }

                public override Types.Action<Common.InstrumentInfo> Invoke(string results)
                {
                    return Internal.convertDecodeResult(Common.toInstrumentInfo(results));
                }

                internal static readonly Common.DecodeInstrumentInfo Instance = new Common.DecodeInstrumentInfo();
            }

            /// <summary>
            /// Treats the raw response string itself as the finished value: it builds a Done action
            /// without any parsing.
            /// </summary>
            [Serializable]
            internal sealed class DoneString1 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString1()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString1 Instance = new Common.DoneString1();
            }

            /// <summary>
            /// Accept-anything parser handed to Internal.getResult when the Configuration entry is
            /// looked up, so any text found there counts as present.
            /// </summary>
            [Serializable]
            internal sealed class SomeConfiguration : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeConfiguration()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeConfiguration Instance = new Common.SomeConfiguration();
            }

            /// <summary>
            /// Closure that reads a JSON object of string keys and string values from a reader and
            /// builds a DaemonConfig. It pairs the captured results text with one ParameterValue
            /// per map entry.
            /// </summary>
            [Serializable]
            internal sealed class ReadParameterValues : FSharpFunc<JsonTextReader, FSharpResult<DaemonConfig, string>>
            {
                /// <summary>
                /// Raw response text, stored unchanged into the DaemonConfig this object builds.
                /// </summary>
                public string results;

                /// <summary>
                /// Serializer used to read the map. It is supplied by the constructor and never
                /// replaced.
                /// </summary>
                public JsonSerializer deserializer;

                [DebuggerNonUserCode]
                internal ReadParameterValues(string results, JsonSerializer deserializer)
                {
                    this.results = results;
                    this.deserializer = deserializer;
                }

                public override FSharpResult<DaemonConfig, string> Invoke(JsonTextReader reader)
                {
                    DaemonTypes.ParameterValue[] parameters;
                    // F# maps are ordered by key, so the pairs and the parameters built from them
                    // come out in ascending key order. For example, {"b":"2","a":"1"} yields a=1
                    // then b=2, and a duplicate key leaves a single entry.
                    Tuple<string, string>[] pairs = MapModule.ToArray<string, string>(deserializer
                        .Deserialize<FSharpMap<string, string>>((JsonReader) reader));
                    // A null pair array raises ArgumentNullException before any ParameterValue is
                    // built.
                    if (pairs == null)
                    {
                        throw new ArgumentNullException("array");
                    }

                    // The output array has the same length as the pair array, and index i maps to
                    // index i, so the key order carries over unchanged.
                    DaemonTypes.ParameterValue[] array = new DaemonTypes.ParameterValue[pairs.Length];
                    for (int i = 0; i < array.Length; i++)
                    {
                        Tuple<string, string> tuple = pairs[i];
                        array[i] = new DaemonTypes.ParameterValue(tuple.Item1, tuple.Item2);
                    }

                    parameters = array;
                    // This object only ever returns Ok. A failure while reading the JSON surfaces
                    // as an exception thrown from Deserialize, not as an Error value.
                    return FSharpResult<DaemonConfig, string>.NewOk(new DaemonConfig(this.results, parameters));
                }
            }

            /// <summary>
            /// Closure that extracts the Configuration entry from the captured response and
            /// validates it through Common.getConfigurationChecked.
            /// </summary>
            [Serializable]
            internal sealed class DecodeConfiguration : FSharpFunc<Unit, FSharpResult<DaemonConfig, string>>
            {
                /// <summary>
                /// Raw response text. It is split into entries each time Invoke runs.
                /// </summary>
                public string results;

                [DebuggerNonUserCode]
                internal DecodeConfiguration(string results)
                {
                    this.results = results;
                }

                public override FSharpResult<DaemonConfig, string> Invoke(Unit unitVar)
                {
                    // Internal.splitResults breaks the raw text into entries. Internal.getResult
                    // then looks up the one for Configuration, passing both the capitalized and
                    // lowercase forms of the name along with the accept-anything parser.
                    FSharpResult<string, string> configuration = Internal.getResult(Common.SomeConfiguration.Instance, "Configuration",
                        "configuration",
                        Internal.splitResults(this.results));
                    // Tag 1 is the Error case of FSharpResult. A lookup failure returns its error
                    // message unchanged, and only an Ok value goes on to be checked.
                    if (configuration.Tag != 1)
                    {
                    }
                    else
                    {
                        return FSharpResult<DaemonConfig, string>.NewError(configuration.ErrorValue);
                    }

                    // Safe to read ResultValue here because the Error case has already returned.
                    return Common.getConfigurationChecked(configuration.ResultValue);
                }
            }

            /// <summary>
            /// Invoked with an exception, it logs it and still returns Ok: a DaemonConfig made of
            /// the captured raw text and an empty parameter list. A parsing failure therefore
            /// yields a usable config rather than an error.
            /// </summary>
            [Serializable]
            internal sealed class ConfigurationFallback : FSharpFunc<Exception, FSharpResult<DaemonConfig, string>>
            {
                /// <summary>
                /// Raw response text placed into the fallback DaemonConfig.
                /// </summary>
                public string results;

                [DebuggerNonUserCode]
                internal ConfigurationFallback(string results)
                {
                    this.results = results;
                }

                public override FSharpResult<DaemonConfig, string> Invoke(Exception _exc)
                {
                    // The named logger is looked up on each call, and its name does not depend on
                    // the exception.
                    NLog.Logger logger = NLog.LogManager.GetLogger("TORRETO.Dynamo.DaemonActions.Actions");
                    // The %A specifier renders the exception's ToString text. The result is
                    // written at Error level.
                    logger.Error(PrintfModule.PrintFormatToStringThen<string>(
                        new PrintfFormat<string, Unit, string, string, string>(
                            "Caught exception while parsing getConfiguration result: %A%P()",
                            new object[] {((object) _exc).ToString()}, new Type[]
                            {
                                typeof(string)
                            })));
                    // Array.Empty returns a shared zero-length array, so callers of this fallback
                    // get zero parameters.
                    return FSharpResult<DaemonConfig, string>.NewOk(new DaemonConfig(this.results,
                        Array.Empty<DaemonTypes.ParameterValue>()));
                }
            }

            /// <summary>
            /// Decodes a configuration response. It runs Common.fetchConfiguration on the raw text,
            /// then Internal.convertDecodeResult, which produces an Action carrying a DaemonConfig.
            /// </summary>
            [Serializable]
            internal sealed class DecodeDaemonConfig : FSharpFunc<string, Types.Action<DaemonConfig>>
            {
                [DebuggerNonUserCode]
                internal DecodeDaemonConfig()
                {
                }

                public override Types.Action<DaemonConfig> Invoke(string results)
                {
                    return Internal.convertDecodeResult(Common.fetchConfiguration(results));
                }

                internal static readonly Common.DecodeDaemonConfig Instance = new Common.DecodeDaemonConfig();
            }

            /// <summary>
            /// Passes the raw string through as a finished Done action, the same as DoneString1.
            /// </summary>
            [Serializable]
            internal sealed class DoneString2 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString2()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString2 Instance = new Common.DoneString2();
            }

            /// <summary>
            /// Wraps any string in Some, with the same behavior as SomeString1.
            /// </summary>
            [Serializable]
            internal sealed class SomeString2 : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeString2()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeString2 Instance = new Common.SomeString2();
            }

            [Serializable]
            internal sealed partial class ParseStringResult1 : FSharpFunc<string, FSharpResult<string, string>>
            {
                /// <summary>
                /// Parser applied to the raw text. It is set once by the constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpOption<string>> parse;

                /// <summary>
                /// Only stores the parser. No parsing happens at construction time.
                /// </summary>
                [DebuggerNonUserCode]
                internal ParseStringResult1(FSharpFunc<string, FSharpOption<string>> parse)
                {
                    this.parse = parse;
                }
            }

            /// <summary>
            /// Adapts any decoder from string to Result of string into an Action producer. Invoke
            /// runs the injected decoder on the response and hands its result to
            /// Internal.convertDecodeResult. A decoder returning Ok "abc" therefore becomes
            /// whatever action convertDecodeResult builds from Ok "abc".
            /// </summary>
            [Serializable]
            internal sealed class ConvertStringResult1 : FSharpFunc<string, Types.Action<string>>
            {
                /// <summary>
                /// Decoder supplied at construction. Each Invoke calls it once on the incoming
                /// text.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpResult<string, string>> decodeResults;

                [DebuggerNonUserCode]
                internal ConvertStringResult1(FSharpFunc<string, FSharpResult<string, string>> decodeResults)
                {
                    this.decodeResults = decodeResults;
                }

                public override Types.Action<string> Invoke(string results)
                {
                    return Internal.convertDecodeResult<string>(this.decodeResults.Invoke(results));
                }
            }

            /// <summary>
            /// Passes the raw string through as a finished Done action.
            /// </summary>
            [Serializable]
            internal sealed class DoneString3 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString3()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString3 Instance = new Common.DoneString3();
            }

            /// <summary>
            /// Optional-double parser through Internal.parseFloat, the same as ParseFloat1.
            /// </summary>
            [Serializable]
            internal sealed class ParseFloat2 : FSharpFunc<string, FSharpOption<double>>
            {
                [DebuggerNonUserCode]
                internal ParseFloat2()
                {
                }

                public override FSharpOption<double> Invoke(string s)
                {
                    return Internal.parseFloat(s);
                }

                internal static readonly Common.ParseFloat2 Instance = new Common.ParseFloat2();
            }

            [Serializable]
            internal sealed partial class ParseFloatResult : FSharpFunc<string, FSharpResult<double, string>>
            {
                /// <summary>
                /// Parser from string to an optional double, stored by the constructor for this
                /// closure.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpOption<double>> parse;

                [DebuggerNonUserCode]
                internal ParseFloatResult(FSharpFunc<string, FSharpOption<double>> parse)
                {
                    this.parse = parse;
                }
            }

            /// <summary>
            /// Float counterpart of ConvertStringResult1: it runs the injected decoder and converts
            /// its Result into an Action of double.
            /// </summary>
            [Serializable]
            internal sealed class ConvertFloatResult : FSharpFunc<string, Types.Action<double>>
            {
                /// <summary>
                /// Decoder from string to Result of double, called once per Invoke.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpResult<double, string>> decodeResults;

                [DebuggerNonUserCode]
                internal ConvertFloatResult(FSharpFunc<string, FSharpResult<double, string>> decodeResults)
                {
                    this.decodeResults = decodeResults;
                }

                public override Types.Action<double> Invoke(string results)
                {
                    return Internal.convertDecodeResult<double>(this.decodeResults.Invoke(results));
                }
            }

            /// <summary>
            /// Passes the raw string through as a finished Done action.
            /// </summary>
            [Serializable]
            internal sealed class DoneString4 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString4()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString4 Instance = new Common.DoneString4();
            }

            /// <summary>
            /// Wraps any string in Some and never returns None.
            /// </summary>
            [Serializable]
            internal sealed class SomeString3 : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeString3()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeString3 Instance = new Common.SomeString3();
            }

            [Serializable]
            internal sealed partial class ParseStringResult2 : FSharpFunc<string, FSharpResult<string, string>>
            {
                /// <summary>
                /// Parser from string to an optional string, set once by the constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpOption<string>> parse;

                [DebuggerNonUserCode]
                internal ParseStringResult2(FSharpFunc<string, FSharpOption<string>> parse)
                {
                    this.parse = parse;
                }
            }

            /// <summary>
            /// Same shape as ConvertStringResult1: the injected decoder's Result of string is
            /// turned into an Action through Internal.convertDecodeResult.
            /// </summary>
            [Serializable]
            internal sealed class ConvertStringResult2 : FSharpFunc<string, Types.Action<string>>
            {
                /// <summary>
                /// Decoder supplied at construction, applied to each incoming response string.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpResult<string, string>> decodeResults;

                [DebuggerNonUserCode]
                internal ConvertStringResult2(FSharpFunc<string, FSharpResult<string, string>> decodeResults)
                {
                    this.decodeResults = decodeResults;
                }

                public override Types.Action<string> Invoke(string results)
                {
                    return Internal.convertDecodeResult<string>(this.decodeResults.Invoke(results));
                }
            }

            /// <summary>
            /// Passes the raw string through as a finished Done action.
            /// </summary>
            [Serializable]
            internal sealed class DoneString5 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString5()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString5 Instance = new Common.DoneString5();
            }

            /// <summary>
            /// Wraps any string in Some and never returns None.
            /// </summary>
            [Serializable]
            internal sealed class SomeString4 : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeString4()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeString4 Instance = new Common.SomeString4();
            }

            /// <summary>
            /// Wraps any string in Some, with the same behavior as SomeString4.
            /// </summary>
            [Serializable]
            internal sealed class SomeString5 : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeString5()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeString5 Instance = new Common.SomeString5();
            }

            /// <summary>
            /// Optional-int parser through Internal.parseInt, behaving like ParseInt1.
            /// </summary>
            [Serializable]
            internal sealed class ParseInt4 : FSharpFunc<string, FSharpOption<int>>
            {
                [DebuggerNonUserCode]
                internal ParseInt4()
                {
                }

                public override FSharpOption<int> Invoke(string s)
                {
                    return Internal.parseInt(s);
                }

                internal static readonly Common.ParseInt4 Instance = new Common.ParseInt4();
            }

            /// <summary>
            /// Decodes a network-configuration response. Common.handleGetNetworkConfigResponse
            /// parses the raw text, and Internal.convertDecodeResult turns the outcome into an
            /// Action of NetworkConfig.
            /// </summary>
            [Serializable]
            internal sealed class DecodeNetworkConfig : FSharpFunc<string, Types.Action<NetworkConfig>>
            {
                [DebuggerNonUserCode]
                internal DecodeNetworkConfig()
                {
                }

                public override Types.Action<NetworkConfig> Invoke(string results)
                {
                    return Internal.convertDecodeResult(Common.handleGetNetworkConfigResponse(results));
                }

                internal static readonly Common.DecodeNetworkConfig Instance = new Common.DecodeNetworkConfig();
            }

            /// <summary>
            /// Passes the raw string through as a finished Done action.
            /// </summary>
            [Serializable]
            internal sealed class DoneString6 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString6()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString6 Instance = new Common.DoneString6();
            }

            /// <summary>
            /// Ignores the response content entirely. Any input, including empty or null text,
            /// becomes an Ok unit result passed to Internal.convertDecodeResult.
            /// </summary>
            [Serializable]
            internal sealed class DecodeUnit : FSharpFunc<string, Types.Action<Unit>>
            {
                [DebuggerNonUserCode]
                internal DecodeUnit()
                {
                }

                public override Types.Action<Unit> Invoke(string results)
                {
                    // The null stands for F# unit, which has no runtime value of its own.
                    return Internal.convertDecodeResult(FSharpResult<Unit, string>.NewOk(null));
                }

                internal static readonly Common.DecodeUnit Instance = new Common.DecodeUnit();
            }
            /// <summary>
            /// Passes the raw string through as a finished Done action.
            /// </summary>
            [Serializable]
            internal sealed class DoneString7 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString7()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString7 Instance = new Common.DoneString7();
            }

            /// <summary>
            /// Wraps any string in Some and never returns None.
            /// </summary>
            [Serializable]
            internal sealed class SomeString6 : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeString6()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeString6 Instance = new Common.SomeString6();
            }

            /// <summary>
            /// Decodes a parameter-list response into an Action of string array.
            /// Common.handleGetParameterListResponse does the parsing, and
            /// Internal.convertDecodeResult does the conversion.
            /// </summary>
            [Serializable]
            internal sealed class DecodeStringArray : FSharpFunc<string, Types.Action<string[]>>
            {
                [DebuggerNonUserCode]
                internal DecodeStringArray()
                {
                }

                public override Types.Action<string[]> Invoke(string results)
                {
                    return Internal.convertDecodeResult(Common.handleGetParameterListResponse(results));
                }

                internal static readonly Common.DecodeStringArray Instance = new Common.DecodeStringArray();
            }

            /// <summary>
            /// Passes the raw string through as a finished Done action.
            /// </summary>
            [Serializable]
            internal sealed class DoneString8 : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode]
                internal DoneString8()
                {
                }

                public override Types.Action<string> Invoke(string Item)
                {
                    return Types.Action<string>.NewDone(Item);
                }

                internal static readonly Common.DoneString8 Instance = new Common.DoneString8();
            }

            /// <summary>
            /// Wraps any string in Some and never returns None.
            /// </summary>
            [Serializable]
            internal sealed class SomeString7 : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode]
                internal SomeString7()
                {
                }

                public override FSharpOption<string> Invoke(string Value)
                {
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(Value);
                }

                internal static readonly Common.SomeString7 Instance = new Common.SomeString7();
            }

            [Serializable]
            internal sealed partial class ParseNamedStringResult : FSharpFunc<string, FSharpResult<string, string>>
            {
                /// <summary>
                /// Parser from string to an optional string, stored together with the name below.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpOption<string>> parse;

                /// <summary>
                /// Name held alongside the parser. Both are fixed by the constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public string name;

                /// <summary>
                /// Only captures the parser and the name. Nothing is parsed until the function is
                /// invoked.
                /// </summary>
                [DebuggerNonUserCode]
                internal ParseNamedStringResult(FSharpFunc<string, FSharpOption<string>> parse, string name)
                {
                    this.parse = parse;
                    this.name = name;
                }
            }
        }
    }
}
