/*
 * Represents which way a motor-driven door is getting ready to move, as an F# union with two
 * fieldless cases: PreparingToOpen with tag 0 and PreparingToClose with tag 1. Each case is a
 * cached static instance returned by its property. Equality, hashing and ordering read only the
 * tag, so any instance with the same tag behaves as that case. Ordering follows the tag, which
 * puts PreparingToOpen before PreparingToClose.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TORRETO.FablePoc.WebGateway;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class MotorDoorPreparingToMove : 
      IEquatable<MotorDoorPreparingToMove>,
      IStructuralEquatable,
      IComparable<MotorDoorPreparingToMove>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// Only 0 and 1 are created here, and the Is properties, Tag, hashing and comparison all read
      /// this value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Both singletons are created once when the type initializes, so reading either case
      /// property never allocates.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly 
      #nullable disable
      MotorDoorPreparingToMove _unique_PreparingToOpen = new MotorDoorPreparingToMove(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly MotorDoorPreparingToMove _unique_PreparingToClose = new MotorDoorPreparingToMove(1);

      [DebuggerNonUserCode]
      internal MotorDoorPreparingToMove(int _tag) => this._tag = _tag;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static 
      #nullable disable
      MotorDoorPreparingToMove PreparingToOpen
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => Shared.MotorDoorPreparingToMove._unique_PreparingToOpen;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPreparingToOpen => this.Tag == 0;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static 
      #nullable disable
      MotorDoorPreparingToMove PreparingToClose
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get => Shared.MotorDoorPreparingToMove._unique_PreparingToClose;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPreparingToClose => this.Tag == 1;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag => this._tag;

      /// <summary>
      /// The class's DebuggerDisplay attribute calls this, and it formats the value with F#'s
      /// structured %A printer.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MotorDoorPreparingToMove, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MotorDoorPreparingToMove, string>, Unit, string, string, MotorDoorPreparingToMove>("%+A")).Invoke(this);
      /// <summary>
      /// The result is the tag difference, so PreparingToOpen compared with PreparingToClose gives
      /// 0 - 1 = -1, and the reverse gives 1. A null argument returns 1, which places every case
      /// after null.
      /// </summary>
      public int CompareTo(MotorDoorPreparingToMove obj) => !((object) obj is null) ? this._tag - obj._tag : 1;
      /// <summary>
      /// The cast throws InvalidCastException for any other type, while null passes the cast and
      /// yields 1.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((MotorDoorPreparingToMove) obj);
      public int CompareTo(object obj, IComparer comp)
      {
        MotorDoorPreparingToMove motorDoorPreparingToMove = (MotorDoorPreparingToMove) obj;
        return !((object) motorDoorPreparingToMove is null) ? this._tag - motorDoorPreparingToMove._tag : 1;
      }
      /// <summary>
      /// The comparer is ignored and the hash is the tag itself, so the two cases hash to 0 and 1.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) => this._tag;
      public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      /// <summary>
      /// The type pattern fails for null or any other type, so those return false without reading
      /// the tag.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) => obj is MotorDoorPreparingToMove motorDoorPreparingToMove && this._tag == motorDoorPreparingToMove._tag;
      public bool Equals(MotorDoorPreparingToMove obj) => !((object) obj is null) && this._tag == obj._tag;
      public override bool Equals(object obj) => obj is MotorDoorPreparingToMove motorDoorPreparingToMove && this.Equals(motorDoorPreparingToMove);
    }
  }
}
