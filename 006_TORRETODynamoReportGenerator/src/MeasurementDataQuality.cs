/*
 * Declares the MeasurementDataQuality record, which keeps a MeasurementDataSeverity value and a
 * string in internal fields and declares structural equality and ordering interfaces.
 */
using System;

using Microsoft.FSharp.Core;

#nullable enable


namespace TORRETO.Dynamo.ReportGenerator
{

public static partial class ReportTypes
{

[Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed partial class MeasurementDataQuality : IEquatable<ReportTypes.MeasurementDataQuality>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ReportTypes.MeasurementDataQuality>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal ReportTypes.MeasurementDataSeverity aby;
  /// <summary>
  /// Under #nullable enable this string is annotated as non-nullable.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal string abz;
}
}
}
