/*
 * Supplies equality, ordering, hashing and text formatting for Shared.Samples.Sample, a
 * nineteen-field record, and tag-based equality for its ParticleShape member. A Sample is filled
 * once by its constructor and read through getter-only properties, each backed by an internal
 * field. Ordering is lexicographic over the fields in declaration order, from name through
 * particleShape. Strings compare ordinally, doubles numerically, booleans false-before-true, and
 * the nested model types through their own comparer-taking CompareTo. Hashing folds the same
 * fields in reverse order. The overloads without a comparer argument use F#'s GenericComparer or
 * GenericEqualityComparer, while the comparer-taking overloads pass their caller's comparer down
 * to nested values and NaN cases.
 */
using System;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public static partial class Samples
    {
      public sealed partial class ParticleShape : System.IEquatable<Shared.Samples.ParticleShape>, System.Collections.IStructuralEquatable, System.IComparable<Shared.Samples.ParticleShape>, System.IComparable, System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Tag-based equality: two ParticleShape values are equal exactly when their _tag values
        /// match, so two separately created shapes with the same _tag compare equal. A null
        /// argument gives false, and the null-receiver branch gives true only when the argument is
        /// null as well.
        /// </summary>
        public bool Equals(Shared.Samples.ParticleShape? obj)
        {
          if (!(this is null))
          {
            if (!(obj is null))
            {
              // Only the _tag values are read; nothing else on either instance affects the result.
              var thisTag = _tag;
              var otherTag = obj._tag;

              return thisTag == otherTag ? true : false;
            }
            else
            {
              return false;
            }
          }
          else
          {
            return obj is null;
          }
        }

        /// <summary>
        /// Routes through the typed overload. The `as` cast turns any argument that is not a
        /// ParticleShape, such as a string or a Sample, into null, and the typed Equals answers
        /// null with false for an existing instance.
        /// </summary>
        public override sealed bool Equals(object? obj)
        {
          return Equals(obj as Shared.Samples.ParticleShape);
        }
      }

      [System.Serializable]
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
      public sealed partial class Sample : System.IEquatable<Shared.Samples.Sample>, System.Collections.IStructuralEquatable, System.IComparable<Shared.Samples.Sample>, System.IComparable, System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Backing store for the name property. The nineteen internal fields cbs through cck are
        /// assigned by the constructor and read by the properties, both CompareTo overloads and
        /// GetHashCode(IEqualityComparer). When a field is added or reordered, all of those members
        /// must be updated together so the field-to-key pairing stays consistent.
        /// </summary>
        internal string cbs;

        /// <summary>
        /// Backing store for solvent. Like cbs, it is compared with string.CompareOrdinal and
        /// hashed with string.GetHashCode, and a null value hashes to 0.
        /// </summary>
        internal string cbt;

        /// <summary>
        /// Backing store for concentration. This field and the other double fields (cbv, cbw, cby,
        /// cbz, ccb, ccd, ccg, cch, cci) all use the same three-way numeric comparison, and only
        /// NaN is handed to a comparer.
        /// </summary>
        internal double cbu;

        internal double cbv;

        internal double cbw;

        /// <summary>
        /// Backing store for materialName, the third and last string field, compared ordinally.
        /// </summary>
        internal string cbx;

        internal double cby;

        internal double cbz;

        /// <summary>
        /// Nested model value: ordering and hashing defer to its own CompareTo(object, IComparer)
        /// and GetHashCode(IEqualityComparer).
        /// </summary>
        internal Shared.ZetaPotentialModel cca;

        internal double ccb;

        /// <summary>
        /// Nested model value, compared and hashed through its own comparer-taking members, like
        /// cca.
        /// </summary>
        internal Shared.Samples.MwRModel ccc;

        internal double ccd;

        /// <summary>
        /// Nested model value, compared and hashed through its own comparer-taking members, like
        /// cca and ccc.
        /// </summary>
        internal Shared.Samples.RgModel cce;

        /// <summary>
        /// Boolean field: it orders false before true and contributes 0 or 1 to the hash.
        /// </summary>
        internal bool ccf;

        internal double ccg;

        internal double cch;

        internal double cci;

        internal bool ccj;

        /// <summary>
        /// The last ordering key and the first value folded into the hash. ParticleShape's typed
        /// Equals looks only at _tag.
        /// </summary>
        internal Shared.Samples.ParticleShape cck;

        /// <summary>
        /// Read-only view of cbs and the first sort key. The CompilationMapping index (0 here,
        /// rising to 18 for particleShape) gives the record-field sequence used by F# reflection,
        /// which the %+A printing in ToString relies on. The index order matches the constructor
        /// parameter order and the CompareTo key order, so renumbering or reordering one of them
        /// without the others breaks that correspondence.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string name
        {
          get
          {
            return cbs;
          }
        }

        /// <summary>
        /// Second key: it is consulted only when the names are ordinally equal, which includes both
        /// names being null.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public string solvent
        {
          get
          {
            return cbt;
          }
        }

        /// <summary>
        /// Third key and the first numeric one. For example, with equal name and solvent, a
        /// concentration of 0.5 sorts before 2.0 and CompareTo returns -1.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public double concentration
        {
          get
          {
            return cbu;
          }
        }

        /// <summary>
        /// Fourth key, compared only after concentration ties.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public double dndc
        {
          get
          {
            return cbv;
          }
        }

        /// <summary>
        /// Fifth key. A NaN here is neither less than, greater than nor equal to anything, so its
        /// order comes from the comparer fallback rather than from the numeric tests.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        public double ionicStrength
        {
          get
          {
            return cbw;
          }
        }

        /// <summary>
        /// Sixth key and the last string key. Ordinal comparison orders by UTF-16 code units, so
        /// "Zinc" sorts before "glass": 'Z' is 0x5A and 'g' is 0x67.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        public string materialName
        {
          get
          {
            return cbx;
          }
        }

        /// <summary>
        /// Seventh key, compared numerically once materialName ties.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        public double realRi
        {
          get
          {
            return cby;
          }
        }

        /// <summary>
        /// Eighth key, examined only when realRi ties.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
        public double imaginaryRi
        {
          get
          {
            return cbz;
          }
        }

        /// <summary>
        /// Ninth key, delegated to ZetaPotentialModel.CompareTo with a comparer. The typed
        /// CompareTo passes F#'s GenericComparer, and the IComparer overload passes its caller's
        /// comparer.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
        public Shared.ZetaPotentialModel zetaPotentialModel
        {
          get
          {
            return cca;
          }
        }

        /// <summary>
        /// Tenth key, reached only when the zetaPotentialModel values compare equal.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
        public double zetaRH
        {
          get
          {
            return ccb;
          }
        }

        /// <summary>
        /// Eleventh key, delegated to MwRModel's comparer-taking CompareTo.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
        public Shared.Samples.MwRModel mwRModel
        {
          get
          {
            return ccc;
          }
        }

        /// <summary>
        /// Twelfth key, compared numerically after mwRModel ties.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
        public double a2
        {
          get
          {
            return ccd;
          }
        }

        /// <summary>
        /// Thirteenth key, delegated to RgModel's comparer-taking CompareTo.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
        public Shared.Samples.RgModel rgModel
        {
          get
          {
            return cce;
          }
        }

        /// <summary>
        /// Fourteenth key; false sorts before true.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
        public bool useInternalStandard
        {
          get
          {
            return ccf;
          }
        }

        /// <summary>
        /// Fifteenth key. The Rh, RhMin and RhMax values are compared in that order, each only when
        /// the one before it ties, and no relation between the minimum and the maximum is checked
        /// anywhere here.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
        public double internalStandardRh
        {
          get
          {
            return ccg;
          }
        }

        /// <summary>
        /// Sixteenth key; the constructor does not require it to be at most internalStandardRhMax.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
        public double internalStandardRhMin
        {
          get
          {
            return cch;
          }
        }

        /// <summary>
        /// Seventeenth key, consulted after internalStandardRhMin ties.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
        public double internalStandardRhMax
        {
          get
          {
            return cci;
          }
        }

        /// <summary>
        /// Eighteenth key; as with useInternalStandard, false sorts before true.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
        public bool particleConcentrationCalculation
        {
          get
          {
            return ccj;
          }
        }

        /// <summary>
        /// Nineteenth and final key. When every earlier key ties, CompareTo returns the
        /// ParticleShape comparison result directly, so this key alone decides between otherwise
        /// identical samples.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
        public Shared.Samples.ParticleShape particleShape
        {
          get
          {
            return cck;
          }
        }

        /// <summary>
        /// Copies each argument into its backing field without checks, so null strings, NaN doubles
        /// and any numeric ranges are accepted. Null strings are later tolerated by CompareOrdinal
        /// and by the null-guarded string hashes. Parameters follow the CompilationMapping indexes
        /// 0 to 18, so positional callers must pass the values in that exact sequence.
        /// </summary>
        public Sample(string name,
                      string solvent,
                      double concentration,
                      double dndc,
                      double ionicStrength,
                      string materialName,
                      double realRi,
                      double imaginaryRi,
                      Shared.ZetaPotentialModel zetaPotentialModel,
                      double zetaRH,
                      Shared.Samples.MwRModel mwRModel,
                      double a2,
                      Shared.Samples.RgModel rgModel,
                      bool useInternalStandard,
                      double internalStandardRh,
                      double internalStandardRhMin,
                      double internalStandardRhMax,
                      bool particleConcentrationCalculation,
                      Shared.Samples.ParticleShape particleShape)
        {
          // Each parameter goes to the field at the same position: name to cbs, solvent to cbt,
          // and so on through particleShape to cck.
          this.cbs = name;
          this.cbt = solvent;
          this.cbu = concentration;
          this.cbv = dndc;
          this.cbw = ionicStrength;
          this.cbx = materialName;
          this.cby = realRi;
          this.cbz = imaginaryRi;
          this.cca = zetaPotentialModel;
          this.ccb = zetaRH;
          this.ccc = mwRModel;
          this.ccd = a2;
          this.cce = rgModel;
          this.ccf = useInternalStandard;
          this.ccg = internalStandardRh;
          this.cch = internalStandardRhMin;
          this.cci = internalStandardRhMax;
          this.ccj = particleConcentrationCalculation;
          this.cck = particleShape;
        }

        /// <summary>
        /// Formats the whole record with F#'s structured "%+A" printer. The format is built as a
        /// function from Sample to string and then invoked with this instance, so the text reflects
        /// the current field values in record-field order.
        /// </summary>
        public override string ToString()
        {
          return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Shared.Samples.Sample, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.Samples.Sample, string>, Microsoft.FSharp.Core.Unit, string, string, Shared.Samples.Sample>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Lexicographic ordering over all nineteen fields in declaration order. Each key's result
        /// is returned as soon as it is nonzero, and the next key is examined only on a tie.
        /// Strings use ordinal comparison, doubles a three-way numeric test, and booleans a 0/1
        /// difference. The nested model types use their own CompareTo with F#'s GenericComparer. A
        /// null argument sorts before any instance.
        /// </summary>
        public int CompareTo(Shared.Samples.Sample? obj)
        {
          if (!(this is null))
          {
            if (!(obj is null))
            {
              // CompareOrdinal may return a negative or positive value of any size, not just -1 or
              // 1, and this method passes that value on unchanged, so callers should test only its
              // sign. A null name sorts before any non-null one.
              int nameOrder = string.CompareOrdinal(this.cbs, obj.cbs);

              if (nameOrder < 0)
              {
                return nameOrder;
              }
              else if (nameOrder > 0)
              {
                return nameOrder;
              }
              else
              {
                // This comparer reaches only the NaN fallback of each double key and the nested
                // models' CompareTo calls. It has no effect on the string or boolean keys.
                System.Collections.IComparer genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                int solventOrder = string.CompareOrdinal(this.cbt, obj.cbt);

                if (solventOrder < 0)
                {
                  return solventOrder;
                }
                else if (solventOrder > 0)
                {
                  return solventOrder;
                }
                else
                {
                  genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                  double thisValue = this.cbu;
                  double otherValue = obj.cbu;
                  int concentrationOrder;

                  // Three-way numeric test. For example, a concentration of 1.5 against 2.5 gives
                  // -1, 2.5 against 1.5 gives 1, and 2.0 against 2.0 gives 0. If either value is
                  // NaN, all three tests are false and the last branch runs.
                  if (thisValue < otherValue)
                  {
                    concentrationOrder = -1;
                  }
                  else if (thisValue > otherValue)
                  {
                    concentrationOrder = 1;
                  }
                  else if (thisValue == otherValue)
                  {
                    concentrationOrder = 0;
                  }
                  else
                  {
                    // Reached only when NaN is involved: the order then comes from F#'s generic
                    // comparison with the supplied comparer instead of from the IEEE operators.
                    concentrationOrder = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                  }

                  if (concentrationOrder < 0)
                  {
                    return concentrationOrder;
                  }
                  else if (concentrationOrder > 0)
                  {
                    return concentrationOrder;
                  }
                  else
                  {
                    genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    // The scratch variables thisValue and otherValue are shared by every double
                    // key, so each block reloads both before testing them.
                    thisValue = this.cbv;
                    otherValue = obj.cbv;

                    int dndcComparison;

                    if (thisValue < otherValue)
                    {
                      dndcComparison = -1;
                    }
                    else if (thisValue > otherValue)
                    {
                      dndcComparison = 1;
                    }
                    else if (thisValue == otherValue)
                    {
                      dndcComparison = 0;
                    }
                    else
                    {
                      dndcComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                    }

                    int dndcOrder = dndcComparison;

                    if (dndcOrder < 0)
                    {
                      return dndcOrder;
                    }
                    else if (dndcOrder > 0)
                    {
                      return dndcOrder;
                    }
                    else
                    {
                      genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                      // Ionic strength is the last double key before the materialName string key.
                      thisValue = this.cbw;
                      otherValue = obj.cbw;

                      int ionicStrengthComparison;

                      if (thisValue < otherValue)
                      {
                        ionicStrengthComparison = -1;
                      }
                      else if (thisValue > otherValue)
                      {
                        ionicStrengthComparison = 1;
                      }
                      else if (thisValue == otherValue)
                      {
                        ionicStrengthComparison = 0;
                      }
                      else
                      {
                        ionicStrengthComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                      }

                      int ionicStrengthOrder = ionicStrengthComparison;

                      if (ionicStrengthOrder < 0)
                      {
                        return ionicStrengthOrder;
                      }
                      else if (ionicStrengthOrder > 0)
                      {
                        return ionicStrengthOrder;
                      }
                      else
                      {
                        genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                        // Ordinal comparison again: unlike culture-aware comparison, it treats "a"
                        // and "A" as different and orders them by code unit.
                        int materialNameOrder = string.CompareOrdinal(this.cbx, obj.cbx);

                        if (materialNameOrder < 0)
                        {
                          return materialNameOrder;
                        }
                        else if (materialNameOrder > 0)
                        {
                          return materialNameOrder;
                        }
                        else
                        {
                          genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                          // realRi and then imaginaryRi use the same numeric pattern, and each is
                          // consulted only after the previous key ties.
                          thisValue = this.cby;
                          otherValue = obj.cby;

                          int realRiComparison;

                          if (thisValue < otherValue)
                          {
                            realRiComparison = -1;
                          }
                          else if (thisValue > otherValue)
                          {
                            realRiComparison = 1;
                          }
                          else if (thisValue == otherValue)
                          {
                            realRiComparison = 0;
                          }
                          else
                          {
                            realRiComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                          }

                          int realRiOrder = realRiComparison;

                          if (realRiOrder < 0)
                          {
                            return realRiOrder;
                          }
                          else if (realRiOrder > 0)
                          {
                            return realRiOrder;
                          }
                          else
                          {
                            genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            thisValue = this.cbz;
                            otherValue = obj.cbz;

                            int imaginaryRiComparison;

                            if (thisValue < otherValue)
                            {
                              imaginaryRiComparison = -1;
                            }
                            else if (thisValue > otherValue)
                            {
                              imaginaryRiComparison = 1;
                            }
                            else if (thisValue == otherValue)
                            {
                              imaginaryRiComparison = 0;
                            }
                            else
                            {
                              imaginaryRiComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                            }

                            int imaginaryRiOrder = imaginaryRiComparison;

                            if (imaginaryRiOrder < 0)
                            {
                              return imaginaryRiOrder;
                            }
                            else if (imaginaryRiOrder > 0)
                            {
                              return imaginaryRiOrder;
                            }
                            else
                            {
                              genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                              Shared.ZetaPotentialModel zetaPotentialModel = this.cca;
                              Shared.ZetaPotentialModel otherZetaPotentialModel = obj.cca;
                              // Delegates to ZetaPotentialModel's comparer-taking CompareTo with
                              // GenericComparer; any nonzero result ends the comparison.
                              int zetaPotentialModelOrder = zetaPotentialModel.CompareTo(otherZetaPotentialModel, genericComparer);

                              if (zetaPotentialModelOrder < 0)
                              {
                                return zetaPotentialModelOrder;
                              }
                              else if (zetaPotentialModelOrder > 0)
                              {
                                return zetaPotentialModelOrder;
                              }
                              else
                              {
                                genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                thisValue = this.ccb;
                                otherValue = obj.ccb;

                                int zetaRHComparison;

                                if (thisValue < otherValue)
                                {
                                  zetaRHComparison = -1;
                                }
                                else if (thisValue > otherValue)
                                {
                                  zetaRHComparison = 1;
                                }
                                else if (thisValue == otherValue)
                                {
                                  zetaRHComparison = 0;
                                }
                                else
                                {
                                  zetaRHComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                                }

                                int zetaRHOrder = zetaRHComparison;

                                if (zetaRHOrder < 0)
                                {
                                  return zetaRHOrder;
                                }
                                else if (zetaRHOrder > 0)
                                {
                                  return zetaRHOrder;
                                }
                                else
                                {
                                  genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                                  Shared.Samples.MwRModel mwRModel = this.ccc;
                                  Shared.Samples.MwRModel otherMwRModel = obj.ccc;
                                  // MwRModel is compared through its own comparer-taking
                                  // CompareTo, in the same way as the zeta potential model.
                                  int mwRModelOrder = mwRModel.CompareTo(otherMwRModel, genericComparer);

                                  if (mwRModelOrder < 0)
                                  {
                                    return mwRModelOrder;
                                  }
                                  else if (mwRModelOrder > 0)
                                  {
                                    return mwRModelOrder;
                                  }
                                  else
                                  {
                                    genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                    thisValue = this.ccd;
                                    otherValue = obj.ccd;

                                    int a2Comparison;

                                    if (thisValue < otherValue)
                                    {
                                      a2Comparison = -1;
                                    }
                                    else if (thisValue > otherValue)
                                    {
                                      a2Comparison = 1;
                                    }
                                    else if (thisValue == otherValue)
                                    {
                                      a2Comparison = 0;
                                    }
                                    else
                                    {
                                      a2Comparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                                    }

                                    int a2Order = a2Comparison;

                                    if (a2Order < 0)
                                    {
                                      return a2Order;
                                    }
                                    else if (a2Order > 0)
                                    {
                                      return a2Order;
                                    }
                                    else
                                    {
                                      genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                                      Shared.Samples.RgModel rgModel = this.cce;
                                      Shared.Samples.RgModel otherRgModel = obj.cce;
                                      // RgModel is compared through its own comparer-taking
                                      // CompareTo, and a tie moves on to the boolean key.
                                      int rgModelOrder = rgModel.CompareTo(otherRgModel, genericComparer);

                                      if (rgModelOrder < 0)
                                      {
                                        return rgModelOrder;
                                      }
                                      else if (rgModelOrder > 0)
                                      {
                                        return rgModelOrder;
                                      }
                                      else
                                      {
                                        genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                                        bool thisFlag = this.ccf;
                                        bool otherFlag = obj.ccf;
                                        // The booleans map to 1 and 0 and are subtracted: true
                                        // against false gives 1, false against true gives -1, and
                                        // equal flags give 0, so false sorts first.
                                        int useInternalStandardOrder = (thisFlag ? 1 : 0) - (otherFlag ? 1 : 0);

                                        if (useInternalStandardOrder < 0)
                                        {
                                          return useInternalStandardOrder;
                                        }
                                        else if (useInternalStandardOrder > 0)
                                        {
                                          return useInternalStandardOrder;
                                        }
                                        else
                                        {
                                          genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                          thisValue = this.ccg;
                                          otherValue = obj.ccg;

                                          int internalStandardRhComparison;

                                          if (thisValue < otherValue)
                                          {
                                            internalStandardRhComparison = -1;
                                          }
                                          else if (thisValue > otherValue)
                                          {
                                            internalStandardRhComparison = 1;
                                          }
                                          else if (thisValue == otherValue)
                                          {
                                            internalStandardRhComparison = 0;
                                          }
                                          else
                                          {
                                            internalStandardRhComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                                          }

                                          int internalStandardRhOrder = internalStandardRhComparison;

                                          if (internalStandardRhOrder < 0)
                                          {
                                            return internalStandardRhOrder;
                                          }
                                          else if (internalStandardRhOrder > 0)
                                          {
                                            return internalStandardRhOrder;
                                          }
                                          else
                                          {
                                            genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                            // The minimum and then the maximum internal-standard
                                            // values are compared separately, each with the same
                                            // NaN fallback.
                                            thisValue = this.cch;
                                            otherValue = obj.cch;

                                            int internalStandardRhMinComparison;

                                            if (thisValue < otherValue)
                                            {
                                              internalStandardRhMinComparison = -1;
                                            }
                                            else if (thisValue > otherValue)
                                            {
                                              internalStandardRhMinComparison = 1;
                                            }
                                            else if (thisValue == otherValue)
                                            {
                                              internalStandardRhMinComparison = 0;
                                            }
                                            else
                                            {
                                              internalStandardRhMinComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                                            }

                                            int internalStandardRhMinOrder = internalStandardRhMinComparison;

                                            if (internalStandardRhMinOrder < 0)
                                            {
                                              return internalStandardRhMinOrder;
                                            }
                                            else if (internalStandardRhMinOrder > 0)
                                            {
                                              return internalStandardRhMinOrder;
                                            }
                                            else
                                            {
                                              genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                              thisValue = this.cci;
                                              otherValue = obj.cci;

                                              int internalStandardRhMaxComparison;

                                              if (thisValue < otherValue)
                                              {
                                                internalStandardRhMaxComparison = -1;
                                              }
                                              else if (thisValue > otherValue)
                                              {
                                                internalStandardRhMaxComparison = 1;
                                              }
                                              else if (thisValue == otherValue)
                                              {
                                                internalStandardRhMaxComparison = 0;
                                              }
                                              else
                                              {
                                                internalStandardRhMaxComparison = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, otherValue);
                                              }

                                              int internalStandardRhMaxOrder = internalStandardRhMaxComparison;

                                              if (internalStandardRhMaxOrder < 0)
                                              {
                                                return internalStandardRhMaxOrder;
                                              }
                                              else if (internalStandardRhMaxOrder > 0)
                                              {
                                                return internalStandardRhMaxOrder;
                                              }
                                              else
                                              {
                                                genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                                // thisFlag and otherFlag are reused for the second
                                                // boolean key, with the same 0/1 subtraction.
                                                thisFlag = this.ccj;
                                                otherFlag = obj.ccj;

                                                int particleConcentrationCalculationOrder = (thisFlag ? 1 : 0) - (otherFlag ? 1 : 0);

                                                if (particleConcentrationCalculationOrder < 0)
                                                {
                                                  return particleConcentrationCalculationOrder;
                                                }
                                                else if (particleConcentrationCalculationOrder > 0)
                                                {
                                                  return particleConcentrationCalculationOrder;
                                                }
                                                else
                                                {
                                                  genericComparer = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                                                  Shared.Samples.ParticleShape particleShape = this.cck;
                                                  Shared.Samples.ParticleShape otherParticleShape = obj.cck;

                                                  // Final tie-breaker: its result, zero included,
                                                  // becomes the method's result. Two Samples therefore
                                                  // compare as 0 only when every key, including
                                                  // particleShape, ties.
                                                  return particleShape.CompareTo(otherParticleShape, genericComparer);
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            else
            {
              // Any instance sorts after a null argument.
              return 1;
            }
          }
          else if (!(obj is null))
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }

        /// <summary>
        /// Weakly typed entry point for IComparable. The `as` cast turns null or any non-Sample
        /// argument into null, and the typed overload answers that with 1 instead of throwing.
        /// </summary>
        public int CompareTo(object? obj)
        {
          return CompareTo((obj as Shared.Samples.Sample));
        }

        /// <summary>
        /// Structural ordering with the same key sequence as the typed CompareTo. Here the caller's
        /// comparer drives the NaN fallbacks and is passed to ZetaPotentialModel, MwRModel, RgModel
        /// and ParticleShape in place of GenericComparer.
        /// </summary>
        public int CompareTo(object? obj, System.Collections.IComparer comp)
        {
          // Direct cast: a null argument passes through as null, but an argument of another type
          // throws InvalidCastException here, unlike the IComparable overload.
          Shared.Samples.Sample other = (Shared.Samples.Sample)obj;

          if (!(this is null))
          {
            if (!(other is null))
            {
              var nameOrder = string.CompareOrdinal(this.cbs, other.cbs);

              if (nameOrder < 0)
              {
                return nameOrder;
              }
              else if (nameOrder > 0)
              {
                return nameOrder;
              }
              else
              {
                int solventOrder = string.CompareOrdinal(this.cbt, other.cbt);

                if (solventOrder < 0)
                {
                  return solventOrder;
                }
                else if (solventOrder > 0)
                {
                  return solventOrder;
                }
                else
                {
                  double thisValue = this.cbu;
                  double otherValue = other.cbu;
                  // Conditional-operator form of the same three-way test: it yields -1, 1 or 0,
                  // and asks comp only when NaN is involved. For example, 3.0 against NaN fails
                  // all three tests and falls through to comp.
                  int concentrationOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                  if (concentrationOrder < 0)
                  {
                    return concentrationOrder;
                  }
                  else if (concentrationOrder > 0)
                  {
                    return concentrationOrder;
                  }
                  else
                  {
                    thisValue = this.cbv;
                    otherValue = other.cbv;
                    int dndcOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                    if (dndcOrder < 0)
                    {
                      return dndcOrder;
                    }
                    else if (dndcOrder > 0)
                    {
                      return dndcOrder;
                    }
                    else
                    {
                      thisValue = this.cbw;
                      otherValue = other.cbw;
                      int ionicStrengthOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                      if (ionicStrengthOrder < 0)
                      {
                        return ionicStrengthOrder;
                      }
                      else if (ionicStrengthOrder > 0)
                      {
                        return ionicStrengthOrder;
                      }
                      else
                      {
                        int materialNameOrder = string.CompareOrdinal(this.cbx, other.cbx);

                        if (materialNameOrder < 0)
                        {
                          return materialNameOrder;
                        }
                        else if (materialNameOrder > 0)
                        {
                          return materialNameOrder;
                        }
                        else
                        {
                          thisValue = this.cby;
                          otherValue = other.cby;
                          int realRiOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                          if (realRiOrder < 0)
                          {
                            return realRiOrder;
                          }
                          else if (realRiOrder > 0)
                          {
                            return realRiOrder;
                          }
                          else
                          {
                            thisValue = this.cbz;
                            otherValue = other.cbz;
                            int imaginaryRiOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                            if (imaginaryRiOrder < 0)
                            {
                              return imaginaryRiOrder;
                            }
                            else if (imaginaryRiOrder > 0)
                            {
                              return imaginaryRiOrder;
                            }
                            else
                            {
                              Shared.ZetaPotentialModel zetaPotentialModel = this.cca;
                              Shared.ZetaPotentialModel otherZetaPotentialModel = other.cca;
                              // The caller's comp, not GenericComparer, is what the nested model
                              // receives.
                              int zetaPotentialModelOrder = zetaPotentialModel.CompareTo(otherZetaPotentialModel, comp);

                              if (zetaPotentialModelOrder < 0)
                              {
                                return zetaPotentialModelOrder;
                              }
                              else if (zetaPotentialModelOrder > 0)
                              {
                                return zetaPotentialModelOrder;
                              }
                              else
                              {
                                thisValue = this.ccb;
                                otherValue = other.ccb;
                                int zetaRHOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                                if (zetaRHOrder < 0)
                                {
                                  return zetaRHOrder;
                                }
                                else if (zetaRHOrder > 0)
                                {
                                  return zetaRHOrder;
                                }
                                else
                                {
                                  Shared.Samples.MwRModel mwRModel = this.ccc;
                                  Shared.Samples.MwRModel otherMwRModel = other.ccc;
                                  // MwRModel receives the same caller-supplied comparer, so custom
                                  // comparison rules reach into nested values.
                                  int mwRModelOrder = mwRModel.CompareTo(otherMwRModel, comp);

                                  if (mwRModelOrder < 0)
                                  {
                                    return mwRModelOrder;
                                  }
                                  else if (mwRModelOrder > 0)
                                  {
                                    return mwRModelOrder;
                                  }
                                  else
                                  {
                                    thisValue = this.ccd;
                                    otherValue = other.ccd;
                                    int a2Order = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                                    if (a2Order < 0)
                                    {
                                      return a2Order;
                                    }
                                    else if (a2Order > 0)
                                    {
                                      return a2Order;
                                    }
                                    else
                                    {
                                      Shared.Samples.RgModel rgModel = this.cce;
                                      Shared.Samples.RgModel otherRgModel = other.cce;
                                      int rgModelOrder = rgModel.CompareTo(otherRgModel, comp);

                                      if (rgModelOrder < 0)
                                      {
                                        return rgModelOrder;
                                      }
                                      else if (rgModelOrder > 0)
                                      {
                                        return rgModelOrder;
                                      }
                                      else
                                      {
                                        bool thisFlag = this.ccf;
                                        bool otherFlag = other.ccf;
                                        // The same false-before-true subtraction as in the typed
                                        // overload.
                                        int useInternalStandardOrder = (thisFlag ? 1 : 0) - (otherFlag ? 1 : 0);

                                        if (useInternalStandardOrder < 0)
                                        {
                                          return useInternalStandardOrder;
                                        }
                                        else if (useInternalStandardOrder > 0)
                                        {
                                          return useInternalStandardOrder;
                                        }
                                        else
                                        {
                                          thisValue = this.ccg;
                                          otherValue = other.ccg;
                                          int internalStandardRhOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                                          if (internalStandardRhOrder < 0)
                                          {
                                            return internalStandardRhOrder;
                                          }
                                          else if (internalStandardRhOrder > 0)
                                          {
                                            return internalStandardRhOrder;
                                          }
                                          else
                                          {
                                            thisValue = this.cch;
                                            otherValue = other.cch;
                                            int internalStandardRhMinOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                                            if (internalStandardRhMinOrder < 0)
                                            {
                                              return internalStandardRhMinOrder;
                                            }
                                            else if (internalStandardRhMinOrder > 0)
                                            {
                                              return internalStandardRhMinOrder;
                                            }
                                            else
                                            {
                                              thisValue = this.cci;
                                              otherValue = other.cci;
                                              int internalStandardRhMaxOrder = thisValue < otherValue ? -1 : thisValue > otherValue ? 1 : thisValue == otherValue ? 0 : Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, otherValue);

                                              if (internalStandardRhMaxOrder < 0)
                                              {
                                                return internalStandardRhMaxOrder;
                                              }
                                              else if (internalStandardRhMaxOrder > 0)
                                              {
                                                return internalStandardRhMaxOrder;
                                              }
                                              else
                                              {
                                                thisFlag = this.ccj;
                                                otherFlag = other.ccj;
                                                int particleConcentrationCalculationOrder = (thisFlag ? 1 : 0) - (otherFlag ? 1 : 0);

                                                if (particleConcentrationCalculationOrder < 0)
                                                {
                                                  return particleConcentrationCalculationOrder;
                                                }
                                                else if (particleConcentrationCalculationOrder > 0)
                                                {
                                                  return particleConcentrationCalculationOrder;
                                                }
                                                else
                                                {
                                                  Shared.Samples.ParticleShape particleShape = this.cck;
                                                  Shared.Samples.ParticleShape otherParticleShape = other.cck;

                                                  // The final key's result is returned as is, so its
                                                  // sign and size become the overall result.
                                                  return particleShape.CompareTo(otherParticleShape, comp);
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            else
            {
              // Any instance sorts after null, matching the typed overload.
              return 1;
            }
          }
          else if (other is not null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }

        /// <summary>
        /// Structural hash over all nineteen fields, folded in reverse declaration order from cck
        /// to cbs. Each step computes hash = -1640531527 + (fieldHash + (hash &lt;&lt; 6) + (hash
        /// &gt;&gt; 2)), so earlier contributions are spread by the shifts before later fields are
        /// added. Doubles go through F#'s generic hash with comp, nested models through their own
        /// GetHashCode(comp), booleans as 0 or 1, and strings through string.GetHashCode.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
          if (!(this is null))
          {
            // The seed is 0, so the first step reduces to the constant plus cck's hash.
            int hash = 0;

            // Example: if the particle shape hashes to 5, hash becomes -1640531527 + 5 =
            // -1640531522. The next step shifts that negative value; because >> is arithmetic,
            // hash >> 2 stays negative, and sums beyond the int range wrap in the default
            // unchecked context.
            hash = -1640531527 + (this.cck.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // Worked step: with hash = 4 and ccj true, the mix adds 1 + (4 << 6) + (4 >> 2) = 1 +
            // 256 + 1 = 258, and then the constant.
            hash = -1640531527 + ((this.ccj ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // Doubles are hashed by F#'s generic hashing with the caller's comp, in the same way
            // for each double field below.
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cci) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cch) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.ccg) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((this.ccf ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            // Nested models hash themselves with comp, as cck did at the start.
            hash = -1640531527 + (this.cce.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.ccd) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (this.ccc.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.ccb) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (this.cca.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cbz) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cby) + ((hash << 6) + (hash >> 2)));
            // Strings ignore comp: a null string contributes 0, and otherwise the value is its own
            // string.GetHashCode.
            hash = -1640531527 + ((this.cbx == null ? 0 : (this.cbx).GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cbw) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cbv) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.cbu) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((this.cbt == null ? 0 : (this.cbt).GetHashCode()) + ((hash << 6) + (hash >> 2)));
            // name's hash is added without any shift in the final step, while cck's hash has
            // passed through eighteen later steps.
            hash = -1640531527 + ((this.cbs == null ? 0 : (this.cbs).GetHashCode()) + ((hash << 6) + (hash >> 2)));

            return hash;
          }
          else
          {
            return 0;
          }
        }

        /// <summary>
        /// Delegates to the structural overload with F#'s GenericEqualityComparer, so hash-based
        /// collections that call the parameterless method get the same value as structural hashing
        /// with that comparer.
        /// </summary>
        public override sealed int GetHashCode()
        {
          return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
      }
    }
  }
}
