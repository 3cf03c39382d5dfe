/*
 * Turns the daemon's text responses into typed values and builds the actions that send commands
 * and decode what comes back. The Ascii85 classes are function objects for an array fold: the
 * folder takes the running (value, position) pair, and the step it returns adds one character's
 * weighted digit. The setting and overlap classes are small function objects that either wrap a
 * string in a Done action or turn a decode result into an action through
 * Internal.convertDecodeResult. In Common, each public command builder pairs a Send action with a
 * decoder through RunActions.bindAction. InstrumentInfo is built by a chain of methods that each
 * read one required field and stop at the first error. Configuration text has its backslashes
 * rewritten before it is read as JSON.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using TORRETO.DynamoCore.Daemon.Control;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    public static partial class Actions
    {
        public static partial class Dls
        {
            internal sealed partial class Ascii85CharStep : FSharpFunc<char, Tuple<uint, int>>
            {
                /// <summary>
                /// One fold step with the running value n and digit position i already captured;
                /// Ascii85StepFolder creates a new instance for each character, so the object never
                /// changes after it is built.
                /// </summary>
                [DebuggerNonUserCode()]
                internal Ascii85CharStep(byte lowlimit, byte highLimit, uint n, int i)
                {
                    this.lowlimit = lowlimit;
                    this.highLimit = highLimit;
                    this.n = n;
                    this.i = i;
                }

                /// <summary>
                /// Returns the next fold state: the old value plus this character's digit times the
                /// weight for position i, and the position moved on by one.
                /// </summary>
                public override Tuple<uint, int> Invoke(char c)
                {
                    // Convert.ToByte throws OverflowException for a char above 255, so a non-byte
                    // character ends the fold with an exception rather than a wrong digit.
                    var code = Convert.ToByte(c);
                    dtg(this.lowlimit, this.highLimit, code);
                    // The digit is the byte minus lowlimit, scaled by asc85Exponents at index i.
                    // With a lowlimit of 33 and the char '#' (35), the digit is 2, so n grows by 2
                    // times the weight at i, and i becomes i + 1.
                    return new Tuple<uint, int>(this.n + (uint)(byte)(code - this.lowlimit) * Dls.asc85Exponents[this.i], this.i + 1);
                }
            }

            /// <summary>
            /// Curried folder for ArrayModule.Fold: Fold passes it the state first, and the
            /// CharStep it returns is then given the character.
            /// </summary>
            [Serializable]
            internal sealed class Ascii85StepFolder : FSharpFunc<Tuple<uint, int>, FSharpFunc<char, Tuple<uint, int>>>
            {
                public byte lowlimit;
                public byte highLimit;

                [DebuggerNonUserCode()]
                internal Ascii85StepFolder(byte lowlimit, byte highLimit)
                {
                    this.lowlimit = lowlimit;
                    this.highLimit = highLimit;
                }

                /// <summary>
                /// Unpacks the state pair so the step can capture the value and position
                /// separately.
                /// </summary>
                public override FSharpFunc<char, Tuple<uint, int>> Invoke(Tuple<uint, int> tupledArg)
                {
                    var n = tupledArg.Item1;
                    var i = tupledArg.Item2;
                    return new Dls.Ascii85CharStep(this.lowlimit, this.highLimit, n, i);
                }
            }

            /// <summary>
            /// Decodes one group of characters into a uint, using the same lowlimit and highLimit
            /// for every character in the group.
            /// </summary>
            [Serializable]
            internal sealed class Ascii85ChunkDecoder : FSharpFunc<char[], uint>
            {
                public byte lowlimit;
                public byte highLimit;

                [DebuggerNonUserCode()]
                internal Ascii85ChunkDecoder(byte lowlimit, byte highLimit)
                {
                    this.lowlimit = lowlimit;
                    this.highLimit = highLimit;
                }

                public override uint Invoke(char[] cs)
                {
                    // The fold starts at value 0 and position 0, so the first character takes
                    // weight index 0 and each later one the next index. Only the accumulated value
                    // is returned, and an empty array yields 0.
                    return ArrayModule.Fold<char, Tuple<uint, int>>(new Dls.Ascii85StepFolder(this.lowlimit, this.highLimit), new Tuple<uint, int>(0u, 0), cs).Item1;
                }
            }

            /// <summary>
            /// Predicate that is true for every character except 'z'.
            /// </summary>
            [Serializable]
            internal sealed class NotZeroChar : FSharpFunc<char, bool>
            {
                [DebuggerNonUserCode()]
                internal NotZeroChar() { }

                public override bool Invoke(char c)
                {
                    return c != 'z';
                }

                /// <summary>
                /// Stateless, so a single shared instance serves every caller.
                /// </summary>
                internal static readonly NotZeroChar Instance = new NotZeroChar();
            }

            /// <summary>
            /// Wraps any string in Some and never returns None.
            /// </summary>
            [Serializable]
            internal sealed class WrapSome : FSharpFunc<string, FSharpOption<string>>
            {
                [DebuggerNonUserCode()]
                internal WrapSome() { }

                public override FSharpOption<string> Invoke(string value)
                {
                    return FSharpOption<string>.Some(value);
                }

                internal static readonly WrapSome Instance = new WrapSome();
            }

            /// <summary>
            /// Parses a response with Dls.parseDelayTimes and turns the parse result into an action
            /// of double[].
            /// </summary>
            [Serializable]
            internal sealed class DoubleArrayAction : FSharpFunc<string, Types.Action<double[]>>
            {
                [DebuggerNonUserCode()]
                internal DoubleArrayAction() { }

                public override Types.Action<double[]> Invoke(string results)
                {
                    return Internal.convertDecodeResult<double[]>(Dls.parseDelayTimes(results));
                }

                internal static readonly DoubleArrayAction Instance = new DoubleArrayAction();
            }

            /// <summary>
            /// Wraps the response text unchanged in a Done action.
            /// </summary>
            [Serializable]
            internal sealed class FirstSettingDone : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode()]
                internal FirstSettingDone() { }

                public override Types.Action<string> Invoke(string item)
                {
                    return Types.Action<string>.NewDone(item);
                }

                internal static readonly FirstSettingDone Instance = new FirstSettingDone();
            }

            /// <summary>
            /// Parses a float from the response through Internal.parseFloat; the option it returns
            /// carries the parse outcome.
            /// </summary>
            [Serializable]
            internal sealed class FirstSettingParser : FSharpFunc<string, FSharpOption<double>>
            {
                [DebuggerNonUserCode()]
                internal FirstSettingParser() { }

                public override FSharpOption<double> Invoke(string s)
                {
                    return Internal.parseFloat(s);
                }

                internal static readonly FirstSettingParser Instance = new FirstSettingParser();
            }

            [Serializable]
            internal sealed partial class FirstSettingResult : FSharpFunc<string, FSharpResult<double, string>>
            {
                /// <summary>
                /// Parser given at construction and kept for the object's lifetime.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpOption<double>> parse;

                [DebuggerNonUserCode()]
                internal FirstSettingResult(FSharpFunc<string, FSharpOption<double>> parse)
                {
                    this.parse = parse;
                }
            }

            /// <summary>
            /// Runs the decoder it was built with over the response, then hands the Result to
            /// Internal.convertDecodeResult to get an action of double.
            /// </summary>
            [Serializable]
            internal sealed class FirstSettingAction : FSharpFunc<string, Types.Action<double>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpResult<double, string>> decodeResults;

                [DebuggerNonUserCode()]
                internal FirstSettingAction(FSharpFunc<string, FSharpResult<double, string>> decodeResults)
                {
                    this.decodeResults = decodeResults;
                }

                /// <summary>
                /// Decoding happens only when the action is invoked with the response text, not
                /// when the object is built.
                /// </summary>
                public override Types.Action<double> Invoke(string results)
                {
                    return Internal.convertDecodeResult<double>(this.decodeResults.Invoke(results));
                }
            }

            /// <summary>
            /// Same role as FirstSettingDone: the response text goes unchanged into a Done action.
            /// </summary>
            [Serializable]
            internal sealed class SecondSettingDone : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode()]
                internal SecondSettingDone() { }

                public override Types.Action<string> Invoke(string item)
                {
                    return Types.Action<string>.NewDone(item);
                }

                internal static readonly SecondSettingDone Instance = new SecondSettingDone();
            }

            /// <summary>
            /// Float parser for the second setting, doing the same work as FirstSettingParser
            /// through Internal.parseFloat.
            /// </summary>
            [Serializable]
            internal sealed class SecondSettingParser : FSharpFunc<string, FSharpOption<double>>
            {
                [DebuggerNonUserCode()]
                internal SecondSettingParser() { }

                public override FSharpOption<double> Invoke(string s)
                {
                    return Internal.parseFloat(s);
                }

                internal static readonly SecondSettingParser Instance = new SecondSettingParser();
            }

            [Serializable]
            internal sealed partial class SecondSettingResult : FSharpFunc<string, FSharpResult<double, string>>
            {
                /// <summary>
                /// Parser given at construction, as in FirstSettingResult.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpOption<double>> parse;

                [DebuggerNonUserCode()]
                internal SecondSettingResult(FSharpFunc<string, FSharpOption<double>> parse)
                {
                    this.parse = parse;
                }
            }

            /// <summary>
            /// Decodes the second setting's response and turns the Result into an action, the same
            /// way FirstSettingAction does.
            /// </summary>
            [Serializable]
            internal sealed class SecondSettingAction : FSharpFunc<string, Types.Action<double>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpResult<double, string>> decodeResults;

                [DebuggerNonUserCode()]
                internal SecondSettingAction(FSharpFunc<string, FSharpResult<double, string>> decodeResults)
                {
                    this.decodeResults = decodeResults;
                }

                public override Types.Action<double> Invoke(string results)
                {
                    return Internal.convertDecodeResult<double>(this.decodeResults.Invoke(results));
                }
            }

            /// <summary>
            /// Wraps the response text unchanged in a Done action.
            /// </summary>
            [Serializable]
            internal sealed class OverlapIntegralDone : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode()]
                internal OverlapIntegralDone() { }

                public override Types.Action<string> Invoke(string item)
                {
                    return Types.Action<string>.NewDone(item);
                }

                internal static readonly OverlapIntegralDone Instance = new OverlapIntegralDone();
            }

            /// <summary>
            /// Reads a bool from the response by splitting it into entries and looking one up
            /// through Internal.getResult.
            /// </summary>
            [Serializable]
            internal sealed class OverlapIntegralResult : FSharpFunc<string, FSharpResult<bool, string>>
            {
                [DebuggerNonUserCode()]
                internal OverlapIntegralResult() { }

                public override FSharpResult<bool, string> Invoke(string results)
                {
                    // parseBool is adapted into an F# function. The argument order matches the
                    // other getResult calls, whose third argument is the lowercase name also used
                    // with TryFind, so "RestartIntegration" sits in the key position.
                    return Internal.getResult<string, bool>(FSharpFunc<string, FSharpOption<bool>>.FromConverter(Internal.parseBool),
                                                            "Success",
                                                            "RestartIntegration",
                                                            Internal.splitResults(results));
                }

                internal static readonly OverlapIntegralResult Instance = new OverlapIntegralResult();
            }

            /// <summary>
            /// Applies the stored decoder to the response and turns the bool Result into an action.
            /// </summary>
            [Serializable]
            internal sealed class OverlapIntegralAction : FSharpFunc<string, Types.Action<bool>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<string, FSharpResult<bool, string>> decodeResults;

                [DebuggerNonUserCode()]
                internal OverlapIntegralAction(FSharpFunc<string, FSharpResult<bool, string>> decodeResults)
                {
                    this.decodeResults = decodeResults;
                }

                public override Types.Action<bool> Invoke(string results)
                {
                    return Internal.convertDecodeResult<bool>(this.decodeResults.Invoke(results));
                }
            }

            /// <summary>
            /// Wraps the response text unchanged in a Done action.
            /// </summary>
            [Serializable]
            internal sealed class FinalDone : FSharpFunc<string, Types.Action<string>>
            {
                [DebuggerNonUserCode()]
                internal FinalDone() { }

                public override Types.Action<string> Invoke(string item)
                {
                    return Types.Action<string>.NewDone(item);
                }

                internal static readonly FinalDone Instance = new FinalDone();
            }
        }

        // common functions and types for multiple actions
        public static partial class Common
        {
            /// <summary>
            /// Only builds a Send action naming the command, the daemon and DoneWithResponse as the
            /// continuation; nothing is sent until the action is run.
            /// </summary>
            public static Types.Action<string> sendCommand(ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon, string cmd)
            {
                return Types.Action<string>.NewSend(cmd, daemon, DoneWithResponse.Instance);
            }

            /// <summary>
            /// Parses help output in which each line holds a command word, one access digit and a
            /// description, and always returns Ok.
            /// </summary>
            internal static FSharpResult<DaemonTypes.CommandDescription[], string> toCommandDescriptions(string results)
            {
                // Splitting on '\n' alone is enough, because the Trim below removes any trailing
                // '\r'.
                var descriptionArray = results.Split('\n');
                var matches = Array.ConvertAll(descriptionArray, t =>
                {
                    // The pattern is not anchored. For "GetConfiguration 1 Returns the config" it
                    // captures cmd "GetConfiguration" and desc "Returns the config", and the
                    // access digit is matched but not kept. A line such as "cmd 12 text" has no
                    // match, because \d takes a single digit and must be followed by whitespace.
                    var m = Regex.Match(t.Trim(), @"(?<cmd>\w+)\s+(?<access>\d)\s+(?<desc>.+)");
                    // A line that fails to match becomes a pair of empty strings, so every line
                    // keeps its slot until the filter below.
                    return m.Success
                        ? new Tuple<string, string>(m.Groups["cmd"].Value, m.Groups["desc"].Value)
                        : new Tuple<string, string>("", "");
                });
                var filtered = ArrayModule.Filter(anz.dva, matches);
                // Each remaining pair becomes a CommandDescription of command name and
                // description.
                var descriptions = Array.ConvertAll(filtered, t => new DaemonTypes.CommandDescription(t.Item1, t.Item2));
                return FSharpResult<DaemonTypes.CommandDescription[], string>.NewOk(descriptions);
            }

            /// <summary>
            /// Sends "help" and binds aoa.dvb to the response text to produce the command list.
            /// </summary>
            public static Types.Action<DaemonTypes.CommandDescription[]> listCommands(ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon)
            {
                return RunActions.bindAction<string, DaemonTypes.CommandDescription[]>(aoa.dvb,
                                                                                       Types.Action<string>.NewSend("help", daemon, DoneWithResponse.Instance));
            }

            /// <summary>
            /// Returns the trimmed lines found strictly between the first line that satisfies
            /// aoc.dvd and the last line that satisfies aod.dve.
            /// </summary>
            internal static FSharpResult<string[], string> splitResults(string results)
            {
                var temp = Array.ConvertAll(results.Split('\n'), line => line.Trim());
                // ArrayModule.FindIndex and FindIndexBack throw KeyNotFoundException when no line
                // matches, so neither boundary is optional.
                var i = ArrayModule.FindIndex(aoc.dvd, temp);
                var j = ArrayModule.FindIndexBack(aod.dve, temp);
                return FSharpResult<string[], string>.NewOk(ArrayModule.GetSubArray(temp, i + 1, j - i - 1));
            }

            /// <summary>
            /// Orders InstrumentInfo values by dataPort, then highResPort, nextCommandPort,
            /// wavelength and model, returning at the first field that differs. Frequency and
            /// instType are not compared.
            /// </summary>
            internal static int compareInstrumentInfo(InstrumentInfo @this, InstrumentInfo obj, Unit unitVar)
            {
                var c1 = @this.dataPort.CompareTo(obj.dataPort);
                if (c1 != 0)
                    return c1;

                // The option fields use F# generic comparison, which places None before any Some.
                var c2 = LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, @this.highResPort, obj.highResPort);
                if (c2 != 0)
                    return c2;

                var c3 = @this.nextCommandPort.CompareTo(obj.nextCommandPort);
                if (c3 != 0)
                    return c3;

                var c4 = LanguagePrimitives.GenericComparisonWithComparer(LanguagePrimitives.GenericComparer, @this.wavelength, obj.wavelength);
                if (c4 != 0)
                    return c4;

                // Model names compare by ordinal char codes, so case and culture play no part.
                return string.CompareOrdinal(@this.model, obj.model);
            }

            /// <summary>
            /// Same field order as compareInstrumentInfo, but the two option fields use the
            /// supplied comparer; the int ports and the model ignore it.
            /// </summary>
            internal static int compareInstrumentInfoWithComparer(IComparer comp, InstrumentInfo @this, InstrumentInfo objTemp, Unit unitVar)
            {
                var c1 = @this.dataPort.CompareTo(objTemp.dataPort);
                if (c1 != 0)
                    return c1;

                var c2 = LanguagePrimitives.GenericComparisonWithComparer(comp, @this.highResPort, objTemp.highResPort);
                if (c2 != 0)
                    return c2;

                var c3 = @this.nextCommandPort.CompareTo(objTemp.nextCommandPort);
                if (c3 != 0)
                    return c3;

                var c4 = LanguagePrimitives.GenericComparisonWithComparer(comp, @this.wavelength, objTemp.wavelength);
                if (c4 != 0)
                    return c4;

                return string.CompareOrdinal(@this.model, objTemp.model);
            }

            /// <summary>
            /// Combines all seven fields into one int, starting from 0. Each step adds the field's
            /// hash to (hash &lt;&lt; 6) + (hash &gt;&gt; 2) and then to the seed.
            /// </summary>
            internal static int hashInstrumentInfo(IEqualityComparer comp, InstrumentInfo @this, Unit unitVar)
            {
                // Same constant added at every step.
                const int seed = -1640531527;
                var hash = 0;
                // At the first step hash is 0, so the result is the seed plus the model's hash,
                // and a null model adds 0.
                hash = seed + ((@this.model == null ? 0 : @this.model.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                hash = seed + (LanguagePrimitives.GenericHashWithComparer(comp, @this.wavelength) + ((hash << 6) + (hash >> 2)));
                // The int fields are used as their own hash. Because each step shifts the previous
                // value, changing the order of the steps changes every hash.
                hash = seed + (@this.nextCommandPort + ((hash << 6) + (hash >> 2)));
                hash = seed + (LanguagePrimitives.GenericHashWithComparer(comp, @this.highResPort) + ((hash << 6) + (hash >> 2)));
                hash = seed + (@this.dataPort + ((hash << 6) + (hash >> 2)));
                hash = seed + (LanguagePrimitives.GenericHashWithComparer(comp, @this.frequency) + ((hash << 6) + (hash >> 2)));
                hash = seed + (@this.instType + ((hash << 6) + (hash >> 2)));
                // Unlike the comparisons above, frequency and instType are part of the hash.
                return hash;
            }

            /// <summary>
            /// Last step of the instrument chain: all required values are already parsed, and only
            /// the optional high resolution port is read here.
            /// </summary>
            internal static InstrumentInfo assembleInstrumentInfo(FSharpMap<string, string> resultsMap, int instType, double freq, int dataPort, int nextCommandPort, FSharpOption<double> wavelength, string model)
            {
                var highResPortText = resultsMap.TryFind("high resolution port");
                // A missing key gives a null, None, port. A present key gives whatever option
                // Internal.parseInt returns.
                var highResPort = highResPortText != null ? Internal.parseInt(highResPortText.Value) : null;
                return new InstrumentInfo(instType, freq * 1.0, dataPort, highResPort, nextCommandPort, wavelength, model);
            }

            /// <summary>
            /// Reads the optional wavelength and the required model. A missing or unusable model
            /// returns its error before anything is built.
            /// </summary>
            internal static FSharpResult<InstrumentInfo, string> assembleInstrumentInfoChecked(FSharpMap<string, string> resultsMap, int instType, double freq, int dataPort, int nextCommandPort)
            {
                // Wavelength is optional: when the key is missing, the option stays null, None.
                var wavelengthText = resultsMap.TryFind("wavelength");
                var wavelength = wavelengthText != null ? Internal.parseFloat(wavelengthText.Value) : null;
                var modelR = Internal.getResult<string, string>(SomeString1.Instance, "Model", "model", resultsMap);
                if (modelR.IsError)
                    return FSharpResult<InstrumentInfo, string>.NewError(modelR.ErrorValue);

                return FSharpResult<InstrumentInfo, string>.NewOk(assembleInstrumentInfo(resultsMap, instType, freq, dataPort, nextCommandPort, wavelength, modelR.ResultValue));
            }

            /// <summary>
            /// Requires the next command port, then continues with the wavelength and model step.
            /// </summary>
            internal static FSharpResult<InstrumentInfo, string> assembleInstrumentInfoWithPorts(FSharpMap<string, string> resultsMap, int instType, double freq, int dataPort)
            {
                var nextCommandPortR = Internal.getResult<string, int>(ParseInt3.Instance, "Next Command Port", "next command port", resultsMap);
                if (nextCommandPortR.IsError)
                    return FSharpResult<InstrumentInfo, string>.NewError(nextCommandPortR.ErrorValue);

                return assembleInstrumentInfoChecked(resultsMap, instType, freq, dataPort, nextCommandPortR.ResultValue);
            }

            /// <summary>
            /// Requires the data port, then continues with the next command port step.
            /// </summary>
            internal static FSharpResult<InstrumentInfo, string> assembleInstrumentInfoWithDataPort(FSharpMap<string, string> resultsMap, int instType, double freq)
            {
                var dataPortR = Internal.getResult<string, int>(ParseInt2.Instance, "Data Port", "data port", resultsMap);
                if (dataPortR.IsError)
                    return FSharpResult<InstrumentInfo, string>.NewError(dataPortR.ErrorValue);

                return assembleInstrumentInfoWithPorts(resultsMap, instType, freq, dataPortR.ResultValue);
            }

            /// <summary>
            /// Requires the frequency, then continues with the data port step.
            /// </summary>
            internal static FSharpResult<InstrumentInfo, string> assembleInstrumentInfoWithFreq(FSharpMap<string, string> resultsMap, int instType)
            {
                var freqR = Internal.getResult<string, double>(ParseFloat1.Instance, "Frequency (Hz)", "frequency", resultsMap);
                if (freqR.IsError)
                    return FSharpResult<InstrumentInfo, string>.NewError(freqR.ErrorValue);

                return assembleInstrumentInfoWithDataPort(resultsMap, instType, freqR.ResultValue);
            }

            /// <summary>
            /// Entry point of the chain. Required fields are checked in the order instrument type,
            /// frequency, data port, next command port, model, so the error returned names the
            /// first one that fails.
            /// </summary>
            internal static FSharpResult<InstrumentInfo, string> toInstrumentInfo(string results)
            {
                var resultsMap = Internal.splitResults(results);
                // Every later step reads from the same map built here, so the response is split
                // only once.
                var instTReturn = Internal.getResult<string, int>(ParseInt1.Instance, "type", "instrument type", resultsMap);
                if (instTReturn.IsError)
                    return FSharpResult<InstrumentInfo, string>.NewError(instTReturn.ErrorValue);

                return assembleInstrumentInfoWithFreq(resultsMap, instTReturn.ResultValue);
            }

            /// <summary>
            /// Sends "GetInstrumentInfo" and binds DecodeInstrumentInfo to the response text to
            /// produce InstrumentInfo.
            /// </summary>
            public static Types.Action<InstrumentInfo> getInstrumentInfo(ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon)
            {
                return RunActions.bindAction<string, InstrumentInfo>(DecodeInstrumentInfo.Instance,
                                                                     Types.Action<string>.NewSend("GetInstrumentInfo", daemon, DoneString1.Instance));
            }

            /// <summary>
            /// Rewrites backslashes so the configuration text can be read as JSON, then
            /// deserializes it inside a result computation.
            /// </summary>
            internal static FSharpResult<DaemonTypes.DaemonConfig, string> getConfigurationChecked(string results)
            {
                // Escaped quotes are parked as "###" first, so the next step does not double their
                // backslash. Any literal "###" already in the text is turned into an escaped quote
                // as well.
                var withDQReplaced = Regex.Replace(results, Regex.Escape("\\\""), "###");
                // Every remaining backslash is doubled. The replacement is plain text here,
                // because .NET treats only '$' as special in replacement strings.
                var configTextInJsonValidFormat = Regex.Replace(withDQReplaced, Regex.Escape("\\"), "\\\\");
                // For input C:\dir \"x\" the three steps give C:\dir ###x###, then C:\\dir
                // ###x###, then C:\\dir \"x\".
                var correctedDQ = Regex.Replace(configTextInJsonValidFormat, "###", "\\\"");
                var jsonSerializer = new JsonSerializer();
                var reader = new StringReader(correctedDQ);

                // The reader wraps correctedDQ, and Using disposes it once the ReadParameterValues
                // body finishes.
                return FsToolkit.ErrorHandling.ResultCE.result.Using<JsonTextReader, DaemonTypes.DaemonConfig, string>(new JsonTextReader(reader),
                                                                                                                       new ReadParameterValues(configTextInJsonValidFormat, jsonSerializer));
            }

            /// <summary>
            /// Runs DecodeConfiguration, and any exception it throws is handled by
            /// ConfigurationFallback, which is also given the raw response text.
            /// </summary>
            internal static FSharpResult<DaemonTypes.DaemonConfig, string> fetchConfiguration(string results)
            {
                return FsToolkit.ErrorHandling.ResultCE.result.TryWith<DaemonTypes.DaemonConfig, string>(new DecodeConfiguration(results), new ConfigurationFallback(results));
            }

            /// <summary>
            /// Sends "GetConfiguration" and binds DecodeDaemonConfig to the response text to
            /// produce DaemonConfig.
            /// </summary>
            public static Types.Action<DaemonTypes.DaemonConfig> getConfiguration(ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon)
            {
                return RunActions.bindAction<string, DaemonTypes.DaemonConfig>(DecodeDaemonConfig.Instance,
                                                                               Types.Action<string>.NewSend("GetConfiguration", daemon, DoneString2.Instance));
            }

            /// <summary>
            /// Builds a NetworkConfig from values the caller has already parsed, plus a command
            /// port read from the map.
            /// </summary>
            internal static DaemonTypes.NetworkConfig getNetworkConfigurationUnChecked(FSharpMap<string, string> resultsMap, string ipAddress, string subnetMask, bool dhcpEnabled)
            {
                var portResult = Internal.getResult<string, int>(ParseInt4.Instance, "Command Port", "port", resultsMap);
                // Any error from the "port" lookup or its parse, missing or malformed, falls back
                // to port 23 instead of failing the whole configuration.
                var commandPort = portResult.IsError ? 23 : portResult.ResultValue;

                return new DaemonTypes.NetworkConfig(ipAddress, subnetMask, dhcpEnabled, commandPort);
            }
        }
    }
}
