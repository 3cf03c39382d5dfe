/*
 * Drops None entries from a sequence of F# options and unwraps the remaining values, lazily
 * filtering first and then mapping.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.FsUtilities {
  public static class OptionUtils {
    public static IEnumerable<a> filterNones<a>(IEnumerable<FSharpOption<a>> src) {
      // The filter must run before the map, because GetValue throws on None.
      return SeqModule.Map(
        FSharpFunc<FSharpOption<a>, a>.FromConverter(option => OptionModule.GetValue(option)),
        SeqModule.Filter(FSharpFunc<FSharpOption<a>, bool>.FromConverter(option => option != null), src));
    }
  }
}
