/*
 * Defines immutable records for solvents and user-defined text parameters, plus the start of a
 * plate run settings record that holds lists of both, and gives each one structural equality,
 * ordering and hashing. Each object Equals override filters by type and then delegates to the
 * typed Equals. Each parameterless GetHashCode delegates to the comparer overload with F#'s
 * GenericEqualityComparer. Each CompareTo(object) casts and delegates to the typed CompareTo,
 * while CompareTo(object, IComparer) walks the same key order with the caller's comparer.
 * Solvent's comparison, equality and hashing call straight into its nested TemperatureModel and
 * DielectricConstantModel, so those models take part in every result.
 */
namespace TORRETO.FablePoc.WebGateway
{
  using System;
  using System.Collections;
  using System.Diagnostics;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;

  public static partial class Shared
  {
    public sealed partial class TemperatureModel : IEquatable<Shared.TemperatureModel>, IStructuralEquatable, IComparable<Shared.TemperatureModel>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Equality on an object argument. Anything that is not a TemperatureModel, including null,
      /// gives false without throwing, and the typed Equals settles the rest.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        // The is test turns any other type into null, so this cast cannot throw. Because the class
        // is sealed, the test matches only exact TemperatureModel instances.
        Shared.TemperatureModel other = (Shared.TemperatureModel)((obj is Shared.TemperatureModel) ? obj : null);
        // The && stops before the typed call, so on this path the typed Equals only ever receives
        // a non-null TemperatureModel.
        return other != null && this.Equals(other);
      }
    }

    /// <summary>
    /// Immutable record describing a solvent. Every field is set once in the constructor and
    /// exposed only through getters. Equality, ordering and hashing cover all eight fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Solvent : IEquatable<Shared.Solvent>, IStructuralEquatable, IComparable<Shared.Solvent>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Backs name. It is the first sort key and the last hash input. It may be null, in which
      /// case it sorts before any non-null name and hashes as 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _name;
      
      /// <summary>
      /// Backs id. It is the second sort key. Comparisons use &gt; and &lt; to produce exactly -1,
      /// 0 or 1 rather than subtracting, so extreme values such as int.MinValue and int.MaxValue
      /// cannot overflow the result. The hash adds the raw value without calling a hash function.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _id;
      
      /// <summary>
      /// Compared, tested and hashed through its own CompareTo(object, IComparer), Equals and
      /// GetHashCode members, with the outer record's comparer passed down where the overload
      /// accepts one.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.TemperatureModel _temperatureModel;
      
      /// <summary>
      /// Fourth sort key. It is compared with &lt;, &gt; and == before any generic fallback, so
      /// ordinary values never reach the comparer.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _refractiveIndex;
      
      /// <summary>
      /// Fifth sort key. Every comparison and equality method here handles it with the same
      /// three-way double tests as the refractive index.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _viscosity;
      
      /// <summary>
      /// At runtime None is a null reference, so this field goes through the F# generic comparison,
      /// equality and hash helpers rather than being dereferenced directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _temperature;
      
      /// <summary>
      /// Seventh sort key. It is compared with the same comparer that the temperature model
      /// received in the same call.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.DielectricConstantModel _dielectricConstantModel;
      
      /// <summary>
      /// Last sort key and first hash input. In CompareTo its three-way result is returned directly
      /// instead of being stored in a local.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _dielectricConstant;
      
      /// <summary>
      /// The index in CompilationMapping is the field's position in the record. Reflection-based F#
      /// tooling relies on it, so it must stay in step with the constructor's parameter order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string name
      {
        get
        {
          return this._name;
        }
      }
      
      /// <summary>
      /// Position 1 matches the second constructor parameter.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public int id
      {
        // Get-only like every property of this record, so a Solvent cannot change after
        // construction.
        get
        {
          return this._id;
        }
      }
      
      /// <summary>
      /// Returns the nested model by reference. Callers share the same instance that the record
      /// compares and hashes.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public Shared.TemperatureModel temperatureModel
      {
        get
        {
          return this._temperatureModel;
        }
      }
      
      /// <summary>
      /// Position 3. Because this is a double, NaN values are possible, and each comparison and
      /// equality method deals with NaN in its own way.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double refractiveIndex
      {
        get
        {
          return this._refractiveIndex;
        }
      }
      
      /// <summary>
      /// Position 4, the last plain double before the optional temperature.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double viscosity
      {
        get
        {
          return this._viscosity;
        }
      }
      
      /// <summary>
      /// None means no temperature is set. It compares and hashes as a distinct value from any
      /// Some.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public FSharpOption<double> temperature
      {
        get
        {
          return this._temperature;
        }
      }
      
      /// <summary>
      /// Position 6. It returns the stored reference with no check, so it can be null if the
      /// constructor received null.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public Shared.DielectricConstantModel dielectricConstantModel
      {
        get
        {
          return this._dielectricConstantModel;
        }
      }
      
      /// <summary>
      /// Position 7, the last field of the record.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public double dielectricConstant
      {
        get
        {
          return this._dielectricConstant;
        }
      }
      
      /// <summary>
      /// Arguments are stored as given, with no validation. Null name, temperature model or
      /// dielectric model are accepted here. A null nested model later throws
      /// NullReferenceException in CompareTo, Equals and GetHashCode, because those call members on
      /// it.
      /// </summary>
      public Solvent(string name, int id, Shared.TemperatureModel temperatureModel, double refractiveIndex, double viscosity, FSharpOption<double> temperature, Shared.DielectricConstantModel dielectricConstantModel, double dielectricConstant)
      {
        // Each argument goes into its field by plain assignment, with no copy or check. The option
        // and the nested models are held by reference.
        this._name = name;
        this._id = id;
        this._temperatureModel = temperatureModel;
        this._refractiveIndex = refractiveIndex;
        this._viscosity = viscosity;
        this._temperature = temperature;
        this._dielectricConstantModel = dielectricConstantModel;
        this._dielectricConstant = dielectricConstant;
      }
      
      /// <summary>
      /// A new PrintfFormat object is built on every call, and the function it yields is invoked
      /// once with this record.
      /// </summary>
      public override string ToString()
      {
        // Renders the record through F# structured formatting with "%+A", so the text lists every
        // field by name and nests the inner records. It is slow and meant for logs and debugging,
        // not for parsing.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Shared.Solvent, string>>(new PrintfFormat<FSharpFunc<Shared.Solvent, string>, Unit, string, string, Shared.Solvent>("%+A")).Invoke(this);
      }
      
      public int CompareTo(Shared.Solvent obj)
      {
        // A null "this" is only possible when the method is called statically or through
        // reflection. Two nulls compare equal, and null sorts before any instance.
        if (!(object.ReferenceEquals(this, null)))
        {
          // Reached for a non-null receiver. A null argument skips all field work and returns 1.
          if (!(object.ReferenceEquals(obj, null)))
          {
            // Fetched once so that both nested models and every NaN fallback for the doubles use
            // the same comparer.
            IComparer comparer = LanguagePrimitives.GenericComparer;
            // Ordinal comparison puts names in code-unit order, not culture order. For example
            // "Zeta" sorts before "alpha" because uppercase code units are lower. Null names sort
            // before non-null names.
            int nameOrder = string.CompareOrdinal(this._name, obj._name);
            // CompareOrdinal can return any negative or positive int, not only -1 or 1, so only
            // the sign matters. This pair of tests returns the value when it is non-zero and falls
            // through only on 0. The same shape repeats for every later key.
            if (nameOrder >= 0)
            {
              if (nameOrder <= 0)
              {
                int thisId = this._id;
                int otherId = obj._id;
                int idOrder;
                // Example: ids 3 and 7 give idOrder -1, and the method returns it without reading
                // any later field. Ids 7 and 7 give 0 and move on to the temperature model.
                if (thisId > otherId)
                {
                  idOrder = 1;
                }
                else
                {
                  idOrder = ((thisId < otherId) ? -1 : 0);
                }
                if (idOrder >= 0)
                {
                  if (idOrder <= 0)
                  {
                    Shared.TemperatureModel temperatureModel = this._temperatureModel;
                    Shared.TemperatureModel otherTemperatureModel = obj._temperatureModel;
                    // Field order sets sort priority: name, id, temperature model, refractive
                    // index, viscosity, temperature, dielectric model, dielectric constant. A
                    // later field matters only when every earlier one is equal. Moving a field
                    // changes the sort order of stored collections.
                    int temperatureModelOrder = temperatureModel.CompareTo(otherTemperatureModel, comparer);
                    if (temperatureModelOrder >= 0)
                    {
                      if (temperatureModelOrder <= 0)
                      {
                        // Example: refractive indexes 1.33 and 1.50 give -1 at once. With 1.33 on
                        // both sides the result is 0, and viscosity decides next.
                        double thisRefractiveIndex = this._refractiveIndex;
                        double otherRefractiveIndex = obj._refractiveIndex;
                        int refractiveIndexOrder;
                        // The <, > and == tests handle every ordinary double. Control falls
                        // through to the generic comparer only when at least one value is NaN, and
                        // the NaN result then comes from that comparer.
                        if (thisRefractiveIndex < otherRefractiveIndex)
                        {
                          refractiveIndexOrder = -1;
                        }
                        else if (thisRefractiveIndex > otherRefractiveIndex)
                        {
                          refractiveIndexOrder = 1;
                        }
                        else if (thisRefractiveIndex == otherRefractiveIndex)
                        {
                          refractiveIndexOrder = 0;
                        }
                        else
                        {
                          // Reached only when neither <, > nor == holds, which for doubles means
                          // NaN is involved. The sign then comes from the comparer fetched above.
                          refractiveIndexOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, thisRefractiveIndex, otherRefractiveIndex);
                        }
                        if (refractiveIndexOrder >= 0)
                        {
                          if (refractiveIndexOrder <= 0)
                          {
                            // Same three-way pattern as the refractive index, moved one key later.
                            double thisViscosity = this._viscosity;
                            double otherViscosity = obj._viscosity;
                            int viscosityOrder;
                            if (thisViscosity < otherViscosity)
                            {
                              viscosityOrder = -1;
                            }
                            else if (thisViscosity > otherViscosity)
                            {
                              viscosityOrder = 1;
                            }
                            else if (thisViscosity == otherViscosity)
                            {
                              viscosityOrder = 0;
                            }
                            else
                            {
                              viscosityOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, thisViscosity, otherViscosity);
                            }
                            if (viscosityOrder >= 0)
                            {
                              if (viscosityOrder <= 0)
                              {
                                // The typed overload passes GenericComparer here, not a caller
                                // comparer. None sorts before Some, and two Some values compare by
                                // their payload.
                                int temperatureOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(LanguagePrimitives.GenericComparer, this._temperature, obj._temperature);
                                if (temperatureOrder >= 0)
                                {
                                  if (temperatureOrder <= 0)
                                  {
                                    // The dielectric model is compared with the same comparer as
                                    // the temperature model.
                                    Shared.DielectricConstantModel dielectricConstantModel = this._dielectricConstantModel;
                                    Shared.DielectricConstantModel otherDielectricConstantModel = obj._dielectricConstantModel;
                                    int dielectricConstantModelOrder = dielectricConstantModel.CompareTo(otherDielectricConstantModel, comparer);
                                    if (dielectricConstantModelOrder >= 0)
                                    {
                                      if (dielectricConstantModelOrder <= 0)
                                      {
                                        double thisDielectricConstant = this._dielectricConstant;
                                        double otherDielectricConstant = obj._dielectricConstant;
                                        // Final key. Two records equal in every field end here
                                        // with 0.
                                        if (thisDielectricConstant < otherDielectricConstant)
                                        {
                                          return -1;
                                        }
                                        else if (thisDielectricConstant > otherDielectricConstant)
                                        {
                                          return 1;
                                        }
                                        else if (thisDielectricConstant == otherDielectricConstant)
                                        {
                                          return 0;
                                        }
                                        else
                                        {
                                          // NaN case for the last key. The comparer decides the
                                          // sign, and that value is returned as the method's
                                          // result.
                                          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, thisDielectricConstant, otherDielectricConstant);
                                        }
                                      }
                                      else
                                      {
                                        return dielectricConstantModelOrder;
                                      }
                                    }
                                    else
                                    {
                                      return dielectricConstantModelOrder;
                                    }
                                  }
                                  else
                                  {
                                    return temperatureOrder;
                                  }
                                }
                                else
                                {
                                  return temperatureOrder;
                                }
                              }
                              else
                              {
                                return viscosityOrder;
                              }
                            }
                            else
                            {
                              return viscosityOrder;
                            }
                          }
                          else
                          {
                            return refractiveIndexOrder;
                          }
                        }
                        else
                        {
                          return refractiveIndexOrder;
                        }
                      }
                      else
                      {
                        return temperatureModelOrder;
                      }
                    }
                    else
                    {
                      return temperatureModelOrder;
                    }
                  }
                  else
                  {
                    return idOrder;
                  }
                }
                else
                {
                  return idOrder;
                }
              }
              else
              {
                return nameOrder;
              }
            }
            else
            {
              return nameOrder;
            }
          }
          else
          {
            // Any instance sorts after a null argument. This is the mirror of the -1 returned when
            // the receiver is null.
            return 1;
          }
        }
        else
        {
          return object.ReferenceEquals(obj, null) ? 0 : -1;
        }
      }
      
      public int CompareTo(object obj)
      {
        // The argument is cast directly, so a non-Solvent argument throws InvalidCastException
        // instead of returning a result, and null goes on to the null rules in the typed overload.
        return this.CompareTo((Shared.Solvent)obj);
      }
      
      /// <summary>
      /// Structural overload used by F# generic comparison. It threads the caller's comparer
      /// through the nested models and the option field, so NaN handling follows that comparer. The
      /// cast throws InvalidCastException when the argument is not a Solvent or null.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The cast runs before any null check on the receiver, so a wrong-type argument throws on
        // every path, and null passes through the cast unchanged.
        Shared.Solvent other = (Shared.Solvent)obj;
        if (!(object.ReferenceEquals(this, null)))
        {
          if (!(object.ReferenceEquals(other, null)))
          {
            // Same key order as the typed CompareTo. The difference is that comp replaces
            // GenericComparer for the nested models, the option and the NaN fallbacks.
            int nameOrder = string.CompareOrdinal(this._name, other._name);
            if (nameOrder >= 0)
            {
              if (nameOrder <= 0)
              {
                int thisId = this._id;
                int otherId = other._id;
                int idOrder;
                if (thisId > otherId)
                {
                  idOrder = 1;
                }
                else
                {
                  idOrder = ((thisId < otherId) ? -1 : 0);
                }
                if (idOrder >= 0)
                {
                  if (idOrder <= 0)
                  {
                    Shared.TemperatureModel temperatureModel = this._temperatureModel;
                    Shared.TemperatureModel otherTemperatureModel = other._temperatureModel;
                    // Passing comp into the nested model means a structural comparer applied to a
                    // collection of Solvents reaches every level of each record.
                    int temperatureModelOrder = temperatureModel.CompareTo(otherTemperatureModel, comp);
                    if (temperatureModelOrder >= 0)
                    {
                      if (temperatureModelOrder <= 0)
                      {
                        double thisRefractiveIndex = this._refractiveIndex;
                        double otherRefractiveIndex = other._refractiveIndex;
                        int refractiveIndexOrder;
                        if (thisRefractiveIndex < otherRefractiveIndex)
                        {
                          refractiveIndexOrder = -1;
                        }
                        else if (thisRefractiveIndex > otherRefractiveIndex)
                        {
                          refractiveIndexOrder = 1;
                        }
                        else if (thisRefractiveIndex == otherRefractiveIndex)
                        {
                          refractiveIndexOrder = 0;
                        }
                        else
                        {
                          // Example: with 1.4 on one side and NaN on the other, none of the three
                          // tests holds, so comp decides the order.
                          refractiveIndexOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisRefractiveIndex, otherRefractiveIndex);
                        }
                        if (refractiveIndexOrder >= 0)
                        {
                          if (refractiveIndexOrder <= 0)
                          {
                            double thisViscosity = this._viscosity;
                            double otherViscosity = other._viscosity;
                            int viscosityOrder;
                            if (thisViscosity < otherViscosity)
                            {
                              viscosityOrder = -1;
                            }
                            else if (thisViscosity > otherViscosity)
                            {
                              viscosityOrder = 1;
                            }
                            else if (thisViscosity == otherViscosity)
                            {
                              viscosityOrder = 0;
                            }
                            else
                            {
                              viscosityOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisViscosity, otherViscosity);
                            }
                            if (viscosityOrder >= 0)
                            {
                              if (viscosityOrder <= 0)
                              {
                                // Unlike the typed overload, the option is compared here with the
                                // caller's comp rather than GenericComparer.
                                int temperatureOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this._temperature, other._temperature);
                                if (temperatureOrder >= 0)
                                {
                                  if (temperatureOrder <= 0)
                                  {
                                    Shared.DielectricConstantModel dielectricConstantModel = this._dielectricConstantModel;
                                    Shared.DielectricConstantModel otherDielectricConstantModel = other._dielectricConstantModel;
                                    int dielectricConstantModelOrder = dielectricConstantModel.CompareTo(otherDielectricConstantModel, comp);
                                    if (dielectricConstantModelOrder >= 0)
                                    {
                                      if (dielectricConstantModelOrder <= 0)
                                      {
                                        double thisDielectricConstant = this._dielectricConstant;
                                        double otherDielectricConstant = other._dielectricConstant;
                                        if (thisDielectricConstant < otherDielectricConstant)
                                        {
                                          return -1;
                                        }
                                        else if (thisDielectricConstant > otherDielectricConstant)
                                        {
                                          return 1;
                                        }
                                        else if (thisDielectricConstant == otherDielectricConstant)
                                        {
                                          return 0;
                                        }
                                        else
                                        {
                                          // NaN fallback for the last field, resolved by the
                                          // caller's comparer.
                                          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisDielectricConstant, otherDielectricConstant);
                                        }
                                      }
                                      else
                                      {
                                        return dielectricConstantModelOrder;
                                      }
                                    }
                                    else
                                    {
                                      return dielectricConstantModelOrder;
                                    }
                                  }
                                  else
                                  {
                                    return temperatureOrder;
                                  }
                                }
                                else
                                {
                                  return temperatureOrder;
                                }
                              }
                              else
                              {
                                return viscosityOrder;
                              }
                            }
                            else
                            {
                              return viscosityOrder;
                            }
                          }
                          else
                          {
                            return refractiveIndexOrder;
                          }
                        }
                        else
                        {
                          return refractiveIndexOrder;
                        }
                      }
                      else
                      {
                        return temperatureModelOrder;
                      }
                    }
                    else
                    {
                      return temperatureModelOrder;
                    }
                  }
                  else
                  {
                    return idOrder;
                  }
                }
                else
                {
                  return idOrder;
                }
              }
              else
              {
                return nameOrder;
              }
            }
            else
            {
              return nameOrder;
            }
          }
          else
          {
            // A non-null record sorts after a null argument, as in the typed overload.
            return 1;
          }
        }
        else
        {
          return object.ReferenceEquals(other, null) ? 0 : -1;
        }
      }
      
      /// <summary>
      /// Combines the fields in reverse declaration order. Each step is hash = -1640531527 +
      /// (fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), and int overflow wraps silently. From
      /// hash 0 with a fieldHash of 5, the step gives -1640531522. Any field added to Equals must
      /// also be added here, or equal records could hash differently.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (!(object.ReferenceEquals(this, null)))
        {
          // Starting from a fixed 0 makes the hash depend only on the field values.
          int hash = 0;
          // hash >> 2 is an arithmetic shift on int, so a negative hash stays negative: -8 >> 2 is
          // -2. By contrast, 8 << 6 is 512, so a running hash of 8 contributes 514 before the
          // constant is added.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._dielectricConstant) + ((hash << 6) + (hash >> 2)));
          // Passing comp lets the nested model hash under the same equality mode as the outer
          // record.
          hash = -1640531527 + (this._dielectricConstantModel.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          // The F# helper handles None, so the option needs no null test here.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, this._temperature) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._viscosity) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._refractiveIndex) + ((hash << 6) + (hash >> 2)));
          // Like the dielectric model two steps earlier, the temperature model receives the
          // caller's comp.
          hash = -1640531527 + (this._temperatureModel.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          // The id is added as its raw int value, so ids 1 and 2 differ by exactly 1 going into
          // this step.
          hash = -1640531527 + (this._id + ((hash << 6) + (hash >> 2)));
          // A null name contributes 0 instead of throwing. The name uses string.GetHashCode, which
          // is randomized per process on .NET 6, so these hashes must not be persisted or shared
          // across processes.
          return -1640531527 + ((object.ReferenceEquals(this._name, null) ? 0 : this._name.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        }
        else
        {
          // Reachable only when the method runs with a null receiver. It matches the null rules in
          // Equals and CompareTo, where two nulls are equal.
          return 0;
        }
      }
      
      /// <summary>
      /// Hashing goes through GenericEqualityComparer, and that keeps it consistent with the typed
      /// Equals used by dictionaries and sets.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Structural equality that uses the caller's comparer only for the nested models and the
      /// optional temperature. The doubles are compared with ==, so in this overload NaN never
      /// equals NaN, unlike the typed Equals.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (!(object.ReferenceEquals(this, null)))
        {
          // A wrong type becomes null and yields false. This differs from CompareTo(object,
          // IComparer), where a wrong type throws.
          Shared.Solvent other = (Shared.Solvent)((obj is Shared.Solvent) ? obj : null);
          if (other != null)
          {
            // Static string.Equals is ordinal and case-sensitive, and it treats two null names as
            // equal, so "Water" and "water" differ.
            if (string.Equals(this._name, other._name))
            {
              if (this._id == other._id)
              {
                Shared.TemperatureModel temperatureModel = this._temperatureModel;
                Shared.TemperatureModel otherTemperatureModel = other._temperatureModel;
                // The nested model receives comp and follows the same equality mode as the outer
                // record.
                if (temperatureModel.Equals(otherTemperatureModel, comp))
                {
                  // Example: 1.33 == 1.33 continues to viscosity. Also +0.0 == -0.0 is true, so
                  // those two values count as equal here.
                  if (this._refractiveIndex == other._refractiveIndex)
                  {
                    if (this._viscosity == other._viscosity)
                    {
                      // The option goes through the F# helper with comp, which also covers two
                      // None values.
                      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._temperature, other._temperature))
                      {
                        Shared.DielectricConstantModel dielectricConstantModel = this._dielectricConstantModel;
                        Shared.DielectricConstantModel otherDielectricConstantModel = other._dielectricConstantModel;
                        if (dielectricConstantModel.Equals(otherDielectricConstantModel, comp))
                        {
                          // Last field. The == result is returned directly as the record's
                          // equality.
                          return this._dielectricConstant == other._dielectricConstant;
                        }
                        else
                        {
                          return false;
                        }
                      }
                      else
                      {
                        return false;
                      }
                    }
                    else
                    {
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          // A null "this" equals only a null argument. This mirrors the rule in CompareTo.
          return object.ReferenceEquals(obj, null);
        }
      }
      
      /// <summary>
      /// Typed equality checks the fields in declaration order and stops at the first mismatch.
      /// </summary>
      public bool Equals(Shared.Solvent obj)
      {
        if (!(object.ReferenceEquals(this, null)))
        {
          if (!(object.ReferenceEquals(obj, null)))
          {
            // Name and id are checked before the nested models, so records with different names or
            // ids never call into the models.
            if (string.Equals(this._name, obj._name))
            {
              if (this._id == obj._id)
              {
                // No comparer is passed, so the nested model's typed Equals overload decides.
                if (this._temperatureModel.Equals(obj._temperatureModel))
                {
                  double thisValue = this._refractiveIndex;
                  double otherValue = obj._refractiveIndex;
                  bool refractiveIndexEqual;
                  // Equal ordinary values, including +0.0 and -0.0, pass here.
                  if (thisValue == otherValue)
                  {
                    refractiveIndexEqual = true;
                  }
                  else if (thisValue != thisValue)
                  {
                    refractiveIndexEqual = (otherValue != otherValue);
                  }
                  else
                  {
                    // Two distinct ordinary numbers.
                    refractiveIndexEqual = false;
                  }
                  if (refractiveIndexEqual)
                  {
                    // The same two locals are reused for each double field, and the NaN test
                    // repeats unchanged for each.
                    thisValue = this._viscosity;
                    otherValue = obj._viscosity;
                    bool viscosityEqual;
                    if (thisValue == otherValue)
                    {
                      viscosityEqual = true;
                    }
                    else if (thisValue != thisValue)
                    {
                      viscosityEqual = (otherValue != otherValue);
                    }
                    else
                    {
                      viscosityEqual = false;
                    }
                    if (viscosityEqual)
                    {
                      // Equality on the option uses ER semantics, which matches the NaN-equals-NaN
                      // rule applied to the plain doubles above.
                      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this._temperature, obj._temperature))
                      {
                        // The dielectric model is tested with its typed Equals, the same way as
                        // the temperature model.
                        if (this._dielectricConstantModel.Equals(obj._dielectricConstantModel))
                        {
                          thisValue = this._dielectricConstant;
                          otherValue = obj._dielectricConstant;
                          bool result;
                          if (thisValue == otherValue)
                          {
                            result = true;
                          }
                          else if (thisValue != thisValue)
                          {
                            result = (otherValue != otherValue);
                          }
                          else
                          {
                            result = false;
                          }
                          // The result for the last double is the result of the whole comparison.
                          return result;
                        }
                        else
                        {
                          return false;
                        }
                      }
                      else
                      {
                        return false;
                      }
                    }
                    else
                    {
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          // A null receiver equals only a null argument.
          return object.ReferenceEquals(obj, null);
        }
      }
      
      /// <summary>
      /// Same pattern as the TemperatureModel override: a wrong type or null gives false without
      /// throwing.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Shared.Solvent other = (Shared.Solvent)((obj is Shared.Solvent) ? obj : null);
        // The typed Equals only receives a non-null Solvent on this path.
        return other != null && this.Equals(other);
      }
    }
    
    /// <summary>
    /// Immutable record of a user-defined name, value and unit, all kept as strings. Equality and
    /// ordering are purely textual, so "1.0" and "1" are different values.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class UserDefinedParam : IEquatable<Shared.UserDefinedParam>, IStructuralEquatable, IComparable<Shared.UserDefinedParam>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Backs name. It is the first sort key and the last hash input.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _name;
      
      /// <summary>
      /// Backs value. It is the second key in both ordering and equality.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _value;
      
      /// <summary>
      /// Backs unit. It is the last sort key and the first hash input.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _unit;
      
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string name
      {
        get
        {
          return this._name;
        }
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string value
      {
        get
        {
          return this._value;
        }
      }
      
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public string unit
      {
        get
        {
          return this._unit;
        }
      }
      
      /// <summary>
      /// Null strings are accepted. They compare before any non-null string and hash as 0.
      /// </summary>
      public UserDefinedParam(string name, string value, string unit)
      {
        // Stored as given. Null and the empty string stay distinct: string.Equals(null, "") is
        // false, and null sorts before "".
        this._name = name;
        this._value = value;
        this._unit = unit;
      }
      
      public override string ToString()
      {
        // Same per-call %+A rendering as Solvent, listing the three fields by name.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Shared.UserDefinedParam, string>>(new PrintfFormat<FSharpFunc<Shared.UserDefinedParam, string>, Unit, string, string, Shared.UserDefinedParam>("%+A")).Invoke(this);
      }
      
      public int CompareTo(Shared.UserDefinedParam obj)
      {
        if (!(object.ReferenceEquals(this, null)))
        {
          if (!(object.ReferenceEquals(obj, null)))
          {
            // Ordering is name first, then value, then unit, all ordinal and case-sensitive.
            int nameOrder = string.CompareOrdinal(this._name, obj._name);
            if (nameOrder >= 0)
            {
              if (nameOrder <= 0)
              {
                // Example: two params both named "temp" with values "10" and "9" order by code
                // unit, so "10" sorts before "9" because '1' is below '9'.
                int valueOrder = string.CompareOrdinal(this._value, obj._value);
                if (valueOrder >= 0)
                {
                  if (valueOrder <= 0)
                  {
                    // With name and value tied, the unit decides, and its CompareOrdinal result is
                    // returned unchanged, so only its sign is meaningful.
                    return string.CompareOrdinal(this._unit, obj._unit);
                  }
                  else
                  {
                    return valueOrder;
                  }
                }
                else
                {
                  return valueOrder;
                }
              }
              else
              {
                return nameOrder;
              }
            }
            else
            {
              return nameOrder;
            }
          }
          else
          {
            // Any instance sorts after a null argument.
            return 1;
          }
        }
        else
        {
          // Two null references compare equal, and a null receiver sorts before an instance.
          return object.ReferenceEquals(obj, null) ? 0 : -1;
        }
      }
      
      public int CompareTo(object obj)
      {
        // A direct cast, so an argument of any other type throws InvalidCastException, while a
        // null argument reaches the null rules of the typed overload.
        return this.CompareTo((Shared.UserDefinedParam)obj);
      }
      
      /// <summary>
      /// Strings ignore the supplied comparer, so this overload gives the same result as the typed
      /// CompareTo. The cast still throws on a wrong type.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The cast happens before any null check on the receiver.
        Shared.UserDefinedParam other = (Shared.UserDefinedParam)obj;
        if (!(object.ReferenceEquals(this, null)))
        {
          if (!(object.ReferenceEquals(other, null)))
          {
            int nameOrder = string.CompareOrdinal(this._name, other._name);
            if (nameOrder >= 0)
            {
              if (nameOrder <= 0)
              {
                int valueOrder = string.CompareOrdinal(this._value, other._value);
                if (valueOrder >= 0)
                {
                  if (valueOrder <= 0)
                  {
                    return string.CompareOrdinal(this._unit, other._unit);
                  }
                  else
                  {
                    return valueOrder;
                  }
                }
                else
                {
                  return valueOrder;
                }
              }
              else
              {
                return nameOrder;
              }
            }
            else
            {
              return nameOrder;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          return object.ReferenceEquals(other, null) ? 0 : -1;
        }
      }
      
      /// <summary>
      /// Same mixing step as Solvent, applied to unit, value, then name. For example, with all
      /// three null every fieldHash is 0, and the first step gives -1640531527.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (!(object.ReferenceEquals(this, null)))
        {
          int hash = 0;
          // Unit enters first. A null unit contributes 0 instead of throwing.
          hash = -1640531527 + ((object.ReferenceEquals(this._unit, null) ? 0 : this._unit.GetHashCode()) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + ((object.ReferenceEquals(this._value, null) ? 0 : this._value.GetHashCode()) + ((hash << 6) + (hash >> 2)));
          // Name is mixed last and its step is returned directly, so no further shifting is
          // applied after it.
          return -1640531527 + ((object.ReferenceEquals(this._name, null) ? 0 : this._name.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        }
        else
        {
          // Hash for a null receiver. Two nulls are equal under Equals, so both must hash the
          // same.
          return 0;
        }
      }
      
      public sealed override int GetHashCode()
      {
        // comp never affects the string hashing in the overload above, so every comparer gives the
        // same hash for a given record.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      
      /// <summary>
      /// Case-sensitive ordinal string equality. The comparer is not used because every field is a
      /// string.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (!(object.ReferenceEquals(this, null)))
        {
          // A wrong type becomes null and yields false without throwing.
          Shared.UserDefinedParam other = (Shared.UserDefinedParam)((obj is Shared.UserDefinedParam) ? obj : null);
          if (other != null)
          {
            // Static string.Equals is ordinal, case-sensitive and true for two nulls, so "mL" and
            // "ml" are different units.
            if (string.Equals(this._name, other._name))
            {
              if (string.Equals(this._value, other._value))
              {
                // The unit's equality is the record's equality once name and value match.
                return string.Equals(this._unit, other._unit);
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return object.ReferenceEquals(obj, null);
        }
      }
      
      /// <summary>
      /// Runs the same three ordinal checks as the structural overload, so the two overloads agree
      /// on every pair of inputs.
      /// </summary>
      public bool Equals(Shared.UserDefinedParam obj)
      {
        if (!(object.ReferenceEquals(this, null)))
        {
          if (!(object.ReferenceEquals(obj, null)))
          {
            // Name is tested first, so a name mismatch returns false without reading value or
            // unit.
            if (string.Equals(this._name, obj._name))
            {
              if (string.Equals(this._value, obj._value))
              {
                return string.Equals(this._unit, obj._unit);
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          // A null receiver equals only a null argument.
          return object.ReferenceEquals(obj, null);
        }
      }
      
      public sealed override bool Equals(object obj)
      {
        Shared.UserDefinedParam other = (Shared.UserDefinedParam)((obj is Shared.UserDefinedParam) ? obj : null);
        // The && keeps null and wrong-type arguments away from the typed Equals.
        return other != null && this.Equals(other);
      }
    }
    
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class UserPlateParameters : IEquatable<Shared.UserPlateParameters>, IStructuralEquatable, IComparable<Shared.UserPlateParameters>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Plate run settings record. Counts are plain ints and durations and temperatures are
      /// doubles. The shown code sets no unit or range on any of them, so zero or negative values
      /// are not rejected here.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int bqg;
      
      /// <summary>
      /// Backs numMeasurements at position 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int bqh;
      
      /// <summary>
      /// Backs numAcqs at position 2.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int bqi;
      
      /// <summary>
      /// Backs acqTime at position 3.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bqj;
      
      /// <summary>
      /// Backs timeBetweenScans at position 4.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bqk;
      
      /// <summary>
      /// Backs timeBetweenMeasurements at position 5.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bql;
      
      /// <summary>
      /// None means no label was given. This is different from Some with an empty string.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<string> bqm;
      
      /// <summary>
      /// Backs temperatureRamp at position 7. It is a nested record held by reference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.TemperatureRamp bqn;
      
      /// <summary>
      /// Backs startingTemperature at position 8. As a plain double it always holds a number and
      /// has no absent state.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bqo;
      
      /// <summary>
      /// Optional, unlike startingTemperature, so a run can have a start temperature without an
      /// end.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> bqp;
      
      /// <summary>
      /// Fields named only by position keep their declaration slot. Reordering any field shifts
      /// every later CompilationMapping index.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> bqq;
      
      /// <summary>
      /// A plain bool, so it always holds true or false and has no absent state, unlike the option
      /// fields around it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bqr;
      
      /// <summary>
      /// None, a null reference at runtime, marks the value as absent. Code that reads it must test
      /// for None before using the number.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> bqs;
      
      /// <summary>
      /// Another plain bool with no absent state.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bqt;
      
      /// <summary>
      /// A nested record held by reference, like the temperature ramp.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellCount bqu;
      
      /// <summary>
      /// F# immutable list. An empty list is the empty value, not null.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Shared.Position> bqv;
      
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bqw;
      
      /// <summary>
      /// A plain bool. Its meaning comes from its position in the record, since its name carries
      /// none.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bqx;
      
      /// <summary>
      /// An optional double, so None and Some 0.0 are different values.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> bqy;
      
      /// <summary>
      /// An optional double, so None and Some 0.0 are different values.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> bqz;
      
      /// <summary>
      /// An optional nested template. None means no template is attached.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.PlateTraitTemplate.Template> bra;
      
      /// <summary>
      /// A plain string, not an option, so null and the empty string are the only ways to leave it
      /// unset, and they are different values.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string brb;
      
      /// <summary>
      /// A nested record held by reference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellSealant brc;
      
      /// <summary>
      /// An optional single plate. None means no plate is set here.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.Plate> brd;
      
      /// <summary>
      /// A plain bool with no absent state.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bre;
      
      /// <summary>
      /// A list of plates sits alongside the optional single plate above. The shown code does not
      /// tie the two together.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Shared.Plate> brf;
      
      /// <summary>
      /// An F# immutable list of samples. Adding an element produces a new list and leaves this one
      /// unchanged.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Shared.Samples.Sample> brg;
      
      /// <summary>
      /// When this list is compared structurally, each element follows Solvent's ordering: ordinal
      /// name first, then id, then the remaining keys.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Shared.Solvent> brh;
      
      /// <summary>
      /// When this list is compared structurally, each element follows UserDefinedParam's textual,
      /// name-first ordering.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Shared.UserDefinedParam> bri;
      
      /// <summary>
      /// Getter for the field stored at record position 0.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int numScans
      {
        get
        {
          return this.bqg;
        }
      }
      
      /// <summary>
      /// Exposes bqh. Like every property shown here it is get-only.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public int numMeasurements
      {
        get
        {
          return this.bqh;
        }
      }
      
      /// <summary>
      /// An int, so fractional counts cannot be stored, and no range is enforced by the type.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public int numAcqs
      {
        get
        {
          return this.bqi;
        }
      }
      
      /// <summary>
      /// A double with no unit attached in the type, so the unit has to be agreed outside this
      /// record.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double acqTime
      {
        get
        {
          return this.bqj;
        }
      }
      
      /// <summary>
      /// Exposes bqk at position 4.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double timeBetweenScans
      {
        get
        {
          return this.bqk;
        }
      }
      
      /// <summary>
      /// Exposes bql at position 5.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double timeBetweenMeasurements
      {
        get
        {
          return this.bql;
        }
      }
      
      /// <summary>
      /// Returns the option itself, so callers must match on None rather than expect a string.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public FSharpOption<string> measurementsLabel
      {
        get
        {
          return this.bqm;
        }
      }
      
      /// <summary>
      /// Returns the nested ramp record by reference, so callers share the same instance this
      /// record holds.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public Shared.TemperatureRamp temperatureRamp
      {
        get
        {
          return this.bqn;
        }
      }
      
      /// <summary>
      /// Exposes bqo at position 8.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public double startingTemperature
      {
        get
        {
          return this.bqo;
        }
      }
      
      /// <summary>
      /// Returns the option, so a missing end temperature reaches callers as None rather than as a
      /// sentinel number.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public FSharpOption<double> endingTemperature
      {
        get
        {
          return this.bqp;
        }
      }
    }
  }
}
