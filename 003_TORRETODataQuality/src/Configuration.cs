/*
 * Reads threshold settings from text lines of the form name = value and builds an immutable
 * configuration record from them, falling back to default values. loadConfig reads a file and
 * passes its lines, with the defaults, to readConfig. readConfig splits each line with parseLine
 * and keeps the good pairs in a map keyed by name. It then walks the record's public properties by
 * reflection, parsing a matching entry or copying the default, and passes the values by position
 * to the record's first constructor. Line and value problems are gathered as messages; only an
 * unsupported property type throws, and loadConfig turns any exception into the defaults.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.PrintfModule;
using static Microsoft.FSharp.Core.FSharpResult<TORRETO.DataQuality.Configuration.configuration, string>;

namespace TORRETO.DataQuality;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Configuration
{
    /// <summary>
    /// Turns the text for one property into a value of that property's type, paired with an
    /// optional error message; null as the second item is the F# None, meaning the text parsed. It
    /// handles double, bool and string, and readConfig parses int itself, so an int never arrives
    /// from there. A bad number or boolean gives the property's value taken from defaults plus a
    /// message, so one bad entry never stops the rest. Any other property type raises an exception
    /// naming the property and its type instead of returning.
    /// </summary>
    internal static Tuple<object, FSharpOption<string>> parseValue<config>(config defaults, PropertyInfo prop, string value, Microsoft.FSharp.Core.Unit unitVar)
    {
        double parsedDouble;
        FSharpFunc<string, FSharpFunc<string, string>> badValueFormat;
        bool parsedBool;
        // The type test is exact equality on PropertyType, so a nullable double does not match
        // here and falls through to the final failure.
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Type>(prop.PropertyType, typeof(double)))
        {
            parsedDouble = 0d;
            // double.TryParse with no culture argument reads the text with the current culture's
            // separators, so "1.5" and "1,5" can parse differently on different machines.
            if (double.TryParse(value, out parsedDouble))
            {
                return new Tuple<object, FSharpOption<string>>(parsedDouble, null);
            }
            // On a bad number, the fallback comes from calling the same property's getter on
            // defaults with no arguments.
            object defaultValue = prop.GetMethod.Invoke(defaults, new object[0]);
            // The format is curried: applying it to the name and then the text gives the finished
            // message, e.g. name acfBaselineHighThreshold and text "abc" give "Bad value for
            // acfBaselineHighThreshold: abc".
            badValueFormat = PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<string, string>>("Bad value for %s: %s"));
            return new Tuple<object, FSharpOption<string>>(defaultValue, FSharpOption<string>.Some(FSharpFunc<string, string>.InvokeFast<string>(badValueFormat, prop.Name, value)));
        }

        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Type>(prop.PropertyType, typeof(bool)))
        {
            parsedBool = false;
            // bool.TryParse accepts only "true" or "false" in any letter case, with surrounding
            // white space allowed; "1", "yes" or "on" fail and take the default with a message.
            if (bool.TryParse(value, out parsedBool))
            {
                return new Tuple<object, FSharpOption<string>>(parsedBool, null);
            }
            object defaultValue = prop.GetMethod.Invoke(defaults, new object[0]);
            badValueFormat = PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<string, string>>("Bad value for %s: %s"));
            return new Tuple<object, FSharpOption<string>>(defaultValue, FSharpOption<string>.Some(FSharpFunc<string, string>.InvokeFast<string>(badValueFormat, prop.Name, value)));
        }

        // Strings are taken as given, already trimmed by parseLine, so an empty value after the =
        // gives an empty string and no message.
        if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Type>(prop.PropertyType, typeof(string))) return new Tuple<object, FSharpOption<string>>(value, null);
        // The fail variant of the formatter raises an exception carrying the message instead of
        // returning it; the declared result type only lets this branch agree with the others.
        // loadConfig catches that exception and falls back to all defaults.
        FSharpFunc<string, FSharpFunc<string, Tuple<object, FSharpOption<string>>>> unhandledTypeFormat = PrintFormatToStringThenFail<FSharpFunc<string, FSharpFunc<string, Tuple<object, FSharpOption<string>>>>, Tuple<object, FSharpOption<string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Tuple<object, FSharpOption<string>>>>, Microsoft.FSharp.Core.Unit, string, Tuple<object, FSharpOption<string>>, Tuple<string, string>>("Property %s has unhandled type %s"));
        return FSharpFunc<string, string>.InvokeFast<Tuple<object, FSharpOption<string>>>(unhandledTypeFormat, prop.Name, prop.PropertyType.Name);
    }

    /// <summary>
    /// Splits one line into a trimmed name and value. index is zero-based from the lines array, and
    /// the message shows index + 1 so it matches the line number a person sees in the file.
    /// </summary>
    private static FSharpResult<Tuple<string, string>, string> parseLine(int index, string line)
    {
        // Split keeps empty pieces, so the part count tells the cases apart: "a = 1" gives two
        // parts, "a" or a blank line gives one, "a = b = c" gives three. Only exactly two is
        // accepted, so a value can never itself contain an =.
        string[] parts = line.Split(new char[] { '=' });
        if (parts.Length != 2)
        {
            FSharpFunc<int, FSharpFunc<string, string>> badLineFormat = PrintFormatToStringThen<FSharpFunc<int, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<int, FSharpFunc<string, string>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<int, string>>("Bad line at %d: %s"));
            // For example, a blank line at index 4 gives the message "Bad line at 5: " and adds
            // nothing to the entries.
            return FSharpResult<Tuple<string, string>, string>.NewError(FSharpFunc<int, string>.InvokeFast<string>(badLineFormat, index + 1, line));
        }

        // Trimming both parts lets "x = 3" and "x=3" give the same pair ("x", "3"); the name is
        // later matched against property names exactly, letter case included.
        return FSharpResult<Tuple<string, string>, string>.NewOk(new Tuple<string, string>(parts[0].Trim(), parts[1].Trim()));
    }

    /// <summary>
    /// Chooser for readConfig: maps a result to Some of its pair or to None (null), so Seq.choose
    /// keeps only the good pairs; tryGetError below does the same for the messages.
    /// </summary>
    private static FSharpOption<Tuple<string, string>> tryGetEntry(FSharpResult<Tuple<string, string>, string> result)
    {
        return result.IsOk ? FSharpOption<Tuple<string, string>>.Some(result.ResultValue) : null;
    }

    private static FSharpOption<string> tryGetError(FSharpResult<Tuple<string, string>, string> result)
    {
        return result.IsError ? FSharpOption<string>.Some(result.ErrorValue) : null;
    }

    /// <summary>
    /// Picks the message side of a parsed value; it is None for values that parsed or came from
    /// defaults.
    /// </summary>
    private static FSharpOption<string> getError(Tuple<object, FSharpOption<string>> value)
    {
        return value.Item2;
    }

    /// <summary>
    /// Builds a config of the same runtime type as defaults from the given lines and returns it
    /// together with every message gathered on the way. Bad lines and bad values become messages
    /// and the default is used; only a property type other than int, double, bool or string throws,
    /// from parseValue. An empty lines array gives a copy built from the defaults alone with no
    /// messages.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static bw<config, FSharpList<string>> readConfig<config>(config defaults, string[] lines)
    {
        // Every line is parsed once; the results array is then read twice, once for pairs and once
        // for messages, so both keep the file's order.
        FSharpResult<Tuple<string, string>, string>[] parsedLines = ArrayModule.MapIndexed<string, FSharpResult<Tuple<string, string>, string>>(FuncConvert.FromFunc<int, string, FSharpResult<Tuple<string, string>, string>>(parseLine), lines);
        // Map.ofSeq adds pairs in order, so when a name appears twice the later line wins with no
        // message. Names that match no property sit in the map but are never read.
        FSharpMap<string, string> entries = MapModule.OfSeq<string, string>(SeqModule.Choose<FSharpResult<Tuple<string, string>, string>, Tuple<string, string>>(FuncConvert.FromFunc<FSharpResult<Tuple<string, string>, string>, FSharpOption<Tuple<string, string>>>(tryGetEntry), parsedLines));
        // These line messages come first in the final list, ahead of any value messages.
        FSharpList<string> lineErrors = SeqModule.ToList<string>(SeqModule.Choose<FSharpResult<Tuple<string, string>, string>, string>(FuncConvert.FromFunc<FSharpResult<Tuple<string, string>, string>, FSharpOption<string>>(tryGetError), parsedLines));
        // GetType gives the runtime type of defaults, and that type's properties and constructor
        // are what get used.
        Type type = defaults.GetType();
        // Each public property becomes one constructor argument, in the order GetProperties
        // returns them; the constructor call below needs that order to match its parameter order.
        PropertyInfo[] props = type.GetProperties();

        // values[i] holds the value and optional message for props[i], keeping the two arrays
        // aligned by index.
        Tuple<object, FSharpOption<string>>[] values = new Tuple<object, FSharpOption<string>>[props.Length];
        for (int i = 0; i < props.Length; i++)
        {
            PropertyInfo prop = props[i];
            // TryFind returns null (None) when the name has no entry, so properties left out of
            // the file keep their default.
            FSharpOption<string> text = MapModule.TryFind<string, string>(prop.Name, entries);
            if (text is null)
            {
                // A missing entry takes the getter's value from defaults and adds no message.
                values[i] = new Tuple<object, FSharpOption<string>>(prop.GetMethod.Invoke(defaults, new object[0]), null);
            }
            else if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Type>(prop.PropertyType, typeof(int)))
            {
                // int is parsed here rather than in parseValue, with the same fallback: a bad
                // value such as "2.5", or a number outside the Int32 range, keeps the default and
                // adds a "Bad value for name: text" message.
                int parsedInt = 0;
                if (int.TryParse(text.Value, out parsedInt))
                {
                    values[i] = new Tuple<object, FSharpOption<string>>(parsedInt, null);
                }
                else
                {
                    object defaultValue = prop.GetMethod.Invoke(defaults, new object[0]);
                    FSharpFunc<string, FSharpFunc<string, string>> badValueFormat = PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<string, string>>("Bad value for %s: %s"));
                    values[i] = new Tuple<object, FSharpOption<string>>(defaultValue, FSharpOption<string>.Some(FSharpFunc<string, string>.InvokeFast<string>(badValueFormat, prop.Name, text.Value)));
                }
            }
            else
            {
                // All other types go through parseValue, which throws for an unsupported type and
                // so aborts the whole read.
                values[i] = parseValue<config>(defaults, prop, text.Value, null);
            }
        }

        // Only the values go to the constructor; the messages stay in values for the error list.
        object[] args = new object[values.Length];
        for (int i = 0; i < args.Length; i++)
        {
            args[i] = values[i].Item1;
        }

        // Uses the first public constructor and boxes each argument as object; reflection unboxes
        // them, so a double property must get a double and the int property an int, which the
        // parsing above ensures. For configuration this is the 44-parameter constructor, one
        // parameter per property.
        ConstructorInfo[] constructors = type.GetConstructors();
        // The message list is line messages followed by value messages in property order; the
        // built object is unboxed back to config.
        return new bw<config, FSharpList<string>>(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<config>(constructors[0].Invoke(args)), Operators.op_Append<string>(lineErrors, SeqModule.ToList<string>(SeqModule.Choose<Tuple<object, FSharpOption<string>>, string>(FuncConvert.FromFunc<Tuple<object, FSharpOption<string>>, FSharpOption<string>>(getError), values))));
    }

    /// <summary>
    /// Structural hash over all 44 fields, used by GetHashCode. It folds the fields from the last
    /// declared to the first: each step adds the field's hash and a shifted copy of the running
    /// hash, (hash &lt;&lt; 6) + (hash &gt;&gt; 2), to a fixed constant, so both the field values
    /// and their order affect the result. Doubles are hashed through the given comparer.
    /// </summary>
    internal static int hashWithComparer(System.Collections.IEqualityComparer comp, configuration @this, Microsoft.FSharp.Core.Unit unitVar)
    {
        // Worked first step: hash starts at 0, so both shifts give 0 and hash becomes the constant
        // plus the hash of _elsAvgWidthMinThreshold; every later step feeds this running value
        // back in.
        int hash = 0;
        // Arithmetic is unchecked, so sums past the int range wrap around rather than throw, and
        // >> on a negative int keeps the sign bit.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._elsAvgWidthMinThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._elsAvgAmpMinThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._elsVoltageMaxThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._elsAvgShiftMinThreshold) + ((hash << 6) + (hash >> 2)));
        // The one int field needs no hashing call; its value is added directly, so a value of 3
        // adds 3 at this step.
        hash = -1640531527 + (@this._elsUnmarkedReadingsMinThreshold + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._bimodalFitErrorHighThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._intensityFluctuationTooHighThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateTooHighConfigNGThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateTooHighConfigDPNWPRThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._dlsOnlyOnOffThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateLowThresholdWPR) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateLowThresholdMOB) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateLowThresholdNG) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateLowThresholdDPN) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateTooLowThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateHighThresholdWPR) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateHighThresholdMOB) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateHighThresholdNG) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateHighThresholdDPN) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._cannotCalculateParticleConcNGThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._cannotCalculateParticleConcWPRThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._cannotCalculateParticleConcDPNThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._cannotCalculateMwsNGThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._cannotCalculateMwsWPRThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._cannotCalculateMwsDPNThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorLowPALSLowLaserUpper) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorLowPALSLowLaserLower) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorTooLowPALSLowLaserThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorLowPALSUpper) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorLowPALSLower) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorTooLowPALSThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._cumulantsFitErrorHighThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._intensityTooHighThresholdNG) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._intensityTooHighThresholdDPN) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._polydispersityHighThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorLowUpper) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorLowLower) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorLowLaserPower) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._countRateTooHighConfigMobiusThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._acfAmplitudeTooLowThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._acfAmplitudeTooHighThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._acfBaselineHighThreshold) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorTooLowLaserPower) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._forwardMonitorTooLowLaserMonitor) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Structural equality against any object, used by Equals(object, IEqualityComparer). Anything
    /// that is not a configuration, null included, gives false. The first eight fields are compared
    /// with == in declaration order, and &amp;&amp; stops at the first difference, so id is only
    /// called when all eight match.
    /// </summary>
    internal static bool equalsWithComparer(configuration @this, object obj, Microsoft.FSharp.Core.Unit unitVar)
    {
        return obj is configuration other &&
               @this._forwardMonitorTooLowLaserMonitor == other._forwardMonitorTooLowLaserMonitor &&
               @this._forwardMonitorTooLowLaserPower == other._forwardMonitorTooLowLaserPower &&
               @this._acfBaselineHighThreshold == other._acfBaselineHighThreshold &&
               @this._acfAmplitudeTooHighThreshold == other._acfAmplitudeTooHighThreshold &&
               @this._acfAmplitudeTooLowThreshold == other._acfAmplitudeTooLowThreshold &&
               @this._countRateTooHighConfigMobiusThreshold == other._countRateTooHighConfigMobiusThreshold &&
               @this._forwardMonitorLowLaserPower == other._forwardMonitorLowLaserPower &&
               @this._forwardMonitorLowLower == other._forwardMonitorLowLower &&
               id(@this, other, null);
    }

    /// <summary>
    /// Read from Startup.Configuration.DefaultThresholds on each access; loadConfig uses it both as
    /// the template for reading and as the fallback.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static configuration defaultConfiguration => Startup.Configuration.DefaultThresholds;

    /// <summary>
    /// Loads a configuration from a text file. The only Error case is an empty path; every other
    /// failure, such as a missing file, no read access or an unsupported property type, is caught
    /// and gives Ok with the defaults. Messages from readConfig are not handed back, so a file full
    /// of bad lines still yields Ok.
    /// </summary>
    public static FSharpResult<configuration, string> loadConfig(string path)
    {
        // string.Equals(path, "") is false for null, so a null path goes on to File.ReadAllLines,
        // which throws, and ends in the catch as Ok with the defaults.
        if (string.Equals(path, ""))
        {
            return NewError("Path is empty");
        }

        FSharpResult<configuration, string> result;
        try
        {
            // Each element is one line without its line break, so every line, blank ones included,
            // goes through parseLine.
            string[] lines = File.ReadAllLines(path);
            bw<configuration, FSharpList<string>> read = readConfig<configuration>(defaultConfiguration, lines);
            // Only the built config is kept from the read.
            result = NewOk(read.config);
        }
        catch (Exception)
        {
            // Any exception ends here and is not rethrown, so the caller gets the same Ok result
            // as a file that set nothing.
            result = NewOk(defaultConfiguration);
        }

        return result;
    }

    /// <summary>
    /// A type for User configurable variables used in Data Quality module
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class configuration : IEquatable<configuration>, IStructuralEquatable, IComparable<configuration>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing store for the record; each field is set once in the constructor and read through
        /// the matching public property, which the debugger shows in its place.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorTooLowLaserMonitor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorTooLowLaserPower;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _acfBaselineHighThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _acfAmplitudeTooHighThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _acfAmplitudeTooLowThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateTooHighConfigMobiusThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorLowLaserPower;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorLowLower;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorLowUpper;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _polydispersityHighThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _intensityTooHighThresholdDPN;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _intensityTooHighThresholdNG;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _cumulantsFitErrorHighThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorTooLowPALSThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorLowPALSLower;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorLowPALSUpper;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorTooLowPALSLowLaserThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorLowPALSLowLaserLower;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _forwardMonitorLowPALSLowLaserUpper;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _cannotCalculateMwsDPNThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _cannotCalculateMwsWPRThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _cannotCalculateMwsNGThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _cannotCalculateParticleConcDPNThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _cannotCalculateParticleConcWPRThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _cannotCalculateParticleConcNGThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateHighThresholdDPN;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateHighThresholdNG;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateHighThresholdMOB;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateHighThresholdWPR;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateTooLowThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateLowThresholdDPN;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateLowThresholdNG;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateLowThresholdMOB;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateLowThresholdWPR;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _dlsOnlyOnOffThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateTooHighConfigDPNWPRThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _countRateTooHighConfigNGThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _intensityFluctuationTooHighThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _bimodalFitErrorHighThreshold;

        /// <summary>
        /// The only int field; readConfig has a separate int branch for it, and the hash adds it
        /// without a hashing call.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _elsUnmarkedReadingsMinThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _elsAvgShiftMinThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _elsVoltageMaxThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _elsAvgAmpMinThreshold;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _elsAvgWidthMinThreshold;

        /// <summary>
        /// These read-only properties are what readConfig finds by reflection and reads from
        /// defaults through their getters. The number in CompilationMapping is the field's
        /// position, 0 to 43, matching the constructor's parameter order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double forwardMonitorTooLowLaserMonitor => _forwardMonitorTooLowLaserMonitor;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double forwardMonitorTooLowLaserPower => _forwardMonitorTooLowLaserPower;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double acfBaselineHighThreshold => _acfBaselineHighThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double acfAmplitudeTooHighThreshold => _acfAmplitudeTooHighThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double acfAmplitudeTooLowThreshold => _acfAmplitudeTooLowThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public double countRateTooHighConfigMobiusThreshold => _countRateTooHighConfigMobiusThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public double forwardMonitorLowLaserPower => _forwardMonitorLowLaserPower;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public double forwardMonitorLowLower => _forwardMonitorLowLower;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public double forwardMonitorLowUpper => _forwardMonitorLowUpper;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public double polydispersityHighThreshold => _polydispersityHighThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public double intensityTooHighThresholdDPN => _intensityTooHighThresholdDPN;

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public double intensityTooHighThresholdNG => _intensityTooHighThresholdNG;

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public double cumulantsFitErrorHighThreshold => _cumulantsFitErrorHighThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public double forwardMonitorTooLowPALSThreshold => _forwardMonitorTooLowPALSThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public double forwardMonitorLowPALSLower => _forwardMonitorLowPALSLower;

        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public double forwardMonitorLowPALSUpper => _forwardMonitorLowPALSUpper;

        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public double forwardMonitorTooLowPALSLowLaserThreshold => _forwardMonitorTooLowPALSLowLaserThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public double forwardMonitorLowPALSLowLaserLower => _forwardMonitorLowPALSLowLaserLower;

        [CompilationMapping(SourceConstructFlags.Field, 18)]
        public double forwardMonitorLowPALSLowLaserUpper => _forwardMonitorLowPALSLowLaserUpper;

        [CompilationMapping(SourceConstructFlags.Field, 19)]
        public double cannotCalculateMwsDPNThreshold => _cannotCalculateMwsDPNThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 20)]
        public double cannotCalculateMwsWPRThreshold => _cannotCalculateMwsWPRThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 21)]
        public double cannotCalculateMwsNGThreshold => _cannotCalculateMwsNGThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 22)]
        public double cannotCalculateParticleConcDPNThreshold => _cannotCalculateParticleConcDPNThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 23)]
        public double cannotCalculateParticleConcWPRThreshold => _cannotCalculateParticleConcWPRThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 24)]
        public double cannotCalculateParticleConcNGThreshold => _cannotCalculateParticleConcNGThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 25)]
        public double countRateHighThresholdDPN => _countRateHighThresholdDPN;

        [CompilationMapping(SourceConstructFlags.Field, 26)]
        public double countRateHighThresholdNG => _countRateHighThresholdNG;

        [CompilationMapping(SourceConstructFlags.Field, 27)]
        public double countRateHighThresholdMOB => _countRateHighThresholdMOB;

        [CompilationMapping(SourceConstructFlags.Field, 28)]
        public double countRateHighThresholdWPR => _countRateHighThresholdWPR;

        [CompilationMapping(SourceConstructFlags.Field, 29)]
        public double countRateTooLowThreshold => _countRateTooLowThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 30)]
        public double countRateLowThresholdDPN => _countRateLowThresholdDPN;

        [CompilationMapping(SourceConstructFlags.Field, 31)]
        public double countRateLowThresholdNG => _countRateLowThresholdNG;

        [CompilationMapping(SourceConstructFlags.Field, 32)]
        public double countRateLowThresholdMOB => _countRateLowThresholdMOB;

        [CompilationMapping(SourceConstructFlags.Field, 33)]
        public double countRateLowThresholdWPR => _countRateLowThresholdWPR;

        [CompilationMapping(SourceConstructFlags.Field, 34)]
        public double dlsOnlyOnOffThreshold => _dlsOnlyOnOffThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 35)]
        public double countRateTooHighConfigDPNWPRThreshold => _countRateTooHighConfigDPNWPRThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 36)]
        public double countRateTooHighConfigNGThreshold => _countRateTooHighConfigNGThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 37)]
        public double intensityFluctuationTooHighThreshold => _intensityFluctuationTooHighThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 38)]
        public double bimodalFitErrorHighThreshold => _bimodalFitErrorHighThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 39)]
        public int elsUnmarkedReadingsMinThreshold => _elsUnmarkedReadingsMinThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 40)]
        public double elsAvgShiftMinThreshold => _elsAvgShiftMinThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 41)]
        public double elsVoltageMaxThreshold => _elsVoltageMaxThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 42)]
        public double elsAvgAmpMinThreshold => _elsAvgAmpMinThreshold;

        [CompilationMapping(SourceConstructFlags.Field, 43)]
        public double elsAvgWidthMinThreshold => _elsAvgWidthMinThreshold;

        /// <summary>
        /// Takes every field in declaration order and copies it as given, with no range check, so
        /// any double including NaN or infinity is stored. readConfig calls this through reflection
        /// with arguments in property order.
        /// </summary>
        public configuration(double forwardMonitorTooLowLaserMonitor, double forwardMonitorTooLowLaserPower,
            double acfBaselineHighThreshold, double acfAmplitudeTooHighThreshold, double acfAmplitudeTooLowThreshold,
            double countRateTooHighConfigMobiusThreshold, double forwardMonitorLowLaserPower,
            double forwardMonitorLowLower, double forwardMonitorLowUpper, double polydispersityHighThreshold,
            double intensityTooHighThresholdDPN, double intensityTooHighThresholdNG,
            double cumulantsFitErrorHighThreshold, double forwardMonitorTooLowPALSThreshold,
            double forwardMonitorLowPALSLower, double forwardMonitorLowPALSUpper,
            double forwardMonitorTooLowPALSLowLaserThreshold, double forwardMonitorLowPALSLowLaserLower,
            double forwardMonitorLowPALSLowLaserUpper, double cannotCalculateMwsDPNThreshold,
            double cannotCalculateMwsWPRThreshold, double cannotCalculateMwsNGThreshold,
            double cannotCalculateParticleConcDPNThreshold, double cannotCalculateParticleConcWPRThreshold,
            double cannotCalculateParticleConcNGThreshold, double countRateHighThresholdDPN,
            double countRateHighThresholdNG, double countRateHighThresholdMOB, double countRateHighThresholdWPR,
            double countRateTooLowThreshold, double countRateLowThresholdDPN, double countRateLowThresholdNG,
            double countRateLowThresholdMOB, double countRateLowThresholdWPR, double dlsOnlyOnOffThreshold,
            double countRateTooHighConfigDPNWPRThreshold, double countRateTooHighConfigNGThreshold,
            double intensityFluctuationTooHighThreshold, double bimodalFitErrorHighThreshold,
            int elsUnmarkedReadingsMinThreshold, double elsAvgShiftMinThreshold, double elsVoltageMaxThreshold,
            double elsAvgAmpMinThreshold, double elsAvgWidthMinThreshold)
        {
            this._forwardMonitorTooLowLaserMonitor = forwardMonitorTooLowLaserMonitor;
            this._forwardMonitorTooLowLaserPower = forwardMonitorTooLowLaserPower;
            this._acfBaselineHighThreshold = acfBaselineHighThreshold;
            this._acfAmplitudeTooHighThreshold = acfAmplitudeTooHighThreshold;
            this._acfAmplitudeTooLowThreshold = acfAmplitudeTooLowThreshold;
            this._countRateTooHighConfigMobiusThreshold = countRateTooHighConfigMobiusThreshold;
            this._forwardMonitorLowLaserPower = forwardMonitorLowLaserPower;
            this._forwardMonitorLowLower = forwardMonitorLowLower;
            this._forwardMonitorLowUpper = forwardMonitorLowUpper;
            this._polydispersityHighThreshold = polydispersityHighThreshold;
            this._intensityTooHighThresholdDPN = intensityTooHighThresholdDPN;
            this._intensityTooHighThresholdNG = intensityTooHighThresholdNG;
            this._cumulantsFitErrorHighThreshold = cumulantsFitErrorHighThreshold;
            this._forwardMonitorTooLowPALSThreshold = forwardMonitorTooLowPALSThreshold;
            this._forwardMonitorLowPALSLower = forwardMonitorLowPALSLower;
            this._forwardMonitorLowPALSUpper = forwardMonitorLowPALSUpper;
            this._forwardMonitorTooLowPALSLowLaserThreshold = forwardMonitorTooLowPALSLowLaserThreshold;
            this._forwardMonitorLowPALSLowLaserLower = forwardMonitorLowPALSLowLaserLower;
            this._forwardMonitorLowPALSLowLaserUpper = forwardMonitorLowPALSLowLaserUpper;
            this._cannotCalculateMwsDPNThreshold = cannotCalculateMwsDPNThreshold;
            this._cannotCalculateMwsWPRThreshold = cannotCalculateMwsWPRThreshold;
            this._cannotCalculateMwsNGThreshold = cannotCalculateMwsNGThreshold;
            this._cannotCalculateParticleConcDPNThreshold = cannotCalculateParticleConcDPNThreshold;
            this._cannotCalculateParticleConcWPRThreshold = cannotCalculateParticleConcWPRThreshold;
            this._cannotCalculateParticleConcNGThreshold = cannotCalculateParticleConcNGThreshold;
            this._countRateHighThresholdDPN = countRateHighThresholdDPN;
            this._countRateHighThresholdNG = countRateHighThresholdNG;
            this._countRateHighThresholdMOB = countRateHighThresholdMOB;
            this._countRateHighThresholdWPR = countRateHighThresholdWPR;
            this._countRateTooLowThreshold = countRateTooLowThreshold;
            this._countRateLowThresholdDPN = countRateLowThresholdDPN;
            this._countRateLowThresholdNG = countRateLowThresholdNG;
            this._countRateLowThresholdMOB = countRateLowThresholdMOB;
            this._countRateLowThresholdWPR = countRateLowThresholdWPR;
            this._dlsOnlyOnOffThreshold = dlsOnlyOnOffThreshold;
            this._countRateTooHighConfigDPNWPRThreshold = countRateTooHighConfigDPNWPRThreshold;
            this._countRateTooHighConfigNGThreshold = countRateTooHighConfigNGThreshold;
            this._intensityFluctuationTooHighThreshold = intensityFluctuationTooHighThreshold;
            this._bimodalFitErrorHighThreshold = bimodalFitErrorHighThreshold;
            this._elsUnmarkedReadingsMinThreshold = elsUnmarkedReadingsMinThreshold;
            this._elsAvgShiftMinThreshold = elsAvgShiftMinThreshold;
            this._elsVoltageMaxThreshold = elsVoltageMaxThreshold;
            this._elsAvgAmpMinThreshold = elsAvgAmpMinThreshold;
            this._elsAvgWidthMinThreshold = elsAvgWidthMinThreshold;
        }

        /// <summary>
        /// Prints the record with F#'s %+A structured format, which lists each field name with its
        /// value.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<configuration, string>>(new PrintfFormat<FSharpFunc<configuration, string>, Microsoft.FSharp.Core.Unit, string, string, configuration>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders two configurations, starting with _forwardMonitorTooLowLaserMonitor. A null
        /// argument sorts before this one, giving 1. A negative result on the first field is
        /// returned at once; any other result is handed to hh together with both records.
        /// </summary>
        public int CompareTo(configuration? obj)
        {
            if (this is not null)
            {
                if (obj is null)
                {
                    return 1;
                }

                int result;
                // GenericComparer is only reached when the plain comparisons below all fail, which
                // happens when either side is NaN.
                IComparer comparer = LanguagePrimitives.GenericComparer;
                double left = _forwardMonitorTooLowLaserMonitor;
                double right = obj._forwardMonitorTooLowLaserMonitor;
                // For ordinary numbers one of <, > or == holds; with NaN all three are false and
                // the generic comparison decides, e.g. left 2.0 and right NaN reach the last
                // branch.
                int first = left < right ? -1 :
                    left > right ? 1 :
                    left == right ? 0 :
                    LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, left, right);
                result = first;
                return result < 0 ? result : hh(this, obj, result, null);
            }

            return obj is null ? 0 : -1;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is another type; null passes through and
        /// gives 1.
        /// </summary>
        public int CompareTo(object? obj)
        {
            return CompareTo((configuration?)obj);
        }

        /// <summary>
        /// Same ordering as CompareTo(configuration), but the caller's comparer is used for the NaN
        /// fallback and passed on to hy.
        /// </summary>
        public int CompareTo(object? obj, IComparer comp)
        {
            // Casting first means an obj of another type throws before any comparison; null casts
            // fine and is caught by the check below.
            configuration other = (configuration)obj;
            if (this is not null)
            {
                if ((configuration?)obj is null)
                {
                    return 1;
                }

                int result;
                double left = _forwardMonitorTooLowLaserMonitor;
                double right = other._forwardMonitorTooLowLaserMonitor;
                int first = left < right ? -1 :
                    left > right ? 1 :
                    left == right ? 0 :
                    LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
                result = first;
                return result < 0 ? result : hy(comp, this, other, result, null);
            }

            return (configuration?)obj is null ? 0 : -1;
        }

        /// <summary>
        /// Hash through the given comparer; GetHashCode() passes F#'s generic equality comparer, so
        /// both overloads give the same value for that comparer.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return this is not null ? hashWithComparer(comp, this, null) : 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Delegates to equalsWithComparer, which returns false for null or for an object of
        /// another type.
        /// </summary>
        public bool Equals(object? obj, IEqualityComparer comp)
        {
            return this is not null ? equalsWithComparer(this, obj, null) : obj is null;
        }

        /// <summary>
        /// Typed equality used by Equals(object). A null argument is never equal. The first three
        /// fields are checked here in declaration order and the first mismatch returns false; when
        /// all three match, iq gets the final say.
        /// </summary>
        public bool Equals(configuration obj)
        {
            if (this is not null)
            {
                if (obj is null)
                {
                    return false;
                }

                double left = _forwardMonitorTooLowLaserMonitor;
                double right = obj._forwardMonitorTooLowLaserMonitor;
                // x == x is false for NaN, so the IsNaN pair lets NaN match NaN: 1.0 against 1.0
                // passes, NaN against NaN passes, 1.0 against NaN returns false.
                if (!(left == right || (double.IsNaN(left) && double.IsNaN(right))))
                {
                    return false;
                }

                left = _forwardMonitorTooLowLaserPower;
                right = obj._forwardMonitorTooLowLaserPower;
                if (!(left == right || (double.IsNaN(left) && double.IsNaN(right))))
                {
                    return false;
                }

                left = _acfBaselineHighThreshold;
                right = obj._acfBaselineHighThreshold;
                if (!(left == right || (double.IsNaN(left) && double.IsNaN(right))))
                {
                    return false;
                }

                return iq(this, obj, null);
            }

            return obj is null;
        }

        /// <summary>
        /// The pattern test rejects null and other types before the typed Equals runs.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            return obj is configuration other && Equals(other);
        }
    }
}
