/*
 * Defines two immutable record types and one case of the UserParameters union, each giving value
 * semantics over its fields. PlateQuickMeasUserParameters holds the settings for a plate quick
 * measurement: well selection and count, solvent, acquisition time and count, optional laser power
 * and attenuation level, and two flags. ElsResults holds measured values (mobility, zeta potential
 * and its model, Doppler shift and mobility graph arrays, graph bounds, shift). For each record,
 * equality, ordering and hashing walk the fields in declaration order, and ordering hands the
 * fields after the first few to a separate Remainder helper. UserPlateParams wraps one
 * UserPlateParameters, and the two debug-view classes tell the debugger to show a case's Item
 * rather than its raw fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public abstract partial class UserParameters : IEquatable<UserParameters>, IStructuralEquatable, IComparable<UserParameters>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The plate case of UserParameters, carrying a single UserPlateParameters value; the
      /// debugger renders it through UserPlateParamsDebugView.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(UserPlateParamsDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class UserPlateParams : UserParameters
      {
        /// <summary>
        /// Backing value for Item. It is hidden from the debugger so that only the proxy's Item
        /// appears, and it is internal so the debug view can read it directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly UserPlateParameters item;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public UserPlateParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }

        /// <summary>
        /// Internal, so instances can only be built inside this assembly; the argument is stored as
        /// given, with no null check.
        /// </summary>
        [DebuggerNonUserCode]
        internal UserPlateParams(UserPlateParameters item)
        {
          this.item = item;
        }
      }

      /// <summary>
      /// Debugger proxy for the cuvette case: when an instance is inspected, the debugger shows
      /// this class's Item instead of the case's own members.
      /// </summary>
      [SpecialName]
      internal class UserCuvetteParamsDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UserCuvetteParams _obj;

        [DebuggerNonUserCode]
        public UserCuvetteParamsDebugView(UserCuvetteParams obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public UserCuvetteParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for UserPlateParams, exposing the wrapped UserPlateParameters as Item; it
      /// reads the internal item field, so both must stay in the same assembly.
      /// </summary>
      [SpecialName]
      internal class UserPlateParamsDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UserPlateParams _obj;

        [DebuggerNonUserCode]
        public UserPlateParamsDebugView(UserPlateParams obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public UserPlateParameters Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }
    /// <summary>
    /// Immutable: every field is set once in the constructor and read only through getters. Equals,
    /// GetHashCode and CompareTo therefore stay consistent for an instance's whole lifetime.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PlateQuickMeasUserParameters : IEquatable<PlateQuickMeasUserParameters>, IStructuralEquatable, IComparable<PlateQuickMeasUserParameters>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Position _wellSelection;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal WellCount _wellCount;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _solvent;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _acqTime;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _numAcqs;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _autoAttenuationEnabled;
      /// <summary>
      /// Optional values; in FSharp.Core, None is a null FSharpOption at run time. That is why
      /// these fields are compared and hashed through LanguagePrimitives helpers and never by
      /// calling a method on the field.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _laserPower;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _attenuationLevel;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _n2AlwaysOn;

      /// <summary>
      /// The CompilationMapping index is this field's position in the record, 0 through 8, matching
      /// the constructor's parameter order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public Position wellSelection
      {
        get
        {
          return _wellSelection;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public WellCount wellCount
      {
        get
        {
          return _wellCount;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public string solvent
      {
        get
        {
          return _solvent;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double acqTime
      {
        get
        {
          return _acqTime;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public int numAcqs
      {
        get
        {
          return _numAcqs;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public bool autoAttenuationEnabled
      {
        get
        {
          return _autoAttenuationEnabled;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public FSharpOption<double> laserPower
      {
        get
        {
          return _laserPower;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public FSharpOption<double> attenuationLevel
      {
        get
        {
          return _attenuationLevel;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public bool n2AlwaysOn
      {
        get
        {
          return _n2AlwaysOn;
        }
      }

      /// <summary>
      /// Stores each argument as given without validation, so a null solvent, a zero or negative
      /// numAcqs, or a NaN acqTime are all accepted.
      /// </summary>
      public PlateQuickMeasUserParameters(Position wellSelection, WellCount wellCount, string solvent, double acqTime, int numAcqs, bool autoAttenuationEnabled, FSharpOption<double> laserPower, FSharpOption<double> attenuationLevel, bool n2AlwaysOn)
      {
        _wellSelection = wellSelection;
        _wellCount = wellCount;
        _solvent = solvent;
        _acqTime = acqTime;
        _numAcqs = numAcqs;
        _autoAttenuationEnabled = autoAttenuationEnabled;
        _laserPower = laserPower;
        _attenuationLevel = attenuationLevel;
        _n2AlwaysOn = n2AlwaysOn;
      }
      /// <summary>
      /// Formats with FSharp.Core's "%+A" pattern, which prints the record structurally with its
      /// field names rather than the type name alone.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PlateQuickMeasUserParameters, string>, Unit, string, string, PlateQuickMeasUserParameters>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders lexicographically by wellSelection, wellCount, solvent, then acqTime, returning the
      /// first nonzero result. On a full tie it returns ComparePlateQuickMeasRemainder's result
      /// unchanged. A non-null instance sorts after null (1), and two nulls give 0.
      /// </summary>
      public int CompareTo(PlateQuickMeasUserParameters obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num;
            // The generic comparer is passed into Position's structural CompareTo, so nested
            // fields are ordered by the same FSharp.Core rules as the record itself.
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            Position position = _wellSelection;
            Position position2 = obj._wellSelection;
            if ((num = position.CompareTo(position2, genericComparer)) < 0)
            {
              return num;
            }
            if (num > 0)
            {
              return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            WellCount wellCount = this._wellCount;
            WellCount wellCount2 = obj._wellCount;
            int num2;
            if ((num2 = wellCount.CompareTo(wellCount2, genericComparer)) < 0)
            {
              return num2;
            }
            if (num2 > 0)
            {
              return num2;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            // Ordinal comparison by UTF-16 code unit, ignoring culture. For example, "Zinc" sorts
            // before "acetone" because 'Z' (90) is less than 'a' (97), and a null solvent sorts
            // before any non-null one.
            int num3 = string.CompareOrdinal(this._solvent, obj._solvent);
            if (num3 < 0)
            {
              return num3;
            }
            if (num3 > 0)
            {
              return num3;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            double num4 = this._acqTime;
            double num5 = obj._acqTime;
            // Yields -1 if less, 1 if greater, 0 if equal. Only when a NaN is involved do all
            // three tests fail, and the generic comparison then decides. Example: acqTime 1.5
            // against 2.0 gives -1, and the method returns at once.
            int num6 = (!(num4 < num5)) ? ((!(num4 > num5)) ? ((num4 == num5) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num4, num5)) : 1) : (-1);
            if ((num = num6) < 0)
            {
              return num;
            }
            if (num > 0)
            {
              return num;
            }
            // All four leading fields tied, so ordering of the rest is left entirely to this
            // helper; the null third argument is passed through as is.
            return ComparePlateQuickMeasRemainder(this, obj, null);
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
      /// The cast throws InvalidCastException for any other type. A null argument casts to null and
      /// so compares as 1 against this instance.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((PlateQuickMeasUserParameters)obj);
      }
      /// <summary>
      /// Same field order as CompareTo(PlateQuickMeasUserParameters), but both nested comparisons
      /// and the NaN fallback use the caller's comp instead of the generic comparer, and the tail
      /// goes to ComparePlateQuickMeasRemainderWith.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        PlateQuickMeasUserParameters plateQuickMeasUserParameters = (PlateQuickMeasUserParameters)obj;
        if (this != null)
        {
          if ((PlateQuickMeasUserParameters)obj != null)
          {
            int num;
            Position position = this._wellSelection;
            Position position2 = plateQuickMeasUserParameters._wellSelection;
            if ((num = position.CompareTo(position2, comp)) < 0)
            {
              return num;
            }
            if (num > 0)
            {
              return num;
            }
            WellCount wellCount = _wellCount;
            WellCount wellCount2 = plateQuickMeasUserParameters._wellCount;
            int num2;
            if ((num2 = wellCount.CompareTo(wellCount2, comp)) < 0)
            {
              return num2;
            }
            if (num2 > 0)
            {
              return num2;
            }
            int num3 = string.CompareOrdinal(_solvent, plateQuickMeasUserParameters._solvent);
            if (num3 < 0)
            {
              return num3;
            }
            if (num3 > 0)
            {
              return num3;
            }
            double num4 = _acqTime;
            double num5 = plateQuickMeasUserParameters._acqTime;
            int num6 = (!(num4 < num5)) ? ((!(num4 > num5)) ? ((num4 == num5) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num4, num5)) : 1) : (-1);
            if ((num = num6) < 0)
            {
              return num;
            }
            if (num > 0)
            {
              return num;
            }
            return ComparePlateQuickMeasRemainderWith(comp, this, plateQuickMeasUserParameters, null);
          }
          return 1;
        }
        // The cast result is rechecked here instead of reusing the local variable; both hold the
        // same reference.
        if ((PlateQuickMeasUserParameters)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Folds field hashes in reverse declaration order, n2AlwaysOn first and wellSelection last:
      /// each step computes num = -1640531527 + (num &lt;&lt; 6) + (num &gt;&gt; 2) + fieldHash.
      /// Traced from num = 0 with n2AlwaysOn true: 0 + 0 + 1 plus the constant gives -1640531526,
      /// which the next step shifts and combines with the attenuationLevel hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          // Booleans contribute 1 or 0. The right shift is arithmetic, so a negative running value
          // stays negative before the add.
          num = -1640531527 + ((num << 6) + (num >> 2) + (_n2AlwaysOn ? 1 : 0));
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _attenuationLevel));
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _laserPower));
          num = -1640531527 + ((num << 6) + (num >> 2) + (_autoAttenuationEnabled ? 1 : 0));
          num = -1640531527 + ((num << 6) + (num >> 2) + _numAcqs);
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _acqTime));
          // The solvent uses string's own GetHashCode rather than comp, and a null solvent
          // contributes 0; this matches the ordinal, case-sensitive string.Equals used by both
          // Equals overloads.
          num = -1640531527 + ((num << 6) + (num >> 2) + (_solvent?.GetHashCode() ?? 0));
          num = -1640531527 + ((num << 6) + (num >> 2) + _wellCount.GetHashCode(comp));
          return -1640531527 + ((num << 6) + (num >> 2) + _wellSelection.GetHashCode(comp));
        }
        return 0;
      }
      /// <summary>
      /// Uses FSharp.Core's generic equality comparer, so instances that
      /// Equals(PlateQuickMeasUserParameters) finds equal get equal hashes.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks fields in declaration order and stops at the first mismatch. Doubles are compared
      /// with ==, and options through comp. An argument of another type, or null, gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          PlateQuickMeasUserParameters plateQuickMeasUserParameters;
          if ((plateQuickMeasUserParameters = (obj as PlateQuickMeasUserParameters)) != null)
          {
            Position position = _wellSelection;
            Position position2 = plateQuickMeasUserParameters._wellSelection;
            if (position.Equals(position2, comp))
            {
              WellCount wellCount = _wellCount;
              WellCount wellCount2 = plateQuickMeasUserParameters._wellCount;
              if (wellCount.Equals(wellCount2, comp))
              {
                if (string.Equals(_solvent, plateQuickMeasUserParameters._solvent))
                {
                  if (_acqTime == plateQuickMeasUserParameters._acqTime)
                  {
                    if (_numAcqs == plateQuickMeasUserParameters._numAcqs)
                    {
                      if (_autoAttenuationEnabled == plateQuickMeasUserParameters._autoAttenuationEnabled)
                      {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _laserPower, plateQuickMeasUserParameters._laserPower))
                        {
                          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _attenuationLevel, plateQuickMeasUserParameters._attenuationLevel))
                          {
                            return _n2AlwaysOn == plateQuickMeasUserParameters._n2AlwaysOn;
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
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Same field order as the comparer overload, but nested fields use their default Equals and
      /// options use GenericEqualityERIntrinsic.
      /// </summary>
      public bool Equals(PlateQuickMeasUserParameters obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (_wellSelection.Equals(obj._wellSelection))
            {
              if (_wellCount.Equals(obj._wellCount))
              {
                if (string.Equals(_solvent, obj._solvent))
                {
                  double num = _acqTime;
                  double num2 = obj._acqTime;
                  // Two NaN acqTime values count as equal here, so an instance whose acqTime is
                  // NaN still equals itself and can be found again in a hash set.
                  if (num == num2 || (double.IsNaN(num) && double.IsNaN(num2)))
                  {
                    if (_numAcqs == obj._numAcqs)
                    {
                      if (_autoAttenuationEnabled == obj._autoAttenuationEnabled)
                      {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_laserPower, obj._laserPower))
                        {
                          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_attenuationLevel, obj._attenuationLevel))
                          {
                            return _n2AlwaysOn == obj._n2AlwaysOn;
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
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Any non-PlateQuickMeasUserParameters argument, including null, returns false; otherwise
      /// the typed Equals decides.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        PlateQuickMeasUserParameters plateQuickMeasUserParameters = obj as PlateQuickMeasUserParameters;
        if (plateQuickMeasUserParameters != null)
        {
          return Equals(plateQuickMeasUserParameters);
        }
        return false;
      }
    }
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class ElsResults : IEquatable<ElsResults>, IStructuralEquatable, IComparable<ElsResults>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// ElsResults: mobility reads brs, zetaPotential reads brt and zetaPotentialModel reads bru;
      /// every field is set only in the constructor.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double brs;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double brt;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ZetaPotentialModel bru;
      /// <summary>
      /// The arrays are kept by reference, so a caller who later changes their elements also
      /// changes this record's equality, hash and ordering.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _dopplerShift;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _mobilityGraphData;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _mobilityGraphMin;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _mobilityGraphMax;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _shift;

      /// <summary>
      /// Field indices 0 through 7 follow the constructor's parameter order, which is also the
      /// order used for comparison and equality.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double mobility
      {
        get
        {
          return brs;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double zetaPotential
      {
        get
        {
          return brt;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public ZetaPotentialModel zetaPotentialModel
      {
        get
        {
          return bru;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double[] dopplerShift
      {
        get
        {
          return _dopplerShift;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double[] mobilityGraphData
      {
        get
        {
          return _mobilityGraphData;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double mobilityGraphMin
      {
        get
        {
          return _mobilityGraphMin;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double mobilityGraphMax
      {
        get
        {
          return _mobilityGraphMax;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public double shift
      {
        get
        {
          return _shift;
        }
      }

      /// <summary>
      /// Stores every argument as given. It does not copy the arrays, and it does not check that
      /// mobilityGraphMin is at most mobilityGraphMax or that the arrays are non-null.
      /// </summary>
      public ElsResults(double mobility, double zetaPotential, ZetaPotentialModel zetaPotentialModel, double[] dopplerShift, double[] mobilityGraphData, double mobilityGraphMin, double mobilityGraphMax, double shift)
      {
        brs = mobility;
        brt = zetaPotential;
        bru = zetaPotentialModel;
        _dopplerShift = dopplerShift;
        _mobilityGraphData = mobilityGraphData;
        _mobilityGraphMin = mobilityGraphMin;
        _mobilityGraphMax = mobilityGraphMax;
        _shift = shift;
      }
      /// <summary>
      /// Formats with FSharp.Core's "%+A" pattern, printing field names together with the array
      /// contents.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsResults, string>, Unit, string, string, ElsResults>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by mobility, zetaPotential, zetaPotentialModel, dopplerShift, then
      /// mobilityGraphData, returning at the first nonzero result. Ties go to
      /// CompareElsResultsRemainder. Null handling matches PlateQuickMeasUserParameters: a non-null
      /// instance beats null, and two nulls give 0.
      /// </summary>
      public int CompareTo(ElsResults obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double num2 = this.brs;
            double num3 = obj.brs;
            int num4;
            // Three-way double comparison; NaN falls through to the generic comparer. Example:
            // mobility 2.0 against -1.0 fails the first test, passes the second and gives 1, so
            // the later fields are never read.
            if ((num = ((!(num2 < num3)) ? ((!(num2 > num3)) ? ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3)) : 1) : (-1))) < 0)
            {
              return num;
            }
            if (num > 0)
            {
              return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            num2 = this.brt;
            num3 = obj.brt;
            int num5;
            if ((num4 = ((!(num2 < num3)) ? ((!(num2 > num3)) ? ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3)) : 1) : (-1))) < 0)
            {
              return num4;
            }
            if (num4 > 0)
            {
              return num4;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            ZetaPotentialModel zetaPotentialModel = this.bru;
            ZetaPotentialModel zetaPotentialModel2 = obj.bru;
            int num6;
            // ZetaPotentialModel's structural CompareTo decides, using the same generic comparer.
            if ((num5 = zetaPotentialModel.CompareTo(zetaPotentialModel2, genericComparer)) < 0)
            {
              return num5;
            }
            if (num5 > 0)
            {
              return num5;
            }
            // The arrays are compared through FSharp.Core's generic comparison by their contents,
            // not by reference, so two distinct arrays holding the same values tie and the next
            // field decides.
            int num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this._dopplerShift, obj._dopplerShift);
            if ((num6 = num7) < 0)
            {
              return num6;
            }
            if (num6 > 0)
            {
              return num6;
            }
            int num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this._mobilityGraphData, obj._mobilityGraphData);
            if ((num7 = num8) < 0)
            {
              return num7;
            }
            if (num7 > 0)
            {
              return num7;
            }
            // Only reached when all five leading fields tie; the helper's result is returned
            // unchanged.
            return CompareElsResultsRemainder(this, obj, null);
          }
          return 1;
        }
        if (obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((ElsResults)obj);
      }
      /// <summary>
      /// Same order as CompareTo(ElsResults), but the NaN fallbacks, the model comparison and both
      /// array comparisons use comp. The tail goes to CompareElsResultsRemainderWith.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        ElsResults elsResults = (ElsResults)obj;
        if (this != null)
        {
          if ((ElsResults)obj != null)
          {
            int num;
            double num2 = brs;
            double num3 = elsResults.brs;
            int num4;
            if ((num = ((!(num2 < num3)) ? ((!(num2 > num3)) ? ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3)) : 1) : (-1))) < 0)
            {
              return num;
            }
            if (num > 0)
            {
              return num;
            }
            num2 = brt;
            num3 = elsResults.brt;
            int num5;
            if ((num4 = ((!(num2 < num3)) ? ((!(num2 > num3)) ? ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3)) : 1) : (-1))) < 0)
            {
              return num4;
            }
            if (num4 > 0)
            {
              return num4;
            }
            ZetaPotentialModel zetaPotentialModel = bru;
            ZetaPotentialModel zetaPotentialModel2 = elsResults.bru;
            int num6;
            if ((num5 = zetaPotentialModel.CompareTo(zetaPotentialModel2, comp)) < 0)
            {
              return num5;
            }
            if (num5 > 0)
            {
              return num5;
            }
            int num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _dopplerShift, elsResults._dopplerShift);
            if ((num6 = num7) < 0)
            {
              return num6;
            }
            if (num6 > 0)
            {
              return num6;
            }
            int num8 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _mobilityGraphData, elsResults._mobilityGraphData);
            if ((num7 = num8) < 0)
            {
              return num7;
            }
            if (num7 > 0)
            {
              return num7;
            }
            return CompareElsResultsRemainderWith(comp, this, elsResults, null);
          }
          return 1;
        }
        if ((ElsResults)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Combines field hashes in reverse declaration order (shift first, brs last) using the same
      /// shift-and-add step as PlateQuickMeasUserParameters, so reordering the lines changes every
      /// hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _shift));
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _mobilityGraphMax));
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _mobilityGraphMin));
          // The array hashes come from FSharp.Core's structural hashing through comp, so they
          // depend on the elements; editing an array held by a record that sits in a hash set
          // changes its hash.
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _mobilityGraphData));
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _dopplerShift));
          num = -1640531527 + ((num << 6) + (num >> 2) + bru.GetHashCode(comp));
          num = -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, brt));
          return -1640531527 + ((num << 6) + (num >> 2) + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, brs));
        }
        return 0;
      }
      /// <summary>
      /// Uses FSharp.Core's generic equality comparer for hashing, so the array fields are hashed
      /// by content.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Compares fields in declaration order with early exit. The doubles use ==, the model uses
      /// its own Equals with comp, and the arrays go through comp element-wise. A null argument, or
      /// one of another type, gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          ElsResults elsResults;
          if ((elsResults = (obj as ElsResults)) != null)
          {
            if (brs == elsResults.brs)
            {
              if (brt == elsResults.brt)
              {
                if (bru.Equals(elsResults.bru, comp))
                {
                  if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _dopplerShift, elsResults._dopplerShift))
                  {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _mobilityGraphData, elsResults._mobilityGraphData))
                    {
                      if (_mobilityGraphMin == elsResults._mobilityGraphMin)
                      {
                        if (_mobilityGraphMax == elsResults._mobilityGraphMax)
                        {
                          // Reached only when every earlier field matched; shift alone now decides
                          // the result.
                          return _shift == elsResults._shift;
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
          return false;
        }
        return obj == null;
      }
    }
  }
}
