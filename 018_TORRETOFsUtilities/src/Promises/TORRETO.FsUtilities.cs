/*
 * Defines two single-case F# unions, one wrapping a TaskCompletionSource and one wrapping a Task,
 * each with structural equality, hashing and printing. It also defines a module that builds a
 * settings object from "name = value" text lines, and a module that parses numbers written with
 * underscores. The config reader splits lines into a name-to-text map, parses each public property
 * of the defaults' type from that map, and calls the type's first constructor. It returns the
 * built object together with every error it collected. The number helpers turn any parse exception
 * into None.
 */
namespace TORRETO.FsUtilities.Promises {
  using System;
  using System.Reflection;
  using System.Collections;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Reflection;
  using DiffPlex;
  using NLog;
  /// <summary>
  /// Single-case union holding the producer side of a task. The attribute lets F# reflection and
  /// printing treat it as a union, so the value can be pattern-matched from F# as NewPromise.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::System.Serializable]
  public sealed class Promise<result> : IEquatable<Promise<result>>, IStructuralEquatable {
    /// <summary>
    /// The only state of the union. It is readonly and set once by the constructor. No null check
    /// is made, so a null source is stored as given.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly TaskCompletionSource<result> item;

    /// <summary>
    /// Creates a new instance of <c>NewPromise</c>.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static Promise<result> NewPromise(TaskCompletionSource<result> item) {
      // Forwards to the internal constructor without validation. It is the public way to build the
      // union, since the constructor is internal.
      return new Promise<result>(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal Promise(TaskCompletionSource<result> item) {
      this.item = item;
    }

    /// <summary>
    /// Returns the field <c>Item</c> on instances of type <c>Promise</c> of name <c>NewPromise</c>
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskCompletionSource<result> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this.item;
      }
    }

    /// <summary>
    /// Returns a tag for instances of type <c>Promise``1</c>, corresponds to the <c>NewPromise</c> union case tag.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        // There is a single case, so every instance reports tag 0.
        return 0;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialNameAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() {
      // Debugger text comes from F# structured formatting (%A), so the display matches what F#
      // printing shows for the union and its item.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Promise<result>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Promise<result>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
      // Formats with F# "%+A" structured printing. The output therefore depends on how F# prints
      // the wrapped TaskCompletionSource, not on a custom format.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Promise<result>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Promise<result>, string>, Unit, string, string, Promise<result>>("%+A")).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp) {
      if ((object)(this) == null) {
        return 0;
      }
      else {
        int hashAccumulator = (int)(0);
        Promise<result> _unionValue = this;
        // The accumulator is still 0 here, so both shift terms are 0. The result is -1640531527
        // plus the item's hash under comp. If the item hashes to 5, the result is -1640531522. The
        // sum wraps on overflow rather than throwing, unless checked arithmetic is enabled.
        hashAccumulator = (int)(-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TaskCompletionSource<result>>(comp, _unionValue.item) + ((hashAccumulator << (int)(6)) + (hashAccumulator >> (int)(2)))));
        return (int)(hashAccumulator);
      }
    }

    sealed public override int GetHashCode() {
      // Uses the F# generic equality comparer so that hash codes agree with the Equals overloads
      // below, which also rely on F# generic equality.
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      if ((object)(this) == null) {
        return (object)(obj) == null;
      }
      else {
        // A null argument, or one of another type, gives false. Only two Promise values with equal
        // items under comp are equal.
        if ((object)(obj) != null && obj is Promise<result>) {
          Promise<result> _unionValue = this;
          Promise<result> objUnion = ((Promise<result>)(obj));
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TaskCompletionSource<result>>(comp, _unionValue.item, objUnion.item);
        }
        else {
          return (bool)(false);
        }
      }
    }

    public bool Equals(Promise<result> obj) {
      if ((object)(this) == null) {
        return (object)(obj) == null;
      }
      else {
        if ((object)(obj) != null) {
          Promise<result> _unionValue = this;
          Promise<result> objUnion = (obj);
          // Compares only the wrapped items with F# generic equality (ER semantics). Two unions
          // built from the same source are equal, and a null argument was already answered false
          // above.
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TaskCompletionSource<result>>(_unionValue.item, objUnion.item);
        }
        else {
          return (bool)(false);
        }
      }
    }

    sealed public override bool Equals(object obj) {
      // The "as" cast turns any other type into null, which the typed overload answers with false.
      return this.Equals(obj as Promise<result>);
    }
  }
} // end of namespace TORRETO.FsUtilities.Promises

namespace TORRETO.FsUtilities.Promises {
  using System;
  using System.Reflection;
  using System.Collections;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Reflection;
  using DiffPlex;
  using NLog;
  /// <summary>
  /// Same single-case union shape as Promise, but it holds the Task itself rather than its
  /// completion source. Equality and hashing follow the same rules, applied to the Task.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::System.Serializable]
  public sealed class Future<result> : IEquatable<Future<result>>, IStructuralEquatable {
    /// <summary>
    /// Readonly task set once in the constructor. Null is stored unchecked, just as in Promise.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly Task<result> item;

    /// <summary>
    /// Creates a new instance of <c>NewFuture</c>.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static Future<result> NewFuture(Task<result> item) {
      // Public factory. The internal constructor is the only other way in, and neither checks its
      // argument.
      return new Future<result>(item);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal Future(Task<result> item) {
      this.item = item;
    }

    /// <summary>
    /// Returns the field <c>Item</c> on instances of type <c>Future</c> of name <c>NewFuture</c>
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Task<result> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this.item;
      }
    }

    /// <summary>
    /// Returns a tag for instances of type <c>Future``1</c>, corresponds to the <c>NewFuture</c> union case tag.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Tag {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        // Single case, so the tag is always 0.
        return 0;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialNameAttribute]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Future<result>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Future<result>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Future<result>, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Future<result>, string>, Unit, string, string, Future<result>>("%+A")).Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp) {
      if ((object)(this) == null) {
        return 0;
      }
      else {
        int hashAccumulator = (int)(0);
        Future<result> _unionValue = this;
        // Same arithmetic as Promise: with the accumulator at 0, the hash is -1640531527 plus the
        // task's hash under comp.
        hashAccumulator = (int)(-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Task<result>>(comp, _unionValue.item) + ((hashAccumulator << (int)(6)) + (hashAccumulator >> (int)(2)))));
        return (int)(hashAccumulator);
      }
    }

    sealed public override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp) {
      if ((object)(this) == null) {
        return (object)(obj) == null;
      }
      else {
        if ((object)(obj) != null && obj is Future<result>) {
          Future<result> _unionValue = this;
          Future<result> objUnion = ((Future<result>)(obj));
          // Null or a non-Future argument already returned false. Otherwise equality is decided
          // only by the wrapped tasks under comp.
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Task<result>>(comp, _unionValue.item, objUnion.item);
        }
        else {
          return (bool)(false);
        }
      }
    }

    public bool Equals(Future<result> obj) {
      if ((object)(this) == null) {
        return (object)(obj) == null;
      }
      else {
        if ((object)(obj) != null) {
          Future<result> _unionValue = this;
          Future<result> objUnion = (obj);
          // Compares only the wrapped tasks with F# generic equality. The union adds no other
          // fields to compare.
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Task<result>>(_unionValue.item, objUnion.item);
        }
        else {
          return (bool)(false);
        }
      }
    }

    sealed public override bool Equals(object obj) {
      // Non-Future arguments become null through "as" and compare false.
      return this.Equals(obj as Future<result>);
    }
  }
} // end of namespace TORRETO.FsUtilities.Promises

namespace TORRETO.FsUtilities {
  using System;
  using System.Reflection;
  using System.Collections;
  using System.Collections.Generic;
  using System.Threading.Tasks;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Reflection;
  using DiffPlex;
  using NLog;
  /// <summary>
  /// Reads settings from lines of text into a settings object. Defaults fill any property that is
  /// absent or fails to parse, and problems are reported as strings rather than thrown. An
  /// unsupported property type is the exception: it throws.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class ReadConfiguration {
    /// <summary>
    /// Returns the property's value boxed, paired with an optional error. A present but unparsable
    /// value still yields the default, so the caller always has a value to pass to the constructor.
    /// </summary>
    internal static Tuple<object, FSharpOption<string>> ReadProperty<config>(config defaults, FSharpMap<string, string> values, PropertyInfo prop) {
      // Map lookup uses the exact property name. Because F# string comparison is ordinal, "Port"
      // and "port" are different keys.
      FSharpOption<string> foundValue = MapModule.TryFind<string, string>(prop.Name, values);
      if (object.ReferenceEquals(foundValue, null)) {
        // A missing key is not an error. The default is read through the property getter on the
        // defaults object.
        return new Tuple<object, FSharpOption<string>>(prop.GetMethod.Invoke(defaults, new object[0]), (FSharpOption<string>)null);
      }
      else {
        FSharpOption<string> v = foundValue;
        string value = v.Value;
        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(prop.PropertyType, typeof(int))) {
          {
            int parsedValue;
            // int.TryParse uses the current culture. An out-of-range text such as "99999999999"
            // fails here and falls back to the default.
            if (int.TryParse(value, out parsedValue)) {
              return new Tuple<object, FSharpOption<string>>((object)parsedValue, (FSharpOption<string>)null);
            }
            else {
              // For property Port and text "abc", the default is kept and the error is "Bad value
              // for Port: abc".
              return new Tuple<object, FSharpOption<string>>(prop.GetMethod.Invoke(defaults, new object[0]), FSharpOption<string>.Some(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, string>>("Bad value for %s%P(): %s%P()", new object[] { prop.Name, value }, (Type[])null))));
            }
          };
        }
        else {
          // Every type other than int is handled by ParseValue, which covers double, bool and
          // string.
          return ReadConfiguration.ParseValue<config>(defaults, prop, value, (Unit)null);
        }
      }
    }

    /// <summary>
    /// Tries double, bool and string in that order, with the same fallback-to-default rule as int.
    /// </summary>
    internal static Tuple<object, FSharpOption<string>> ParseValue<config>(config defaults, PropertyInfo prop, string value, Unit unitVar) {
      if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(prop.PropertyType, typeof(double))) {
        {
          double parsedValue;
          // double.TryParse uses the current culture. Whether "1.5" or "1,5" parses depends on the
          // machine's culture settings.
          if (double.TryParse(value, out parsedValue)) {
            return new Tuple<object, FSharpOption<string>>((object)parsedValue, (FSharpOption<string>)null);
          }
          else {
            return new Tuple<object, FSharpOption<string>>(prop.GetMethod.Invoke(defaults, new object[0]), FSharpOption<string>.Some(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, string>>("Bad value for %s%P(): %s%P()", new object[] { prop.Name, value }, (Type[])null))));
          }
        };
      }
      else if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(prop.PropertyType, typeof(bool))) {
        {
          bool parsedValue;
          // bool.TryParse accepts "true" and "false" in any letter case. Other texts such as "yes"
          // or "1" fail and keep the default.
          if (bool.TryParse(value, out parsedValue)) {
            return new Tuple<object, FSharpOption<string>>((object)parsedValue, (FSharpOption<string>)null);
          }
          else {
            return new Tuple<object, FSharpOption<string>>(prop.GetMethod.Invoke(defaults, new object[0]), FSharpOption<string>.Some(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<string, string>>("Bad value for %s%P(): %s%P()", new object[] { prop.Name, value }, (Type[])null))));
          }
        };
      }
      else if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(prop.PropertyType, typeof(string))) {
        // Strings are stored as given. The line parser has already trimmed them, so an empty value
        // after "=" becomes an empty string rather than the default.
        return new Tuple<object, FSharpOption<string>>((object)value, (FSharpOption<string>)null);
      }
      else {
        // Any other property type throws an exception, via F# failwithf, instead of returning an
        // error. For example, a DateTime property named Start throws "Property Start has unhandled
        // type DateTime", even when the key is absent from the lines.
        return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<Tuple<object, FSharpOption<string>>, Tuple<object, FSharpOption<string>>>(new global::Microsoft.FSharp.Core.PrintfFormat<Tuple<object, FSharpOption<string>>, Unit, string, Tuple<object, FSharpOption<string>>, Tuple<string, string>>("Property %s%P() has unhandled type %s%P()", new object[] { prop.Name, prop.PropertyType.Name }, (Type[])null));
      }
    }

    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
    public static w<config, FSharpList<string>> readConfig<config>(config defaults, string[] lines) {
      // Each line is parsed together with its zero-based index, which is used for error numbering.
      FSharpResult<Tuple<string, string>, string>[] parsedLines = ArrayModule.MapIndexed<string, FSharpResult<Tuple<string, string>, string>>(ReadConfiguration.ConfigLineParser.Instance, lines);
      // Only well-formed lines feed the map. On duplicate names, the later line's value replaces
      // the earlier one.
      FSharpMap<string, string> values = MapModule.OfSeq<string, string>(SeqModule.Choose<FSharpResult<Tuple<string, string>, string>, Tuple<string, string>>(ReadConfiguration.OkValueSelector.Instance, parsedLines));
      // Malformed-line messages are kept in input order.
      FSharpList<string> parseErrors = SeqModule.ToList<string>(SeqModule.Choose<FSharpResult<Tuple<string, string>, string>, string>(ReadConfiguration.ErrorValueSelector.Instance, parsedLines));
      Type configType;

      {
        config defaultsValue = defaults;
        // Uses the runtime type of defaults, not the static type parameter. A null reference-type
        // defaults throws here.
        configType = defaultsValue.GetType();
      };
      // Every public property found gets a value, so the count of properties decides the count of
      // constructor arguments.
      PropertyInfo[] props = configType.GetProperties();
      if (!((props != null))) {
        throw new System.ArgumentNullException("array");
      }
      Tuple<object, FSharpOption<string>>[] propValues;

      propValues = new Tuple<object, FSharpOption<string>>[props.Length];
      {
        int index = 0;
        while (index < propValues.Length) {
          // Properties are read in the order GetProperties returns them. That order becomes both
          // the argument order and the error order.
          propValues[index] = ReadConfiguration.ReadProperty<config>(defaults, values, props[index]);
          index = index + 1;
        }
      };
      Tuple<object, FSharpOption<string>>[] safePropValues = propValues;
      if (!((safePropValues != null))) {
        throw new System.ArgumentNullException("array");
      }
      object[] constructorArgs;
      object[] argValues;

      argValues = new object[safePropValues.Length];
      {
        int index = 0;
        while (index < argValues.Length) {
          // Only the parsed or default value is passed on. The error half of each pair stays in
          // safePropValues for the final error list.
          argValues[index] = safePropValues[index].Item1;
          index = index + 1;
        }
      };
      constructorArgs = argValues;
      ConstructorInfo[] configConstructors = configType.GetConstructors();
      // The first constructor from GetConstructors is invoked with one argument per property, in
      // property order. The config type must therefore have such a constructor first, or Invoke
      // throws. The result is unboxed back to config.
      return new w<config, FSharpList<string>>(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<config>(configConstructors[(int)(0)].Invoke((object[])(constructorArgs))), Operators.op_Append<string>(parseErrors, SeqModule.ToList<string>(SeqModule.Choose<Tuple<object, FSharpOption<string>>, string>(ReadConfiguration.ParseErrorSelector.Instance, safePropValues))));
    }

    [global::System.Serializable]
    internal sealed class ConfigLineParser : OptimizedClosures.FSharpFunc<int, string, FSharpResult<Tuple<string, string>, string>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConfigLineParser() {
      }
      public override FSharpResult<Tuple<string, string>, string> Invoke(int n, string l) {
        // The line is split on every "=". For "a=b=c" there are three parts, so it becomes an
        // error rather than a value containing "=".
        string[] parts = l.Split(new char[] { '=' });
        // Exactly two parts are required. Empty lines and lines without "=" produce errors.
        if (parts.Length == (int)(2)) {
          string varName = parts[(int)(0)].Trim();
          string varValue = parts[(int)(1)].Trim();
          // Both sides are trimmed, so "port = 80" gives ("port", "80").
          return FSharpResult<Tuple<string, string>, string>.NewOk(new Tuple<string, string>(varName, varValue));
        }
        else {
          // The number shown is 1-based. Index 2 with text "x" gives "Bad line at 3: x".
          return FSharpResult<Tuple<string, string>, string>.NewError(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, Tuple<int, string>>("Bad line at %d%P(): %s%P()", new object[] { n + 1, l }, (Type[])null)));
        }
      }
      internal static readonly ConfigLineParser Instance = new ConfigLineParser();
    }

    [global::System.Serializable]
    internal sealed class OkValueSelector : FSharpFunc<FSharpResult<Tuple<string, string>, string>, FSharpOption<Tuple<string, string>>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal OkValueSelector() {
      }
      public override FSharpOption<Tuple<string, string>> Invoke(FSharpResult<Tuple<string, string>, string> r) {
        if (r.IsOk) {
          return FSharpOption<Tuple<string, string>>.Some(r.ResultValue);
        }
        else {
          return (FSharpOption<Tuple<string, string>>)null;
        }
      }
      internal static readonly OkValueSelector Instance = new OkValueSelector();
    }

    [global::System.Serializable]
    internal sealed class ErrorValueSelector : FSharpFunc<FSharpResult<Tuple<string, string>, string>, FSharpOption<string>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ErrorValueSelector() {
      }
      public override FSharpOption<string> Invoke(FSharpResult<Tuple<string, string>, string> r) {
        if (r.IsError) {
          return FSharpOption<string>.Some(r.ErrorValue);
        }
        else {
          return (FSharpOption<string>)null;
        }
      }
      internal static readonly ErrorValueSelector Instance = new ErrorValueSelector();
    }

    [global::System.Serializable]
    internal sealed class ParseErrorSelector : FSharpFunc<Tuple<object, FSharpOption<string>>, FSharpOption<string>> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ParseErrorSelector() {
      }
      public override FSharpOption<string> Invoke(Tuple<object, FSharpOption<string>> tupledArg) {
        return tupledArg.Item2;
      }
      internal static readonly ParseErrorSelector Instance = new ParseErrorSelector();
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class ParseNumbers {
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 1 })]
    public static FSharpOption<number> parseNumber<number>(FSharpFunc<string, number> parser, string str) {
      // Any exception from the parser, whether format, overflow or null, makes the result None.
      try {
        return FSharpOption<number>.Some(parser.Invoke(str));
      }
      catch (global::System.Exception ex) {
        System.Exception matchValue = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException ? (System.Exception)(((global::System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException) : ex;
        return (FSharpOption<number>)null;
      }
    }

    internal static double ParseDouble(string value) {
      // Underscores are removed before parsing with the invariant culture. "1_000.5" gives 1000.5
      // and "-2e3" gives -2000. "1,000" throws, because thousands separators are not allowed, and
      // null also throws.
      return double.Parse((value != null ? value.Replace((string)"_", (string)"") : null), (System.Globalization.NumberStyles)(System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign), (IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
    }

    public static FSharpOption<double> parseWithUnits(string str) {
      // Wraps ParseDouble in parseNumber, so any failure becomes None. Mapping through the
      // identity leaves Some and None unchanged.
      return OptionModule.Map<double, double>(ParseNumbers.DoubleIdentity.Instance, ParseNumbers.parseNumber<double>(FSharpFunc<string, double>.FromConverter(ParseNumbers.ParseDouble), str));
    }

    internal static float ParseFloat(string value) {
      // Same rules as ParseDouble, but returns a 32-bit float. Out-of-range text throws, so
      // parseWithUnits32 returns None for it.
      return float.Parse((value != null ? value.Replace((string)"_", (string)"") : null), (System.Globalization.NumberStyles)(System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowLeadingSign), (IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
    }

    public static FSharpOption<float> parseWithUnits32(string str) {
      // The float version of parseWithUnits. It uses the same underscore removal and gives None on
      // any failure.
      return OptionModule.Map<float, float>(ParseNumbers.FloatIdentity.Instance, ParseNumbers.parseNumber<float>(FSharpFunc<string, float>.FromConverter(ParseNumbers.ParseFloat), str));
    }

    [global::System.Serializable]
    internal sealed class DoubleIdentity : FSharpFunc<double, double> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DoubleIdentity() {
      }
      public override double Invoke(double f) {
        return f;
      }
      internal static readonly DoubleIdentity Instance = new DoubleIdentity();
    }

    [global::System.Serializable]
    internal sealed class FloatIdentity : FSharpFunc<float, float> {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FloatIdentity() {
      }
      public override float Invoke(float f) {
        return f;
      }
      internal static readonly FloatIdentity Instance = new FloatIdentity();
    }
  }
} // end of namespace TORRETO.FsUtilities
