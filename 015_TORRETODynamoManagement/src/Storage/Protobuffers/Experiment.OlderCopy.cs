/*
 * Converts between the protobuffer ExperimentInfo message and Dynamo's experiment data, in both
 * directions. On the P2D side, extractExperimentInfo first reads the SLS constants from the
 * message's instrument. It then builds cuvette or plate user parameters according to which oneof
 * case is set, and returns an ExperimentInfoRehydrationInfo wrapped in an F# Result, or an error
 * string. ExperimentInfoRehydrationInfo is an immutable record with structural equality, hashing
 * and ordering, backed by field-by-field static helpers in P2D. D2P goes the other way:
 * makeExperimentInfo fills a fresh message from a MakeExperimentInfoProps record and sets exactly
 * one user-parameter oneof field, which is the case extractExperimentInfo later switches on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
  /// <summary>
  /// Contains functions for converting Dynamo's Experiment data to or from Protobuffers.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Experiment
  {

    /// <summary>
    /// Contains functions for converting Protobuffers to Dynamo's Experiment data.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class P2D
    {

      /// <summary>
      /// Same as compareTrailingFieldsWith, but uses F#'s generic comparer for the nested Dynamo
      /// values; unitVar carries no data.
      /// </summary>
      internal static int compareTrailingFields(ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo obj, Unit unitVar)
      {
        return compareTrailingFieldsWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
      }

      /// <summary>
      /// Same as compareInstrumentFieldsWith, but with F#'s generic comparer.
      /// </summary>
      internal static int compareInstrumentFields(ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo obj, Unit unitVar)
      {
        return compareInstrumentFieldsWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
      }

      /// <summary>
      /// Orders two records lexicographically over their last five fields: serial number, firmware
      /// version, user parameters, operator, then comments. It returns at the first field that
      /// differs. Strings use ordinal comparison, so null sorts before any string and two nulls are
      /// equal. For example, "A" vs "a" gives a negative result because code 65 is below 97. The
      /// comp argument is handed to the nested Dynamo values so they compare with the same
      /// comparer.
      /// </summary>
      internal static int compareTrailingFieldsWith(IComparer comp, ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo objTemp, Unit unitVar)
      {
        int result = string.CompareOrdinal(@this._serialNumber, objTemp._serialNumber);
        if (result != 0)
          return result;
        result = @this._firmwareVersion.CompareTo(objTemp._firmwareVersion, comp);
        if (result != 0)
          return result;
        result = @this._userParameters.CompareTo(objTemp._userParameters, comp);
        if (result != 0)
          return result;
        result = string.CompareOrdinal(@this._operator, objTemp._operator);
        if (result != 0)
          return result;
        return string.CompareOrdinal(@this._comments, objTemp._comments);
      }

      /// <summary>
      /// Compares SLS constants, instrument name, instrument type and network name in that order.
      /// If all four are equal it falls through to compareTrailingFieldsWith, which makes this the
      /// longer tie-break chain. Wavelength, DLS angles, delay times and ELS constants are not
      /// examined here.
      /// </summary>
      internal static int compareInstrumentFieldsWith(IComparer comp, ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo objTemp, Unit unitVar)
      {
        int result = @this._slsConstants.CompareTo(objTemp._slsConstants, comp);
        if (result != 0)
          return result;
        result = string.CompareOrdinal(@this._instrumentName, objTemp._instrumentName);
        if (result != 0)
          return result;
        result = @this._instrumentType.CompareTo(objTemp._instrumentType, comp);
        if (result != 0)
          return result;
        result = string.CompareOrdinal(@this._networkName, objTemp._networkName);
        if (result != 0)
          return result;
        return compareTrailingFieldsWith(comp, @this, objTemp, null);
      }

      /// <summary>
      /// Hashes all thirteen fields in reverse declaration order, from comments back to wavelength.
      /// Each step adds the field's hash to the running hash shifted left 6 and right 2, plus a
      /// fixed constant. Null strings contribute 0 rather than throwing. The nested Dynamo values,
      /// the option and the array are hashed through comp, so the result follows whatever equality
      /// comparer the caller supplies.
      /// </summary>
      internal static int hashFields(IEqualityComparer comp, ExperimentInfoRehydrationInfo @this, Unit unitVar)
      {
        int hash = 0;
        // First step, with hash still 0: both shift terms are 0, so the result is just the
        // constant plus the hash of comments (0 when comments is null).
        hash = -1640531527 + ((@this._comments == null ? 0 : @this._comments.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this._operator == null ? 0 : @this._operator.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (@this._userParameters.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (@this._firmwareVersion.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this._serialNumber == null ? 0 : @this._serialNumber.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this._networkName == null ? 0 : @this._networkName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (@this._instrumentType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((@this._instrumentName == null ? 0 : @this._instrumentName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (@this._slsConstants.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DynamoCore.Instrument.InstrumentConstants.ElsConstants>>(comp, @this._elsConstants) + ((hash << 6) + (hash >> 2)));
        // F# generic hashing walks the array's elements, so two arrays with equal contents hash
        // alike even if they are distinct instances.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, @this._dlsDelayTimes) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (@this._dlsAngles.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        // Wavelength is mixed in last, so it has the least time to diffuse through later shifts.
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._wavelength) + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      /// <summary>
      /// Tests the eight instrument and metadata fields, from instrument name to comments. ELS and
      /// SLS constants are absent because Equals(object, IEqualityComparer) checks them before
      /// calling this. Any new caller must do the same or those two fields go unchecked.
      /// </summary>
      internal static bool equamidaTecFieldsWith(ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo that, IEqualityComparer comp, Unit unitVar)
      {
        return string.Equals(@this._instrumentName, that._instrumentName)
          && @this._instrumentType.Equals(that._instrumentType, comp)
          && string.Equals(@this._networkName, that._networkName)
          && string.Equals(@this._serialNumber, that._serialNumber)
          && @this._firmwareVersion.Equals(that._firmwareVersion, comp)
          && @this._userParameters.Equals(that._userParameters, comp)
          && string.Equals(@this._operator, that._operator)
          && string.Equals(@this._comments, that._comments);
      }

      /// <summary>
      /// Tests ELS constants, SLS constants and the eight instrument and metadata fields with F#'s
      /// equivalence-relation semantics. Equals(ExperimentInfoRehydrationInfo) has already checked
      /// wavelength, DLS angles and delay times before calling it.
      /// </summary>
      internal static bool equamidaTecFields(ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo obj, Unit unitVar)
      {
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DynamoCore.Instrument.InstrumentConstants.ElsConstants>>(@this._elsConstants, obj._elsConstants)
          && @this._slsConstants.Equals(obj._slsConstants)
          && string.Equals(@this._instrumentName, obj._instrumentName)
          && @this._instrumentType.Equals(obj._instrumentType)
          && string.Equals(@this._networkName, obj._networkName)
          && string.Equals(@this._serialNumber, obj._serialNumber)
          && @this._firmwareVersion.Equals(obj._firmwareVersion)
          && @this._userParameters.Equals(obj._userParameters)
          && string.Equals(@this._operator, obj._operator)
          && string.Equals(@this._comments, obj._comments);
      }

      /// <summary>
      /// Immutable record carrying everything needed to rebuild a Dynamo experiment from a stored
      /// message: optics settings, instrument identity and constants, user parameters and operator
      /// metadata. All fields are set once in the constructor, and equality, hashing and ordering
      /// are structural across them.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.ObjectType)]
      public sealed class ExperimentInfoRehydrationInfo : IEquatable<ExperimentInfoRehydrationInfo>, IStructuralEquatable, IComparable<ExperimentInfoRehydrationInfo>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// Held as a raw double; the two Equals overloads treat NaN differently (see below).
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double _wavelength;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DynamoCore.Instrument.InstrumentConstants.DlsAngles _dlsAngles;
        /// <summary>
        /// The array reference is exposed as-is through dlsDelayTimes, so callers can change
        /// elements even though the field is readonly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double[] _dlsDelayTimes;
        /// <summary>
        /// F# option: None when no ELS constants are present. Equality and hashing handle None and
        /// Some alike through generic equality.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<DynamoCore.Instrument.InstrumentConstants.ElsConstants> _elsConstants;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DynamoCore.Instrument.InstrumentConstants.SlsConstants _slsConstants;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _instrumentName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DynamoCore.Instrument.Info.Types.InstrumentType _instrumentType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _networkName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _serialNumber;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DynamoCore.Instrument.InstrumentConstants.FirmwareVersions _firmwareVersion;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DynamoCore.Common.UserParameters.MeasurementUserParameters _userParameters;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _operator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _comments;
        /// <summary>
        /// The CompilationMapping indices 0 to 12 fix each property's position as an F# record
        /// field; F# reflection and %A printing use this order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double wavelength => this._wavelength;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DynamoCore.Instrument.InstrumentConstants.DlsAngles dlsAngles => this._dlsAngles;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double[] dlsDelayTimes => this._dlsDelayTimes;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<DynamoCore.Instrument.InstrumentConstants.ElsConstants> elsConstants => this._elsConstants;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public DynamoCore.Instrument.InstrumentConstants.SlsConstants slsConstants => this._slsConstants;
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public string instrumentName => this._instrumentName;
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public DynamoCore.Instrument.Info.Types.InstrumentType instrumentType => this._instrumentType;
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public string networkName => this._networkName;
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public string serialNumber => this._serialNumber;
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public DynamoCore.Instrument.InstrumentConstants.FirmwareVersions firmwareVersion => this._firmwareVersion;
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public DynamoCore.Common.UserParameters.MeasurementUserParameters userParameters => this._userParameters;
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public string @operator => this._operator;
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public string comments => this._comments;

        /// <summary>
        /// Stores each argument unchanged, with no null or range checks; null strings are handled
        /// later by the equality, hash and compare helpers.
        /// </summary>
        public ExperimentInfoRehydrationInfo(double wavelength, DynamoCore.Instrument.InstrumentConstants.DlsAngles dlsAngles, double[] dlsDelayTimes, FSharpOption<DynamoCore.Instrument.InstrumentConstants.ElsConstants> elsConstants, DynamoCore.Instrument.InstrumentConstants.SlsConstants slsConstants, string instrumentName, DynamoCore.Instrument.Info.Types.InstrumentType instrumentType, string networkName, string serialNumber, DynamoCore.Instrument.InstrumentConstants.FirmwareVersions firmwareVersion, DynamoCore.Common.UserParameters.MeasurementUserParameters userParameters, string @operator, string comments)
        {
          _wavelength = wavelength;
          _dlsAngles = dlsAngles;
          _dlsDelayTimes = dlsDelayTimes;
          _elsConstants = elsConstants;
          _slsConstants = slsConstants;
          _instrumentName = instrumentName;
          _instrumentType = instrumentType;
          _networkName = networkName;
          _serialNumber = serialNumber;
          _firmwareVersion = firmwareVersion;
          _userParameters = userParameters;
          _operator = @operator;
          _comments = comments;
        }

        /// <summary>
        /// Uses F#'s "%+A" structured format, which prints each record field with its name.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentInfoRehydrationInfo, string>>(new PrintfFormat<FSharpFunc<ExperimentInfoRehydrationInfo, string>, Unit, string, string, ExperimentInfoRehydrationInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument sorts before any instance, so a non-null receiver returns 1. When both
        /// are present, the result comes from P2D.xo.
        /// </summary>
        public int CompareTo(ExperimentInfoRehydrationInfo obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              return Experiment.P2D.xo(this, obj, null);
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
        /// The cast throws InvalidCastException for any object that is not this record type; null
        /// passes through and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
          ExperimentInfoRehydrationInfo that = (ExperimentInfoRehydrationInfo)obj;
          return CompareTo(that);
        }

        /// <summary>
        /// Same null ordering as CompareTo(ExperimentInfoRehydrationInfo), but comp is forwarded so
        /// the nested values compare with the caller's comparer. The cast throws for any other
        /// type.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          ExperimentInfoRehydrationInfo that = (ExperimentInfoRehydrationInfo)obj;
          if (this != null)
          {
            if (that != null)
            {
              return Experiment.P2D.xr(comp, this, that, null);
            }
            return 1;
          }
          if (that != null)
          {
            return -1;
          }
          return 0;
        }

        /// <summary>
        /// Delegates entirely to hashFields, so the hash covers every field.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            return Experiment.P2D.hashFields(comp, this, null);
          }
          return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, keeping the hash consistent with the structural
        /// Equals overloads.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the fields in declaration order and stops at the first mismatch. It checks
        /// wavelength, DLS angles, delay times, ELS and SLS constants here, then hands the rest to
        /// equamidaTecFieldsWith. Returns false for null or for any object of another type.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            object obj2 = obj;
            if (obj2 is ExperimentInfoRehydrationInfo that)
            {
              // Plain == on doubles, so two NaN wavelengths compare unequal on this path, unlike
              // in Equals(ExperimentInfoRehydrationInfo).
              if (_wavelength == that._wavelength)
              {
                if (_dlsAngles.Equals(that._dlsAngles, comp))
                {
                  // Array equality here goes element by element through comp, not by reference.
                  if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, _dlsDelayTimes, that._dlsDelayTimes))
                  {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DynamoCore.Instrument.InstrumentConstants.ElsConstants>>(comp, _elsConstants, that._elsConstants))
                    {
                      if (_slsConstants.Equals(that._slsConstants, comp))
                      {
                        // ELS and SLS constants are already matched above, which is why
                        // equamidaTecFieldsWith can skip them.
                        return Experiment.P2D.equamidaTecFieldsWith(this, that, comp, null);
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
        /// Strongly typed equality used by Equals(object). It checks wavelength, DLS angles and
        /// delay times first, then the remaining fields via equamidaTecFields.
        /// </summary>
        public bool Equals(ExperimentInfoRehydrationInfo obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              double num = _wavelength;
              double num2 = obj._wavelength;
              bool flag;
              // Equivalence-relation comparison of the wavelength: equal values match, and a NaN
              // matches only another NaN. For example, NaN vs NaN gives true, NaN vs 1.0 gives
              // false, and 1.0 vs 1.0 gives true.
              if (num == num2)
              {
                flag = true;
              }
              else if (num != num)
              {
                // Reached only when num is NaN; num2 == num2 is false exactly when num2 is also
                // NaN, so flag becomes true in that case.
                flag = !(num2 == num2);
              }
              else
              {
                flag = false;
              }
              if (flag)
              {
                if (_dlsAngles.Equals(obj._dlsAngles))
                {
                  // Element-wise array comparison with the same NaN-equals-NaN rule as the
                  // wavelength check.
                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_dlsDelayTimes, obj._dlsDelayTimes))
                  {
                    return Experiment.P2D.equamidaTecFields(this, obj, null);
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
        /// Any object of another type, or null, gives false without reaching the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          object obj2 = obj;
          if (obj2 is ExperimentInfoRehydrationInfo that)
          {
            return Equals(that);
          }
          return false;
        }
      }

      /// <summary>
      /// Extracts Dynamo's rehydration info.
      /// </summary>
      /// <param name="expInfo">Experiment info.</param>
      /// <returns>Experiment info rehydration info or error message.</returns>
      public static FSharpResult<ExperimentInfoRehydrationInfo, string> extractExperimentInfo(TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo expInfo)
      {
        // SLS constants are extracted before the user parameters because the cuvette branch needs
        // them; they are also passed on to build the final record.
        DynamoCore.Instrument.InstrumentConstants.SlsConstants res = Instrument.P2D.extractSlsConstants(expInfo.Instrument);
        FSharpResult<DynamoCore.Common.UserParameters.MeasurementUserParameters, string> res2;
        // Exactly one oneof case is expected. Cuvette parameters are built with the SLS constants,
        // while plate parameters need only their own message.
        switch (expInfo.UserParametersCase)
        {
          case TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo.UserParametersOneofCase.CuvetteUserParameters:
            res2 = FSharpResult<DynamoCore.Common.UserParameters.MeasurementUserParameters, string>.NewOk(DynamoCore.Common.UserParameters.MeasurementUserParameters.NewCuvettePs(UserParameters.P2D.extractUserCuvetteParameters(expInfo.CuvetteUserParameters, res)));
            break;
          case TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo.UserParametersOneofCase.PlateUserParameters:
            res2 = FSharpResult<DynamoCore.Common.UserParameters.MeasurementUserParameters, string>.NewOk(DynamoCore.Common.UserParameters.MeasurementUserParameters.NewPlatePs(UserParameters.P2D.extractPlateUserParameters(expInfo.PlateUserParameters)));
            break;
          default:
            // Reached when neither user-parameter case is set; this is the only way the function
            // can return an error.
            res2 = FSharpResult<DynamoCore.Common.UserParameters.MeasurementUserParameters, string>.NewError("Unable to extract user parameters from experiment info");
            break;
        }
        FSharpResult<DynamoCore.Common.UserParameters.MeasurementUserParameters, string> res3 = res2;
        // A nonzero Tag marks the Error case of FSharpResult; the error string is re-wrapped
        // unchanged into the outer result type.
        if (res3.Tag != 0)
          return FSharpResult<ExperimentInfoRehydrationInfo, string>.NewError(res3.ErrorValue);
        DynamoCore.Common.UserParameters.MeasurementUserParameters userParamsTyped = res3.ResultValue;
        // On Ok, the record is built from the original message, the SLS constants and the typed
        // user parameters, and returned as Ok.
        return FSharpResult<ExperimentInfoRehydrationInfo, string>.NewOk(xw(expInfo, res, userParamsTyped));
      }
    }

    /// <summary>
    /// Contains functions for converting Dynamo's Experiment data to Protobuffers.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class D2P
    {
      /// <summary>
      /// Builds Dynamo's experiment info.
      /// </summary>
      /// <param name="props">Experiment info properties.</param>
      /// <returns>Experiment info.</returns>
      public static TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo makeExperimentInfo(MakeExperimentInfoProps props)
      {
        // Starts from an empty message and fills it field by field, so anything not set below
        // keeps the protobuffer default.
        TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo exInfo = new TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo();
        // Stamps the current Dynamo version into every message built here, regardless of the
        // props.
        exInfo.DynamoVersion = DynamoCore.Common.Version.DynamoVersion;
        exInfo.Instrument = props.instrument;
        // Operator and comments go into a nested meta-info message rather than onto ExperimentInfo
        // itself.
        exInfo.ExperimentMetaInfo = new TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo{ Operator = props.@operator, Comments = props.comments };
        // Plate parameters set the PlateUserParameters oneof case, which extractExperimentInfo
        // later reads back through UserParametersCase.
        if (props.userParameters is DynamoCore.Common.UserParameters.MeasurementUserParameters.PlatePs platePs)
        {
          DynamoCore.Common.UserParameters.PlateUserParameters uparams = platePs.Item;
          // The instrument type from the props is passed along with the plate parameters when
          // building the message.
          exInfo.PlateUserParameters = UserParameters.D2P.makePlateUserParameter(uparams, props.instrumentType);
        }
        else
        {
          // Any value that is not PlatePs is treated as CuvettePs; the cast throws
          // InvalidCastException if userParameters is some other case or null.
          var cuvettePs = (DynamoCore.Common.UserParameters.MeasurementUserParameters.CuvettePs)props.userParameters;
          DynamoCore.Common.UserParameters.CuvetteUserParameters uparams = cuvettePs.Item;
          exInfo.CuvetteUserParameters = UserParameters.D2P.makeCuvetteUserParameter(uparams, props.instrumentType);
        }
        return exInfo;
      }

      /// <summary>
      /// Properties for [makeExperimentInfo].
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.ObjectType)]
      public sealed class MakeExperimentInfoProps : IEquatable<MakeExperimentInfoProps>, IStructuralEquatable
      {
        /// <summary>
        /// Immutable input record for makeExperimentInfo, holding the user parameters, the
        /// protobuffer instrument, the instrument type and operator metadata. It supports
        /// structural equality and hashing but, unlike ExperimentInfoRehydrationInfo, has no
        /// ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DynamoCore.Common.UserParameters.MeasurementUserParameters _userParameters;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument _instrument;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DynamoCore.Instrument.Info.Types.InstrumentType _instrumentType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _operator;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _comments;
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public DynamoCore.Common.UserParameters.MeasurementUserParameters userParameters => this._userParameters;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument instrument => this._instrument;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public DynamoCore.Instrument.Info.Types.InstrumentType instrumentType => this._instrumentType;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string @operator => this._operator;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public string comments => this._comments;

        /// <summary>
        /// Stores each argument unchanged with no validation; makeExperimentInfo relies on
        /// userParameters being PlatePs or CuvettePs.
        /// </summary>
        public MakeExperimentInfoProps(DynamoCore.Common.UserParameters.MeasurementUserParameters userParameters, TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument instrument, DynamoCore.Instrument.Info.Types.InstrumentType instrumentType, string @operator, string comments)
        {
          this._userParameters = userParameters;
          this._instrument = instrument;
          this._instrumentType = instrumentType;
          this._operator = @operator;
          this._comments = comments;
        }

        /// <summary>
        /// F# "%+A" structured printing, listing each field by name.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MakeExperimentInfoProps, string>>(new PrintfFormat<FSharpFunc<MakeExperimentInfoProps, string>, Unit, string, string, MakeExperimentInfoProps>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Same mixing scheme as hashFields, applied to the five fields in reverse order: comments,
        /// operator, instrument type, instrument, then user parameters. Null strings contribute 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            // The two string steps are written out with locals, but each computes constant +
            // string hash + (running hash shifted left 6 + running hash shifted right 2), exactly
            // like the later single-line steps.
            int num2 = -1640531527;
            string comments = this._comments;
            int num3;
            if (comments == null)
            {
              num3 = 0;
            }
            else
            {
              num3 = comments.GetHashCode();
            }
            // With num still 0 the shift terms vanish, so the result is the constant plus the
            // comments hash (0 for null comments).
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            comments = this._operator;
            int num5;
            if (comments == null)
            {
              num5 = 0;
            }
            else
            {
              num5 = comments.GetHashCode();
            }
            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            // Nested values are hashed through comp so the hash follows the caller's equality
            // comparer.
            num = -1640531527 + (this._instrumentType.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument>(comp, this._instrument) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (this._userParameters.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            return num;
          }
          return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer so that equal records hash alike under Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares user parameters, instrument, instrument type, operator and comments in that
        /// order, stopping at the first mismatch. comp is forwarded to the nested values, and any
        /// non-record or null argument gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            object obj2 = obj;
            if (obj2 is MakeExperimentInfoProps that)
            {
              if (_userParameters.Equals(that._userParameters, comp))
              {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument>(comp, this._instrument, that._instrument))
                {
                  if (_instrumentType.Equals(that._instrumentType, comp))
                  {
                    if (string.Equals(this._operator, that._operator))
                    {
                      return string.Equals(this._comments, that._comments);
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
        /// Typed equality with the same field order as the comparer overload, but the nested values
        /// use their default equality.
        /// </summary>
        public bool Equals(MakeExperimentInfoProps obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              if (_userParameters.Equals(obj._userParameters))
              {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument>(this._instrument, obj._instrument))
                {
                  if (_instrumentType.Equals(obj._instrumentType))
                  {
                    if (string.Equals(this._operator, obj._operator))
                    {
                      return string.Equals(this._comments, obj._comments);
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
        /// A null or foreign-typed argument gives false; otherwise it defers to the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          object obj2 = obj;
          if (obj2 is MakeExperimentInfoProps that)
          {
            return Equals(that);
          }
          return false;
        }
      }
    }
  }
}
