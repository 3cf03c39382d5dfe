// Written for the build: the ordering of LeakCheckResult after id and name, which no piece holds.
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common;

public static partial class LeakCheck
{
  /// <summary>Orders by date, then start pressure, then end pressure.</summary>
  internal static int CompareRest(LeakCheckResult @this, LeakCheckResult obj, Unit unitVar)
    => CompareRestWith(GenericComparer, @this, obj, unitVar);

  internal static int CompareRestWith(IComparer comp, LeakCheckResult @this, LeakCheckResult obj, Unit unitVar)
    => RecordRest.Compare(comp, 0, Tuple.Create(@this._date, @this._startPressure, @this._endPressure), Tuple.Create(obj._date, obj._startPressure, obj._endPressure));
}
