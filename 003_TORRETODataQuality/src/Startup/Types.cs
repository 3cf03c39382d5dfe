/*
 * Holds the number of named Violation enum members, counted once on first use.
 */
using System;

namespace TORRETO.DataQuality.Startup;

static class Types
{
    /// <summary>
    /// Counts names, not distinct values, so aliased members each add one.
    /// </summary>
    internal static readonly int ViolationCount = Enum.GetNames(typeof(TORRETO.DataQuality.Types.Violation)).Length;
}
