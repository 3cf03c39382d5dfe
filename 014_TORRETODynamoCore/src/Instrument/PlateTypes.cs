/*
 * Defines the value types that describe a microplate and its handling: the plate size, a well's
 * row and column, where the plate carrier is, and the state of the motorised door. Each case type
 * keeps one shared instance per case, chosen by an integer tag, and compares, hashes and orders by
 * that tag, so the order in which cases are declared is also their sort order. WellPosition adds a
 * case that carries data: AtPosition wraps a Position and is compared by row, then column.
 * Position can format itself as a well label, and the plate size decides which labelling scheme is
 * used.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
namespace TORRETO.DynamoCore.Instrument
{
  /// <summary>
  /// Static container whose nested types carry the CompilationMapping metadata that the F# core
  /// library reads when it formats, compares or reflects over them.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class PlateTypes
  {
    /// <summary>
    /// Plate size as a closed set of three cases; equality, hashing and ordering all depend only on
    /// the tag.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class WellCount : IEquatable<WellCount>, System.Collections.IStructuralEquatable, IComparable<WellCount>, IComparable, System.Collections.IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WellCount _unique_W96 = new WellCount(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WellCount _unique_W384 = new WellCount(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WellCount _unique_W1536 = new WellCount(2);

      /// <summary>
      /// Tells the .NET trimmer to keep this type's fields, properties and nested types, which the
      /// F# reflection-based printing used by __DebugDisplay reads.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (WellCount))]
      [DebuggerNonUserCode]
      internal WellCount(int _tag)
      {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WellCount W96
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          return PlateTypes.WellCount._unique_W96;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsW96
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 0;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static WellCount W384
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
        {
          return PlateTypes.WellCount._unique_W384;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsW384
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static WellCount W1536
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
        {
          return PlateTypes.WellCount._unique_W1536;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsW1536
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 2;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode] get
        {
          return this._tag;
        }
      }

      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTypes.WellCount, string>>(new PrintfFormat<FSharpFunc<PlateTypes.WellCount, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Orders by tag, so W96 &lt; W384 &lt; W1536; a null argument sorts before any instance.
      /// </summary>
      public int CompareTo(WellCount obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            if (tag == num)
              return 0;
            // The result is the difference of tags, not just -1 or 1: W96 against W1536 gives 0 -
            // 2 = -2, so callers should test only the sign.
            return tag - num;
          }
          return 1;
        }
        return obj != null ? -1 : 0;
      }

      /// <summary>
      /// Casts the argument directly, so a non-WellCount object throws InvalidCastException, while
      /// null casts to null and yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((WellCount) obj);
      }

      /// <summary>
      /// Same ordering as CompareTo(WellCount); the comparer argument is not consulted because the
      /// tag alone decides.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        WellCount wellCount = (WellCount) obj;
        if (this != null)
        {
          if ((WellCount) obj != null)
          {
            int tag = this._tag;
            int num = wellCount._tag;
            if (tag == num)
              return 0;
            return tag - num;
          }
          return 1;
        }
        return (WellCount) obj != null ? -1 : 0;
      }

      /// <summary>
      /// The hash is the tag itself (0, 1 or 2), which keeps it equal whenever Equals is true; the
      /// comparer is ignored.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        return this != null ? this._tag : 0;
      }

      /// <summary>
      /// Routes through the structural overload with the F# generic equality comparer, so both hash
      /// paths give the same value.
      /// </summary>
      public override sealed int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Two instances are equal exactly when their tags match; the comparer is not used.
      /// </summary>
      public bool Equals(WellCount obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            return tag == num;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Text form is the well count as digits, e.g. W384 gives "384". Any tag outside 1 and 2
      /// falls into the first branch and prints "96".
      /// </summary>
      public override string ToString()
      {
        switch (this.Tag)
        {
          case 0:
          default:
            return "96";
          case 1:
            return "384";
          case 2:
            return "1536";
        }
      }

      /// <summary>
      /// Tag comparison, the same rule as the comparer overload, so the typed and structural
      /// equality paths always agree.
      /// </summary>
      public bool Equals(WellCount obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            return tag == num;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Any argument that is not a WellCount, including null, gives false rather than throwing.
      /// </summary>
      public override sealed bool Equals(object obj)
      {
        WellCount wellCount = obj as WellCount;
        if (wellCount != null)
          return this.Equals(wellCount);
        return false;
      }

      /// <summary>
      /// Unlike CompareTo(object, IComparer), this uses a safe "as" cast, so a mismatched type is
      /// simply not equal.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        WellCount wellCount = this;
        WellCount obj1 = obj as WellCount;
        if (obj1 != null)
          return wellCount.Equals(obj1, comp);
        return false;
      }
    }

    /// <summary>
    /// A well's grid coordinates as a two-field record. ToInstrumentString treats both as
    /// zero-based, so row 0 and column 0 label as "A1".
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Position : IEquatable<Position>, System.Collections.IStructuralEquatable, IComparable<Position>, IComparable, System.Collections.IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _row;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _col;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int row
      {
        [DebuggerNonUserCode] get
        {
          return this._row;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public int col
      {
        [DebuggerNonUserCode] get
        {
          return this._col;
        }
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Position))]
      public Position(int row, int col)
      {
        this._row = row;
        this._col = col;
      }

      /// <summary>
      /// Uses F# structured formatting, which prints the record with its field names and values.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTypes.Position, string>>(new PrintfFormat<FSharpFunc<PlateTypes.Position, string>, Unit, string, string, PlateTypes.Position>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Row-major order: rows are compared first and columns only break ties, so (1, 9) sorts
      /// before (2, 0).
      /// </summary>
      public int CompareTo(Position obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int row1 = this._row;
            int row2 = obj._row;
            // Yields -1, 0 or 1 from two comparisons instead of subtracting, so no overflow occurs
            // even for extreme ints; e.g. rows 2 and 5 give 0 - 1 = -1.
            int num1 = (row1 > row2 ? 1 : 0) - (row1 < row2 ? 1 : 0);
            if (num1 != 0)
              return num1;
            int col1 = this._col;
            int col2 = obj._col;
            // Reached only when the rows match: (2, 5) against (2, 7) gives -1 here.
            int num2 = (col1 > col2 ? 1 : 0) - (col1 < col2 ? 1 : 0);
            return num2;
          }
          return 1;
        }
        return obj != null ? -1 : 0;
      }

      public int CompareTo(object obj)
      {
        return this.CompareTo((Position) obj);
      }

      /// <summary>
      /// The comparer is not consulted; ordering is always the plain row-then-column integer rule.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        Position position = (Position) obj;
        if (this != null)
        {
          if ((Position) obj != null)
          {
            int row1 = this._row;
            int row2 = position._row;
            int num1 = (row1 > row2 ? 1 : 0) - (row1 < row2 ? 1 : 0);
            if (num1 != 0)
              return num1;
            int col1 = this._col;
            int col2 = position._col;
            int num2 = (col1 > col2 ? 1 : 0) - (col1 < col2 ? 1 : 0);
            return num2;
          }
          return 1;
        }
        return (Position) obj != null ? -1 : 0;
      }

      /// <summary>
      /// Folds col and then row into one hash by shifting the running value left 6 and right 2 and
      /// adding the constant; the order matters, so (1, 2) and (2, 1) usually hash apart. The
      /// comparer is ignored.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          // The running value starts at 0, so after this step it is just the constant plus col;
          // the row step then mixes that value with shifts.
          num = -1640531527 + (this._col + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this._row + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }

      /// <summary>
      /// Goes through the structural overload, so both hash paths give the same value for equal
      /// positions.
      /// </summary>
      public override sealed int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal only when both row and column match; the comparer is not used.
      /// </summary>
      public bool Equals(Position obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (this._row == obj._row)
              return this._col == obj._col;
            return false;
          }
          return false;
        }
        else
          return obj == null;
      }

      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        Position position = this;
        Position obj1 = obj as Position;
        if (obj1 != null)
          return position.Equals(obj1, comp);
        return false;
      }

      /// <summary>
      /// Builds the well label the instrument uses for the given plate size; only W1536 changes the
      /// scheme, and 96 and 384 share the plain form.
      /// </summary>
      public string ToInstrumentString(WellCount wellCount)
      {
        switch (wellCount.Tag)
        {
          // For 1536 wells each letter-and-number block covers four by four wells: row 5, col 6
          // gives 'A'+5/4 = 'B', 6/4+1 = 2, 'a'+5%4 = 'b', 6%4+1 = 3, so the label is "B2b3".
          case 2:
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", (char) (65 + this._row / 4), this._col / 4 + 1, (char) (97 + this._row % 4), this._col % 4 + 1);
          // Row letter plus one-based column: row 1, col 11 gives "B12". The letter is computed
          // from the code point, so it goes past 'Z' once the row passes 25.
          default:
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}", (char) (65 + this._row), this._col + 1);
        }
      }

      /// <summary>
      /// Typed equality with the same row-and-column rule as the comparer overload.
      /// </summary>
      public bool Equals(Position obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (this._row == obj._row)
              return this._col == obj._col;
            return false;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Non-Position arguments, including null, are not equal.
      /// </summary>
      public override sealed bool Equals(object obj)
      {
        Position position = obj as Position;
        if (position != null)
          return this.Equals(position);
        return false;
      }
    }

    /// <summary>
    /// Where the plate carrier is: three fixed states (tags 0–2) or AtPosition (tag 3), which holds
    /// a Position. The class is not sealed so that AtPosition can derive from it.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class WellPosition : IEquatable<WellPosition>, System.Collections.IStructuralEquatable, IComparable<WellPosition>, IComparable, System.Collections.IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WellPosition _unique_LoadEject = new WellPosition(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WellPosition _unique_OutOfBound = new WellPosition(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WellPosition _unique_WellPositionError = new WellPosition(2);

      /// <summary>
      /// Keeps fields, properties and nested types, including AtPosition, for reflection-based F#
      /// printing after trimming.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (WellPosition))]
      [DebuggerNonUserCode]
      internal WellPosition(int _tag)
      {
        this._tag = _tag;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static WellPosition LoadEject
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          return PlateTypes.WellPosition._unique_LoadEject;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsLoadEject
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 0;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static WellPosition OutOfBound
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
        {
          return PlateTypes.WellPosition._unique_OutOfBound;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsOutOfBound
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static WellPosition WellPositionError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
        {
          return PlateTypes.WellPosition._unique_WellPositionError;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsWellPositionError
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 2;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static WellPosition NewAtPosition(Position item)
      {
        return (WellPosition) new WellPosition.AtPosition(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsAtPosition
      {
        [DebuggerNonUserCode] get
        {
          // The test is on Tag rather than on the runtime type, so it holds for any instance whose
          // tag is 3.
          return this.Tag == 3;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode] get
        {
          return this._tag;
        }
      }

      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTypes.WellPosition, string>>(new PrintfFormat<FSharpFunc<PlateTypes.WellPosition, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Structured F# formatting, which also prints the held Position for AtPosition.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTypes.WellPosition, string>>(new PrintfFormat<FSharpFunc<PlateTypes.WellPosition, string>, Unit, string, string, PlateTypes.WellPosition>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by tag first, so LoadEject &lt; OutOfBound &lt; WellPositionError &lt; any
      /// AtPosition. Two AtPosition values fall through to a row-then-column comparison of their
      /// positions.
      /// </summary>
      public int CompareTo(WellPosition obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            if (tag == num)
            {
              // When the tags are equal and are not 3, both values are the same data-free case and
              // there is nothing more to compare.
              if (this.Tag != 3)
                return 0;
              // Both casts rely on a tag of 3 only ever being set through the AtPosition
              // constructor.
              WellPosition.AtPosition atPosition = (WellPosition.AtPosition) this;
              WellPosition.AtPosition other = (WellPosition.AtPosition) obj;
              System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
              Position item = atPosition.item;
              Position obj1 = other.item;
              return item.CompareTo((object) obj1, genericComparer);
            }
            // Tag difference, e.g. LoadEject against AtPosition gives 0 - 3 = -3; only the sign is
            // meaningful.
            return tag - num;
          }
          return 1;
        }
        return obj != null ? -1 : 0;
      }

      public int CompareTo(object obj)
      {
        return this.CompareTo((WellPosition) obj);
      }

      /// <summary>
      /// Same logic as the typed CompareTo, but passes the given comparer on to Position, which
      /// does not use it.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        WellPosition wellPosition = (WellPosition) obj;
        if (this != null)
        {
          if ((WellPosition) obj != null)
          {
            int tag = this._tag;
            int num = wellPosition._tag;
            if (tag == num)
            {
              if (this.Tag != 3)
                return 0;
              WellPosition.AtPosition atPosition1 = (WellPosition.AtPosition) this;
              WellPosition.AtPosition atPosition2 = (WellPosition.AtPosition) wellPosition;
              Position item = atPosition1.item;
              Position obj1 = atPosition2.item;
              return item.CompareTo((object) obj1, comp);
            }
            return tag - num;
          }
          return 1;
        }
        return (WellPosition) obj != null ? -1 : 0;
      }

      /// <summary>
      /// Data-free cases hash to their tag. AtPosition hashes from its Position, so equal positions
      /// give equal hashes.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          if (this.Tag != 3)
            return this._tag;
          WellPosition.AtPosition atPosition = (WellPosition.AtPosition) this;
          // The case mix is (3 << 6) + (3 >> 2) = 192 + 0 = 192, so the hash is the constant plus
          // the position hash plus 192.
          return -1640531527 + atPosition.item.GetHashCode(comp) + ((3 << 6) + (3 >> 2));
        }
        return 0;
      }

      /// <summary>
      /// Uses the F# generic equality comparer, so both hash paths agree.
      /// </summary>
      public override sealed int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Different tags are never equal. Same data-free tag is always equal, and AtPosition
      /// compares the held positions by row and column.
      /// </summary>
      public bool Equals(WellPosition obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            if (tag == num)
            {
              if (this.Tag != 3)
                return true;
              WellPosition.AtPosition atPosition1 = (WellPosition.AtPosition) this;
              WellPosition.AtPosition atPosition2 = (WellPosition.AtPosition) obj;
              Position item1 = atPosition1.item;
              Position item2 = atPosition2.item;
              return item1.Equals(item2, comp);
            }
            return false;
          }
          return false;
        }
        else
          return obj == null;
      }

      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        WellPosition wellPosition = this;
        WellPosition obj1 = obj as WellPosition;
        if (obj1 != null)
          return wellPosition.Equals(obj1, comp);
        return false;
      }

      /// <summary>
      /// Typed equality with the same rule as the comparer overload, calling Position's typed
      /// Equals.
      /// </summary>
      public bool Equals(WellPosition obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            if (tag == num)
            {
              if (this.Tag != 3)
                return true;
              WellPosition.AtPosition atPosition1 = (WellPosition.AtPosition) this;
              WellPosition.AtPosition atPosition2 = (WellPosition.AtPosition) obj;
              return atPosition1.item.Equals(atPosition2.item);
            }
            return false;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Any argument that is not a WellPosition, including null, returns false.
      /// </summary>
      public override sealed bool Equals(object obj)
      {
        WellPosition wellPosition = obj as WellPosition;
        if (wellPosition != null)
          return this.Equals(wellPosition);
        return false;
      }

      /// <summary>
      /// Data-carrying case; its constructor is internal, so outside code creates it through
      /// NewAtPosition.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof (WellPosition.AtPositionDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class AtPosition : WellPosition
      {
        /// <summary>
        /// The wrapped coordinates; the field is readonly, so an instance keeps the same Position
        /// reference for life.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Position item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (PlateTypes.WellPosition))]
        [DebuggerNonUserCode]
        internal AtPosition(Position item)
          : base(3)
        {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public Position Item
        {
          [DebuggerNonUserCode] get
          {
            return this.item;
          }
        }
      }

      /// <summary>
      /// Debugger type proxy that shows just the wrapped Position as Item when an AtPosition is
      /// inspected.
      /// </summary>
      [SpecialName]
      internal class AtPositionDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal PlateTypes.WellPosition.AtPosition _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (PlateTypes.WellPosition))]
        [DebuggerNonUserCode]
        public AtPositionDebugView(PlateTypes.WellPosition.AtPosition obj)
        {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public PlateTypes.Position Item
        {
          [DebuggerNonUserCode] get
          {
            return this._obj.item;
          }
        }
      }
    }

    /// <summary>
    /// Motor door status as six data-free cases; equality, hashing and ordering work only on the
    /// tag.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class MotorDoorState : IEquatable<MotorDoorState>, System.Collections.IStructuralEquatable, IComparable<MotorDoorState>, IComparable, System.Collections.IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly MotorDoorState _unique_DoorClosed = new MotorDoorState(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly MotorDoorState _unique_DoorClosing = new MotorDoorState(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly MotorDoorState _unique_DoorOpen = new MotorDoorState(2);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly MotorDoorState _unique_DoorOpening = new MotorDoorState(3);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly MotorDoorState _unique_DoorBetween = new MotorDoorState(4);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly MotorDoorState _unique_DoorError = new MotorDoorState(5);
      
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (MotorDoorState))]
      internal MotorDoorState(int _tag)
      {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static MotorDoorState DoorClosed
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          return PlateTypes.MotorDoorState._unique_DoorClosed;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDoorClosed
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 0;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static MotorDoorState DoorClosing
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
        {
          return PlateTypes.MotorDoorState._unique_DoorClosing;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDoorClosing
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static MotorDoorState DoorOpen
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
        {
          return PlateTypes.MotorDoorState._unique_DoorOpen;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDoorOpen
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 2;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static MotorDoorState DoorOpening
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get
        {
          return PlateTypes.MotorDoorState._unique_DoorOpening;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDoorOpening
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 3;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static MotorDoorState DoorBetween
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get
        {
          return PlateTypes.MotorDoorState._unique_DoorBetween;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDoorBetween
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 4;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static MotorDoorState DoorError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get
        {
          return PlateTypes.MotorDoorState._unique_DoorError;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDoorError
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 5;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode] get
        {
          return this._tag;
        }
      }

      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        // Debugger text from F# structured printf formatting.
        return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTypes.MotorDoorState, string>>(new PrintfFormat<FSharpFunc<PlateTypes.MotorDoorState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // Unlike WellCount, the text here comes from F# structured formatting and is not
        // hand-written per case.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTypes.MotorDoorState, string>>(new PrintfFormat<FSharpFunc<PlateTypes.MotorDoorState, string>, Unit, string, string, PlateTypes.MotorDoorState>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Sorts in declaration order, Closed &lt; Closing &lt; Open &lt; Opening &lt; Between &lt;
      /// Error, which is not a physical sequence of door movement. DoorError against DoorClosed
      /// gives 5 - 0 = 5.
      /// </summary>
      public int CompareTo(MotorDoorState obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            if (tag == num)
              return 0;
            return tag - num;
          }
          return 1;
        }
        return obj != null ? -1 : 0;
      }

      /// <summary>
      /// Direct cast: an object of another type throws InvalidCastException, and null yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((MotorDoorState) obj);
      }

      /// <summary>
      /// The comparer argument is unused; only the tags decide.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        MotorDoorState motorDoorState = (MotorDoorState) obj;
        if (this != null)
        {
          if ((MotorDoorState) obj != null)
          {
            int tag = this._tag;
            int num = motorDoorState._tag;
            if (tag == num)
              return 0;
            return tag - num;
          }
          return 1;
        }
        return (MotorDoorState) obj != null ? -1 : 0;
      }

      /// <summary>
      /// The hash is the tag, 0 to 5; the comparer is ignored.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        return this != null ? this._tag : 0;
      }

      public override sealed int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal exactly when the tags match; the comparer is not consulted.
      /// </summary>
      public bool Equals(MotorDoorState obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            return tag == num;
          }
          return false;
        }
        else
          return obj == null;
      }

      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        MotorDoorState motorDoorState = this;
        MotorDoorState obj1 = obj as MotorDoorState;
        if (obj1 != null)
          return motorDoorState.Equals(obj1, comp);
        return false;
      }

      /// <summary>
      /// Typed equality by tag, the same rule as the comparer overload.
      /// </summary>
      public bool Equals(MotorDoorState obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int tag = this._tag;
            int num = obj._tag;
            return tag == num;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Any argument that is not a MotorDoorState, including null, gives false.
      /// </summary>
      public override sealed bool Equals(object obj)
      {
        MotorDoorState motorDoorState = obj as MotorDoorState;
        if (motorDoorState != null)
          return this.Equals(motorDoorState);
        return false;
      }
    }
  }
}
