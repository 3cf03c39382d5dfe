/*
 * Lets untyped comparison of Change values work by forwarding them to the strongly typed CompareTo
 * overload.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Messages
  {
    public partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
    {
      #region Equality & comparison operators

      public int CompareTo(object obj)
      {
        // An argument that is not a Change makes the cast throw InvalidCastException, while null
        // passes through the cast to the typed overload.
        return this.CompareTo((Change)obj);
      }

      #endregion
    }
  }
}
