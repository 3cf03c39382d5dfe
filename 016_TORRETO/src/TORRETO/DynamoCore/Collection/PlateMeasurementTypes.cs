/*
 * Defines the data passed into and out of a plate measurement, with hand-written hashing, equality
 * and ordering built on FSharp.Core helpers. PlateMeasurementParameters bundles a plate id, user
 * parameters, a wavelength, instrument constants and actions, actor references for readings, state
 * updates and calculation messages, and optional instrument capabilities. Its GetHashCode goes
 * through HashParameters, and its Equals methods check id and user parameters first, then hand off
 * to bhn or bho. PlateDlsCollectionParameters holds per-collection settings and uses a narrower
 * equality. Measurement pairs a timestamp with a list of acquisitions and is ordered by time
 * first. The static Compare helpers order PlateDlsError and PlateMeasurementCalibrationData values
 * field by field.
 */
using System;
using Microsoft.FSharp.Core;
using System.Collections;
using Microsoft.FSharp.Collections;

#nullable enable

namespace TORRETO.DynamoCore.Collection {

  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class PlateMeasurementTypes {
    /// <summary>
    /// Folds all ten fields into one int, starting with _instrumentCapabilities and ending with
    /// _id. Each step mixes the running value with a left shift by 6 and a right shift by 2, adds
    /// the field's hash, and then adds a fixed constant. The steps depend on one another, so
    /// reordering them changes every result. Equal records only hash alike if each field hashes
    /// alike under comp.
    /// </summary>
    internal static int HashParameters(IEqualityComparer comp, PlateMeasurementParameters @this, Unit unitVar) { //{ @this: PlateMeasurementParameters, comp: IEqualityComparer }
      int hash = 0;
      // On this first step the running hash is 0, so both shifts add nothing and the result is
      // just the constant plus the capabilities hash. In a later step with a running value of 8,
      // the mix is (8<<6)+(8>>2) = 512+2 = 514, which is added to the field hash and the constant.
      // On int, >> is an arithmetic shift, so a negative running value stays negative in that
      // term.
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._instrumentCapabilities) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._calculation) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._state) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._dataPub) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._data) + ((hash << 6) + (hash >> 2)));
      // _actions, _dlsConstants and _userParameters supply their own structural GetHashCode(comp)
      // and pass the comparer down. The other fields go through the generic intrinsic.
      hash = -1640531527 + (@this._actions.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (@this._dlsConstants.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._wavelength) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (@this._userParameters.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      // The id uses the string's own hash, not comp, and a null id contributes 0 instead of
      // throwing.
      hash = -1640531527 + ((@this._id == null ? 0 : (@this._id).GetHashCode()) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    internal static int CompareDlsErrors(PlateDlsError @this, PlateDlsError obj, Unit unitVar) {  //{ @this: PlateDlsError, obj: PlateDlsError }
      int result;
      IComparer comparer;
      {
        int tag = @this.Tag;
        if (tag == 5) {
          PlateDlsError.MoveToWellFailed left;
          left = (PlateDlsError.MoveToWellFailed)@this;
          PlateDlsError.MoveToWellFailed right;
          right = (PlateDlsError.MoveToWellFailed)obj;
          // Orders lexicographically: item1 decides, and item2 is compared only when item1 ties.
          // For example, equal item1 values and a smaller left item2 give a negative result.
          comparer = LanguagePrimitives.GenericComparer;
          result = left.item1.CompareTo((object)right.item1, comparer);
          if (result < 0) {
            return result;
          }
           else {
            if (result > 0) {
              return result;
            }
             else {
              comparer = LanguagePrimitives.GenericComparer;
              return left.item2.CompareTo((object)right.item2, comparer);
            }
          }
        }
         else {
          if (tag == 7) {
            PlateDlsError.LowN2Temperature left;
            left = (PlateDlsError.LowN2Temperature)@this;
            PlateDlsError.LowN2Temperature right;
            right = (PlateDlsError.LowN2Temperature)obj;
            comparer = LanguagePrimitives.GenericComparer;
            // The relational operators settle the usual cases. If none of <, == or > holds, the
            // generic comparer has the last word.
            return ( left._target < right._target ) ? -1 : ( ( left._target == right._target ) ? 0 : ( ( left._target > right._target ) ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, left._target, right._target) ) );
          }
           else {
            if (tag == 9) {
              PlateDlsError.WorkflowError workflowError;
              workflowError = (PlateDlsError.WorkflowError)@this;
              PlateDlsError.WorkflowError workflowError1;
              workflowError1 = (PlateDlsError.WorkflowError)obj;
              comparer = LanguagePrimitives.GenericComparer;
              // Ordinal comparison works on UTF-16 code units with no culture rules. For example,
              // "B" (66) sorts before "a" (97). Only the sign of the result is meaningful, not its
              // size.
              return string.CompareOrdinal(workflowError.item, workflowError1.item);
            }
             else {
              // For every other tag the payload is ignored, so any two values of such a case
              // compare as equal.
              return 0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Follows the same case logic as CompareDlsErrors, but hands the caller's comparer to the
    /// nested CompareTo calls and to the fallback. The tag 9 string comparison stays ordinal
    /// whatever comp is.
    /// </summary>
    internal static int CompareDlsErrorsWithComparer(IComparer comp, PlateDlsError @this, PlateDlsError objTemp, Unit unitVar) { //{ @this: PlateDlsError, comp: IComparer, objTemp: PlateDlsError }
      int result;
      {
        int tag = @this.Tag;
        if (tag == 5) {
          PlateDlsError.MoveToWellFailed left;
          left = (PlateDlsError.MoveToWellFailed)@this;
          PlateDlsError.MoveToWellFailed right;
          right = (PlateDlsError.MoveToWellFailed)objTemp;
          result = left.item1.CompareTo((object)right.item1, comp);
          if (result < 0) {
            return result;
          }
           else {
            // item2 is consulted only when item1 compares equal.
            return (result > 0) ? result : left.item2.CompareTo((object)right.item2, comp);
          }
        }
         else {
          if (tag == 7) {
            PlateDlsError.LowN2Temperature left;
            left = (PlateDlsError.LowN2Temperature)@this;
            PlateDlsError.LowN2Temperature right;
            right = (PlateDlsError.LowN2Temperature)objTemp;
            return ( left._target < right._target ) ? -1 : ( ( left._target == right._target ) ? 0 : ( ( left._target > right._target ) ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, left._target, right._target) ) );
          }
           else {
            if (tag == 9) {
              PlateDlsError.WorkflowError workflowError;
              workflowError = (PlateDlsError.WorkflowError)@this;
              PlateDlsError.WorkflowError workflowError1;
              workflowError1 = (PlateDlsError.WorkflowError)objTemp;
              return string.CompareOrdinal(workflowError.item, workflowError1.item);
            }
             else {
              return 0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Lexicographic order over bit, then biu, then biv, then biw. The first non-zero result is
    /// returned at once, and 0 comes back only when all four tie.
    /// </summary>
    internal static int CompareCalibrationData(PlateMeasurementCalibrationData @this, PlateMeasurementCalibrationData obj, Unit unitVar) {  //{ @this: PlateMeasurementCalibrationData, obj: PlateMeasurementCalibrationData }
      int result;
      IComparer comparer;
      comparer = LanguagePrimitives.GenericComparer;
      result = @this.bit.CompareTo((object)obj.bit, comparer);
      if (result < 0) {
        return result;
      }
       else {
        if (result > 0) {
          return result;
        }
         else {
          int baselineResult;
          comparer = LanguagePrimitives.GenericComparer;
          // biu uses the operators directly and falls back to generic comparison only when no
          // relation holds.
          baselineResult = ( @this.biu < obj.biu ) ? -1 : ( ( @this.biu == obj.biu ) ? 0 : ( ( @this.biu > obj.biu ) ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, @this.biu, obj.biu) ) );
          if (baselineResult < 0) {
            return baselineResult;
          }
           else {
            if (baselineResult > 0) {
              return baselineResult;
            }
             else {
              int collectionResult;
              comparer = LanguagePrimitives.GenericComparer;
              collectionResult = @this.biv.CompareTo((object)obj.biv, comparer);
              if (collectionResult < 0) {
                return collectionResult;
              }
               else {
                if (collectionResult > 0) {
                  return collectionResult;
                }
                 else {
                  comparer = LanguagePrimitives.GenericComparer;
                  // biw is the last tie-breaker, and its result is returned as is.
                  return @this.biw.CompareTo((object)obj.biw, comparer);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Same four-field order as CompareCalibrationData, but the supplied comparer is used for every
    /// nested comparison and for the biu fallback.
    /// </summary>
    internal static int CompareCalibrationDataWithComparer(IComparer comp, PlateMeasurementCalibrationData @this, PlateMeasurementCalibrationData objTemp, Unit unitVar) {  //{ @this: PlateMeasurementCalibrationData, comp: IComparer, objTemp: PlateMeasurementCalibrationData }
      int result;
      result = @this.bit.CompareTo((object)objTemp.bit, comp);
      if (result < 0) {
        return result;
      }
       else {
        if (result > 0) {
          return result;
        }
         else {
          int baselineResult;
          baselineResult = ( @this.biu < objTemp.biu ) ? -1 : ( ( @this.biu == objTemp.biu ) ? 0 : ( ( @this.biu > objTemp.biu ) ? 1 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.biu, objTemp.biu) ) );
          if (baselineResult < 0) {
            return baselineResult;
          }
           else {
            if (baselineResult > 0) {
              return baselineResult;
            }
             else {
              int collectionResult;
              collectionResult = @this.biv.CompareTo((object)objTemp.biv, comp);
              if (collectionResult < 0) {
                return collectionResult;
              }
               else {
                // biw is reached only when bit, biu and biv all tie.
                return (collectionResult > 0) ? collectionResult : @this.biw.CompareTo((object)objTemp.biw, comp);
              }
            }
          }
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class PlateMeasurementParameters : IEquatable<PlateMeasurementParameters>, IStructuralEquatable {
      /// <summary>
      /// Used for ordinal equality, for hashing (null counts as 0) and as the variable part of
      /// ActorName.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string _id;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters _userParameters;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _wavelength;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants _dlsConstants;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions _actions;
      /// <summary>
      /// A reference that takes Subscribe messages for Reading values. _dataPub, by contrast, is
      /// sent Reading values directly.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> _data;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> _dataPub;
      /// <summary>
      /// Takes Subscribe messages for StateUpdate values.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> _state;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> _calculation;
      /// <summary>
      /// FSharpOption represents None as null, so this field may legitimately be null.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities> _instrumentCapabilities;
      /// <summary>
      /// The Field indexes 0 to 9 record the constructor's parameter order for F# reflection and
      /// printing.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public string id {
        get {
          return this._id;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters userParameters {
        get {
          return this._userParameters;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double wavelength {
        get {
          return this._wavelength;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants dlsConstants {
        get {
          return this._dlsConstants;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions {
        get {
          return this._actions;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data {
        get {
          return this._data;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub {
        get {
          return this._dataPub;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state {
        get {
          return this._state;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calculation {
        get {
          return this._calculation;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities> instrumentCapabilities {
        get {
          return this._instrumentCapabilities;
        }
      }

      /// <summary>
      /// Stores every argument as given, with no validation, so nulls are accepted here.
      /// </summary>
      public PlateMeasurementParameters(string id, TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters userParameters, double wavelength, TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants dlsConstants, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calculation, FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities> instrumentCapabilities) {
        this._id = id;
        this._userParameters = userParameters;
        this._wavelength = wavelength;
        this._dlsConstants = dlsConstants;
        this._actions = actions;
        this._data = data;
        this._dataPub = dataPub;
        this._state = state;
        this._calculation = calculation;
        this._instrumentCapabilities = instrumentCapabilities;
      }

      public override string ToString() {
        // "%+A" prints the record with its field names, including the nested values and actor
        // references.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateMeasurementParameters, string>>(new PrintfFormat<FSharpFunc<PlateMeasurementParameters, string>, Unit, string, string, PlateMeasurementParameters>("%+A")).Invoke(this);
      }

      public int GetHashCode(IEqualityComparer comp) {
        // Passes the caller's comparer through to HashParameters, so nested values hash by the
        // same rules the caller uses for equality.
        return this == null ? 0 : PlateMeasurementTypes.HashParameters(comp, this, null); //{ @this: PlateMeasurementParameters, comp: IEqualityComparer }
      }

      public sealed override int GetHashCode() {
        // The generic equality comparer makes nested records, lists and options hash structurally.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks in order: type, ordinal id equality, then userParameters under comp. Only when both
      /// match do the remaining fields go to bhn. The first mismatch returns false, and a null or
      /// foreign obj also gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
         else {
          if (obj is PlateMeasurementParameters) {
            if (string.Equals(this._id, ((PlateMeasurementParameters)obj)._id)) {
              if (this._userParameters.Equals((object)((PlateMeasurementParameters)obj)._userParameters, comp)) {
                return PlateMeasurementTypes.bhn(this, (PlateMeasurementParameters)obj, comp, null); //{ @this: PlateMeasurementParameters, comp: IEqualityComparer, obj: PlateMeasurementParameters }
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
      }

      /// <summary>
      /// %P() holes take id and suffix in array order. For id "p1" and suffix "dls" the result is
      /// plate-collection-p1-dls. Different suffixes therefore give distinct names for one plate.
      /// </summary>
      public string ActorName<T>(T suffix) {
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, T>>("plate-collection-%P()-%P()", new object[] {
          this._id,
          suffix
        }, null));
      }

      /// <summary>
      /// Mirrors Equals(object, comp) but without a comparer. A null obj gives false,
      /// userParameters uses its own typed Equals, and the remaining fields go to bho.
      /// </summary>
      public bool Equals(PlateMeasurementParameters obj) {
        if (this == null) {
          return obj == null;
        }
         else {
          if (obj != null) {
            if (string.Equals(this._id, obj._id)) {
              if (this._userParameters.Equals(obj._userParameters)) {
                return PlateMeasurementTypes.bho(this, obj, null); //{ @this: PlateMeasurementParameters, obj: PlateMeasurementParameters }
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
      }

      public sealed override bool Equals(object obj) {
        // A null or foreign object gives false without reaching the typed Equals.
        return (obj is PlateMeasurementParameters) && this.Equals((PlateMeasurementParameters)obj);
      }
    }

    /// <summary>
    /// Equality is customised, and NoComparison means F# compare and sorting cannot be used on this
    /// type.
    /// </summary>
    [Serializable]
    [CustomEquality]
    [NoComparison]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class PlateDlsCollectionParameters {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string _name;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int _numAcqs;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _acqTime;
      /// <summary>
      /// Callback taking an int and returning unit. It is excluded from Equals, since function
      /// values have no structural equality.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpFunc<int, Unit> _onAcqDone;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool _isDlsEls;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal TORRETO.DynamoCore.Common.UserParameters.TemperatureLock _tempLock;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool _isPlate;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      internal string name {
        get {
          return this._name;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      internal int numAcqs {
        get {
          return this._numAcqs;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      internal double acqTime {
        get {
          return this._acqTime;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      internal FSharpFunc<int, Unit> onAcqDone {
        get {
          return this._onAcqDone;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      internal bool isDlsEls {
        get {
          return this._isDlsEls;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      internal TORRETO.DynamoCore.Common.UserParameters.TemperatureLock tempLock {
        get {
          return this._tempLock;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      internal bool isPlate {
        get {
          return this._isPlate;
        }
      }

      /// <summary>
      /// Stores all seven values unchanged, and acqTime and onAcqDone need no particular value for
      /// equality to work.
      /// </summary>
      internal PlateDlsCollectionParameters(string name, int numAcqs, double acqTime, FSharpFunc<int, Unit> onAcqDone, bool isDlsEls, TORRETO.DynamoCore.Common.UserParameters.TemperatureLock tempLock, bool isPlate) {
        this._name = name;
        this._numAcqs = numAcqs;
        this._acqTime = acqTime;
        this._onAcqDone = onAcqDone;
        this._isDlsEls = isDlsEls;
        this._tempLock = tempLock;
        this._isPlate = isPlate;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateDlsCollectionParameters, string>>(new PrintfFormat<FSharpFunc<PlateDlsCollectionParameters, string>, Unit, string, string, PlateDlsCollectionParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Compares name, numAcqs, isDlsEls, tempLock and isPlate, but not acqTime or onAcqDone. Two
      /// instances that differ only in acqTime, such as 1.0 and 2.0, are equal. tempLock is
      /// compared with the generic structural comparer.
      /// </summary>
      public override bool Equals(object other) {
        if (other is PlateDlsCollectionParameters) {
          PlateDlsCollectionParameters obj;
          obj = (PlateDlsCollectionParameters)other;
          return string.Equals(this._name, obj._name) && this._numAcqs == obj._numAcqs && this._isDlsEls == obj._isDlsEls && this._tempLock.Equals((object)obj._tempLock, LanguagePrimitives.GenericEqualityComparer) && this._isPlate == obj._isPlate;
        }
         else {
          return false;
        }
      }

      public override int GetHashCode() {
        // Uses only name and numAcqs, both of which Equals checks, so equal instances hash alike.
        // An int hashes to its own value, so numAcqs of 10 adds 10 to the name hash.
        return this._name.GetHashCode() + this._numAcqs.GetHashCode();
      }
    }

    [Serializable]
    [StructuredFormatDisplay("{Stringify}")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class Measurement : IEquatable<Measurement>, IStructuralEquatable, IComparable<Measurement>, IComparable, IStructuralComparable, IFormattable {
      /// <summary>
      /// Primary sort key for Measurement ordering.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal DateTime _timestamp;
      /// <summary>
      /// An immutable F# list, compared element by element only when timestamps tie.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> _acqs;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public DateTime timestamp {
        get {
          return this._timestamp;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> acqs {
        get {
          return this._acqs;
        }
      }

      /// <summary>
      /// Keeps the list reference as passed. F# lists cannot be changed afterwards.
      /// </summary>
      public Measurement(DateTime timestamp, FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> acqs) {
        this._timestamp = timestamp;
        this._acqs = acqs;
      }

      /// <summary>
      /// Orders by timestamp, then by acquisitions. A null argument sorts before any instance, so a
      /// non-null this returns 1.
      /// </summary>
      public int CompareTo(Measurement obj) {
        if (this == null) {
          return obj == null ? 0 : (-1);
        }
         else {
          if (obj != null) {
            int result;
            IComparer comparer;
            comparer = LanguagePrimitives.GenericComparer;
            // DateTime.Compare looks only at ticks and ignores Kind, so a UTC and a local value
            // with the same ticks tie here.
            result = DateTime.Compare(this._timestamp, obj._timestamp);
            if (result < 0) {
              return result;
            }
             else {
              if (result > 0) {
                return result;
              }
               else {
                comparer = LanguagePrimitives.GenericComparer;
                // F# list comparison is lexicographic, and a list that is a prefix of another
                // sorts first.
                return this._acqs.CompareTo((object)obj._acqs, comparer);
              }
            }
          }
           else {
            return 1;
          }
        }
      }

      /// <summary>
      /// The cast throws InvalidCastException for a non-Measurement argument. A null argument casts
      /// to null and yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((Measurement)obj);
      }

      /// <summary>
      /// The cast comes before the null checks, so a foreign type throws before any comparison is
      /// made.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        Measurement other;
        other = (Measurement)obj;
        if (this == null) {
          return obj == null ? 0 : (-1);
        }
         else {
          if ((Measurement)obj != null) {
            int result;
            result = global::System.DateTime.Compare(this._timestamp, other._timestamp);
            if (result < 0) {
              return result;
            }
             else {
              if (result > 0) {
                return result;
              }
               else {
                // The caller's comparer decides the acquisition order, while timestamps always use
                // DateTime.Compare.
                return this._acqs.CompareTo((object)other._acqs, comp);
              }
            }
          }
           else {
            return 1;
          }
        }
      }
    }
  }
}
