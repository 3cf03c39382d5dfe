/*
 * Models the inputs of a scattering calculation as immutable values. ParticleMaterial is a tagged
 * type whose RealRi and ImaginaryRi turn each tag, and sometimes a WavelengthClass tag, into a
 * number, with tag 7 carrying its own two values. SLSParameters holds five optional settings; its
 * Invalid* members report which are missing or out of range, and its sample checks ask the chosen
 * ParticleMaterial for its numbers. ElsAdaptiveFieldStrength is a closed set of four shared
 * instances ordered by tag, with text forms that FromString reads back and a numeric scale that
 * ToFloat derives step by step from High.
 */
namespace TORRETO.FablePoc.WebGateway {
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;

  public static partial class Shared
  {
    #region Embedded Types

    public partial class ParticleMaterial:
      IEquatable<ParticleMaterial>, IComparable<ParticleMaterial>,
      System.IComparable,
      System.Collections.IStructuralEquatable,
      System.Collections.IStructuralComparable {

      /// <summary>
      /// Case with tag 7: the only ParticleMaterial case that carries data, so RealRi and
      /// ImaginaryRi return its two stored doubles instead of the fixed table values.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ParticleMaterial.OtherDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Other:
        ParticleMaterial {
          /// <summary>
          /// Set once in the constructor. Any double is accepted, including negative values and
          /// NaN.
          /// </summary>
          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly Double _sampleRealRi;

          [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal readonly Double _sampleImaginaryRi;

          /// <summary>
          /// Passes 7 to the base so that Tag reads 7. RealRi, ImaginaryRi and Equals cast to Other
          /// only in their case 7 branch, so tag and runtime type must stay in step or the cast
          /// throws.
          /// </summary>
          [DebuggerNonUserCode()]
          internal Other(Double _sampleRealRi, Double _sampleImaginaryRi):
        base(7) {
            this._sampleRealRi = _sampleRealRi;
            this._sampleImaginaryRi = _sampleImaginaryRi;
          }
          
          [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
          [DebuggerNonUserCode()]
        public Double sampleRealRi {
          [DebuggerNonUserCode()]
          get {
            return this._sampleRealRi;
          }
        }
          
          [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
          [DebuggerNonUserCode()]
        public Double sampleImaginaryRi {
          [DebuggerNonUserCode()]
          get {
            return this._sampleImaginaryRi;
          }
        }
        }
      
      /// <summary>
      /// Debugger proxy for Other that shows the two stored values by reading the internal fields
      /// of the wrapped instance directly.
      /// </summary>
      [SpecialName]
        internal class OtherDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
          internal ParticleMaterial.Other _obj;
        
        [DebuggerNonUserCode()]
        public OtherDebugView(ParticleMaterial.Other obj) {
            this._obj = obj;
          }
        
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode()]
        public Double sampleRealRi {
          [DebuggerNonUserCode()]
          get {
            return this._obj._sampleRealRi;
          }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 7, 1)]
        [DebuggerNonUserCode()]
        public Double sampleImaginaryRi {
          [DebuggerNonUserCode()]
          get {
            return this._obj._sampleImaginaryRi;
          }
        }
      }

      /// <summary>
      /// Maps the tag to a fixed value; tag 0 and any tag outside 0 to 7 both fall to 1.58. Only
      /// tags 1 and 2 look at the wavelength: tag 1 gives 0.14891 when wavelengthClass.Tag is 2 and
      /// 0.13989 otherwise, and tag 2 gives 1.5788 or 1.5855 in the same way. Tag 7 returns
      /// whatever the caller stored.
      /// </summary>
      public Double RealRi(WavelengthClass wavelengthClass) {
        switch (this.Tag) {
          case 0:
          default: {
              return 1.58;
            }
          case 1: {
              // wavelengthClass is read only in cases 1 and 2, so a null argument throws there but
              // passes unnoticed for every other tag.
              if (wavelengthClass.Tag == 2) {
                return 0.14891;
              }
              
              return 0.13989;
            }
          case 2: {
              if (wavelengthClass.Tag == 2) {
                return 1.5788;
              }
              
              return 1.5855;
            }
          case 3: {
              return 1.46;
            }
          case 4: {
              return 1.62;
            }
          case 5: {
              return 1.48;
            }
          case 6: {
              return 1.45;
            }
          case 7: {
              return ((ParticleMaterial.Other)this).sampleRealRi;
            }
        }
      }
      /// <summary>
      /// Zero for every fixed case except tag 1, which gives 4.783 when wavelengthClass.Tag is 2
      /// and 3.7015 otherwise. Tag 7 returns its stored value, so it is the only case that can be
      /// negative.
      /// </summary>
      public Double ImaginaryRi(WavelengthClass wavelengthClass) {
        switch (this.Tag) {
          case 0:
          default: {
              return 0;
            }
          case 1: {
              if (wavelengthClass.Tag == 2) {
                return 4.783;
              }
              
              return 3.7015;
            }
          case 2: {
              return 0;
            }
          case 3: {
              return 0;
            }
          case 4: {
              return 0;
            }
          case 5: {
              return 0;
            }
          case 6: {
              return 0;
            }
          case 7: {
              return ((ParticleMaterial.Other)this).sampleImaginaryRi;
            }
        }
      }

      /// <summary>
      /// Values with different tags are never equal. With equal tags, every case but 7 is equal at
      /// once because it carries no data. Tag 7 compares both doubles, and the x != x test is true
      /// only for NaN, so two NaN values count as equal here even though NaN == NaN is false.
      /// </summary>
      public bool Equals(ParticleMaterial obj) {
        if (this == null) {
          return obj == null;
        } else { if (obj != null) {
         Int32 tag1 = this._tag;
Int32 tag2 = obj._tag;if (tag1 == tag2) {
            switch (this.Tag) {

              case 7: {
                    ParticleMaterial.Other other1 = (ParticleMaterial.Other)this;
                    ParticleMaterial.Other other2 = (ParticleMaterial.Other)obj;
Double f1 = other1._sampleRealRi;Double y1 = other2._sampleRealRi;if ((f1 == y1) ? true : ((f1 != f1) ? (y1 != y1) : false)) {
Double f2 = other1._sampleImaginaryRi;Double y2 = other2._sampleImaginaryRi;if ((f2 == y2) ? true : ((f2 != f2) ? (y2 != y2) : false)) {
                      return true;
                    } else {
                      return false;
                      
                    }
                  } else {
                    return false;
                    
                  }
                }
              default: {
                  return true;
                }
              }
                      } else {
                        return false;
                        
                      } }else {
                        return false;
                        
                      } }
      }

      /// <summary>
      /// The as cast turns null or any non-ParticleMaterial object into null, which gives false
      /// before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj) {
        ParticleMaterial that = obj as ParticleMaterial;
        return that != null
        && this.Equals(that);
      }
    }
    
    #endregion

    #region Embedded Types
    /// <summary>
    /// Record of five optional settings. A null field is F#'s None, meaning the setting was not
    /// given. Equality, hashing and comparison all walk the fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    sealed public class SLSParameters:
                            IEquatable<SLSParameters>, IComparable<SLSParameters>, System.IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<string> _rgModel;
      
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<string> rgModel {
        get {
          return this._rgModel;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _a2;
      
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpOption<double> A2 {
        get {
          return this._a2;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _c;
      
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpOption<double> C {
        get {
          return this._c;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _dndc;
      
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<double> dndc {
        get {
          return this._dndc;
        }
      }
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<ParticleMaterial> _material;
      
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpOption<ParticleMaterial> material {
        get {
          return this._material;
        }
      }
      
      /// <summary>
      /// Stores the arguments unchanged and checks nothing. Callers learn whether a value is usable
      /// through the Invalid* members.
      /// </summary>
      public SLSParameters(FSharpOption<string> rgModel, FSharpOption<double> a2, FSharpOption<double> c,
                           FSharpOption<double> dndc,
                           FSharpOption<ParticleMaterial> material) {
        this._rgModel = rgModel;
        this._a2 = a2;
        this._c = c;
        this._dndc = dndc;
        this._material = material;
      }

      /// <summary>
      /// Formats the whole record with F#'s "%+A" structured printing, so the text lists field
      /// names and values.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SLSParameters,string>>(new PrintfFormat<FSharpFunc<SLSParameters,string>,Unit,string,string,SLSParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// A null instance sorts before any non-null one and two nulls are equal. Otherwise the order
      /// comes from Shared.bkl, called with a null comparer.
      /// </summary>
      public int CompareTo(SLSParameters obj) {
        if (this == null) {
          if (obj == null) {
          return 0;
        } else {
          return -1;
          
        }
        } else { if (obj != null) {
         return Shared.bkl(this, obj, (IComparer)null);
        } else {
          return 1;
          
        } }
      }

      /// <summary>
      /// Casts directly, so passing an object of another type throws InvalidCastException instead
      /// of returning an order.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((SLSParameters)obj);
      }

      /// <summary>
      /// Same null ordering as the typed CompareTo, but passes the supplied comparer through to
      /// Shared.bkm.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        SLSParameters tupledArg = (SLSParameters)obj;
        if (this == null) {
          if ((SLSParameters)obj == null) {
          return 0;
        } else {
          return -1;
          
        }
        } else { if ((SLSParameters)obj != null) {
         return Shared.bkm(comp, this, tupledArg, (IComparer)null);
        } else {
          return 1;
          
        } }
      }

      /// <summary>
      /// Folds the fields from last to first: material, dndc, C, A2, then rgModel. Each step adds
      /// the field's hash plus the previous result shifted left 6 and right 2 to the constant
      /// -1640531527, starting from 0. Reordering fields or steps changes every hash, so this must
      /// stay consistent with Equals.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
         int num1 = 0;
int num2 = -1640531527;
FSharpOption<ParticleMaterial> fsharpOption1 = this._material;IEqualityComparer comp1 = comp;int num3 = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ParticleMaterial>>(comp1, fsharpOption1) + (num1 << 6) + (num1 >> 2));
FSharpOption<double> fsharpOption2 = this._dndc;IEqualityComparer comp2 = comp;int num4 = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp2, fsharpOption2) + (num3 << 6) + (num3 >> 2));
FSharpOption<double> fsharpOption3 = this._c;IEqualityComparer comp3 = comp;int num5 = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp3, fsharpOption3) + (num4 << 6) + (num4 >> 2));
FSharpOption<double> fsharpOption4 = this._a2;IEqualityComparer comp4 = comp;int num6 = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp4, fsharpOption4) + (num5 << 6) + (num5 >> 2));
FSharpOption<string> fsharpOption5 = this._rgModel;IEqualityComparer comp5 = comp;
return num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp5, fsharpOption5) + (num6 << 6) + (num6 >> 2)); } else {
          return 0;
          
        }
      }

      /// <summary>
      /// Uses F#'s generic equality comparer, so the parameterless hash agrees with the structural
      /// Equals overloads.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares the fields in declaration order with the given comparer and stops at the first
      /// mismatch. A non-SLSParameters argument becomes null through as and yields false.
      /// </summary>
      public bool Equals(object obj,
                         IEqualityComparer comp) {
        if (this != null) {
  SLSParameters that1 = obj as SLSParameters;
  if (that1 != null) {
         if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, this._rgModel, that1._rgModel)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._a2, that1._a2)) {
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._c, that1._c)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._dndc, that1._dndc)) {
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ParticleMaterial>>(comp, this._material, that1._material);
                  
                } else {
                  return false;
                  
                }
              } else {
                return false;
                
              }
            } else {
              return false;
              
            }
          } else {
            return false;
            
          } } else {
            return false;
            
          } }else {
        return obj == null;
      } 
      }
      
      /// <summary>
      /// Checks presence only: any supplied A2, including zero or a negative value, counts as
      /// valid.
      /// </summary>
      public bool InvalidA2 {
        get {
          return this._a2 == null;
        }
      }
      /// <summary>
      /// Missing C, or C of zero or below, is invalid; for example Some 0.0 is invalid and Some 0.5
      /// is valid. NaN &lt;= 0 is false, so Some NaN passes.
      /// </summary>
      public bool InvalidC {
        get {
          FSharpOption<double> cOption = this._c;
          if (cOption != null) { FSharpOption<double> someC = cOption;
            return someC.Value <= 0;
            
          } else {
          return true;
          
        }
        }
      }
      /// <summary>
      /// Same rule as InvalidC: missing dndc, or dndc of zero or below, is invalid.
      /// </summary>
      public bool InvalidDndc {
        get {
          FSharpOption<double> dndcOption = this._dndc;
          if (dndcOption != null) { FSharpOption<double> someDndc = dndcOption;
            return someDndc.Value <= 0;
            
          } else {
          return true;
          
        }
        }
      }
      public bool InvalidMaterial {
        get {
          return this._material == null;
        }
      }
      /// <summary>
      /// A missing material is invalid. Otherwise only a negative RealRi fails, and since every
      /// fixed case returns a positive constant, in practice only a tag 7 material with a negative
      /// stored value trips it.
      /// </summary>
      public bool InvalidSampleRealRi(WavelengthClass wavelengthClass) {
        FSharpOption<ParticleMaterial> matOption = this._material;
        if (matOption != null) { FSharpOption<ParticleMaterial> someMat = matOption;ParticleMaterial mat = someMat.Value;
          
          return mat.RealRi(wavelengthClass) < 0;
        } else {
          return true;
          
        }
      }
      /// <summary>
      /// A missing material is invalid. Otherwise a negative ImaginaryRi fails, and only tag 7 can
      /// produce one, because the fixed cases return zero or a positive value.
      /// </summary>
      public bool InvalidSampleImaginaryRi(WavelengthClass wavelengthClass) {
        FSharpOption<ParticleMaterial> matOption = this._material;
        if (matOption != null) { FSharpOption<ParticleMaterial> someMat = matOption;ParticleMaterial mat = someMat.Value;
          
          return mat.ImaginaryRi(wavelengthClass) < 0;
        } else {
          return true;
          
        }
      }
      /// <summary>
      /// Field-by-field equality using F#'s ER generic equality, which treats NaN as equal to
      /// itself. The comparer-based Equals above uses whatever comparer it receives instead.
      /// </summary>
      public bool Equals(SLSParameters obj) {
        if (this != null) {
         if (obj != null) {
         if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this._rgModel, obj._rgModel)) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this._a2, obj._a2)) {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this._c, obj._c)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this._dndc, obj._dndc)) {
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<ParticleMaterial>>(this._material, obj._material);
                  
                } else {
                  return false;
                  
                }
              } else {
                return false;
                
              }
            } else {
              return false;
              
            }
          } else {
            return false;
            
          } }else {
            return false;
            
          } }else {
        return obj == null;
      }
      }
      /// <summary>
      /// The as cast passes null for objects of other types, and the typed Equals then returns
      /// false because this instance is non-null.
      /// </summary>
      public sealed override bool Equals(object obj) {
        return this.Equals(obj as SLSParameters);
      }
    }
    #endregion

    #region Embedded Types

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    sealed public partial class ElsAdaptiveFieldStrength:
      IEquatable<ElsAdaptiveFieldStrength>, IComparable<ElsAdaptiveFieldStrength>,
      System.IComparable,
      System.Collections.IStructuralEquatable,
      System.Collections.IStructuralComparable {
      /// <summary>
      /// Integer tags of the four cases. They match the values passed to the singleton constructors
      /// below and set the sort order.
      /// </summary>
      public static class Tags { public const int High = 0; public const int Medium = 1; public const int Low = 2; public const int VeryLow = 3; }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly new Int32 _tag;

      /// <summary>
      /// Internal constructor. Within this code it is called only for the four static instances, so
      /// each tag has a single shared object.
      /// </summary>
      [DebuggerNonUserCode()]
      internal ElsAdaptiveFieldStrength(Int32 _tag) {
        this._tag = _tag;
      }

      /// <summary>
      /// Returns the shared High instance rather than a new object each time.
      /// </summary>
      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static ElsAdaptiveFieldStrength High {
        [DebuggerNonUserCode()]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get {
          return ElsAdaptiveFieldStrength.unique_High;
        }
      }

      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Boolean IsHigh {
        [DebuggerNonUserCode()]
        get {
          return this.Tag == 0;
        }
      }

      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static ElsAdaptiveFieldStrength Medium {
        [DebuggerNonUserCode()]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get {
          return ElsAdaptiveFieldStrength.unique_Medium;
        }
      }

      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Boolean IsMedium {
        [DebuggerNonUserCode()]
        get {
          return this.Tag == 1;
        }
      }

      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static ElsAdaptiveFieldStrength Low {
        [DebuggerNonUserCode()]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get {
          return ElsAdaptiveFieldStrength.unique_Low;
        }
      }

      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Boolean IsLow {
        [DebuggerNonUserCode()]
        get {
          return this.Tag == 2;
        }
      }

      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static ElsAdaptiveFieldStrength VeryLow {
        [DebuggerNonUserCode()]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get {
          return ElsAdaptiveFieldStrength.unique_VeryLow;
        }
      }

      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Boolean IsVeryLow {

        [DebuggerNonUserCode()]
        get {
          return this.Tag == 3;
        }
      }

      /// <summary>
      /// Case tag, 0 to 3. Case tests, comparison, hashing and the ToString and ToFloat switches
      /// all read it.
      /// </summary>
      [DebuggerNonUserCode()]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode()]
        get {
          return this._tag;
        }
      }

    /// <summary>
    /// Singletons created once at type initialisation; every case property hands these out.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ElsAdaptiveFieldStrength unique_High = new ElsAdaptiveFieldStrength(0);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ElsAdaptiveFieldStrength unique_Medium = new ElsAdaptiveFieldStrength(1);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ElsAdaptiveFieldStrength unique_Low = new ElsAdaptiveFieldStrength(2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ElsAdaptiveFieldStrength unique_VeryLow = new ElsAdaptiveFieldStrength(3);

    /// <summary>
    /// Debugger text built with F#'s "%+0.8A" format.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode()]
    internal Object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsAdaptiveFieldStrength,string>>(new PrintfFormat<FSharpFunc<ElsAdaptiveFieldStrength,string>,Unit,string,string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// A null instance sorts first. Non-null values order by tag difference, so High &lt; Medium
    /// &lt; Low &lt; VeryLow; for example High against Low gives 0 - 2 = -2. With tags limited to 0
    /// to 3, the subtraction cannot overflow.
    /// </summary>
    public int CompareTo(ElsAdaptiveFieldStrength obj) {
        if (this == null) {
        if (obj == null) {
          return 0;
        } else {
          return -1;
          
        }
        } else { if (obj != null) {
         Int32 tag1 = this._tag;Int32 tag2 = obj._tag;
        if (tag1 == tag2) {
         return 0;
        } else {
          return tag1 - tag2;
          
        } } else {
          return 1;
          
        } }
    }

    /// <summary>
    /// Casts directly, so a non-ElsAdaptiveFieldStrength argument throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) {
      return this.CompareTo((ElsAdaptiveFieldStrength)obj);
    }

    /// <summary>
    /// Same ordering as the typed CompareTo. The comp argument is not used because tags alone
    /// decide the order.
    /// </summary>
    public int CompareTo(object obj,
                                             IComparer comp) {
      ElsAdaptiveFieldStrength tupledArg = (ElsAdaptiveFieldStrength)obj;
      if (this == null) {
        if ((ElsAdaptiveFieldStrength)obj == null) {
          return 0;
        } else {
          return -1;
          
        }
      } else { if ((ElsAdaptiveFieldStrength)obj != null) {
       Int32 tag1 = this._tag;Int32 tag2 = tupledArg._tag;
        if (tag1 == tag2) {
         return 0;
        } else {
          return tag1 - tag2;
          
        } } else {
          return 1;
          
        } }
    }

    /// <summary>
    /// The hash is the tag itself and comp is ignored, so equal cases hash alike, from 0 for High
    /// to 3 for VeryLow.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
        Int32 tag = this._tag;
      return tag;
    }

    public sealed override int GetHashCode() {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal exactly when the tags match. A null or foreign object gives false for a non-null
    /// instance.
    /// </summary>
    public bool Equals(
                       object obj,
                       IEqualityComparer comp) {
      if (this != null) {
       ElsAdaptiveFieldStrength that1 = obj as ElsAdaptiveFieldStrength;
        if (that1 != null) {
         Int32 tag1 = this._tag;Int32 tag2 = that1._tag;
        return tag1 == tag2;
        } else {
          return false;
          
        } }else {
        return obj == null;
      } 
    }

      /// <summary>
      /// Medium is the default case, which is why ToString labels it "(default)".
      /// </summary>
      public static ElsAdaptiveFieldStrength Default {
        get {
          return ElsAdaptiveFieldStrength.Medium;
        }
      }
      /// <summary>
      /// Display texts. FromString matches these exact strings, so changing one breaks the round
      /// trip for that case. Medium's text is never matched, and the fallback handles it.
      /// </summary>
      public override string ToString() {
        switch (this.Tag) {
          case 0:
          default: {
              return "High";
            }
          case 1: {
              return "Medium (default)";
            }
          case 2: {
              return "Low";
            }
          case 3: {
              return "Very Low";
            }
        }
      }
      /// <summary>
      /// High is 12 and each lower case is 3 below the one above it, found by recursive calls:
      /// Medium 9, Low 6, VeryLow 3. Tag values outside 0 to 3 fall to 12.
      /// </summary>
      public double ToFloat() {
        switch (this.Tag) {
          case 0:
          default: {
              return 12;
            }
          case 1: {
              return ElsAdaptiveFieldStrength.High.ToFloat() - 3;
            }
          case 2: {
              return ElsAdaptiveFieldStrength.Medium.ToFloat() - 3;
            }
          case 3: {
              return ElsAdaptiveFieldStrength.Low.ToFloat() - 3;
            }
        }
      }
      /// <summary>
      /// Builds a four-item list in tag order (High, Medium, Low, VeryLow) and maps it through
      /// FieldStrengthToString.Instance.
      /// </summary>
      public static FSharpList<string> GetStringItems() {
        return ListModule.Map(FieldStrengthToString.Instance,
                              FSharpList<ElsAdaptiveFieldStrength>.Cons(ElsAdaptiveFieldStrength.High,
                                                                        FSharpList<ElsAdaptiveFieldStrength>.Cons(ElsAdaptiveFieldStrength.Medium,
                                                                                                                  FSharpList<ElsAdaptiveFieldStrength>.Cons(ElsAdaptiveFieldStrength.Low,
                                                                                                                                                            FSharpList<ElsAdaptiveFieldStrength>.Cons(ElsAdaptiveFieldStrength.VeryLow,
                                                                                                                                                                                                      FSharpList<ElsAdaptiveFieldStrength>.Empty)))));
      }
      /// <summary>
      /// Uses ordinal, case-sensitive string.Equals against the ToString texts. Anything unmatched,
      /// including null, "low" or "Medium (default)", falls through to Medium; for example "Very
      /// Low" gives VeryLow, and "very low" gives Medium.
      /// </summary>
      public static ElsAdaptiveFieldStrength FromString(string fieldStrength) {
        if (string.Equals(fieldStrength, ElsAdaptiveFieldStrength.High.ToString())) {
          return ElsAdaptiveFieldStrength.High;
        } else { if (string.Equals(fieldStrength, ElsAdaptiveFieldStrength.Low.ToString())) {
         return ElsAdaptiveFieldStrength.Low;
        } else { if (string.Equals(fieldStrength, ElsAdaptiveFieldStrength.VeryLow.ToString())) {
         return ElsAdaptiveFieldStrength.VeryLow;
        } else {
          return ElsAdaptiveFieldStrength.Medium;
          
        } } }
      }
    }
    #endregion
  }
}
