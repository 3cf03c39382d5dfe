/*
 * Describes plate grids of 96, 384 or 1536 wells and turns well addresses into text labels.
 * WellCount names one of three layouts by a tag of 0, 1 or 2 and derives its well, row and column
 * counts from that tag. Position holds a zero-based row and column and switches on the same tag to
 * print row letters, column numbers and full well labels. For 96 and 384 wells a row is one
 * capital letter and a column a 1-based number; for 1536 wells each is split into a group and a
 * sub-index of four. The closure classes feed arguments one at a time into curried printf
 * formatters to build the multi-part labels.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.PrintfModule;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public sealed partial class WellCount : IEquatable<WellCount>, IStructuralEquatable, IComparable<WellCount>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The three cases are built once as shared instances with tags 0, 1 and 2. W96, W384
            /// and W1536 return these instances, and every switch on Tag in this file relies on
            /// this numbering.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellCount _unique_W96 = new WellCount(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellCount _unique_W384 = new WellCount(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WellCount _unique_W1536 = new WellCount(2);

            /// <summary>
            /// The tag is the only state, and equality, ordering and hashing read nothing else.
            /// Outside the assembly, values come only from the three static properties.
            /// </summary>
            [DebuggerNonUserCode]
            internal WellCount(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Returns the cached instance each time, so two W96 values obtained here are also the
            /// same reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static WellCount W96 => _unique_W96;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsW96 => Tag == 0;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static WellCount W384 => _unique_W384;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsW384 => Tag == 1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static WellCount W1536 => _unique_W1536;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsW1536 => Tag == 2;

            /// <summary>
            /// Tag 0 is W96, 1 is W384 and 2 is W1536. Count, Rows, Cols and the Position label
            /// methods all branch on it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag => _tag;

            /// <summary>
            /// Debugger display text, using the structured %A format with a precision of 8.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return PrintFormatToString(new PrintfFormat<FSharpFunc<WellCount, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Delegates to the comparer overload, which ignores the comparer and returns the tag,
            /// so W384 hashes to 1.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public override string ToString()
            {
                return PrintFormatToString(new PrintfFormat<FSharpFunc<WellCount, string>, Unit, string, string, WellCount>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag, so W96 &lt; W384 &lt; W1536, and a null argument sorts before any
            /// case. Tags lie in 0..2, so num - num2 stays within -2..2; comparing W1536 to W96
            /// gives 2.
            /// </summary>
            public int CompareTo(WellCount obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        if (num == num2)
                        {
                            return 0;
                        }

                        return num - num2;
                    }

                    return 1;
                }

                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object that is not a WellCount; null
            /// passes through and compares as smaller.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((WellCount)obj);
            }

            /// <summary>
            /// Uses the same tag ordering as the typed overload; comp is not consulted.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                WellCount obj2 = (WellCount)obj;
                if (this != null)
                {
                    if ((WellCount)obj != null)
                    {
                        int num = _tag;
                        int num2 = obj2._tag;
                        if (num == num2)
                        {
                            return 0;
                        }

                        return num - num2;
                    }

                    return 1;
                }

                if ((WellCount)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return _tag;
                }

                return 0;
            }

            /// <summary>
            /// Returns true only when obj is a WellCount with the same tag; comp is not consulted.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is WellCount && _tag == ((WellCount)obj)._tag)
                    {
                        return true;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Any tag other than 0 or 1 falls to the default and reports 1536. Count always equals
            /// Rows times Cols: 8×12=96, 16×24=384 and 32×48=1536.
            /// </summary>
            public int Count
            {
                get {
                  switch (Tag)
                        {
                            case 0: { return 96; }
                            case 1: { return 384; }
                            default: { return 1536; }
                        }
                }
            }

            /// <summary>
            /// The 32 rows of the 1536 layout are split by Position.RowString into 8 letters A..H,
            /// each with 4 lowercase sub-rows.
            /// </summary>
            public int Rows
            {
                get {
                    switch (Tag)
                        {
                            case 0: { return 8; }
                            case 1: { return 16; }
                            default: { return 32; }
                        }
                }
            }

            /// <summary>
            /// ColString splits the 48 columns of the 1536 layout into 12 groups of 4, so group
            /// numbers line up with the 12 columns of the 96 layout.
            /// </summary>
            public int Cols
            {
                get {
                    switch (Tag)
                        {
                            case 0: { return 12; }
                            case 1: { return 24; }
                            default: { return 48; }
                        }
                }
            }

            public bool Equals(WellCount obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        return num == num2;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Any object that is not a WellCount, including null, is unequal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is WellCount obj2)
                {
                    return Equals(obj2);
                }

                return false;
            }

        }



        /// <summary>
        /// Holds a zero-based row and column on a plate grid. Ordering takes row first and then
        /// column, while equality and hashing use both fields. No range check is made against a
        /// WellCount, so the label methods assume the caller keeps row below Rows and col below
        /// Cols.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Position : IEquatable<Position>, IStructuralEquatable, IComparable<Position>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing value for row; in this file only the constructor assigns it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int box;

            /// <summary>
            /// Backing value for col; in this file only the constructor assigns it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int boy;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int row => box;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int col => boy;

            public override string ToString()
            {
                return PrintFormatToString(new PrintfFormat<FSharpFunc<Position, string>, Unit, string, string, Position>("%+A")).Invoke(this);
            }

            public Position(int row, int col)
            {
                box = row;
                boy = col;
            }

            /// <summary>
            /// Compares rows and uses columns only to break a tie, so (1,9) sorts before (2,0).
            /// Each step yields -1, 0 or 1 from (a&gt;b)-(a&lt;b), which avoids the overflow that
            /// subtracting extreme ints could cause. A null argument sorts first.
            /// </summary>
            public int CompareTo(Position obj)
          {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        int num = box;
                        int num2 = obj.box;
                        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                        if (num3 < 0)
                        {
                            return num3;
                        }

                        if (num3 > 0)
                        {
                            return num3;
                        }

                        comparer = LanguagePrimitives.GenericComparer;
                        num = boy;
                        num2 = obj.boy;
                        return ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    }

                    return 1;
                }

                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object that is not a Position; null
            /// compares as smaller.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Position)obj);
            }

            /// <summary>
            /// Uses the same row-then-column ordering as the typed overload; comp is not consulted.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Position position = (Position)obj;
                if (this != null)
                {
                    if ((Position)obj != null)
                    {
                        int num = box;
                        int num2 = position.box;
                        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                        if (num3 < 0)
                        {
                            return num3;
                        }

                        if (num3 > 0)
                        {
                            return num3;
                        }

                        num = boy;
                        num2 = position.boy;
                        return ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                    }

                    return 1;
                }

                if ((Position)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Folds col first and then row into a running seed that starts at 0. Each step adds a
            /// fixed constant plus the field to seed&lt;&lt;6 plus seed&gt;&gt;2. Because the two
            /// fields enter at different stages, (1,2) and (2,1) generally hash differently. The
            /// comparer argument is not used.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    int num2 = boy;
                    int num3 = -1640531527 + num2;
                    int num4 = num;
                    int num5 = num3;
                    int num6 = num4 << 6;
                    int num7 = num4 >> 2;
                    int num8 = num6 + num7;
                    int num9 = num5 + num8;
                    num = num9;
                    num2 = box;
                    num3 = -1640531527 + num2;
                    num4 = num;
                    num5 = num3;
                    num6 = num4 << 6;
                    num7 = num4 >> 2;
                    num8 = num6 + num7;
                    num9 = num5 + num8;
                    return num9;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns true only for another Position with the same row and col; comp is not
            /// consulted.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is Position position)
                    {
                        if (box == position.box)
                        {
                            return boy == position.boy;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// For 96 and 384 wells the row becomes one capital letter: row 0 gives "A", row 7 "H"
            /// and row 15 "P". For 1536 wells the row is split by 4, so row 13 gives 'A'+3 = 'D'
            /// and 'a'+1 = 'b', producing "Db". A row beyond the letter range simply yields the
            /// following character codes.
            /// </summary>
            public string RowString(WellCount wellCount)
            {
                switch (wellCount.Tag)
                {
                    case 0:
                    case 1:
                        {
                            char arg = (char)(65 + box);
                            return PrintFormatToStringThen(new PrintfFormat<FSharpFunc<char, string>, Unit, string, string, char>("%c")).Invoke(arg);
                        }
                    default:
                        {
                            char arg = (char)(65 + box / 4);
                            char arg2 = (char)(97 + box % 4);
                            // The curried two-character formatter is wrapped so InvokeFast can
                            // apply the group letter first and then the sub-row letter.
                            return FSharpFunc<char, char>.InvokeFast<string>(new CharCharFormatClosure(PrintFormatToStringThen(new PrintfFormat<FSharpFunc<char, FSharpFunc<char, string>>, Unit, string, string, Tuple<char, char>>("%c%c"))), arg, arg2);
                        }
                }
            }

            /// <summary>
            /// Columns are printed 1-based, so col 0 gives "1" for 96 and 384 wells. For 1536
            /// wells, col 13 gives group 13/4+1 = 4 and sub-column 13%4+1 = 2, producing "4:2".
            /// </summary>
            public string ColString(WellCount wellCount)
            {
                switch (wellCount.Tag)
                {
                    case 0:
                    case 1:
                        {
                            // Formats the number with %d and then passes it through %s, which
                            // leaves the text unchanged.
                            string arg = PrintFormatToStringThen(new PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>("%d")).Invoke(boy + 1);
                            return PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("%s")).Invoke(arg);
                        }
                    default:
                        {
                            int arg = boy / 4 + 1;
                            int arg2 = boy % 4 + 1;
                            return FSharpFunc<int, int>.InvokeFast<string>(new IntIntFormatClosure(PrintFormatToStringThen(new PrintfFormat<FSharpFunc<int, FSharpFunc<int, string>>, Unit, string, string, Tuple<int, int>>("%d:%d"))), arg, arg2);
                        }
                }
            }

            /// <summary>
            /// Builds a single well label. For 96 or 384 wells it is the row letter plus the
            /// 1-based column, so (2,4) gives "C5". For 1536 wells the parts are interleaved as
            /// group letter, column group, sub-row letter and column sub-index, with no colon. So
            /// (13,13) gives "D4b2", whereas RowString and ColString would give "Db" and "4:2".
            /// </summary>
            public string ToString(WellCount wellCount)
            {
                switch (wellCount.Tag)
                {
                    case 0:
                    case 1:
                        {
                            char arg = (char)(65 + box);
                            string arg2 = PrintFormatToStringThen(new PrintfFormat<FSharpFunc<int, string>, Unit, string, string, int>("%d")).Invoke(boy + 1);
                            return FSharpFunc<char, string>.InvokeFast<string>(new CharStringFormatClosure(PrintFormatToStringThen(new PrintfFormat<FSharpFunc<char, FSharpFunc<string, string>>, Unit, string, string, Tuple<char, string>>("%c%s"))), arg, arg2);
                        }
                    default:
                        {
                            char arg = (char)(65 + box / 4);
                            char arg2 = (char)(97 + box % 4);
                            int arg3 = boy / 4 + 1;
                            int arg4 = boy % 4 + 1;
                            // Arguments are passed in the format's order (arg, arg3, arg2, arg4),
                            // not in the order they were computed.
                            return FSharpFunc<char, int>.InvokeFast<char, int, string>(new yg(PrintFormatToStringThen(new PrintfFormat<FSharpFunc<char, FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>>>, Unit, string, string, Tuple<char, int, char, int>>("%c%d%c%d"))), arg, arg3, arg2, arg4);
                        }
                }
            }

            /// <summary>
            /// Axis label for column index x, made by ColString with row fixed at 0; LabelX(13,
            /// W1536) gives "4:2".
            /// </summary>
            public static string LabelX(int x, WellCount wellCount)
            {
                return new Position(0, x).ColString(wellCount);
            }

            /// <summary>
            /// Axis label for row index y, made by RowString with col fixed at 0; LabelY(2, W96)
            /// gives "C".
            /// </summary>
            public static string LabelY(int y, WellCount wellCount)
            {
                return new Position(y, 0).RowString(wellCount);
            }

            /// <summary>
            /// A null argument gives false; otherwise both row and col must match.
            /// </summary>
            public bool Equals(Position obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (box == obj.box)
                        {
                            return boy == obj.boy;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Any object that is not a Position, including null, is unequal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is Position position)
                {
                    return Equals(position);
                }

                return false;
            }
        }

        /// <summary>
        /// Final stage of the two-character chain: forwards the second character to the partly
        /// applied formatter and returns its string.
        /// </summary>
        [Serializable]
        internal sealed class CharFormatClosure : FSharpFunc<char, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<char, string> clo2;

            [DebuggerNonUserCode]
            internal CharFormatClosure(FSharpFunc<char, string> clo2)
            {
                this.clo2 = clo2;
            }

            public override string Invoke(char arg20)
            {
                return clo2.Invoke(arg20);
            }
        }

        /// <summary>
        /// Splits a curried two-character formatter. Invoke applies the first character and returns
        /// a CharFormatClosure that waits for the second. RowString builds the 1536 row label this
        /// way.
        /// </summary>
        [Serializable]
        internal sealed class CharCharFormatClosure : FSharpFunc<char, FSharpFunc<char, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<char, FSharpFunc<char, string>> clo1;

            [DebuggerNonUserCode]
            internal CharCharFormatClosure(FSharpFunc<char, FSharpFunc<char, string>> clo1)
            {
                this.clo1 = clo1;
            }

            public override FSharpFunc<char, string> Invoke(char arg10)
            {
                // Applying the first character here fixes it before the second one arrives.
                FSharpFunc<char, string> arg11 = clo1.Invoke(arg10);
                return new CharFormatClosure(arg11);
            }
        }

        /// <summary>
        /// Final stage of the two-number chain: forwards the second int, the column sub-index in
        /// ColString, and returns the text.
        /// </summary>
        [Serializable]
        internal sealed class IntFormatClosure : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> clo2;

            [DebuggerNonUserCode]
            internal IntFormatClosure(FSharpFunc<int, string> clo2)
            {
                this.clo2 = clo2;
            }

            public override string Invoke(int arg20)
            {
                return clo2.Invoke(arg20);
            }
        }

        /// <summary>
        /// Invoke applies the first int, which is the column group in ColString, and returns an
        /// IntFormatClosure that waits for the sub-index.
        /// </summary>
        [Serializable]
        internal sealed class IntIntFormatClosure : FSharpFunc<int, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, string>> clo1;

            [DebuggerNonUserCode]
            internal IntIntFormatClosure(FSharpFunc<int, FSharpFunc<int, string>> clo1)
            {
                this.clo1 = clo1;
            }

            public override FSharpFunc<int, string> Invoke(int arg10)
            {
                FSharpFunc<int, string> arg11 = clo1.Invoke(arg10);
                return new IntFormatClosure(arg11);
            }
        }

        /// <summary>
        /// Final stage of the char-then-string chain: forwards the string and returns the finished
        /// label.
        /// </summary>
        [Serializable]
        internal sealed class StringFormatClosure : FSharpFunc<string, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> clo2;

            [DebuggerNonUserCode]
            internal StringFormatClosure(FSharpFunc<string, string> clo2)
            {
                this.clo2 = clo2;
            }

            public override string Invoke(string arg20)
            {
                return clo2.Invoke(arg20);
            }
        }

        /// <summary>
        /// Used by ToString for 96 and 384 wells. Invoke applies the row letter and returns a
        /// StringFormatClosure that waits for the column text.
        /// </summary>
        [Serializable]
        internal sealed class CharStringFormatClosure : FSharpFunc<char, FSharpFunc<string, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<char, FSharpFunc<string, string>> clo1;

            [DebuggerNonUserCode]
            internal CharStringFormatClosure(FSharpFunc<char, FSharpFunc<string, string>> clo1)
            {
                this.clo1 = clo1;
            }

            public override FSharpFunc<string, string> Invoke(char arg10)
            {
                FSharpFunc<string, string> arg11 = clo1.Invoke(arg10);
                return new StringFormatClosure(arg11);
            }
        }

        /// <summary>
        /// Last stage of a longer curried chain: forwards the final int to the partly applied
        /// formatter and returns its string.
        /// </summary>
        [Serializable]
        internal sealed class WellLabelTailClosure : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> clo4;

            [DebuggerNonUserCode]
            internal WellLabelTailClosure(FSharpFunc<int, string> clo4)
            {
                this.clo4 = clo4;
            }

            public override string Invoke(int arg40)
            {
                return clo4.Invoke(arg40);
            }
        }

        /// <summary>
        /// Invoke applies a character to a formatter that still needs a char and then an int, and
        /// wraps the remaining int step in WellLabelTailClosure. This is the same char-then-int
        /// shape as the tail of the %c%d%c%d label.
        /// </summary>
        [Serializable]
        internal sealed class ye : FSharpFunc<char, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<char, FSharpFunc<int, string>> clo3;

            [DebuggerNonUserCode]
            internal ye(FSharpFunc<char, FSharpFunc<int, string>> clo3)
            {
                this.clo3 = clo3;
            }

            public override FSharpFunc<int, string> Invoke(char arg30)
            {
                FSharpFunc<int, string> arg31 = clo3.Invoke(arg30);
                return new WellLabelTailClosure(arg31);
            }
        }

        [Serializable]
        internal sealed partial class yf : FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>>
        {
            /// <summary>
            /// Holds a formatter that still expects an int, a char and an int, in that order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<char, FSharpFunc<int, string>>> clo2;
        }
    }
}
