  /*
   * Defines the cuvette measurement settings as an immutable record of thirteen values, plus
   * structural equality for the electrophoretic light scattering (ELS) parameter record and a
   * marker field for the Workflow union. The constructor only stores its arguments; the properties
   * only read them back. Ordering compares fields one at a time in declared order, and the first
   * non-zero result decides. Hashing mixes the same fields through one combining step. Each type
   * has two equality paths: a comparer-based one that tests doubles with ==, and a typed one that
   * tests them with Double.Equals, and these differ for NaN.
   */
  namespace TORRETO.DynamoCore.Common
  {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Core;
    using TORRETO.DynamoCore.Instrument;


    public static partial class UserParameters
    {
      public sealed partial class ElsParameters : IEquatable<UserParameters.ElsParameters>, IStructuralEquatable, IComparable<UserParameters.ElsParameters>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Returns false for null or for any object that is not an ElsParameters. Nested values go
        /// through the given comparer. The double fields are tested with ==, so a NaN in any of
        /// them makes two otherwise identical instances unequal here.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          ElsParameters other = obj as ElsParameters;
          if (other == null)
            return false;
          return _zetaPotentialModel.Equals((object)other._zetaPotentialModel, comp)
            && _ionicStrength == other._ionicStrength
            && _useRhFromDlsMeasurement == other._useRhFromDlsMeasurement
            && _rH == other._rH
            && _electricFieldFrequency == other._electricFieldFrequency
            && _elsCollectionPeriod == other._elsCollectionPeriod
            && _adaptiveElsCollectionOn == other._adaptiveElsCollectionOn
            && _adaptiveRelStdErrorThreshold == other._adaptiveRelStdErrorThreshold
            && _adaptiveAbsStdErrorThreshold == other._adaptiveAbsStdErrorThreshold
            && _adaptiveFieldStrength.Equals((object)other._adaptiveFieldStrength, comp)
            && _maxElsCollectionPeriod == other._maxElsCollectionPeriod
            && _nominalFieldStrength == other._nominalFieldStrength;
        }

        /// <summary>
        /// Fixed class-level value with no link to any instance field; the unit is not stated.
        /// </summary>
        public static double LegacyDefaultCurrentAmplitude => 3.0;

        /// <summary>
        /// Fixed class-level value alongside LegacyDefaultCurrentAmplitude.
        /// </summary>
        public static double LegacyDefaultVoltageAmplitude => 2.5;

        /// <summary>
        /// Typed equality over the same twelve fields, but doubles use Double.Equals, where NaN
        /// equals NaN. The result can therefore differ from the comparer overload when a field is
        /// NaN.
        /// </summary>
        public bool Equals(ElsParameters obj)
        {
          if (obj == null)
            return false;
          return _zetaPotentialModel.Equals(obj._zetaPotentialModel)
            && _ionicStrength.Equals(obj._ionicStrength)
            && _useRhFromDlsMeasurement == obj._useRhFromDlsMeasurement
            && _rH.Equals(obj._rH)
            && _electricFieldFrequency.Equals(obj._electricFieldFrequency)
            && _elsCollectionPeriod.Equals(obj._elsCollectionPeriod)
            && _adaptiveElsCollectionOn == obj._adaptiveElsCollectionOn
            && _adaptiveRelStdErrorThreshold.Equals(obj._adaptiveRelStdErrorThreshold)
            && _adaptiveAbsStdErrorThreshold.Equals(obj._adaptiveAbsStdErrorThreshold)
            && _adaptiveFieldStrength.Equals(obj._adaptiveFieldStrength)
            && _maxElsCollectionPeriod.Equals(obj._maxElsCollectionPeriod)
            && _nominalFieldStrength.Equals(obj._nominalFieldStrength);
        }

        /// <summary>
        /// Any non-ElsParameters argument, null included, yields false. Otherwise the call goes to
        /// the typed overload, so Equals(object) follows its NaN rule.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          ElsParameters a = obj as ElsParameters;
          if (a != null)
            return Equals(a);
          return false;
        }
      }

      /// <summary>
      /// Immutable F# record: each field is set once in the constructor and exposed through a
      /// read-only property whose CompilationMapping index (0 to 12) gives its position. That
      /// position is the order used by CompareTo.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      public sealed class CuvetteUserParameters : IEquatable<UserParameters.CuvetteUserParameters>, IStructuralEquatable, IComparable<UserParameters.CuvetteUserParameters>, IComparable, IStructuralComparable
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _numberOfMeasurements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _numberOfAcquisitions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _acquisitionTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _temperature;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UserParameters.TemperatureLock _temperatureLock;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _pressurize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _equilibrationTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Solvents.Solvent _solvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Cuvettes.Cuvette _cuvette;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UserParameters.SlsParameters _slsParameters;
        /// <summary>
        /// FSharpOption, where None is represented as null; both states take part in equality,
        /// hashing and ordering through the generic helpers.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<double> _postCollectionSetPoint;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _disableLaser;
        /// <summary>
        /// Optional ELS settings; when present, the nested ElsParameters equality and ordering
        /// apply.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpOption<UserParameters.ElsParameters> _elsParameters;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int numberOfMeasurements => _numberOfMeasurements;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int numberOfAcquisitions => _numberOfAcquisitions;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double acquisitionTime => _acquisitionTime;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double temperature => _temperature;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public UserParameters.TemperatureLock temperatureLock => _temperatureLock;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public bool pressurize => _pressurize;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public double equilibrationTime => _equilibrationTime;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public Solvents.Solvent solvent => _solvent;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public Cuvettes.Cuvette cuvette => _cuvette;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public UserParameters.SlsParameters slsParameters => _slsParameters;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpOption<double> postCollectionSetPoint => _postCollectionSetPoint;

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public bool disableLaser => _disableLaser;

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FSharpOption<UserParameters.ElsParameters> elsParameters => _elsParameters;

        /// <summary>
        /// No validation: counts, times and temperatures are stored as given, including zero,
        /// negative or NaN values. Reference arguments may be null.
        /// </summary>
        public CuvetteUserParameters(int numberOfMeasurements, int numberOfAcquisitions, double acquisitionTime, double temperature, UserParameters.TemperatureLock temperatureLock, bool pressurize, double equilibrationTime, Solvents.Solvent solvent, Cuvettes.Cuvette cuvette, UserParameters.SlsParameters slsParameters, FSharpOption<double> postCollectionSetPoint, bool disableLaser, FSharpOption<UserParameters.ElsParameters> elsParameters)
        {
          _numberOfMeasurements = numberOfMeasurements;
          _numberOfAcquisitions = numberOfAcquisitions;
          _acquisitionTime = acquisitionTime;
          _temperature = temperature;
          _temperatureLock = temperatureLock;
          _pressurize = pressurize;
          _equilibrationTime = equilibrationTime;
          _solvent = solvent;
          _cuvette = cuvette;
          _slsParameters = slsParameters;
          _postCollectionSetPoint = postCollectionSetPoint;
          _disableLaser = disableLaser;
          _elsParameters = elsParameters;
        }

        /// <summary>
        /// Uses F# "%+A" structured formatting, so the output lists the record's fields and nested
        /// values rather than just the type name.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserParameters.CuvetteUserParameters, string>>(new PrintfFormat<FSharpFunc<UserParameters.CuvetteUserParameters, string>, Unit, string, string, UserParameters.CuvetteUserParameters>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Yields exactly 1, 0 or -1 without subtraction, so it cannot overflow; for example, 5 vs
        /// 3 gives 1 - 0 = 1, and int.MinValue vs 1 gives 0 - 1 = -1.
        /// </summary>
        private static int CompareInts(int left, int right)
        {
          return (left > right ? 1 : 0) - (left < right ? 1 : 0);
        }

        /// <summary>
        /// Orders false before true; for example, true vs false gives 1 - 0 = 1, and equal values
        /// give 0.
        /// </summary>
        private static int CompareBools(bool left, bool right)
        {
          return (left ? 1 : 0) - (right ? 1 : 0);
        }

        /// <summary>
        /// Ordinary numbers are settled by the three tests. Only when a NaN is involved do all
        /// three fail, and the pair is then passed to the generic comparer.
        /// </summary>
        private static int CompareDoubles(IComparer comp, double left, double right)
        {
          if (left < right)
            return -1;
          if (left > right)
            return 1;
          if (left == right)
            return 0;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
        }

        /// <summary>
        /// Mixes one field value into the running hash; for example, hash 0 and value 7 give
        /// -1640531527 + (7 + (0 + 0)) = -1640531520. Arithmetic is unchecked, so large values wrap
        /// around rather than throw, and &gt;&gt; keeps the sign of a negative hash.
        /// </summary>
        private static int CombineHash(int hash, int value)
        {
          return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// A null argument reaches the comparer overload as null and yields 1, so null sorts before
        /// any instance.
        /// </summary>
        public int CompareTo(UserParameters.CuvetteUserParameters obj)
        {
          return CompareTo((object)obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; null passes through
        /// and compares as 1.
        /// </summary>
        public int CompareTo(object obj)
        {
          return CompareTo((UserParameters.CuvetteUserParameters)obj);
        }

        /// <summary>
        /// Lexicographic: fields are compared in declared order (measurements, acquisitions,
        /// acquisition time, temperature and so on). The first difference returns immediately, so
        /// later fields only break ties.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          CuvetteUserParameters other = (CuvetteUserParameters)obj;
          if (other == null)
            return 1;
          // For example, 3 measurements vs 5 returns -1 here, whatever the remaining fields hold.
          int result = CompareInts(_numberOfMeasurements, other._numberOfMeasurements);
          if (result != 0)
            return result;
          result = CompareInts(_numberOfAcquisitions, other._numberOfAcquisitions);
          if (result != 0)
            return result;
          result = CompareDoubles(comp, _acquisitionTime, other._acquisitionTime);
          if (result != 0)
            return result;
          result = CompareDoubles(comp, _temperature, other._temperature);
          if (result != 0)
            return result;
          result = _temperatureLock.CompareTo((object)other._temperatureLock, comp);
          if (result != 0)
            return result;
          result = CompareBools(_pressurize, other._pressurize);
          if (result != 0)
            return result;
          result = CompareDoubles(comp, _equilibrationTime, other._equilibrationTime);
          if (result != 0)
            return result;
          result = _solvent.CompareTo((object)other._solvent, comp);
          if (result != 0)
            return result;
          result = _cuvette.CompareTo((object)other._cuvette, comp);
          if (result != 0)
            return result;
          result = _slsParameters.CompareTo((object)other._slsParameters, comp);
          if (result != 0)
            return result;
          // The generic comparison handles the option states, so None and Some values can be
          // ordered against each other.
          result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, _postCollectionSetPoint, other._postCollectionSetPoint);
          if (result != 0)
            return result;
          result = CompareBools(_disableLaser, other._disableLaser);
          if (result != 0)
            return result;
          // Last tie-breaker; its result is returned directly, so 0 here means every field
          // compared equal.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<UserParameters.ElsParameters>>(comp, _elsParameters, other._elsParameters);
        }

        /// <summary>
        /// Fields are mixed in the reverse of their declared order, from elsParameters to
        /// numberOfMeasurements. Reordering these lines changes every hash value, and any field
        /// added to Equals must also be added here to keep equal records hashing alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          int hash = 0;
          // Starts from hash 0, so the first CombineHash shifts nothing and only adds the constant
          // and the field's hash.
          hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<UserParameters.ElsParameters>>(comp, _elsParameters));
          hash = CombineHash(hash, _disableLaser ? 1 : 0);
          hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, _postCollectionSetPoint));
          hash = CombineHash(hash, _slsParameters.GetHashCode(comp));
          hash = CombineHash(hash, _cuvette.GetHashCode(comp));
          hash = CombineHash(hash, _solvent.GetHashCode(comp));
          hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _equilibrationTime));
          hash = CombineHash(hash, _pressurize ? 1 : 0);
          hash = CombineHash(hash, _temperatureLock.GetHashCode(comp));
          hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _temperature));
          hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _acquisitionTime));
          hash = CombineHash(hash, _numberOfAcquisitions);
          hash = CombineHash(hash, _numberOfMeasurements);
          return hash;
        }

        /// <summary>
        /// Uses the generic equality comparer, so it agrees with the structural equality paths for
        /// keys in dictionaries and sets.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Null or a different type gives false. The doubles use ==, so a NaN in acquisition time,
        /// temperature or equilibration time makes the records unequal under this overload.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          CuvetteUserParameters other = obj as CuvetteUserParameters;
          if (other == null)
            return false;
          return _numberOfMeasurements == other._numberOfMeasurements
            && _numberOfAcquisitions == other._numberOfAcquisitions
            && _acquisitionTime == other._acquisitionTime
            && _temperature == other._temperature
            && _temperatureLock.Equals((object)other._temperatureLock, comp)
            && _pressurize == other._pressurize
            && _equilibrationTime == other._equilibrationTime
            && _solvent.Equals((object)other._solvent, comp)
            && _cuvette.Equals((object)other._cuvette, comp)
            && _slsParameters.Equals((object)other._slsParameters, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, _postCollectionSetPoint, other._postCollectionSetPoint)
            && _disableLaser == other._disableLaser
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<UserParameters.ElsParameters>>(comp, _elsParameters, other._elsParameters);
        }

        /// <summary>
        /// Typed path: doubles use Double.Equals, and the option fields use ER generic equality,
        /// under which NaN equals NaN. Two records holding NaN can thus be equal here yet unequal
        /// through the comparer overload.
        /// </summary>
        public bool Equals(UserParameters.CuvetteUserParameters obj)
        {
          if (obj == null)
            return false;
          return _numberOfMeasurements == obj._numberOfMeasurements
            && _numberOfAcquisitions == obj._numberOfAcquisitions
            && _acquisitionTime.Equals(obj._acquisitionTime)
            && _temperature.Equals(obj._temperature)
            && _temperatureLock.Equals(obj._temperatureLock)
            && _pressurize == obj._pressurize
            && _equilibrationTime.Equals(obj._equilibrationTime)
            && _solvent.Equals(obj._solvent)
            && _cuvette.Equals(obj._cuvette)
            && _slsParameters.Equals(obj._slsParameters)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(_postCollectionSetPoint, obj._postCollectionSetPoint)
            && _disableLaser == obj._disableLaser
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<UserParameters.ElsParameters>>(_elsParameters, obj._elsParameters);
        }

        /// <summary>
        /// Anything other than a CuvetteUserParameters, null included, gives false; matching
        /// instances go to the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          CuvetteUserParameters a = obj as CuvetteUserParameters;
          if (a != null)
            return Equals(a);
          return false;
        }
      }

      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      [CompilationMapping(SourceConstructFlags.SumType)]
      public sealed partial class Workflow : IEquatable<UserParameters.Workflow>, IStructuralEquatable, IComparable<UserParameters.Workflow>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Readonly, so it is fixed when a Workflow instance is built and cannot change afterwards.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
      }
    }
  }
