/*
 * Provides equality, ordering and hashing for a temperature-ramp union and two immutable parameter
 * records, using the F# core library's structural comparison interfaces. TemperatureRamp's cases
 * are subclasses: _FixedTemp carries nothing, while ContinuousTempRamp and DiscreteTempIncrement
 * each wrap one TemperatureTarget. Ramp comparisons and equality checks first map the case to a
 * tag (0 fixed, 1 continuous, 2 discrete) and compare payloads only when the tags match.
 * ParticleConcParamaters and MolarMassParameters compare their SlsConstants field first and pass
 * ties to helper methods on UserParameters. Hashes fold each field into a running value with the
 * same shift-and-add step, so hashing and equality must stay in step field for field.
 */
using System.Diagnostics;
using System;
using System.Runtime;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common{
  public static partial class UserParameters{
    public abstract partial class TemperatureRamp : global::System.IEquatable<UserParameters.TemperatureRamp>, global::System.Collections.IStructuralEquatable, global::System.IComparable<UserParameters.TemperatureRamp>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Orders ramps by case tag first and then by payload with the supplied comparer. A null
      /// argument passes the cast and sorts below any ramp, so this returns 1. Any object that is
      /// not a TemperatureRamp makes the cast throw InvalidCastException.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp){
        UserParameters.TemperatureRamp typedObj = (UserParameters.TemperatureRamp)obj;
        if (this != null) {
          if ((UserParameters.TemperatureRamp)obj != null) {
            // This tag mapping must match the one in GetHashCode and both Equals methods.
            // _FixedTemp, and any case not listed here, maps to 0.
            int num = this switch { UserParameters.TemperatureRamp.DiscreteTempIncrement => 2, UserParameters.TemperatureRamp.ContinuousTempRamp => 1, _ => 0, };
            int value = typedObj switch { UserParameters.TemperatureRamp.DiscreteTempIncrement => 2, UserParameters.TemperatureRamp.ContinuousTempRamp => 1, _ => 0, };
            // Equal tags mean both sides are the same case, so the casts of typedObj inside the
            // switch cannot fail.
            if (num == value) {
              switch (this) {
                case UserParameters.TemperatureRamp.ContinuousTempRamp x: {
                  UserParameters.TemperatureRamp.ContinuousTempRamp y = (UserParameters.TemperatureRamp.ContinuousTempRamp)(object)typedObj;
                  // The payload's comparer-aware CompareTo decides the order, and its result is
                  // returned without normalising.
                  return x.item.CompareTo(y.item, comp);
                }
                case UserParameters.TemperatureRamp.DiscreteTempIncrement x: {
                  UserParameters.TemperatureRamp.DiscreteTempIncrement y = (UserParameters.TemperatureRamp.DiscreteTempIncrement)(object)typedObj;
                  return x.item.CompareTo(y.item, comp);
                }
                // Tag-0 cases carry no payload, so two of them always compare equal.
                default: {
                  return 0;
                }
              }
            }
            else {
              // Different cases order by the tag difference rather than by -1 or 1.
              // DiscreteTempIncrement against ContinuousTempRamp gives 2 - 1 = 1, and _FixedTemp
              // against DiscreteTempIncrement gives 0 - 2 = -2, so callers should test only the
              // sign.
              return num - value;
            }
          }
          else {
            return 1;
          }
        }
        else {
          if ((UserParameters.TemperatureRamp)obj != null) {
            return -1;
          }
          else {
            return 0;
          }
        }
      }

      /// <summary>
      /// Seeds the hash with the case tag and mixes in the payload hash. For ContinuousTempRamp,
      /// tag 1 gives 1 &lt;&lt; 6 = 64 and 1 &gt;&gt; 2 = 0, so the result is -1640531527 + (h +
      /// 64), where h is the item's hash. DiscreteTempIncrement adds 128 instead, so equal payloads
      /// in different cases usually hash apart.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp){
        if (this != null) {
          int tag = 0;
          switch (this) {
            case UserParameters.TemperatureRamp.ContinuousTempRamp e: {
              tag = 1;
              tag = -1640531527 + (e.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
              break;
            }
            case UserParameters.TemperatureRamp.DiscreteTempIncrement f: {
              tag = 2;
              tag = -1640531527 + (f.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
              break;
            }
            default: {
              // Payloadless cases hash to their bare tag, so every _FixedTemp hashes to 0.
              tag = this switch { UserParameters.TemperatureRamp.DiscreteTempIncrement => 2, UserParameters.TemperatureRamp.ContinuousTempRamp => 1, _ => 0, };
              break;
            }
          }
          return tag;
        }
        else {
          return 0;
        }
      }

      /// <summary>
      /// Uses F#'s GenericEqualityComparer, so the plain hash agrees with structural equality on
      /// the payload.
      /// </summary>
      public sealed override int GetHashCode(){
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Has the same tag-then-payload shape as CompareTo but uses `as` instead of a cast. A null
      /// or non-ramp argument therefore returns false rather than throwing.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp){
        if (this != null) {
          UserParameters.TemperatureRamp typedObj = obj as UserParameters.TemperatureRamp;
          if (typedObj != null) {
            int num = this switch { UserParameters.TemperatureRamp.DiscreteTempIncrement => 2, UserParameters.TemperatureRamp.ContinuousTempRamp => 1, _ => 0, };
            int value = typedObj switch { UserParameters.TemperatureRamp.DiscreteTempIncrement => 2, UserParameters.TemperatureRamp.ContinuousTempRamp => 1, _ => 0, };
            if (num == value) {
              switch (this) {
                case UserParameters.TemperatureRamp.ContinuousTempRamp x: {
                  UserParameters.TemperatureRamp.ContinuousTempRamp y = (UserParameters.TemperatureRamp.ContinuousTempRamp)(object)typedObj;
                  // Passing comp on keeps nested values under the caller's equality comparer.
                  return x.item.Equals(y.item, comp);
                }
                case UserParameters.TemperatureRamp.DiscreteTempIncrement x: {
                  UserParameters.TemperatureRamp.DiscreteTempIncrement y = (UserParameters.TemperatureRamp.DiscreteTempIncrement)(object)typedObj;
                  return x.item.Equals(y.item, comp);
                }
                default: {
                  return true;
                }
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return obj == null;
        }
      }

      /// <summary>
      /// Typed equality, called by Equals(object). Payloads are compared with TemperatureTarget's
      /// own Equals, without a comparer.
      /// </summary>
      public bool Equals(UserParameters.TemperatureRamp obj){
        if (this != null) {
          if (obj != null) {
            int num = this switch { UserParameters.TemperatureRamp.DiscreteTempIncrement => 2, UserParameters.TemperatureRamp.ContinuousTempRamp => 1, _ => 0, };
            int value = obj switch { UserParameters.TemperatureRamp.DiscreteTempIncrement => 2, UserParameters.TemperatureRamp.ContinuousTempRamp => 1, _ => 0, };
            if (num == value) {
              switch (this) {
                case UserParameters.TemperatureRamp.ContinuousTempRamp x: {
                  UserParameters.TemperatureRamp.ContinuousTempRamp y = (UserParameters.TemperatureRamp.ContinuousTempRamp)(object)obj;
                  return x.item.Equals(y.item);
                }
                case UserParameters.TemperatureRamp.DiscreteTempIncrement x: {
                  UserParameters.TemperatureRamp.DiscreteTempIncrement y = (UserParameters.TemperatureRamp.DiscreteTempIncrement)(object)obj;
                  return x.item.Equals(y.item);
                }
                default: {
                  return true;
                }
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return obj == null;
        }
      }

      /// <summary>
      /// Because this override is sealed, all case subclasses share this equality. A null or
      /// non-ramp object is unequal.
      /// </summary>
      public sealed override bool Equals(object obj){
        UserParameters.TemperatureRamp obj2 = obj as UserParameters.TemperatureRamp;
        if (obj2 != null) {
          return Equals(obj2);
        }
        else {
          return false;
        }
      }
      /// <summary>
      /// This is the payloadless ramp case. Its internal constructor limits creation to this
      /// assembly, and equality, ordering and hashing all treat it as tag 0.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(FixedTempDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _FixedTemp : UserParameters.TemperatureRamp
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal _FixedTemp(){
        }
      }
      /// <summary>
      /// This ramp case has tag 1. It holds one readonly TemperatureTarget set by the internal
      /// constructor, and the debugger proxy shows Item in place of the hidden field.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(ContinuousTempRampDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ContinuousTempRamp : UserParameters.TemperatureRamp
      {
        /// <summary>
        /// The field is hidden from the debugger; Item and the proxy expose it instead. The base
        /// class reads this field directly when comparing, hashing and testing equality.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly UserParameters.TemperatureTarget item;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ContinuousTempRamp(UserParameters.TemperatureTarget item){
          this.item = item;
        }
        /// <summary>
        /// CompilationMapping marks Item as field 0 of union case 1, so F# reflection and printing
        /// can locate the payload.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public UserParameters.TemperatureTarget Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get {
            return item;
          }
        }
      }
      /// <summary>
      /// This ramp case has tag 2 and the same single-field layout as ContinuousTempRamp. It sorts
      /// after both other cases.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(DiscreteTempIncrementDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class DiscreteTempIncrement : UserParameters.TemperatureRamp
      {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly UserParameters.TemperatureTarget item;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DiscreteTempIncrement(UserParameters.TemperatureTarget item){
          this.item = item;
        }
        /// <summary>
        /// CompilationMapping marks Item as field 0 of union case 2, matching the tag used in
        /// comparisons.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public UserParameters.TemperatureTarget Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get {
            return item;
          }
        }
      }
      /// <summary>
      /// The proxy keeps the instance in a hidden field and exposes nothing browsable, because the
      /// fixed case carries no data.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class FixedTempDebugTypeProxy
      {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal UserParameters.TemperatureRamp._FixedTemp _obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FixedTempDebugTypeProxy(UserParameters.TemperatureRamp._FixedTemp obj){
          _obj = obj;
        }
      }
      /// <summary>
      /// Shown by the debugger in place of a ContinuousTempRamp. Item reads the wrapped case's
      /// field directly.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class ContinuousTempRampDebugTypeProxy
      {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal UserParameters.TemperatureRamp.ContinuousTempRamp _obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public ContinuousTempRampDebugTypeProxy(UserParameters.TemperatureRamp.ContinuousTempRamp obj){
          _obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public UserParameters.TemperatureTarget Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Shown by the debugger in place of a DiscreteTempIncrement. Item reads the wrapped case's
      /// field directly.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class DiscreteTempIncrementDebugTypeProxy
      {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal UserParameters.TemperatureRamp.DiscreteTempIncrement _obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public DiscreteTempIncrementDebugTypeProxy(UserParameters.TemperatureRamp.DiscreteTempIncrement obj){
          _obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public UserParameters.TemperatureTarget Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get {
            return _obj.item;
          }
        }
      }
    }

    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed partial class ParticleConcParamaters : global::System.IEquatable<UserParameters.ParticleConcParamaters>, global::System.Collections.IStructuralEquatable, global::System.IComparable<UserParameters.ParticleConcParamaters>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Compared first in both CompareTo overloads and folded into the hash last.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants constantsField;
      /// <summary>
      /// May be null. The hash counts a null material as 0, and String.Equals accepts null on
      /// either side.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string materialField;
      /// <summary>
      /// Equality tests the refractive-index parts with ==, so a NaN value never equals itself.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double sampleRealRiField;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double sampleImaginaryRiField;
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants constants{
        get {
          return constantsField;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public string material{
        get {
          return materialField;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public double sampleRealRi{
        get {
          return sampleRealRiField;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public double sampleImaginaryRi{
        get {
          return sampleImaginaryRiField;
        }
      }

      /// <summary>
      /// Stores the arguments exactly as given, with no range or null checks.
      /// </summary>
      public ParticleConcParamaters(global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants constants,
                  string material, double sampleRealRi, double sampleImaginaryRi)
      {
        this.constantsField = constants;
        this.materialField = material;
        this.sampleRealRiField = sampleRealRi;
        this.sampleImaginaryRiField = sampleImaginaryRi;
      }

      /// <summary>
      /// Formats the whole record with F# %+A structured printing, showing each field by name.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.ParticleConcParamaters, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.ParticleConcParamaters, string>, global::Microsoft.FSharp.Core.Unit, string, string, UserParameters.ParticleConcParamaters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by constants using F#'s GenericComparer and returns any nonzero result unchanged.
      /// On a tie, UserParameters.CompareParticleConcParamaters orders the pair, with null as its
      /// third argument.
      /// </summary>
      public int CompareTo(UserParameters.ParticleConcParamaters obj){
        if (this != null) {
          if (obj != null) {
            int num = this.constantsField.CompareTo((object)obj.constantsField, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
            if (num < 0) {
              return num;
            }
            else if (num > 0) {
              return num;
            }
            else {
              return UserParameters.CompareParticleConcParamaters(this, obj, null);
            }
          }
          else {
            return 1;
          }
        }
        else {
          if (obj != null) {
            return -1;
          }
          else {
            return 0;
          }
        }
      }

      /// <summary>
      /// A null argument reaches the typed overload and returns 1. A non-matching type throws
      /// InvalidCastException at the cast.
      /// </summary>
      public int CompareTo(object obj){
        return CompareTo((UserParameters.ParticleConcParamaters)obj);
      }

      /// <summary>
      /// Follows the typed overload but uses the caller's comparer for constants. Ties go to
      /// UserParameters.CompareParticleConcParamatersWithComparer with the same comparer.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp){
        UserParameters.ParticleConcParamaters typedObj = (UserParameters.ParticleConcParamaters)obj;
        if (this != null) {
          if ((UserParameters.ParticleConcParamaters)obj != null) {
            int num = this.constantsField.CompareTo((object)typedObj.constantsField, comp);
            if (num < 0) {
              return num;
            }
            else if (num > 0) {
              return num;
            }
            else {
              return UserParameters.CompareParticleConcParamatersWithComparer(comp, this, typedObj, null);
            }
          }
          else {
            return 1;
          }
        }
        else {
          if ((UserParameters.ParticleConcParamaters)obj != null) {
            return -1;
          }
          else {
            return 0;
          }
        }
      }

      /// <summary>
      /// Folds the fields in reverse declaration order: imaginary RI, real RI, material, then
      /// constants. The first step starts from 0, where both shifts give 0, so the seed is
      /// -1640531527 + hash(imaginary RI).
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp){
        if (this != null) {
          int tag = 0;
          tag = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.sampleImaginaryRiField) + ((tag << 6) + (tag >> 2)));
          tag = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.sampleRealRiField) + ((tag << 6) + (tag >> 2)));
          // Material is hashed with string.GetHashCode rather than comp, and a null material adds
          // 0.
          tag = -1640531527 + (((this.materialField == null) ? (0) : (this.materialField.GetHashCode())) + ((tag << 6) + (tag >> 2)));
          tag = -1640531527 + (this.constantsField.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
          return tag;
        }
        else {
          return 0;
        }
      }

      /// <summary>
      /// Uses F#'s GenericEqualityComparer, so the plain hash follows the same field rules as
      /// structural equality.
      /// </summary>
      public sealed override int GetHashCode(){
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks fields in declaration order and stops at the first mismatch. Constants go through
      /// comp, material through ordinal String.Equals, and both doubles through ==. As a result 0.0
      /// equals -0.0, but NaN never matches.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp){
        if (this != null) {
          UserParameters.ParticleConcParamaters typedObj = obj as UserParameters.ParticleConcParamaters;
          if (typedObj != null) {
            if (this.constantsField.Equals((object)typedObj.constantsField, comp)) {
              if (global::System.String.Equals(this.materialField, typedObj.materialField)) {
                if (this.sampleRealRiField == typedObj.sampleRealRiField) {
                  return this.sampleImaginaryRiField == typedObj.sampleImaginaryRiField;
                }
                else {
                  return false;
                }
              }
              else {
                return false;
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return obj == null;
        }
      }
    }

    /// <summary>
    /// An immutable record holding SLS constants, an rgModel code and three doubles. Ordering runs
    /// constants first, then rgModel, then UserParameters.CompareMolarMassParameters for the
    /// remaining fields.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class MolarMassParameters : global::System.IEquatable<UserParameters.MolarMassParameters>, global::System.Collections.IStructuralEquatable, global::System.IComparable<UserParameters.MolarMassParameters>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants constantsField;
      /// <summary>
      /// Compared numerically as the second sort key and added to the hash as its own integer
      /// value.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int rgModelField;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double a2Field;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double cField;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double dndcField;
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants constants{
        get {
          return constantsField;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public int rgModel{
        get {
          return rgModelField;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public double A2{
        get {
          return a2Field;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public double C{
        get {
          return cField;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public double dndc{
        get {
          return dndcField;
        }
      }

      /// <summary>
      /// Stores the arguments exactly as given, with no range checks on rgModel or the doubles.
      /// </summary>
      public MolarMassParameters(global::TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants constants,
                  int rgModel, double a2, double c, double dndc)
      {
        this.constantsField = constants;
        this.rgModelField = rgModel;
        this.a2Field = a2;
        this.cField = c;
        this.dndcField = dndc;
      }

      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.MolarMassParameters, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<UserParameters.MolarMassParameters, string>, global::Microsoft.FSharp.Core.Unit, string, string, UserParameters.MolarMassParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by constants under F#'s GenericComparer, then by rgModel, and only then calls the
      /// UserParameters helper. A null argument sorts below any record.
      /// </summary>
      public int CompareTo(UserParameters.MolarMassParameters obj){
        if (this != null) {
          if (obj != null) {
            int num = this.constantsField.CompareTo((object)obj.constantsField, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
            if (num < 0) {
              return num;
            }
            else if (num > 0) {
              return num;
            }
            else {
              // Builds a -1, 0 or 1 result from two comparisons instead of subtracting. For
              // example, rgModel 3 against 5 gives 0 - 1 = -1. Plain subtraction could overflow
              // for values near int.MinValue and int.MaxValue.
              int modelOrder = (this.rgModelField > obj.rgModelField ? 1 : 0) - (this.rgModelField < obj.rgModelField ? 1 : 0);
              if (modelOrder < 0) {
                return modelOrder;
              }
              else if (modelOrder > 0) {
                return modelOrder;
              }
              else {
                // The constants and rgModel already tie here, so the UserParameters helper settles
                // the remaining order.
                return UserParameters.CompareMolarMassParameters(this, obj, null);
              }
            }
          }
          else {
            return 1;
          }
        }
        else {
          if (obj != null) {
            return -1;
          }
          else {
            return 0;
          }
        }
      }

      public int CompareTo(object obj){
        return CompareTo((UserParameters.MolarMassParameters)obj);
      }

      /// <summary>
      /// Uses the same key order as the typed CompareTo but with the caller's comparer. Ties go to
      /// UserParameters.CompareMolarMassParametersWith; a non-record object throws at the cast.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp){
        UserParameters.MolarMassParameters typedObj = (UserParameters.MolarMassParameters)obj;
        if (this != null) {
          if ((UserParameters.MolarMassParameters)obj != null) {
            int num = this.constantsField.CompareTo((object)typedObj.constantsField, comp);
            if (num < 0) {
              return num;
            }
            else if (num > 0) {
              return num;
            }
            else {
              int modelOrder = (this.rgModelField > typedObj.rgModelField ? 1 : 0) - (this.rgModelField < typedObj.rgModelField ? 1 : 0);
              if (modelOrder < 0) {
                return modelOrder;
              }
              else if (modelOrder > 0) {
                return modelOrder;
              }
              else {
                return UserParameters.CompareMolarMassParametersWith(comp, this, typedObj, null);
              }
            }
          }
          else {
            return 1;
          }
        }
        else {
          if ((UserParameters.MolarMassParameters)obj != null) {
            return -1;
          }
          else {
            return 0;
          }
        }
      }

      /// <summary>
      /// Folds dndc, C, A2, rgModel and constants in that order, each step being -1640531527 +
      /// (fieldHash + (tag &lt;&lt; 6) + (tag &gt;&gt; 2)). Any change to Equals needs a matching
      /// change here.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp){
        if (this != null) {
          int tag = 0;
          tag = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.dndcField) + ((tag << 6) + (tag >> 2)));
          tag = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cField) + ((tag << 6) + (tag >> 2)));
          tag = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.a2Field) + ((tag << 6) + (tag >> 2)));
          // rgModel enters the mix as its own value; for example, rgModel 2 contributes exactly 2
          // before the shifted running tag is added.
          tag = -1640531527 + (this.rgModelField + ((tag << 6) + (tag >> 2)));
          tag = -1640531527 + (this.constantsField.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
          return tag;
        }
        else {
          return 0;
        }
      }

      /// <summary>
      /// Uses F#'s GenericEqualityComparer, so the plain hash matches structural equality.
      /// </summary>
      public sealed override int GetHashCode(){
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares fields in declaration order and returns false at the first difference. The
      /// doubles use ==, so NaN in any of them makes two records unequal.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp){
        if (this != null) {
          UserParameters.MolarMassParameters typedObj = obj as UserParameters.MolarMassParameters;
          if (typedObj != null) {
            if (this.constantsField.Equals((object)typedObj.constantsField, comp)) {
              if (this.rgModelField == typedObj.rgModelField) {
                if (this.a2Field == typedObj.a2Field) {
                  if (this.cField == typedObj.cField) {
                    return this.dndcField == typedObj.dndcField;
                  }
                  else {
                    return false;
                  }
                }
                else {
                  return false;
                }
              }
              else {
                return false;
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return obj == null;
        }
      }

      /// <summary>
      /// Once both sides are non-null, the field checks are handed to
      /// UserParameters.EqualsMolarMassParameters, with null as its third argument.
      /// </summary>
      public bool Equals(UserParameters.MolarMassParameters obj){
        if (this != null) {
          if (obj != null) {
            return UserParameters.EqualsMolarMassParameters(this, obj, null);
          }
          else {
            return false;
          }
        }
        else {
          return obj == null;
        }
      }

      /// <summary>
      /// Because this override is sealed, a null or non-MolarMassParameters argument returns false;
      /// everything else goes to the typed Equals.
      /// </summary>
      public sealed override bool Equals(object obj){
        UserParameters.MolarMassParameters obj2 = obj as UserParameters.MolarMassParameters;
        if (obj2 != null) {
          return Equals(obj2);
        }
        else {
          return false;
        }
      }
    }
  }
}
