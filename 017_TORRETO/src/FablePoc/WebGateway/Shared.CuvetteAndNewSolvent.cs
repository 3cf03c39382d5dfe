/*
 * Gives two F# record types and one F# union their structural equality, hashing and ordering, so
 * instances compare by content rather than by reference. Cuvette and NewSolvent compare field by
 * field in a fixed order, stop at the first difference, and put null before any instance. Each
 * record has two equality paths: the typed Equals uses F# equivalence-relation equality, and the
 * comparer overloads forward the given IEqualityComparer or IComparer into nested values. Both
 * GetHashCode overloads fold the same field set in reverse order, so objects that are equal under
 * the default path get equal hashes. CalibrationError cases carry no data: a single shared
 * instance per case, tagged 0 to 11, is handed out by the static properties and tested with the
 * Is* properties.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public sealed partial class Cuvette : IEquatable<Cuvette>, IStructuralEquatable, IComparable<Cuvette>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Orders two cuvettes field by field: byg numerically, byh ordinally, then byi, byj, byk,
      /// byl, bym and byn through comp or their own comparer-taking CompareTo. Only the sign of the
      /// result matters to callers, because the string step can return magnitudes other than 1.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // A direct cast, so an obj of another type throws InvalidCastException, while a null obj
        // casts to null and is handled below.
        Shared.Cuvette other = (Shared.Cuvette) obj;
        if (this != null)
        {
          if (other != null)
          {
            int number = this.byg;
            int otherNumber = other.byg;
            // Gives -1, 0 or 1 without subtracting, so extreme int values cannot overflow. For
            // example, byg 3 against 5 gives 0 - 1 = -1, and the method returns before any later
            // field is read.
            int numberOrder = (number > otherNumber ? 1 : 0) - (number < otherNumber ? 1 : 0);
            if (numberOrder < 0)
              return numberOrder;
            if (numberOrder > 0)
              return numberOrder;
            // Ordinal comparison by UTF-16 code units, independent of culture; a null byh sorts
            // before any non-null string.
            int textOrder = string.CompareOrdinal(this.byh, other.byh);
            if (textOrder < 0)
              return textOrder;
            if (textOrder > 0)
              return textOrder;
            Shared.CuvetteId id = this.byi;
            Shared.CuvetteId otherId = other.byi;
            // byi is a CuvetteId, and comp is passed down so that nested fields are ordered by the
            // same comparer as this record.
            int idOrder = id.CompareTo(otherId, comp);
            if (idOrder < 0)
              return idOrder;
            if (idOrder > 0)
              return idOrder;
            // byj is an FSharpOption<double>, compared through comp, which is also responsible for
            // ordering None against Some.
            int valueOrder = comp.Compare(this.byj, other.byj);
            if (valueOrder < 0)
              return valueOrder;
            if (valueOrder > 0)
              return valueOrder;
            // byk is an FSharpList<SolventOffset>; its own CompareTo compares the lists
            // structurally, with comp passed to the elements.
            int offsetsOrder = this.byk.CompareTo(other.byk, comp);
            if (offsetsOrder < 0)
              return offsetsOrder;
            if (offsetsOrder > 0)
              return offsetsOrder;
            int turbidityOrder = comp.Compare(this.byl, other.byl);
            if (turbidityOrder < 0)
              return turbidityOrder;
            if (turbidityOrder > 0)
              return turbidityOrder;
            Shared.CuvetteVolume volume = this.bym;
            Shared.CuvetteVolume otherVolume = other.bym;
            int volumeOrder = volume.CompareTo(otherVolume, comp);
            if (volumeOrder < 0)
              return volumeOrder;
            if (volumeOrder > 0)
              return volumeOrder;
            // byn, an FSharpOption<string>, is the last tie-breaker, so its result is returned
            // unchanged, including 0 when every field matches.
            return comp.Compare(this.byn, other.byn);
          }
          // A non-null instance sorts after a null argument.
          return 1;
        }
        // Two nulls are equal, and a null receiver sorts before a non-null argument.
        return other == null ? 0 : -1;
      }

      /// <summary>
      /// Folds the field hashes from byn back to byg into one int. Each step adds the field hash to
      /// the running value shifted left by 6 and right by 2, then adds a fixed constant. Arithmetic
      /// wraps in the default unchecked context.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        int hash = 0;
        // On the first step the running value is 0, so both shifts give 0 and the result is the
        // constant plus the hash of byn.
        hash = -1640531527 + (comp.GetHashCode(this.byn) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.bym.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (comp.GetHashCode(this.byl) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.byk.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (comp.GetHashCode(this.byj) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this.byi.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        string text = this.byh;
        // A null byh contributes 0. The string hash ignores comp, which matches the plain
        // string.Equals used for byh in both Equals overloads.
        int textHash = text == null ? 0 : text.GetHashCode();
        hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
        // byg is mixed in last, so it goes through the fewest shift rounds.
        return -1640531527 + (this.byg + ((hash << 6) + (hash >> 2)));
      }

      /// <summary>
      /// Uses the F# generic equality comparer, so the value agrees with the default Equals path
      /// for use as a dictionary or set key.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality that passes comp to nested values. The nested ifs return false at the
      /// first field that differs, in the same order as CompareTo.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        // The as-cast gives null for an object of another type, and that case ends in false.
        Shared.Cuvette other = obj as Shared.Cuvette;
        if (other != null)
        {
          if (this.byg == other.byg)
          {
            if (string.Equals(this.byh, other.byh))
            {
              Shared.CuvetteId id = this.byi;
              Shared.CuvetteId otherId = other.byi;
              if (id.Equals(otherId, comp))
              {
                if (comp.Equals(this.byj, other.byj))
                {
                  if (this.byk.Equals(other.byk, comp))
                  {
                    if (comp.Equals(this.byl, other.byl))
                    {
                      Shared.CuvetteVolume volume = this.bym;
                      Shared.CuvetteVolume otherVolume = other.bym;
                      if (volume.Equals(otherVolume, comp))
                        return comp.Equals(this.byn, other.byn);
                      return false;
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }

      /// <summary>
      /// Typed equality used by IEquatable and by Equals(object). Option, list and option-of-record
      /// fields go through F# equivalence-relation equality, so a Some NaN in byj counts as equal
      /// to another Some NaN.
      /// </summary>
      public bool Equals(Shared.Cuvette obj)
      {
        if (this == null)
          return obj == null;
        if (obj != null)
        {
          if (this.byg == obj.byg)
          {
            if (string.Equals(this.byh, obj.byh))
            {
              if (this.byi.Equals(obj.byi))
              {
                // byj is an FSharpOption<double>; two None values are equal, and None never equals
                // Some.
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this.byj, obj.byj))
                {
                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Shared.SolventOffset>>(this.byk, obj.byk))
                  {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Shared.TurbidityCalibration>>(this.byl, obj.byl))
                    {
                      if (this.bym.Equals(obj.bym))
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(this.byn, obj.byn);
                      return false;
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }

      /// <summary>
      /// Returns false for null or any non-Cuvette object; otherwise it defers to the typed Equals,
      /// which also fixes NaN handling for this path.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Shared.Cuvette cuvette = obj as Shared.Cuvette;
        if (cuvette != null)
          return this.Equals(cuvette);
        return false;
      }
    }

    /// <summary>
    /// Immutable record of seven values: a name, two model values and four doubles. Equality,
    /// hashing and ordering cover all seven in the declared order name, temperatureModel,
    /// refractiveIndex, viscosity, temperature, dielectricConstantModel, dielectricConstant.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class NewSolvent : IEquatable<NewSolvent>, IStructuralEquatable, IComparable<NewSolvent>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The backing fields are internal and are assigned only in the constructor. The public
      /// properties below expose them read-only.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _name;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.TemperatureModel _temperatureModel;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _refractiveIndex;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _viscosity;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperature;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.DielectricConstantModel _dielectricConstantModel;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _dielectricConstant;

      /// <summary>
      /// The CompilationMapping index (0 to 6) gives each property's position in the record and
      /// matches the constructor's parameter order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string name
      {
        get
        {
          return this._name;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public Shared.TemperatureModel temperatureModel
      {
        get
        {
          return this._temperatureModel;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double refractiveIndex
      {
        get
        {
          return this._refractiveIndex;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double viscosity
      {
        get
        {
          return this._viscosity;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double temperature
      {
        get
        {
          return this._temperature;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public Shared.DielectricConstantModel dielectricConstantModel
      {
        get
        {
          return this._dielectricConstantModel;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double dielectricConstant
      {
        get
        {
          return this._dielectricConstant;
        }
      }

      /// <summary>
      /// Stores the arguments as given, with no validation; a null name or NaN values are kept and
      /// handled by the equality and ordering code below.
      /// </summary>
      public NewSolvent(string name, Shared.TemperatureModel temperatureModel, double refractiveIndex, double viscosity, double temperature, Shared.DielectricConstantModel dielectricConstantModel, double dielectricConstant)
      {
        this._name = name;
        this._temperatureModel = temperatureModel;
        this._refractiveIndex = refractiveIndex;
        this._viscosity = viscosity;
        this._temperature = temperature;
        this._dielectricConstantModel = dielectricConstantModel;
        this._dielectricConstant = dielectricConstant;
      }

      /// <summary>
      /// Formats the whole record with the F# "%+A" structured printer, so the output lists every
      /// field by name and value.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Shared.NewSolvent, string>>((PrintfFormat<FSharpFunc<Shared.NewSolvent, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Shared.NewSolvent, string>, Unit, string, string, Shared.NewSolvent>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Default ordering: fields are compared in declared order and the first non-zero result is
      /// returned. Model fields use their own CompareTo with the F# generic comparer.
      /// </summary>
      public int CompareTo(NewSolvent obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            // The F# generic comparer is used for the model comparisons and for double pairs where
            // no ordering holds.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            // Ordinal, culture-independent comparison; a null name sorts before any non-null name.
            int nameOrder = string.CompareOrdinal(this._name, obj._name);
            if (nameOrder < 0)
              return nameOrder;
            if (nameOrder > 0)
              return nameOrder;
            comparer = LanguagePrimitives.GenericComparer;
            Shared.TemperatureModel model = this._temperatureModel;
            Shared.TemperatureModel otherModel = obj._temperatureModel;
            int modelOrder = model.CompareTo(otherModel, comparer);
            if (modelOrder < 0)
              return modelOrder;
            if (modelOrder > 0)
              return modelOrder;
            comparer = LanguagePrimitives.GenericComparer;
            double value = this._refractiveIndex;
            double otherValue = obj._refractiveIndex;
            // Plain <, > and == settle every ordinary pair, for example 1.33 against 1.5 gives -1.
            // Only when a NaN is involved are all three false, and the pair is then handed to the
            // generic comparer.
            int refractiveIndexOrder = value < otherValue ? -1 : (value > otherValue ? 1 : (value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, value, otherValue)));
            if (refractiveIndexOrder < 0)
              return refractiveIndexOrder;
            if (refractiveIndexOrder > 0)
              return refractiveIndexOrder;
            comparer = LanguagePrimitives.GenericComparer;
            value = this._viscosity;
            otherValue = obj._viscosity;
            // Same three-way test as for refractiveIndex, applied to viscosity.
            int viscosityOrder = value < otherValue ? -1 : (value > otherValue ? 1 : (value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, value, otherValue)));
            if (viscosityOrder < 0)
              return viscosityOrder;
            if (viscosityOrder > 0)
              return viscosityOrder;
            comparer = LanguagePrimitives.GenericComparer;
            value = this._temperature;
            otherValue = obj._temperature;
            // Same three-way test, applied to temperature.
            int temperatureOrder = value < otherValue ? -1 : (value > otherValue ? 1 : (value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, value, otherValue)));
            if (temperatureOrder < 0)
              return temperatureOrder;
            if (temperatureOrder > 0)
              return temperatureOrder;
            comparer = LanguagePrimitives.GenericComparer;
            Shared.DielectricConstantModel dielectricModel = this._dielectricConstantModel;
            Shared.DielectricConstantModel otherDielectricModel = obj._dielectricConstantModel;
            // Delegates to the dielectric constant model's own structural comparison.
            int dielectricModelOrder = dielectricModel.CompareTo(otherDielectricModel, comparer);
            if (dielectricModelOrder < 0)
              return dielectricModelOrder;
            if (dielectricModelOrder > 0)
              return dielectricModelOrder;
            comparer = LanguagePrimitives.GenericComparer;
            value = this._dielectricConstant;
            otherValue = obj._dielectricConstant;
            // The last field returns its result directly instead of through a temporary, with the
            // same NaN fallback.
            if (value < otherValue)
              return -1;
            if (value > otherValue)
              return 1;
            return value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, value, otherValue);
          }
          // A non-null instance sorts after null.
          return 1;
        }
        // Two nulls are equal, and a null receiver sorts before a non-null argument.
        return obj != null ? -1 : 0;
      }

      /// <summary>
      /// The cast throws InvalidCastException for a non-NewSolvent argument; a null argument
      /// reaches the null branches of the typed overload.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((Shared.NewSolvent) obj);
      }

      /// <summary>
      /// Same field order and NaN fallback as the typed CompareTo, but the caller's comp is used
      /// everywhere the generic comparer was used there.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Shared.NewSolvent other = (Shared.NewSolvent) obj;
        if (this != null)
        {
          if (other != null)
          {
            int nameOrder = string.CompareOrdinal(this._name, other._name);
            if (nameOrder < 0)
              return nameOrder;
            if (nameOrder > 0)
              return nameOrder;
            Shared.TemperatureModel model = this._temperatureModel;
            Shared.TemperatureModel otherModel = other._temperatureModel;
            // comp is passed into the nested model comparison so that the whole object graph is
            // ordered consistently.
            int modelOrder = model.CompareTo(otherModel, comp);
            if (modelOrder < 0)
              return modelOrder;
            if (modelOrder > 0)
              return modelOrder;
            double value = this._refractiveIndex;
            double otherValue = other._refractiveIndex;
            // For a NaN pair, comp decides the order, so different comparers may order such
            // records differently.
            int refractiveIndexOrder = value < otherValue ? -1 : (value > otherValue ? 1 : (value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, value, otherValue)));
            if (refractiveIndexOrder < 0)
              return refractiveIndexOrder;
            if (refractiveIndexOrder > 0)
              return refractiveIndexOrder;
            value = this._viscosity;
            otherValue = other._viscosity;
            int viscosityOrder = value < otherValue ? -1 : (value > otherValue ? 1 : (value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, value, otherValue)));
            if (viscosityOrder < 0)
              return viscosityOrder;
            if (viscosityOrder > 0)
              return viscosityOrder;
            value = this._temperature;
            otherValue = other._temperature;
            int temperatureOrder = value < otherValue ? -1 : (value > otherValue ? 1 : (value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, value, otherValue)));
            if (temperatureOrder < 0)
              return temperatureOrder;
            if (temperatureOrder > 0)
              return temperatureOrder;
            Shared.DielectricConstantModel dielectricModel = this._dielectricConstantModel;
            Shared.DielectricConstantModel otherDielectricModel = other._dielectricConstantModel;
            int dielectricModelOrder = dielectricModel.CompareTo(otherDielectricModel, comp);
            if (dielectricModelOrder < 0)
              return dielectricModelOrder;
            if (dielectricModelOrder > 0)
              return dielectricModelOrder;
            value = this._dielectricConstant;
            otherValue = other._dielectricConstant;
            if (value < otherValue)
              return -1;
            if (value > otherValue)
              return 1;
            // Final tie-breaker; 0 here means all seven fields compared equal.
            return value == otherValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, value, otherValue);
          }
          return 1;
        }
        return other == null ? 0 : -1;
      }

      /// <summary>
      /// Folds the field hashes from dielectricConstant back to name, using the same shift-and-add
      /// step as Cuvette, so name is mixed last.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        int hash = 0;
        // The double is passed to comp as object, so each double field is boxed for hashing.
        hash = -1640531527 + (comp.GetHashCode(this._dielectricConstant) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._dielectricConstantModel.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (comp.GetHashCode(this._temperature) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (comp.GetHashCode(this._viscosity) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (comp.GetHashCode(this._refractiveIndex) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._temperatureModel.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        string nameText = this._name;
        // A null name contributes 0; the string hash does not depend on comp.
        int nameHash = nameText == null ? 0 : nameText.GetHashCode();
        return -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Comparer-aware equality. The doubles here use plain ==, so a record holding NaN in any
      /// double field is not equal to an otherwise identical record on this path.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        Shared.NewSolvent other = obj as Shared.NewSolvent;
        if (other != null)
        {
          if (string.Equals(this._name, other._name))
          {
            Shared.TemperatureModel model = this._temperatureModel;
            Shared.TemperatureModel otherModel = other._temperatureModel;
            if (model.Equals(otherModel, comp))
            {
              // The three doubles are checked together, and evaluation stops at the first
              // mismatch.
              if (this._refractiveIndex == other._refractiveIndex && this._viscosity == other._viscosity && this._temperature == other._temperature)
              {
                Shared.DielectricConstantModel dielectricModel = this._dielectricConstantModel;
                Shared.DielectricConstantModel otherDielectricModel = other._dielectricConstantModel;
                // Only when both model fields match does the last double decide the result.
                if (dielectricModel.Equals(otherDielectricModel, comp))
                  return this._dielectricConstant == other._dielectricConstant;
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }

      /// <summary>
      /// Typed equality used by Equals(object). Unlike the comparer overload, it treats a NaN as
      /// equal to another NaN in each double field.
      /// </summary>
      public bool Equals(Shared.NewSolvent obj)
      {
        if (this == null)
          return obj == null;
        if (obj != null)
        {
          if (string.Equals(this._name, obj._name))
          {
            if (this._temperatureModel.Equals(obj._temperatureModel))
            {
              double value = this._refractiveIndex;
              double otherValue = obj._refractiveIndex;
              bool sameRefractiveIndex;
              // If value is NaN, then value != value is true, and the pair is equal only when
              // otherValue is also NaN (otherValue == otherValue is false). For example, 1.33
              // against 1.33 is equal, and NaN against 1.33 is not.
              if (value == otherValue)
                sameRefractiveIndex = true;
              else if (value != value)
                sameRefractiveIndex = !(otherValue == otherValue);
              else
                sameRefractiveIndex = false;
              if (sameRefractiveIndex)
              {
                value = this._viscosity;
                otherValue = obj._viscosity;
                bool sameViscosity;
                if (value == otherValue)
                  sameViscosity = true;
                else if (value != value)
                  sameViscosity = !(otherValue == otherValue);
                else
                  sameViscosity = false;
                // viscosity uses the same NaN-aware test as refractiveIndex.
                if (sameViscosity)
                {
                  value = this._temperature;
                  otherValue = obj._temperature;
                  bool sameTemperature;
                  if (value == otherValue)
                    sameTemperature = true;
                  else if (value != value)
                    sameTemperature = !(otherValue == otherValue);
                  else
                    sameTemperature = false;
                  // temperature uses the same NaN-aware test.
                  if (sameTemperature)
                  {
                    if (this._dielectricConstantModel.Equals(obj._dielectricConstantModel))
                    {
                      value = this._dielectricConstant;
                      otherValue = obj._dielectricConstant;
                      // Last field: the same NaN-aware test, with the result returned directly.
                      if (value == otherValue)
                        return true;
                      if (value != value)
                        return !(otherValue == otherValue);
                      return false;
                    }
                    return false;
                  }
                  return false;
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }

      /// <summary>
      /// A null or non-NewSolvent argument gives false; otherwise the NaN-aware typed Equals
      /// decides.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Shared.NewSolvent newSolvent = obj as Shared.NewSolvent;
        if (newSolvent != null)
          return this.Equals(newSolvent);
        return false;
      }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public sealed partial class CalibrationError : IEquatable<CalibrationError>, IStructuralEquatable, IComparable<CalibrationError>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case number of this value, from 0 (Cancelled) to 11 (CalculationFailed); the Is*
      /// properties test against it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// A single shared instance per data-free case is created once and returned by the matching
      /// static property.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_Cancelled = new Shared.CalibrationError(0);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_StateSetError = new Shared.CalibrationError(1);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_UnknownCuvette = new Shared.CalibrationError(2);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_NoInstrument = new Shared.CalibrationError(3);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_WorkflowAlreadyRunning = new Shared.CalibrationError(4);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_NonCalibratableCuvette = new Shared.CalibrationError(5);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_DoorOpen = new Shared.CalibrationError(6);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_NoWavelength = new Shared.CalibrationError(7);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_SlsMissing = new Shared.CalibrationError(8);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_LockoutFailed = new Shared.CalibrationError(9);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_CalculationError = new Shared.CalibrationError(10);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.CalibrationError _unique_CalculationFailed = new Shared.CalibrationError(11);

      /// <summary>
      /// Internal, so code outside this assembly obtains values only through the static case
      /// properties.
      /// </summary>
      [DebuggerNonUserCode]
      internal CalibrationError(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// Returns the shared Cancelled instance rather than allocating a new one.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Shared.CalibrationError Cancelled
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          return Shared.CalibrationError._unique_Cancelled;
        }
      }

      /// <summary>
      /// True only for tag 0.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCancelled
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 0;
        }
      }

      /// <summary>
      /// Returns the shared instance tagged 1.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Shared.CalibrationError StateSetError
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
        {
          return Shared.CalibrationError._unique_StateSetError;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStateSetError
      {
        // True only for tag 1.
        [DebuggerNonUserCode] get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Shared.CalibrationError UnknownCuvette
      {
        // Returns the shared instance tagged 2.
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
        {
          return Shared.CalibrationError._unique_UnknownCuvette;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnknownCuvette
      {
        // True only for tag 2.
        [DebuggerNonUserCode] get
        {
          return this.Tag == 2;
        }
      }
    }
  }
}
