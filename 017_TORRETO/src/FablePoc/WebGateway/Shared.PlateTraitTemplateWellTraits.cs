/*
 * Defines three immutable value types for plate trait templates: a seven-case enumeration-like
 * union of trait selection kinds, a record pairing a well position with its list of traits, and a
 * template record holding a name, a well count and the per-well trait lists. A Template holds a
 * list of WellTraits, and each WellTraits holds a list of Trait values. Equality, ordering and
 * hashing are structural and field by field, so Template comparisons recurse into the nested
 * lists. Each type has a typed comparer overload and an IComparer/IEqualityComparer overload, and
 * the untyped overrides route through these.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public static partial class PlateTraitTemplate
    {
      /// <summary>
      /// A union with seven payload-free cases whose whole identity is the integer in _tag (0
      /// Number through 6 Invalid); ordering, equality and hashing all read only that integer.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
      [global::System.Serializable]
      public sealed class TraitSelectionType : IEquatable<PlateTraitTemplate.TraitSelectionType>, IStructuralEquatable, IComparable<PlateTraitTemplate.TraitSelectionType>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Case number, fixed at construction; the Is* properties, Tag, CompareTo, Equals and
        /// GetHashCode all read it, so it must stay within 0 to 6 for those to agree with the named
        /// cases.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        /// <summary>
        /// One shared instance per case is built when the type initialises, and the static case
        /// properties return these, so normal callers never allocate and get reference-identical
        /// values for the same case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PlateTraitTemplate.TraitSelectionType _unique_Number = new PlateTraitTemplate.TraitSelectionType(tag: 0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PlateTraitTemplate.TraitSelectionType _unique_PositiveNumber = new PlateTraitTemplate.TraitSelectionType(tag: 1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PlateTraitTemplate.TraitSelectionType _unique_ZeroOrPositiveNumber = new PlateTraitTemplate.TraitSelectionType(tag: 2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PlateTraitTemplate.TraitSelectionType _unique_PositiveNumberRange = new PlateTraitTemplate.TraitSelectionType(tag: 3);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PlateTraitTemplate.TraitSelectionType _unique_PickString = new PlateTraitTemplate.TraitSelectionType(tag: 4);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PlateTraitTemplate.TraitSelectionType _unique_PickBool = new PlateTraitTemplate.TraitSelectionType(tag: 5);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly PlateTraitTemplate.TraitSelectionType _unique_Invalid = new PlateTraitTemplate.TraitSelectionType(tag: 6);

        /// <summary>
        /// Internal, so only code in this assembly can make an instance; a new instance with an
        /// existing tag still equals the shared one, because equality compares tags and not
        /// references.
        /// </summary>
        [DebuggerNonUserCode]
        internal TraitSelectionType(int tag)
        {
          this._tag = tag;
        }

        /// <summary>
        /// Case accessor: returns the shared Number instance. The PositiveNumber through Invalid
        /// accessors below repeat this pattern with tags 1 to 6.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PlateTraitTemplate.TraitSelectionType Number
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
          {
            return PlateTraitTemplate.TraitSelectionType._unique_Number;
          }
        }

        /// <summary>
        /// Case test by tag number rather than by reference, so it also holds for an instance not
        /// taken from the shared fields; the other Is* properties follow the same pattern.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNumber
        {
          [DebuggerNonUserCode] get
          {
            return this.Tag == 0;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PlateTraitTemplate.TraitSelectionType PositiveNumber
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
          {
            return PlateTraitTemplate.TraitSelectionType._unique_PositiveNumber;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPositiveNumber
        {
          [DebuggerNonUserCode] get
          {
            return this.Tag == 1;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PlateTraitTemplate.TraitSelectionType ZeroOrPositiveNumber
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
          {
            return PlateTraitTemplate.TraitSelectionType._unique_ZeroOrPositiveNumber;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsZeroOrPositiveNumber
        {
          [DebuggerNonUserCode] get
          {
            return this.Tag == 2;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PlateTraitTemplate.TraitSelectionType PositiveNumberRange
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get
          {
            return PlateTraitTemplate.TraitSelectionType._unique_PositiveNumberRange;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPositiveNumberRange
        {
          [DebuggerNonUserCode] get
          {
            return this.Tag == 3;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PlateTraitTemplate.TraitSelectionType PickString
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get
          {
            return PlateTraitTemplate.TraitSelectionType._unique_PickString;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPickString
        {
          [DebuggerNonUserCode] get
          {
            return this.Tag == 4;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PlateTraitTemplate.TraitSelectionType PickBool
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 5)] get
          {
            return PlateTraitTemplate.TraitSelectionType._unique_PickBool;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPickBool
        {
          [DebuggerNonUserCode] get
          {
            return this.Tag == 5;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static PlateTraitTemplate.TraitSelectionType Invalid
        {
          [CompilationMapping(SourceConstructFlags.UnionCase, 6)] get
          {
            return PlateTraitTemplate.TraitSelectionType._unique_Invalid;
          }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsInvalid
        {
          [DebuggerNonUserCode] get
          {
            return this.Tag == 6;
          }
        }

        /// <summary>
        /// Public view of _tag, for switch-style matching on the case number.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag
        {
          [DebuggerNonUserCode] get
          {
            return this._tag;
          }
        }

        /// <summary>
        /// Target of the DebuggerDisplay attribute above; formats the value with the F# %A
        /// structured printer, so the debugger shows the case name.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTraitTemplate.TraitSelectionType, string>>(new PrintfFormat<FSharpFunc<PlateTraitTemplate.TraitSelectionType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same %A structured printer as the debugger view, so the string is the case name
        /// (for example PositiveNumber), not the type name.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTraitTemplate.TraitSelectionType, string>>(new PrintfFormat<FSharpFunc<PlateTraitTemplate.TraitSelectionType, string>, Unit, string, string, PlateTraitTemplate.TraitSelectionType>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders cases by declaration position; a null argument sorts before any instance.
        /// </summary>
        public int CompareTo(PlateTraitTemplate.TraitSelectionType obj)
        {
          if (this != null)
          {
            if ((object) obj != null)
            {
              int tag = this._tag;
              int num = obj._tag;
              // Tags lie in 0 to 6, so the difference cannot overflow; for example PickString (4)
              // against PositiveNumber (1) returns 3, meaning greater.
              if (tag != num)
                return tag - num;
              return 0;
            }
            return 1;
          }
          return (object) obj == null ? 0 : -1;
        }

        /// <summary>
        /// Hard cast: an argument of another type throws InvalidCastException, while null passes
        /// through and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((PlateTraitTemplate.TraitSelectionType) obj);
        }

        /// <summary>
        /// The comparer argument is not used, since the cases carry no payload; the result matches
        /// the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          PlateTraitTemplate.TraitSelectionType traitSelectionType = (PlateTraitTemplate.TraitSelectionType) obj;
          if (this != null)
          {
            if ((object) traitSelectionType != null)
            {
              int tag = this._tag;
              int num = traitSelectionType._tag;
              if (tag != num)
                return tag - num;
              return 0;
            }
            return 1;
          }
          return (object) traitSelectionType == null ? 0 : -1;
        }

        /// <summary>
        /// The hash is just the tag (0 to 6), so equal cases hash equally and the comparer is not
        /// needed.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          return this != null ? this._tag : 0;
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Objects of any other type give false rather than throwing, unlike CompareTo(object).
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            if (obj is PlateTraitTemplate.TraitSelectionType traitSelectionType1)
            {
              int tag1 = this._tag;
              int tag2 = traitSelectionType1._tag;
              return tag1 == tag2;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Two instances are equal exactly when their tags match.
        /// </summary>
        public bool Equals(PlateTraitTemplate.TraitSelectionType obj)
        {
          if (this != null)
          {
            if ((object) obj != null)
            {
              int tag1 = this._tag;
              int tag2 = obj._tag;
              return tag1 == tag2;
            }
            return false;
          }
          return (object) obj == null;
        }

        /// <summary>
        /// The 'as' cast turns a foreign type into null, which the typed overload then reports as
        /// unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          return this.Equals(obj as PlateTraitTemplate.TraitSelectionType);
        }
      }

      public sealed partial class WellTraits : IEquatable<PlateTraitTemplate.WellTraits>, IStructuralEquatable, IComparable<PlateTraitTemplate.WellTraits>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// The traits list for this well; it reads the field cbn, which the constructor sets and
        /// which is never reassigned in the code shown here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<PlateTraitTemplate.Trait> traits => this.cbn;

        /// <summary>
        /// Stores both values as given, with no check for null or an empty list.
        /// </summary>
        public WellTraits(Position well, FSharpList<PlateTraitTemplate.Trait> traits)
        {
          this.cbm = well;
          this.cbn = traits;
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTraitTemplate.WellTraits, string>>(new PrintfFormat<FSharpFunc<PlateTraitTemplate.WellTraits, string>, Unit, string, string, PlateTraitTemplate.WellTraits>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by well position first and uses the trait lists only to break ties, so sorting a
        /// list of WellTraits groups them by position.
        /// </summary>
        public int CompareTo(PlateTraitTemplate.WellTraits obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              // Fixed generic comparer, used both for the position and for the list, so this
              // overload ignores any caller-supplied comparer.
              int num1 = this.cbm.CompareTo((object) obj.cbm, LanguagePrimitives.GenericComparer);
              if (num1 < 0)
                return num1;
              if (num1 > 0)
                return num1;
              FSharpList<PlateTraitTemplate.Trait> cbn = this.cbn;
              FSharpList<PlateTraitTemplate.Trait> traits = obj.cbn;
              IComparer genericComparer = LanguagePrimitives.GenericComparer;
              // Lists compare element by element through each Trait's own ordering; when one list
              // is a prefix of the other, the shorter list sorts first.
              return cbn.CompareTo((object) traits, genericComparer);
            }
            return 1;
          }
          return obj != null ? -1 : 0;
        }

        public int CompareTo(object obj)
        {
          return this.CompareTo((PlateTraitTemplate.WellTraits) obj);
        }

        /// <summary>
        /// Same order as the typed overload, but it passes the caller's comparer down to the
        /// position and to each Trait; a non-WellTraits argument makes the cast throw.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          PlateTraitTemplate.WellTraits wellTraits = (PlateTraitTemplate.WellTraits) obj;
          if (this != null)
          {
            if (wellTraits != null)
            {
              int num1 = this.cbm.CompareTo((object) wellTraits.cbm, comp);
              if (num1 < 0)
                return num1;
              if (num1 > 0)
                return num1;
              FSharpList<PlateTraitTemplate.Trait> cbn = this.cbn;
              FSharpList<PlateTraitTemplate.Trait> traits = wellTraits.cbn;
              return cbn.CompareTo((object) traits, comp);
            }
            return 1;
          }
          return wellTraits != null ? -1 : 0;
        }

        /// <summary>
        /// Hashes the traits first and then the well; changing this order changes every hash value,
        /// though equality is not affected.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // The first step starts from num = 0, so both shifts add 0; for a traits hash of 5 the
            // result is -1640531527 + 5 = -1640531522, and that value is shifted and mixed into
            // the next step.
            num = -1640531527 + (this.cbn.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.cbm.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          }
          return 0;
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The well is compared before the traits, and a mismatch returns false without walking the
        /// trait lists.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            if (obj is PlateTraitTemplate.WellTraits wellTraits)
            {
              Position cbm = this.cbm;
              Position well = wellTraits.cbm;
              if (cbm.Equals((object) well, comp))
              {
                FSharpList<PlateTraitTemplate.Trait> cbn = this.cbn;
                FSharpList<PlateTraitTemplate.Trait> traits = wellTraits.cbn;
                return cbn.Equals((object) traits, comp);
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// The positions use their own Equals; the lists then use F# generic equality, which
        /// compares each Trait in order.
        /// </summary>
        public bool Equals(PlateTraitTemplate.WellTraits obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              if (this.cbm.Equals(obj.cbm))
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<PlateTraitTemplate.Trait>>(this.cbn, obj.cbn);
              return false;
            }
            return false;
          }
          return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
          return this.Equals(obj as PlateTraitTemplate.WellTraits);
        }
      }

      /// <summary>
      /// Record naming a trait layout for a plate of a given well count; equality and ordering
      /// cover all three fields in the order name, wellCount, wellTraits.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.RecordType)]
      [Serializable]
      public sealed class Template : IEquatable<PlateTraitTemplate.Template>, IStructuralEquatable, IComparable<PlateTraitTemplate.Template>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Backing field for name; it may be null, and ordering and hashing handle that case.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string cbo;
        /// <summary>
        /// Backing field for wellCount.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WellCount cbp;
        /// <summary>
        /// Backing field for wellTraits; an empty list is valid, as DefaultEmpty shows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<PlateTraitTemplate.WellTraits> cbq;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name => this.cbo;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public WellCount wellCount => this.cbp;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<PlateTraitTemplate.WellTraits> wellTraits => this.cbq;

        /// <summary>
        /// Stores the arguments unchanged. No check is made that the entries in wellTraits fit
        /// within wellCount.
        /// </summary>
        public Template(
          string name,
          WellCount wellCount,
          FSharpList<PlateTraitTemplate.WellTraits> wellTraits)
        {
          this.cbo = name;
          this.cbp = wellCount;
          this.cbq = wellTraits;
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateTraitTemplate.Template, string>>(new PrintfFormat<FSharpFunc<PlateTraitTemplate.Template, string>, Unit, string, string, PlateTraitTemplate.Template>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Compares the name first, then the well count, then the per-well lists, and returns at
        /// the first field that differs.
        /// </summary>
        public int CompareTo(PlateTraitTemplate.Template obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              // Ordinal comparison, so the result is the same in every culture and case matters; a
              // null name sorts before any non-null name, and two null names compare equal.
              int num1 = string.CompareOrdinal(this.cbo, obj.cbo);
              if (num1 < 0)
                return num1;
              if (num1 > 0)
                return num1;
              // Fixed generic comparer, so this overload never uses a caller-supplied comparer for
              // the well count or the lists.
              IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
              int num2 = this.cbp.CompareTo((object) obj.cbp, genericComparer2);
              if (num2 < 0)
                return num2;
              if (num2 > 0)
                return num2;
              FSharpList<PlateTraitTemplate.WellTraits> cbq = this.cbq;
              FSharpList<PlateTraitTemplate.WellTraits> wellTraits = obj.cbq;
              IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
              // Recurses into each WellTraits comparison in list order, so templates with the same
              // name and count are then ordered by their first differing well entry.
              return cbq.CompareTo((object) wellTraits, genericComparer3);
            }
            return 1;
          }
          return obj != null ? -1 : 0;
        }

        public int CompareTo(object obj)
        {
          return this.CompareTo((PlateTraitTemplate.Template) obj);
        }

        /// <summary>
        /// Same field order as the typed overload, but the caller's comparer reaches the well count
        /// and the nested lists; a non-Template argument makes the cast throw.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          PlateTraitTemplate.Template template = (PlateTraitTemplate.Template) obj;
          if (this != null)
          {
            if (template != null)
            {
              int num1 = string.CompareOrdinal(this.cbo, template.cbo);
              if (num1 < 0)
                return num1;
              if (num1 > 0)
                return num1;
              int num2 = this.cbp.CompareTo((object) template.cbp, comp);
              if (num2 < 0)
                return num2;
              if (num2 > 0)
                return num2;
              FSharpList<PlateTraitTemplate.WellTraits> cbq = this.cbq;
              FSharpList<PlateTraitTemplate.WellTraits> wellTraits = template.cbq;
              return cbq.CompareTo((object) wellTraits, comp);
            }
            return 1;
          }
          return template != null ? -1 : 0;
        }

        /// <summary>
        /// Mixes in the fields in reverse order: wellTraits, then wellCount, then name. This hash
        /// agrees with Equals because it uses the same three fields.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            num = -1640531527 + (this.cbq.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this.cbp.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // A null name adds 0 to the mix instead of throwing, which matches string.Equals
            // treating two null names as equal.
            string str = this.cbo;
            int hashCode;
            if (str == null)
            {
              hashCode = 0;
            }
            else
            {
              hashCode = str.GetHashCode();
            }
            // The name hash uses ordinary string hashing, which is consistent with the ordinal
            // string.Equals used by the equality methods.
            num = -1640531527 + (hashCode + ((num << 6) + (num >> 2)));
            return num;
          }
          return 0;
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Short-circuits in field order, so a different name returns false before the well lists
        /// are walked.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            if (obj is PlateTraitTemplate.Template template)
            {
              if (string.Equals(this.cbo, template.cbo))
              {
                WellCount cbp = this.cbp;
                WellCount wellCount = template.cbp;
                if (cbp.Equals((object) wellCount, comp))
                {
                  FSharpList<PlateTraitTemplate.WellTraits> cbq = this.cbq;
                  FSharpList<PlateTraitTemplate.WellTraits> wellTraits = template.cbq;
                  return cbq.Equals((object) wellTraits, comp);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// Builds a template with the fixed name "Default Empty", the given well count and no
        /// per-well traits; two calls with equal counts return equal templates.
        /// </summary>
        public static PlateTraitTemplate.Template DefaultEmpty(WellCount wellCount)
        {
          return new PlateTraitTemplate.Template("Default Empty", wellCount, FSharpList<PlateTraitTemplate.WellTraits>.Empty);
        }

        /// <summary>
        /// The name is checked by ordinal equality and the count by its own Equals, and only then
        /// are the WellTraits lists compared in order.
        /// </summary>
        public bool Equals(PlateTraitTemplate.Template obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              if (string.Equals(this.cbo, obj.cbo))
              {
                if (this.cbp.Equals(obj.cbp))
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<PlateTraitTemplate.WellTraits>>(this.cbq, obj.cbq);
                return false;
              }
              return false;
            }
            return false;
          }
          return obj == null;
        }

        /// <summary>
        /// A null argument or one of another type becomes null through 'as' and so gives false for
        /// any non-null template.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          return this.Equals(obj as PlateTraitTemplate.Template);
        }
      }
    }
  }
}
