using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.Streaming;

/// <summary>
/// The rest of TaskSlice ordering, which TaskSlice.CompareTo hands on to once systemId is not
/// smaller (written from its callers): a larger systemId decides, else userId, taskType, status
/// and blob in turn.
/// </summary>
public static partial class Slices {
  internal static int eax(TaskSlice @this, TaskSlice obj, int systemIdOrder, Unit unitVar) =>
    eay(LanguagePrimitives.GenericComparer, @this, obj, systemIdOrder, unitVar);

  internal static int eay(IComparer comp, TaskSlice @this, TaskSlice obj, int systemIdOrder, Unit unitVar) {
    if (systemIdOrder > 0) return systemIdOrder;
    int c = (@this._userId > obj._userId ? 1 : 0) - (@this._userId < obj._userId ? 1 : 0);
    if (c != 0) return c;
    c = ((uint)@this._taskType > (uint)obj._taskType ? 1 : 0) - ((uint)@this._taskType < (uint)obj._taskType ? 1 : 0);
    if (c != 0) return c;
    c = ((uint)@this._status > (uint)obj._status ? 1 : 0) - ((uint)@this._status < (uint)obj._status ? 1 : 0);
    if (c != 0) return c;
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._blob, obj._blob);
  }
}
