/*
 * Models the vessel a sample sits in as a closed two-case union: a cuvette (tag 0) or a plate well
 * (tag 1), each wrapping one item. Ordering, equality and hashing all check the case tag first and
 * only then use the wrapped item's own comparison, equality or hash. As a result, every cuvette
 * sorts before every well. Values come from the NewCuvetteType and NewWellType factories, and the
 * nested proxy classes only shape what the debugger shows for each case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common
{
  /// <summary>
  /// Static holder that only scopes the Container union and keeps no state of its own.
  /// </summary>
  public static class SampleContainer
  {
    /// <summary>
    /// Holder for the vessel a sample sits in: a cuvette or a plate well
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Container :
      IEquatable<Container>,
      IStructuralEquatable,
      IComparable<Container>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// Internal, so only the two nested case classes can derive from Container, which keeps the
      /// set of cases at two.
      /// </summary>
      [DebuggerNonUserCode]
      internal Container()
      {
      }

      /// <summary>
      /// Factory for case 0; the stored item is read back through CuvetteType.Item.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static Container NewCuvetteType(Cuvettes.Cuvette item) => new Container.CuvetteType(item);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCuvetteType => this is Container.CuvetteType;

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static Container NewWellType(Plates.WellContainer item) => new Container.WellType(item);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsWellType => this is Container.WellType;

      /// <summary>
      /// Numeric case index: 1 for WellType and 0 for anything else, which can only be CuvetteType.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag => !(this is Container.WellType) ? 0 : 1;

      /// <summary>
      /// Debugger text built with the F# structured printf format "%+0.8A".
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() => 
        (object)ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Container, string>>(new PrintfFormat<FSharpFunc<Container, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

      /// <summary>
      /// Formats the value with F# structured printing ("%+A"), so the text shows the case name
      /// together with its item.
      /// </summary>
      public override string ToString() => 
        (ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SampleContainer.Container, string>>(new PrintfFormat<FSharpFunc<SampleContainer.Container, string>, Unit, string, string, SampleContainer.Container>("%+A")).Invoke(this));

      /// <summary>
      /// Orders by tag first, then by the items using the F# generic comparer. A cuvette against a
      /// well gives 0 - 1 = -1, and a null argument gives 1, so null sorts first.
      /// </summary>
      public int CompareTo(SampleContainer.Container obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            // Tags are compared before any cast, so the casts below only run when both sides are
            // the same case.
            int num1 = !(this is Container.WellType) ? 0 : 1;
            int num2 = !(obj is Container.WellType) ? 0 : 1;
            if (num1 == num2)
            {
              if (this is Container.CuvetteType cuvetteType1)
              {
                Container.CuvetteType cuvetteType2 = (Container.CuvetteType)(object)obj;
                return cuvetteType1.item.CompareTo((object)cuvetteType2.item, LanguagePrimitives.GenericComparer);
              }
              Container.WellType wellType1 = (Container.WellType)(object)this;
              Container.WellType wellType2 = (Container.WellType)(object)obj;
              return wellType1.item.CompareTo((object)wellType2.item, LanguagePrimitives.GenericComparer);
            }
            else
              return num1 - num2;
          }
          else
            return 1;
        }
        else
          return obj == null ? 0 : -1;
      }

      /// <summary>
      /// Throws InvalidCastException when obj is not a Container; a null obj passes the cast and
      /// compares as 1.
      /// </summary>
      public int CompareTo(object obj) => 
        CompareTo((Container)obj);

      /// <summary>
      /// Same ordering as CompareTo(Container), except that the supplied comparer, not the generic
      /// one, is passed to the item comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Container other = (SampleContainer.Container)obj;
        if (this != null)
        {
          if ((SampleContainer.Container)obj != null)
          {
            int num1 = !(this is Container.WellType) ? 0 : 1;
            int num2 = !(other is Container.WellType) ? 0 : 1;
            if (num1 == num2)
            {
              if (this is Container.CuvetteType cuvetteType1)
              {
                SampleContainer.Container.CuvetteType otherCuvette = (Container.CuvetteType)other;
                return cuvetteType1.item.CompareTo((object)otherCuvette.item, comp);
              }
              Container.WellType wellType1 = (Container.WellType)this;
              Container.WellType otherWell = (Container.WellType)other;
              return wellType1.item.CompareTo((object)otherWell.item, comp);
            }
            else
              return num1 - num2;
          }
          else
            return 1;
        }
        else
          return other == null ? 0 : -1;
      }

      /// <summary>
      /// Computes -1640531527 + itemHash + ((tag &lt;&lt; 6) + (tag &gt;&gt; 2)). For tag 0 the
      /// extra term is 0; for tag 1 it is 64 + 0 = 64. A cuvette and a well whose items hash alike
      /// therefore still differ by 64.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          if (this is Container.CuvetteType cuvetteType)
          {
            int num1 = 0;
            return -1640531527 + (cuvetteType.item.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
          }
          Container.WellType wellType = (Container.WellType)this;
          int num2 = 1;
          return -1640531527 + (wellType.item.GetHashCode(comp) + ((num2 << 6) + (num2 >> 2)));
        }
        else
          return 0;
      }

      /// <summary>
      /// Sealed, so every Container hashes through the F# generic equality comparer.
      /// </summary>
      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Structural equality: both sides must be the same case, and their items are then compared
      /// through IStructuralEquatable with the given comparer. A non-Container obj gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj is Container other)
          {
            if (this is Container.CuvetteType cuvetteType1 && other is Container.CuvetteType otherCuvette)
              return ((IStructuralEquatable)cuvetteType1.item).Equals((object)otherCuvette.item, comp);
            if (this is Container.WellType wellType1 && other is Container.WellType otherWell)
              return ((IStructuralEquatable)wellType1.item).Equals((object)otherWell.item, comp);
            // Two non-null values of different cases are never equal.
            return false;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Typed equality: the tags must match, then the items' own Equals decides. A null argument
      /// on a non-null instance gives false.
      /// </summary>
      public bool Equals(Container obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num1 = !(this is Container.WellType) ? 0 : 1;
            int num2 = !(obj is Container.WellType) ? 0 : 1;
            if (num1 == num2)
            {
              if (this is Container.CuvetteType cuvetteType1)
              {
                Container.CuvetteType cuvetteType2 = (Container.CuvetteType)obj;
                return cuvetteType1.item.Equals(cuvetteType2.item);
              }
              Container.WellType wellType1 = (Container.WellType)this;
              Container.WellType wellType2 = (Container.WellType)obj;
              return wellType1.item.Equals(wellType2.item);
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Routes object equality through Equals(Container), so a null or non-Container argument
      /// gives false.
      /// </summary>
      public sealed override bool Equals(object obj) => obj is Container obj1 && Equals(obj1);

      /// <summary>
      /// Case 0; its cuvette sits in a readonly field set once by the internal constructor.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Container.CuvetteTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CuvetteType : Container
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Cuvettes.Cuvette item; 

        [DebuggerNonUserCode]
        internal CuvetteType(Cuvettes.Cuvette item) : base() => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Cuvettes.Cuvette Item => this.item;
      }

      /// <summary>
      /// Case 1; its well container sits in a readonly field set once by the internal constructor.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(Container.WellTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class WellType : Container
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Plates.WellContainer item;

        [DebuggerNonUserCode]
        internal WellType(Plates.WellContainer item) : base() => this.item = item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public Plates.WellContainer Item => this.item;
      }

      /// <summary>
      /// Debugger view of a CuvetteType that exposes only Item.
      /// </summary>
      [SpecialName]
      internal class CuvetteTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Container.CuvetteType _obj;

        [DebuggerNonUserCode]
        public CuvetteTypeProxy(Container.CuvetteType obj) => _obj = obj;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Cuvettes.Cuvette Item => _obj.item;
      }

      /// <summary>
      /// Debugger view of a WellType that exposes only Item.
      /// </summary>
      [SpecialName]
      internal class WellTypeProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Container.WellType _obj;

        [DebuggerNonUserCode]
        public WellTypeProxy(Container.WellType obj) => _obj = obj;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public Plates.WellContainer Item => _obj.item;
      }
    }
  }
}
