/*
 * Gives two parameter types value semantics: field-by-field equality, hashing and ordering for
 * PlateQuickMeasurementParameters and for the immutable Sample record. Sample ordering is
 * lexicographic over its nineteen fields in declaration order. The chain is split across helpers:
 * Sample.CompareTo checks the first nine fields, then hands off to CompareFromZetaRH, then
 * CompareFromRgModel, then CompareFromInternalStandardRhMin. A parallel family of "With" helpers
 * repeats the same order but uses a comparer supplied by its caller instead of the fixed generic
 * comparer. The equality helpers cover only the trailing fields, each stopping at the first
 * mismatch.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using TORRETO.DynamoCore.Instrument;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using PrintfModule = Microsoft.FSharp.Core.PrintfModule;
using Unit = Microsoft.FSharp.Core.Unit;
using static TORRETO.DynamoCore.Common.Common;

namespace TORRETO.DynamoCore.Common {
  public static partial class UserParameters {
    public sealed partial class PlateQuickMeasurementParameters : IEquatable<PlateQuickMeasurementParameters>, IStructuralEquatable, IComparable<PlateQuickMeasurementParameters>, IComparable, IStructuralComparable {
      /// <summary>
      /// Orders by _wellCount first, using the supplied comparer. A tie is settled by
      /// UserParameters.ky, which gets the same comparer and both instances. The cast throws
      /// InvalidCastException when obj is another type; a null obj casts to null and takes the
      /// first branch.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        var obj1 = (PlateQuickMeasurementParameters) obj;
        if (this != null) {
          // A non-null instance sorts after null, so null comes first in an ascending sort.
          if (obj1 == null) {
            return 1;
          } else {
            int num;
            // A nonzero result from the first field ends the comparison; later fields are looked
            // at only on a tie.
            num = _wellCount.CompareTo((object) obj1._wellCount, comp);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                // The trailing null fills the unit argument of the helper.
                return UserParameters.ky(comp, this, obj1, null);
              }
            }
          }
        } else {
          if (obj1 != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }
      /// <summary>
      /// Routes through the typed overload. A non-matching type throws InvalidCastException, while
      /// null reaches the typed overload and yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((PlateQuickMeasurementParameters) obj);
      }
      /// <summary>
      /// Same ordering as the comparer overload, but _wellCount is compared with the generic
      /// comparer and ties go to UserParameters.kw, which takes no comparer.
      /// </summary>
      public int CompareTo(PlateQuickMeasurementParameters obj) {
        if (this != null) {
          if (obj == null) {
            return 1;
          } else {
            int num;
            num = _wellCount.CompareTo((object) obj._wellCount, LanguagePrimitives.GenericComparer);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                return UserParameters.kw(this, obj, null);
              }
            }
          }
        } else {
          if (obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }
      /// <summary>
      /// Hashing is delegated to UserParameters.HashPlateQuickMeasurementParameters with the
      /// caller's equality comparer.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          return UserParameters.HashPlateQuickMeasurementParameters(comp, this, null);
        } else {
          return 0;
        }
      }
      /// <summary>
      /// Both hash overloads share one code path; the parameterless one just supplies the generic
      /// equality comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Returns false for null or any other type without throwing. It checks _wellCount with the
      /// supplied comparer before UserParameters.la sees the remaining state.
      /// </summary>
      public bool Equals(object obj,
                         IEqualityComparer comp) {
        if (this != null) {
          var that = obj as PlateQuickMeasurementParameters;
          if (that != null) {
            if (_wellCount.Equals((object) that._wellCount, comp)) {
              return UserParameters.la(this, that, comp, null);
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return obj == null;
        }
      }
      /// <summary>
      /// Typed equality compares _wellCount with its own Equals, with no comparer. Only on a match
      /// does it hand both instances to UserParameters.lb.
      /// </summary>
      public bool Equals(PlateQuickMeasurementParameters obj) {
        if (this != null) {
          if (obj != null) {
            if (_wellCount.Equals(obj._wellCount)) {
              return UserParameters.lb(this, obj, null);
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return obj == null;
        }
      }
      /// <summary>
      /// Any non-PlateQuickMeasurementParameters argument, including null, is unequal; everything
      /// else goes through the typed overload.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var that = obj as PlateQuickMeasurementParameters;
        if (that != null) {
          return Equals(that);
        } else {
          return false;
        }

      }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Samples {
      /// <summary>
      /// Reads UserParameterDefaults.DefaultSample each time the property is accessed.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Value)]
      public static Sample Default {
        get { return UserParameterDefaults.DefaultSample; }
      }

      /// <summary>
      /// Returns -1, 1 or 0 for ordinary doubles, e.g. (1.5, 2.0) gives -1 and (3.0, 3.0) gives 0.
      /// Every pair of non-NaN doubles passes one of the first three tests, so the final branch
      /// runs only when x or y is NaN. There the supplied comparer decides.
      /// </summary>
      private static int compareFloats(IComparer comp, double x, double y) {
        if (x < y) {
          return -1;
        } else if (x > y) {
          return 1;
        } else if (x == y) {
          return 0;
        } else {
          // Example: (NaN, 1.0) fails <, > and ==, so the result comes from the comparer argument.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
        }
      }

      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      public sealed partial class Sample : IEquatable<Sample>, IStructuralEquatable, IComparable<Sample>, IComparable, IStructuralComparable {
        /// <summary>
        /// The backing fields are hidden from the debugger, so only the properties below show up
        /// there. They are internal so the static helpers in Samples can read them without going
        /// through the properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _solvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _concentration;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _dndc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _ionicStrength;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _materialName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _realRi;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _imaginaryRi;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ZetaPotentialModel _zetaPotentialModel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _zetaRH;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MwRModel _mwRModel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _a2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RgModel _rgModel;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _useInternalStandard;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _internalStandardRh;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _internalStandardRhMin;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _internalStandardRhMax;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _particleConcentrationCalculation;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ParticleShape _particleShape;
        /// <summary>
        /// The field indices 0 to 18 give the record's field order to F# reflection. They match the
        /// constructor's parameter order and the order the comparison chain walks.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name {
          get { return _name; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string solvent {
          get { return _solvent; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double concentration {
          get { return _concentration; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double dndc {
          get { return _dndc; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public double ionicStrength {
          get { return _ionicStrength; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string materialName {
          get { return _materialName; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public double realRi {
          get { return _realRi; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public double imaginaryRi {
          get { return _imaginaryRi; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public ZetaPotentialModel zetaPotentialModel {
          get { return _zetaPotentialModel; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public double zetaRH {
          get { return _zetaRH; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public MwRModel mwRModel {
          get { return _mwRModel; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public double a2 {
          get { return _a2; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public RgModel rgModel {
          get { return _rgModel; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public bool useInternalStandard {
          get { return _useInternalStandard; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public double internalStandardRh {
          get { return _internalStandardRh; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public double internalStandardRhMin {
          get { return _internalStandardRhMin; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public double internalStandardRhMax {
          get { return _internalStandardRhMax; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public bool particleConcentrationCalculation {
          get { return _particleConcentrationCalculation; }
        }
        [CompilationMapping(SourceConstructFlags.Field, 18)]
        public ParticleShape particleShape {
          get { return _particleShape; }
        }

        /// <summary>
        /// Stores each argument as given, with no validation. Null strings are accepted, and so is,
        /// for example, internalStandardRhMin 5.0 with internalStandardRhMax 2.0.
        /// </summary>
        public Sample(string name,
                      string solvent,
                      double concentration,
                      double dndc,
                      double ionicStrength,
                      string materialName,
                      double realRi,
                      double imaginaryRi,
                      ZetaPotentialModel zetaPotentialModel,
                      double zetaRH,
                      MwRModel mwRModel,
                      double a2,
                      RgModel rgModel,
                      bool useInternalStandard,
                      double internalStandardRh,
                      double internalStandardRhMin,
                      double internalStandardRhMax,
                      bool particleConcentrationCalculation,
                      ParticleShape particleShape) {
          _name = name;
          _solvent = solvent;
          _concentration = concentration;
          _dndc = dndc;
          _ionicStrength = ionicStrength;
          _materialName = materialName;
          _realRi = realRi;
          _imaginaryRi = imaginaryRi;
          _zetaPotentialModel = zetaPotentialModel;
          _zetaRH = zetaRH;
          _mwRModel = mwRModel;
          _a2 = a2;
          _rgModel = rgModel;
          _useInternalStandard = useInternalStandard;
          _internalStandardRh = internalStandardRh;
          _internalStandardRhMin = internalStandardRhMin;
          _internalStandardRhMax = internalStandardRhMax;
          _particleConcentrationCalculation = particleConcentrationCalculation;
          _particleShape = particleShape;
        }
        /// <summary>
        /// Formats the whole record with F# structured "%+A" printing, so the text follows the
        /// record's field layout.
        /// </summary>
        public override string ToString() {
          return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<
                                                    FSharpFunc<Sample, string>, Unit,
                                                    string, string>) new PrintfFormat<FSharpFunc<Sample, string>,
                                                    Unit, string, string, Sample>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Casts then delegates. An argument of another type throws InvalidCastException; null
        /// yields 1.
        /// </summary>
        public int CompareTo(object obj) {
          return CompareTo((Sample) obj);
        }
        /// <summary>
        /// Lexicographic order: name, solvent, concentration, dndc, ionicStrength, materialName,
        /// realRi, imaginaryRi, zetaPotentialModel here, then the remaining ten fields through
        /// CompareFromZetaRH and its successors.
        /// </summary>
        public int CompareTo(Sample obj) {
          if (this != null) {
            if (obj == null) {
              return 1;
            } else {
              // This fixed generic comparer is used for the NaN fallback in compareFloats and for
              // the zeta model comparison.
              IComparer comp = LanguagePrimitives.GenericComparer;
              int num;
              // Ordinal comparison uses raw character codes and ignores culture, so "B" sorts
              // before "a" (66 < 97) and null sorts before any string. The result can be any
              // negative or positive integer, not just -1 or 1, and it is returned unchanged, so
              // callers must test only its sign.
              num = string.CompareOrdinal(_name, obj._name);
              if (num < 0) {
                return num;
              } else {
                if (num > 0) {
                  return num;
                } else {
                  num = string.CompareOrdinal(_solvent, obj._solvent);
                  if (num < 0) {
                    return num;
                  } else {
                    if (num > 0) {
                      return num;
                    } else {
                      // Doubles go through compareFloats so that a NaN still produces a defined
                      // result instead of falling through all three tests.
                      num = compareFloats(comp, _concentration, obj._concentration);
                      if (num < 0) {
                        return num;
                      } else {
                        if (num > 0) {
                          return num;
                        } else {
                          num = compareFloats(comp, _dndc, obj._dndc);
                          if (num < 0) {
                            return num;
                          } else {
                            if (num > 0) {
                              return num;
                            } else {
                              num = compareFloats(comp, _ionicStrength, obj._ionicStrength);
                              if (num < 0) {
                                return num;
                              } else {
                                if (num > 0) {
                                  return num;
                                } else {
                                  num = string.CompareOrdinal(_materialName, obj._materialName);
                                  if (num < 0) {
                                    return num;
                                  } else {
                                    if (num > 0) {
                                      return num;
                                    } else {
                                      num = compareFloats(comp, _realRi, obj._realRi);
                                      if (num < 0) {
                                        return num;
                                      } else {
                                        if (num > 0) {
                                          return num;
                                        } else {
                                          num = compareFloats(comp, _imaginaryRi, obj._imaginaryRi);
                                          if (num < 0) {
                                            return num;
                                          } else {
                                            if (num > 0) {
                                              return num;
                                            } else {
                                              // The model field is compared structurally with the
                                              // same generic comparer.
                                              num = _zetaPotentialModel.CompareTo(
                                                      (object) obj._zetaPotentialModel, comp);
                                              if (num < 0) {
                                                return num;
                                              } else {
                                                if (num > 0) {
                                                  return num;
                                                } else {
                                                  // All nine fields above tie, so the order is decided
                                                  // by the remaining ten; the null fills the unit
                                                  // argument.
                                                  return CompareFromZetaRH(this, obj, null);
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
          } else {
            if (obj != null) {
              return -1;
            } else {
              return 0;
            }
          }
        }
      }

      /// <summary>
      /// Final segment of the fixed-comparer chain: internalStandardRhMin, internalStandardRhMax,
      /// particleConcentrationCalculation, then particleShape.
      /// </summary>
      internal static int CompareFromInternalStandardRhMin(Sample @this, Sample obj, Unit unitVar) {
        int num;
        num = compareFloats(LanguagePrimitives.GenericComparer, @this._internalStandardRhMin, obj._internalStandardRhMin);
        if (num < 0) {
          return num;
        } else {
          if (num > 0) {
            return num;
          } else {
            num = 
              compareFloats(LanguagePrimitives.GenericComparer, @this._internalStandardRhMax, obj._internalStandardRhMax);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                // Booleans become 1 and 0 before subtracting. With true against false the result
                // is 1, with false against true it is -1, so false sorts first.
                num = ((@this._particleConcentrationCalculation) ? 1 : 0) - (obj._particleConcentrationCalculation ? 1 : 0);
                if (num < 0) {
                  return num;
                } else {
                  if (num > 0) {
                    return num;
                  } else {
                    // particleShape is the last tie-breaker; its result is the result of the whole
                    // Sample comparison.
                    return
                      @this._particleShape.CompareTo(
                        (object) obj._particleShape, LanguagePrimitives.GenericComparer);
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Third segment: rgModel, useInternalStandard, internalStandardRh, then on a tie the Min/Max
      /// segment.
      /// </summary>
      internal static int CompareFromRgModel(Sample @this, Sample obj, Unit unitVar) {
        int num;
        num = @this._rgModel.CompareTo((object) obj._rgModel, LanguagePrimitives.GenericComparer);
        if (num < 0) {
          return num;
        } else {
          if (num > 0) {
            return num;
          } else {
            // Same true=1, false=0 subtraction, so samples without the internal standard sort
            // first.
            num = ((@this._useInternalStandard) ? 1 : 0) - (obj._useInternalStandard ? 1 : 0);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                num = 
                  compareFloats(LanguagePrimitives.GenericComparer, @this._internalStandardRh, obj._internalStandardRh);
                if (num < 0) {
                  return num;
                } else {
                  if (num > 0) {
                    return num;
                  } else {
                    return CompareFromInternalStandardRhMin(@this, obj, null);
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Second segment, reached from Sample.CompareTo after the zeta model ties: zetaRH, mwRModel,
      /// a2, then the rgModel segment.
      /// </summary>
      internal static int CompareFromZetaRH(Sample @this, Sample obj, Unit unitVar) {
        int num;
        num = compareFloats(LanguagePrimitives.GenericComparer, @this._zetaRH, obj._zetaRH);
        if (num < 0) {
          return num;
        } else {
          if (num > 0) {
            return num;
          } else {
            // Compared structurally with the generic comparer, the same one the other helpers in
            // this family use.
            num = 
              @this._mwRModel.CompareTo((object) obj._mwRModel, LanguagePrimitives.GenericComparer);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                num = compareFloats(LanguagePrimitives.GenericComparer, @this._a2, obj._a2);
                if (num < 0) {
                  return num;
                } else {
                  if (num > 0) {
                    return num;
                  } else {
                    return CompareFromRgModel(@this, obj, null);
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Comparer-taking twin of CompareFromInternalStandardRhMin. It follows the same fields in
      /// the same order, but the caller's comparer is used for the float fallback and for
      /// particleShape. Both families must list fields in the same order, or orderings with and
      /// without a supplied comparer will disagree.
      /// </summary>
      internal static int CompareFromInternalStandardRhMinWith(IComparer comp, Sample @this, Sample objTemp, Unit unitVar) {
        int num;
        num = compareFloats(comp, @this._internalStandardRhMin, objTemp._internalStandardRhMin);
        if (num < 0) {
          return num;
        } else {
          if (num > 0) {
            return num;
          } else {
            num = compareFloats(comp, @this._internalStandardRhMax, objTemp._internalStandardRhMax);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                // Same boolean subtraction as the fixed-comparer version; the comparer plays no
                // part in it.
                num = ((@this._particleConcentrationCalculation ) ? 1 : 0) - (objTemp._particleConcentrationCalculation ? 1 : 0);
                if (num < 0) {
                  return num;
                } else {
                  if (num > 0) {
                    return num;
                  } else {
                    return
                      @this._particleShape.CompareTo((object) objTemp._particleShape, comp);
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Comparer-taking twin of CompareFromRgModel; it passes comp on to
      /// CompareFromInternalStandardRhMinWith on a tie.
      /// </summary>
      internal static int CompareFromRgModelWith(IComparer comp, Sample @this, Sample objTemp, Unit unitVar) {
        int num;
        num = @this._rgModel.CompareTo((object) objTemp._rgModel, comp);
        if (num < 0) {
          return num;
        } else {
          if (num > 0) {
            return num;
          } else {
            num = ((@this._useInternalStandard) ? 1 : 0) - (objTemp._useInternalStandard ? 1 : 0);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                num = compareFloats(comp, @this._internalStandardRh, objTemp._internalStandardRh);
                if (num < 0) {
                  return num;
                } else {
                  if (num > 0) {
                    return num;
                  } else {
                    return CompareFromInternalStandardRhMinWith(comp, @this, objTemp, null);
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Entry of the comparer-taking chain for the last ten fields: zetaRH, mwRModel, a2, then
      /// CompareFromRgModelWith and CompareFromInternalStandardRhMinWith, threading the same comp
      /// through each.
      /// </summary>
      internal static int CompareFromZetaRHWith(IComparer comp, Sample @this, Sample objTemp, Unit unitVar) {
        int num;
        num = compareFloats(comp, @this._zetaRH, objTemp._zetaRH);
        if (num < 0) {
          return num;
        } else {
          if (num > 0) {
            return num;
          } else {
            num = @this._mwRModel.CompareTo((object) objTemp._mwRModel, comp);
            if (num < 0) {
              return num;
            } else {
              if (num > 0) {
                return num;
              } else {
                num = compareFloats(comp, @this._a2, objTemp._a2);
                if (num < 0) {
                  return num;
                } else {
                  if (num > 0) {
                    return num;
                  } else {
                    return CompareFromRgModelWith(comp, @this, objTemp, null);
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Checks equality only for a2 through particleShape; fields before a2 are not looked at, so
      /// a true result covers just these eight. Doubles use ==, so NaN never equals NaN, while 0.0
      /// and -0.0 count as equal.
      /// </summary>
      internal static bool EqualsFromA2With(Sample @this, Sample that, IEqualityComparer comp, Unit unitVar) {
        if (@this._a2 == that._a2) {
          // The model fields are checked with structural Equals under the caller's equality
          // comparer, as is particleShape below.
          if (@this._rgModel.Equals((object) that._rgModel, comp)) {
            if (@this._useInternalStandard == that._useInternalStandard) {
              if (@this._internalStandardRh == that._internalStandardRh) {
                if (@this._internalStandardRhMin == that._internalStandardRhMin) {
                  if (@this._internalStandardRhMax == that._internalStandardRhMax) {
                    if (@this._particleConcentrationCalculation == that._particleConcentrationCalculation) {
                      // All earlier checks passed, so particleShape alone decides the result.
                      return @this._particleShape.Equals((object) that._particleShape, comp);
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
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return false;
        }
      }

      /// <summary>
      /// Checks equality for internalStandardRh through particleShape, with no comparer. The
      /// doubles use double.Equals, so NaN equals NaN here, unlike the == tests in
      /// EqualsFromA2With; 0.0 and -0.0 are still equal.
      /// </summary>
      internal static bool EqualsFromInternalStandardRh(Sample @this, Sample obj, Unit unitVar) {
        if (@this._internalStandardRh.Equals(obj._internalStandardRh)) {
          if (@this._internalStandardRhMin.Equals(obj._internalStandardRhMin)) {
            if (@this._internalStandardRhMax.Equals(obj._internalStandardRhMax)) {
              if (@this._particleConcentrationCalculation == obj._particleConcentrationCalculation) {
                // The last field is checked with its own Equals, with no comparer.
                return @this._particleShape.Equals(obj._particleShape);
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
        }
      }
    }
  }
}
