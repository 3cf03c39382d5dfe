// Written new for the build: the CuvetteId module (F# `module CuvetteId` holding `type CuvetteId`)
// is used across 014 and the parts above it but its compiled form was not among the sources. C#
// cannot nest a type under its own name, so the union is the module's member `yz`, the name the
// callers of this part use. Cases and tags as in 009/011's CuvetteType and 006's CuvetteId.
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class CuvetteId
  {
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class yz : IEquatable<yz>, IStructuralEquatable, IComparable<yz>, IComparable, IStructuralComparable
    {
      internal readonly int _tag;

      internal static readonly yz _unique_NoCuvette = new yz(0);
      internal static readonly yz _unique_PEEKZetaCell = new yz(1);
      internal static readonly yz _unique_MelsaliaQuartz = new yz(2);
      internal static readonly yz _unique_MelsaliaDisposable = new yz(3);
      internal static readonly yz _unique_MelsaliaDisposableZetaCell = new yz(4);
      internal static readonly yz _unique_DipCell = new yz(5);
      internal static readonly yz _unique_GenericDlsEls = new yz(6);
      internal static readonly yz _unique_GenericDlsOnly = new yz(7);

      internal yz(int _tag)
      {
        this._tag = _tag;
      }

      public static yz NoCuvette { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_NoCuvette; }
      public bool IsNoCuvette => Tag == 0;
      public static yz PEEKZetaCell { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_PEEKZetaCell; }
      public bool IsPEEKZetaCell => Tag == 1;
      public static yz MelsaliaQuartz { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_MelsaliaQuartz; }
      public bool IsMelsaliaQuartz => Tag == 2;
      public static yz MelsaliaDisposable { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_MelsaliaDisposable; }
      public bool IsMelsaliaDisposable => Tag == 3;
      public static yz MelsaliaDisposableZetaCell { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get => _unique_MelsaliaDisposableZetaCell; }
      public bool IsMelsaliaDisposableZetaCell => Tag == 4;
      public static yz DipCell { [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get => _unique_DipCell; }
      public bool IsDipCell => Tag == 5;
      public static yz GenericDlsEls { [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get => _unique_GenericDlsEls; }
      public bool IsGenericDlsEls => Tag == 6;
      public static yz GenericDlsOnly { [CompilationMapping(SourceConstructFlags.UnionCase, 7)] get => _unique_GenericDlsOnly; }
      public bool IsGenericDlsOnly => Tag == 7;

      public int Tag => _tag;

      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<yz, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<yz, string>, Unit, string, string, yz>("%+A")).Invoke(this);
      }

      public int CompareTo(yz obj)
      {
        if (obj == null)
          return 1;
        return _tag == obj._tag ? 0 : _tag < obj._tag ? -1 : 1;
      }

      public int CompareTo(object obj) => CompareTo((yz)obj);

      public int CompareTo(object obj, IComparer comp) => CompareTo((yz)obj);

      public int GetHashCode(IEqualityComparer comp) => _tag;

      public override int GetHashCode() => _tag;

      public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as yz);

      public bool Equals(yz obj) => obj != null && _tag == obj._tag;

      public override bool Equals(object obj) => Equals(obj as yz);
    }

    /// <summary>
    /// The cuvette reported by a daemon's "Cell ID" slice element. No source gives the numbering;
    /// the id is taken as the case's tag (as in 009/011's CuvetteType), any other id is NoCuvette.
    /// </summary>
    public static yz cellIdToCuvetteId(int cellId)
    {
      switch (cellId)
      {
        case 1: return yz.PEEKZetaCell;
        case 2: return yz.MelsaliaQuartz;
        case 3: return yz.MelsaliaDisposable;
        case 4: return yz.MelsaliaDisposableZetaCell;
        case 5: return yz.DipCell;
        case 6: return yz.GenericDlsEls;
        case 7: return yz.GenericDlsOnly;
        default: return yz.NoCuvette;
      }
    }
  }
}
