/*
 * Holds one record of plate run settings (scan and measurement counts, timing, temperature, laser,
 * wells, plates, samples, solvents and user parameters), which the constructor fills and the
 * getters read back. Two instances are ordered field by field in constructor order, and the first
 * nonzero result decides. CompareDouble and CompareBool give the double and bool steps.
 * CompareTo(UserPlateParameters) compares with F#'s LanguagePrimitives.GenericComparer, while the
 * IStructuralComparable overload passes the caller's comparer into every nested comparison.
 * ToString renders the whole record through F# %+A formatting.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public sealed partial class UserPlateParameters : IEquatable<UserPlateParameters>, IComparable, IComparable<UserPlateParameters>, IStructuralEquatable, IStructuralComparable
    {
      /// <summary>
      /// The CompilationMapping index gives this field's place in the record, and it matches the
      /// constructor's parameter order: deltaTPerScan is index 10 because it is the eleventh
      /// parameter, after numScans at index 0 through endingTemperature at index 9. Each getter
      /// below just returns the field that the constructor set.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public FSharpOption<double> deltaTPerScan
      {
        get
        {
          return this.bqq;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public bool waitForInitialTempLock
      {
        get
        {
          return this.bqr;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public FSharpOption<double> postCollectionSetPoint
      {
        get
        {
          return this.bqs;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 13)]
      public bool n2PurgeAlwaysOn
      {
        get
        {
          return this.bqt;
        }
      }

      /// <summary>
      /// wellCount and the other nested record or union values are compared through their own
      /// CompareTo(object, IComparer), so their ordering rules also decide this record's order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 14)]
      public Shared.WellCount wellCount
      {
        get
        {
          return this.bqu;
        }
      }

      /// <summary>
      /// Lists such as selectedWells are stored as the same reference the caller passed in; the
      /// constructor does not copy them.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 15)]
      public FSharpList<Shared.Position> selectedWells
      {
        get
        {
          return this.bqv;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 16)]
      public bool disableLaser
      {
        get
        {
          return this.bqw;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 17)]
      public bool autoAttenuationEnabled
      {
        get
        {
          return this.bqx;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 18)]
      public FSharpOption<double> laserPower
      {
        get
        {
          return this.bqy;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 19)]
      public FSharpOption<double> attenuationLevel
      {
        get
        {
          return this.bqz;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 20)]
      public FSharpOption<Shared.PlateTraitTemplate.Template> plateTraitTemplate
      {
        get
        {
          return this.bra;
        }
      }

      /// <summary>
      /// resultName may be null, because the constructor does not check it; the ordinal comparison
      /// below still handles a null value.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 21)]
      public string resultName
      {
        get
        {
          return this.brb;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 22)]
      public Shared.WellSealant wellSealing
      {
        get
        {
          return this.brc;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 23)]
      public FSharpOption<Shared.Plate> plate
      {
        get
        {
          return this.brd;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 24)]
      public bool captureImage
      {
        get
        {
          return this.bre;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 25)]
      public FSharpList<Shared.Plate> plates
      {
        get
        {
          return this.brf;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 26)]
      public FSharpList<Shared.Samples.Sample> samples
      {
        get
        {
          return this.brg;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 27)]
      public FSharpList<Shared.Solvent> userSolvents
      {
        get
        {
          return this.brh;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 28)]
      public FSharpList<Shared.UserDefinedParam> userDefinedParameters
      {
        get
        {
          return this.bri;
        }
      }

      /// <summary>
      /// Assigns every argument straight to its backing field with no validation, so null lists, a
      /// null string or out-of-range numbers are stored exactly as given. The parameter order here
      /// is the same order that CompareTo walks.
      /// </summary>
      public UserPlateParameters(int numScans, int numMeasurements, int numAcqs, double acqTime, double timeBetweenScans, double timeBetweenMeasurements, FSharpOption<string> measurementsLabel, Shared.TemperatureRamp temperatureRamp, double startingTemperature, FSharpOption<double> endingTemperature, FSharpOption<double> deltaTPerScan, bool waitForInitialTempLock, FSharpOption<double> postCollectionSetPoint, bool n2PurgeAlwaysOn, Shared.WellCount wellCount, FSharpList<Shared.Position> selectedWells, bool disableLaser, bool autoAttenuationEnabled, FSharpOption<double> laserPower, FSharpOption<double> attenuationLevel, FSharpOption<Shared.PlateTraitTemplate.Template> plateTraitTemplate, string resultName, Shared.WellSealant wellSealing, FSharpOption<Shared.Plate> plate, bool captureImage, FSharpList<Shared.Plate> plates, FSharpList<Shared.Samples.Sample> samples, FSharpList<Shared.Solvent> userSolvents, FSharpList<Shared.UserDefinedParam> userDefinedParameters)
      {
        this.bqg = numScans;
        this.bqh = numMeasurements;
        this.bqi = numAcqs;
        this.bqj = acqTime;
        this.bqk = timeBetweenScans;
        this.bql = timeBetweenMeasurements;
        this.bqm = measurementsLabel;
        this.bqn = temperatureRamp;
        this.bqo = startingTemperature;
        this.bqp = endingTemperature;
        this.bqq = deltaTPerScan;
        this.bqr = waitForInitialTempLock;
        this.bqs = postCollectionSetPoint;
        this.bqt = n2PurgeAlwaysOn;
        this.bqu = wellCount;
        this.bqv = selectedWells;
        this.bqw = disableLaser;
        this.bqx = autoAttenuationEnabled;
        this.bqy = laserPower;
        this.bqz = attenuationLevel;
        this.bra = plateTraitTemplate;
        this.brb = resultName;
        this.brc = wellSealing;
        this.brd = plate;
        this.bre = captureImage;
        this.brf = plates;
        this.brg = samples;
        this.brh = userSolvents;
        this.bri = userDefinedParameters;
      }

      public override string ToString()
      {
        // Builds the %+A format each time and applies it to this instance, so the text comes from
        // F#'s structured printing of every field rather than from any hand-written layout.
        return PrintFormatToString(new PrintfFormat<FSharpFunc<Shared.UserPlateParameters, string>, Unit, string, string, Shared.UserPlateParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders two doubles the way the record comparison needs. Ordinary values settle on the
      /// first three tests: left 1.5 and right 2.0 return -1, and 2.0 against 2.0 returns 0.
      /// </summary>
      private static int CompareDouble(IComparer comparer, double left, double right)
      {
        if (left < right)
        {
          return -1;
        }
        if (left > right)
        {
          return 1;
        }
        if (left == right)
        {
          return 0;
        }
        // This is reached only when none of <, > or == is true, which happens when either value is
        // NaN; that case is handed to F#'s generic comparison using the supplied comparer.
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, left, right);
      }

      /// <summary>
      /// Maps false to 0 and true to 1 and subtracts, so false sorts before true: true against
      /// false gives 1 - 0 = 1, and equal flags give 0.
      /// </summary>
      private static int CompareBool(bool left, bool right)
      {
        return (left ? 1 : 0) - (right ? 1 : 0);
      }

      /// <summary>
      /// Compares lexicographically over the fields in constructor order and returns at the first
      /// field that differs. For example, if numScans is equal and numMeasurements is 3 against 5,
      /// the result is -1 and no later field is read.
      /// </summary>
      public int CompareTo(Shared.UserPlateParameters obj)
      {
        // Any instance sorts after null, matching the usual .NET convention that a null reference
        // is the smallest value.
        if (obj == null)
        {
          return 1;
        }
        // The default F# generic comparer is used for option, list and union fields, so an absent
        // option (None) sorts before any Some value.
        IComparer comparer = LanguagePrimitives.GenericComparer;
        int result = this.bqg.CompareTo(obj.bqg);
        if (result != 0)
        {
          return result;
        }
        result = this.bqh.CompareTo(obj.bqh);
        if (result != 0)
        {
          return result;
        }
        result = this.bqi.CompareTo(obj.bqi);
        if (result != 0)
        {
          return result;
        }
        // acqTime and the other double fields go through CompareDouble, which handles NaN there
        // instead of through int-style CompareTo.
        result = CompareDouble(comparer, this.bqj, obj.bqj);
        if (result != 0)
        {
          return result;
        }
        result = CompareDouble(comparer, this.bqk, obj.bqk);
        if (result != 0)
        {
          return result;
        }
        result = CompareDouble(comparer, this.bql, obj.bql);
        if (result != 0)
        {
          return result;
        }
        // measurementsLabel is an optional string, so F#'s generic comparison decides both whether
        // a value is present and how two present labels compare.
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comparer, this.bqm, obj.bqm);
        if (result != 0)
        {
          return result;
        }
        // The temperatureRamp value compares itself, and it is given the same comparer so that its
        // nested fields follow the same rules.
        result = this.bqn.CompareTo((object)obj.bqn, comparer);
        if (result != 0)
        {
          return result;
        }
        result = CompareDouble(comparer, this.bqo, obj.bqo);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comparer, this.bqp, obj.bqp);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comparer, this.bqq, obj.bqq);
        if (result != 0)
        {
          return result;
        }
        // Boolean flags such as waitForInitialTempLock use CompareBool, so an instance with the
        // flag off comes first.
        result = CompareBool(this.bqr, obj.bqr);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comparer, this.bqs, obj.bqs);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bqt, obj.bqt);
        if (result != 0)
        {
          return result;
        }
        result = this.bqu.CompareTo((object)obj.bqu, comparer);
        if (result != 0)
        {
          return result;
        }
        result = this.bqv.CompareTo((object)obj.bqv, comparer);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bqw, obj.bqw);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bqx, obj.bqx);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comparer, this.bqy, obj.bqy);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comparer, this.bqz, obj.bqz);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Shared.PlateTraitTemplate.Template>>(comparer, this.bra, obj.bra);
        if (result != 0)
        {
          return result;
        }
        // Ordinal comparison orders by UTF-16 code units, so the result does not depend on the
        // current culture, and a null name sorts before any non-null name.
        result = string.CompareOrdinal(this.brb, obj.brb);
        if (result != 0)
        {
          return result;
        }
        result = this.brc.CompareTo((object)obj.brc, comparer);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Shared.Plate>>(comparer, this.brd, obj.brd);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bre, obj.bre);
        if (result != 0)
        {
          return result;
        }
        // Once every field through captureImage is equal, the final result comes from Shared.bkp,
        // which is given both instances and a null third argument.
        return Shared.bkp(this, obj, null);
      }

      public int CompareTo(object obj)
      {
        // The cast throws InvalidCastException when obj is some other type. A null obj casts to
        // null, so this returns 1 through the typed overload.
        return this.CompareTo((Shared.UserPlateParameters)obj);
      }

      /// <summary>
      /// Uses the same field order as the typed CompareTo, but every double, option, union and list
      /// step uses the caller's comparer instead of GenericComparer. This lets structural
      /// comparisons made from outside, such as F# compare on a containing value, keep their own
      /// comparer all the way down.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // Like the non-generic CompareTo, this cast throws for a non-null object of another type,
        // and a null obj returns 1 below.
        Shared.UserPlateParameters other = (Shared.UserPlateParameters)obj;
        if (other == null)
        {
          return 1;
        }
        int result = this.bqg.CompareTo(other.bqg);
        if (result != 0)
        {
          return result;
        }
        result = this.bqh.CompareTo(other.bqh);
        if (result != 0)
        {
          return result;
        }
        result = this.bqi.CompareTo(other.bqi);
        if (result != 0)
        {
          return result;
        }
        result = CompareDouble(comp, this.bqj, other.bqj);
        if (result != 0)
        {
          return result;
        }
        result = CompareDouble(comp, this.bqk, other.bqk);
        if (result != 0)
        {
          return result;
        }
        result = CompareDouble(comp, this.bql, other.bql);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, this.bqm, other.bqm);
        if (result != 0)
        {
          return result;
        }
        result = this.bqn.CompareTo((object)other.bqn, comp);
        if (result != 0)
        {
          return result;
        }
        result = CompareDouble(comp, this.bqo, other.bqo);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this.bqp, other.bqp);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this.bqq, other.bqq);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bqr, other.bqr);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this.bqs, other.bqs);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bqt, other.bqt);
        if (result != 0)
        {
          return result;
        }
        result = this.bqu.CompareTo((object)other.bqu, comp);
        if (result != 0)
        {
          return result;
        }
        result = this.bqv.CompareTo((object)other.bqv, comp);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bqw, other.bqw);
        if (result != 0)
        {
          return result;
        }
        result = CompareBool(this.bqx, other.bqx);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this.bqy, other.bqy);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, this.bqz, other.bqz);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Shared.PlateTraitTemplate.Template>>(comp, this.bra, other.bra);
        if (result != 0)
        {
          return result;
        }
        result = string.CompareOrdinal(this.brb, other.brb);
        if (result != 0)
        {
          return result;
        }
        result = this.brc.CompareTo((object)other.brc, comp);
        if (result != 0)
        {
          return result;
        }
        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Shared.Plate>>(comp, this.brd, other.brd);
        if (result != 0)
        {
          return result;
        }
        // Here only a negative captureImage result returns at once. A zero or positive result is
        // passed on with the comparer and both instances to Shared.bkq, which gives the final
        // answer.
        result = CompareBool(this.bre, other.bre);
        if (result < 0)
        {
          return result;
        }
        return Shared.bkq(comp, this, other, result, null);
      }
    }
  }
}
