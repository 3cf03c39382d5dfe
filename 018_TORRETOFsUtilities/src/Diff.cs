/*
 * Compares an expected and an actual text line by line with DiffPlex and turns each changed line
 * into a LineDiff case (deletion, insertion or modification) that carries a line number and the
 * text involved. checkLineDiff builds a side-by-side model, pairs the old and new lines by index
 * and lets toLineDiff classify each pair, dropping pairs that fit no case. testLineDiff runs the
 * same check and throws an exception with a formatted report when any difference remains. The
 * payload classes and LineDiff compare, order and hash by value through the shared combineHash, so
 * results can be checked for equality or sorted in tests.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections;
using System.Linq;
using DiffPlex.DiffBuilder.Model;

namespace TORRETO.FsUtilities {

  public static class TestUtilities {

    public static class Diff {
      /// Test text line-by-line and report every difference
      public static FSharpList<LineDiff> checkLineDiff(string expected, string actual) {
        // The two flags ask the builder to ignore whitespace and to compare case-sensitively, so
        // lines differing only in spacing count as unchanged.
        var unchanged = DiffPlex.DiffBuilder.SideBySideDiffBuilder.Diff(expected, actual, true, false);

        // A list is built only when both panes report differences; in every other case the result
        // is the empty list.
        if (unchanged.NewText.HasDifferences && unchanged.OldText.HasDifferences)
          return ListModule.OfSeq(
            unchanged.OldText.Lines
              .Zip(unchanged.NewText.Lines, (old, current) => toLineDiff(old, current))
              .Where(change => change != null));
        return FSharpList<LineDiff>.Empty;
      }

      /// <summary>
      /// Returns null for any pair that fits no case, such as unchanged lines, and checkLineDiff
      /// filters those out. The order of checks matters: a deleted old line wins over anything on
      /// the new side, then an inserted new line, and a modification needs both sides marked
      /// modified. Position.Value throws if the piece has no position.
      /// </summary>
      static LineDiff toLineDiff(DiffPiece old, DiffPiece current) {
        if (old.Type == ChangeType.Deleted)
          return LineDiff.NewDeleted(new Deletion(old.Position.Value, old.Text));
        if (current.Type == ChangeType.Inserted)
          return LineDiff.NewInserted(new Insertion(current.Position.Value, current.Text));
        if (old.Type == ChangeType.Modified && current.Type == ChangeType.Modified)
          return LineDiff.NewModified(new Modification(current.Position.Value, old.Text, current.Text));
        return null;
      }

      /// throw for a line in a file that is mismatched
      public static void testLineDiff(string expected, string actual) {
        var lc = checkLineDiff(expected, actual);
        // No differences means the test passes silently.
        if (lc.IsEmpty)
          return;

        // Each formatted entry already ends in a newline and Join adds another, so entries in the
        // message are separated by a blank line.
        var res = string.Join("\n", lc.Select(change => formatChange(change)));

        throw new Exception("Differences in text:\n" + res);
      }

      static string formatChange(LineDiff change) {
        switch (change) {
          case LineDiff.Inserted ins:
            return $"{ins.Item.line} INS: {ins.Item.actual}\n";
          case LineDiff.Modified mod:
            return $"{mod.Item.line} OLD: {mod.Item.expect}\n{mod.Item.line} NEW: {mod.Item.actual}\n";
          default:
            // Deleted is the only remaining case, because the LineDiff constructor is internal and
            // the switch has already handled Inserted and Modified.
            var del = (LineDiff.Deleted)change;
            return $"{del.Item.line} DEL: {del.Item.expect}\n";
        }
      }

      /// <summary>
      /// Folds a value into a running hash using unchecked int arithmetic that may wrap. Example
      /// with hash 4 and value 10: 4&lt;&lt;6 is 256 and 4&gt;&gt;2 is 1, giving -1640531527 + 267.
      /// Seeded with 0, it returns -1640531527 + value.
      /// </summary>
      static int combineHash(int hash, int value) {
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
      }

      [Serializable]
      public sealed class Deletion : IEquatable<Deletion>, IStructuralEquatable, IComparable<Deletion>, IComparable, IStructuralComparable {
        /// <summary>
        /// Fields are internal and writable inside the assembly; outside code reads them only
        /// through line and expect.
        /// </summary>
        internal int lineNumber;
        internal string expectedText;

        public int line => lineNumber;
        public string expect => expectedText;

        public Deletion(int line, string expect) {
          lineNumber = line;
          expectedText = expect;
        }

        public override string ToString() {
          return $"{{ line = {line}\n  expect = \"{expect}\" }}";
        }

        /// <summary>
        /// Orders by line number first, then by ordinal text. A null argument sorts before this
        /// instance.
        /// </summary>
        public int CompareTo(Deletion obj) {
          if (obj == null)
            return 1;
          int c = lineNumber.CompareTo(obj.lineNumber);
          if (c != 0)
            return c;
          return string.CompareOrdinal(expectedText, obj.expectedText);
        }

        public int CompareTo(object obj) {
          // Throws InvalidCastException for a non-null object that is not a Deletion.
          return CompareTo((Deletion)obj);
        }

        public int CompareTo(object obj, IComparer comp) {
          // The supplied comparer is ignored; ordering is always the fixed one above.
          return CompareTo((Deletion)obj);
        }

        public int GetHashCode(IEqualityComparer comp) {
          // Hashes the text first, then the line; a null text contributes 0.
          int hash = 0;
          hash = combineHash(hash, expectedText != null ? expectedText.GetHashCode() : 0);
          hash = combineHash(hash, lineNumber);
          return hash;
        }

        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
          // The supplied comparer is ignored, and a non-Deletion argument compares unequal.
          return Equals(obj as Deletion);
        }

        public bool Equals(Deletion obj) {
          return obj != null && lineNumber == obj.lineNumber && string.Equals(expectedText, obj.expectedText);
        }

        public override bool Equals(object obj) {
          return Equals(obj as Deletion);
        }
      }

      [Serializable]
      public sealed class Insertion : IEquatable<Insertion>, IStructuralEquatable, IComparable<Insertion>, IComparable, IStructuralComparable {
        internal int lineNumber;
        internal string actualText;

        public int line => lineNumber;
        public string actual => actualText;

        public Insertion(int line, string actual) {
          lineNumber = line;
          actualText = actual;
        }

        public override string ToString() {
          return $"{{ line = {line}\n  actual = \"{actual}\" }}";
        }

        /// <summary>
        /// Orders by line number, then by ordinal text; null sorts first.
        /// </summary>
        public int CompareTo(Insertion obj) {
          if (obj == null)
            return 1;
          int c = lineNumber.CompareTo(obj.lineNumber);
          if (c != 0)
            return c;
          return string.CompareOrdinal(actualText, obj.actualText);
        }

        public int CompareTo(object obj) {
          return CompareTo((Insertion)obj);
        }

        public int CompareTo(object obj, IComparer comp) {
          return CompareTo((Insertion)obj);
        }

        public int GetHashCode(IEqualityComparer comp) {
          // Text is folded first and the line second, matching the field pair that Equals
          // compares.
          int hash = 0;
          hash = combineHash(hash, actualText != null ? actualText.GetHashCode() : 0);
          hash = combineHash(hash, lineNumber);
          return hash;
        }

        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
          return Equals(obj as Insertion);
        }

        public bool Equals(Insertion obj) {
          return obj != null && lineNumber == obj.lineNumber && string.Equals(actualText, obj.actualText);
        }

        public override bool Equals(object obj) {
          return Equals(obj as Insertion);
        }
      }

      [Serializable]
      public sealed class Modification : IEquatable<Modification>, IStructuralEquatable, IComparable<Modification>, IComparable, IStructuralComparable {
        internal int lineNumber;
        internal string expectedText;
        internal string actualText;

        public int line => lineNumber;
        public string expect => expectedText;
        public string actual => actualText;

        public Modification(int line, string expect, string actual) {
          lineNumber = line;
          expectedText = expect;
          actualText = actual;
        }

        public override string ToString() {
          return $"{{ line = {line}\n  expect = \"{expect}\"\n  actual = \"{actual}\" }}";
        }

        /// <summary>
        /// Line number decides first, then the expected text and then the actual text, both
        /// compared ordinally.
        /// </summary>
        public int CompareTo(Modification obj) {
          if (obj == null)
            return 1;
          int c = lineNumber.CompareTo(obj.lineNumber);
          if (c != 0)
            return c;
          c = string.CompareOrdinal(expectedText, obj.expectedText);
          if (c != 0)
            return c;
          return string.CompareOrdinal(actualText, obj.actualText);
        }

        public int CompareTo(object obj) {
          return CompareTo((Modification)obj);
        }

        public int CompareTo(object obj, IComparer comp) {
          return CompareTo((Modification)obj);
        }

        public int GetHashCode(IEqualityComparer comp) {
          // Folds the actual text, then the expected text, then the line; null strings contribute
          // 0.
          int hash = 0;
          hash = combineHash(hash, actualText != null ? actualText.GetHashCode() : 0);
          hash = combineHash(hash, expectedText != null ? expectedText.GetHashCode() : 0);
          hash = combineHash(hash, lineNumber);
          return hash;
        }

        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
          return Equals(obj as Modification);
        }

        public bool Equals(Modification obj) {
          return obj != null
            && lineNumber == obj.lineNumber
            && string.Equals(expectedText, obj.expectedText)
            && string.Equals(actualText, obj.actualText);
        }

        public override bool Equals(object obj) {
          return Equals(obj as Modification);
        }
      }

      [Serializable]
      public abstract class LineDiff : IEquatable<LineDiff>, IStructuralEquatable, IComparable<LineDiff>, IComparable, IStructuralComparable {
        internal LineDiff() {
        }

        public static LineDiff NewDeleted(Deletion item) {
          return new Deleted(item);
        }

        public bool IsDeleted => this is Deleted;

        public static LineDiff NewInserted(Insertion item) {
          return new Inserted(item);
        }

        public bool IsInserted => this is Inserted;

        public static LineDiff NewModified(Modification item) {
          return new Modified(item);
        }

        public bool IsModified => this is Modified;

        /// <summary>
        /// Tag is 0 for Deleted, 1 for Inserted and 2 for Modified. Comparison, equality and
        /// hashing all branch on it.
        /// </summary>
        public int Tag {
          get {
            if (this is Modified)
              return 2;
            if (this is Inserted)
              return 1;
            return 0;
          }
        }

        public override string ToString() {
          switch (this) {
            case Inserted ins:
              return "Inserted " + ins.item;
            case Modified mod:
              return "Modified " + mod.item;
            default:
              return "Deleted " + ((Deleted)this).item;
          }
        }

        /// <summary>
        /// Different kinds order by tag, so every Deleted sorts before every Inserted, and every
        /// Inserted before every Modified. Same kinds defer to their payload's ordering.
        /// </summary>
        public int CompareTo(LineDiff obj) {
          if (obj == null)
            return 1;
          int tag = Tag;
          int otherTag = obj.Tag;
          // The tag difference is at most 2 in either direction, so the subtraction cannot
          // overflow.
          if (tag != otherTag)
            return tag - otherTag;
          switch (this) {
            case Inserted ins:
              return ins.item.CompareTo(((Inserted)obj).item);
            case Modified mod:
              return mod.item.CompareTo(((Modified)obj).item);
            default:
              return ((Deleted)this).item.CompareTo(((Deleted)obj).item);
          }
        }

        public int CompareTo(object obj) {
          return CompareTo((LineDiff)obj);
        }

        public int CompareTo(object obj, IComparer comp) {
          return CompareTo((LineDiff)obj);
        }

        public int GetHashCode(IEqualityComparer comp) {
          // The tag value seeds the hash, so equal payloads wrapped in different cases usually
          // hash differently.
          switch (this) {
            case Inserted ins:
              return combineHash(1, ins.item.GetHashCode(comp));
            case Modified mod:
              return combineHash(2, mod.item.GetHashCode(comp));
            default:
              return combineHash(0, ((Deleted)this).item.GetHashCode(comp));
          }
        }

        public override int GetHashCode() {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp) {
          return Equals(obj as LineDiff);
        }

        public bool Equals(LineDiff obj) {
          // Cases with different tags are never equal, which makes the casts in the switch below
          // safe.
          if (obj == null || Tag != obj.Tag)
            return false;
          switch (this) {
            case Inserted ins:
              return ins.item.Equals(((Inserted)obj).item);
            case Modified mod:
              return mod.item.Equals(((Modified)obj).item);
            default:
              return ((Deleted)this).item.Equals(((Deleted)obj).item);
          }
        }

        public override bool Equals(object obj) {
          return Equals(obj as LineDiff);
        }

        [Serializable]
        public class Deleted : LineDiff {
          internal readonly Deletion item;

          internal Deleted(Deletion item) {
            this.item = item;
          }

          public Deletion Item => item;
        }

        [Serializable]
        public class Inserted : LineDiff {
          internal readonly Insertion item;

          internal Inserted(Insertion item) {
            this.item = item;
          }

          public Insertion Item => item;
        }

        [Serializable]
        public class Modified : LineDiff {
          internal readonly Modification item;

          internal Modified(Modification item) {
            this.item = item;
          }

          public Modification Item => item;
        }
      }
    }
  }
}
