/*
 * Defines value equality for Sample in three forms: a comparer-aware structural overload, a
 * strongly typed overload and the Object override. Each form compares the fields one by one. The
 * Object override passes its work to the typed overload, so both give the same result for any
 * Sample. Strings are compared with the static string.Equals, which is ordinal and counts two
 * nulls as equal.
 */
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.Operators;
using System;
using System.Collections;
using System.Collections.Generic;
using FsToolkit.ErrorHandling;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public static partial class Samples
    {
      public sealed partial class Sample : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.Samples.Sample>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.Samples.Sample>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Structural equality reached through IStructuralEquatable. The comparer is passed only to
        /// cca, ccc, cce and cck, so it can change the result for those four fields alone.
        /// </summary>
        public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
        {
          // RuntimeHelpers.Equals tests reference identity, so a null argument returns false
          // without calling any user-defined equality operator.
          if (global::System.Runtime.CompilerServices.RuntimeHelpers.Equals(null, obj))
            return false;
          // The type pattern rejects objects that are not Sample. The && chain stops at the first
          // field that differs, checking them in the order written.
          return obj is global::TORRETO.FablePoc.WebGateway.Shared.Samples.Sample objTyped
            && string.Equals(cbs, objTyped.cbs)
            && string.Equals(cbt, objTyped.cbt)
            && cbu == objTyped.cbu
            && cbv == objTyped.cbv
            && cbw == objTyped.cbw
            && string.Equals(cbx, objTyped.cbx)
            && cby == objTyped.cby
            && cbz == objTyped.cbz
            && cca.Equals((object)objTyped.cca, comp)
            && ccb == objTyped.ccb
            && ccc.Equals((object)objTyped.ccc, comp)
            && ccd == objTyped.ccd
            && cce.Equals((object)objTyped.cce, comp)
            && ccf == objTyped.ccf
            && ccg == objTyped.ccg
            && cch == objTyped.cch
            && cci == objTyped.cci
            && ccj == objTyped.ccj
            && cck.Equals((object)objTyped.cck, comp);
        }

        public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.Samples.Sample obj)
        {
          // A null argument returns false. Otherwise each field is compared with its own Equals,
          // and ccf and ccj use ==.
          if (global::System.Runtime.CompilerServices.RuntimeHelpers.Equals(null, obj))
            return false;
          return string.Equals(cbs, obj.cbs)
            && string.Equals(cbt, obj.cbt)
            && cbu.Equals(obj.cbu)
            && cbv.Equals(obj.cbv)
            && cbw.Equals(obj.cbw)
            && string.Equals(cbx, obj.cbx)
            && cby.Equals(obj.cby)
            && cbz.Equals(obj.cbz)
            && cca.Equals(obj.cca)
            && ccb.Equals(obj.ccb)
            && ccc.Equals(obj.ccc)
            && ccd.Equals(obj.ccd)
            && cce.Equals(obj.cce)
            && ccf == obj.ccf
            && ccg.Equals(obj.ccg)
            && cch.Equals(obj.cch)
            && cci.Equals(obj.cci)
            && ccj == obj.ccj
            && cck.Equals(obj.cck);
        }

        public override bool Equals(global::System.Object obj)
        {
          // A null or non-Sample argument fails the type test and returns false.
          return obj is global::TORRETO.FablePoc.WebGateway.Shared.Samples.Sample objTyped && Equals(objTyped);
        }

      }
    }
  }
}
