/*
 * Defines the immutable values passed around while a measurement is collected: the parameters a
 * collection run receives (actor references, instrument constants, user settings), its progress
 * and failure messages, the failure cases, the ELS E-field mode and readings, and the finished
 * measurement data and result. Each record or union spells out its own structural equality and
 * hashing, and most also spell out an ordering, all built on FSharp.Core's generic comparer and
 * equality helpers. Two static helpers at the top hold the hashing for MeasurementParameters and
 * the ordering for ElsCollectionEFieldMode, and those types delegate to them. Every hash folds
 * field hashes in one at a time with the same shift-and-add step, so the order of those steps
 * fixes every hash value. Union types sort first by their integer tag and only then by the data
 * their case carries.
 */
namespace TORRETO.DynamoCore.Collection;

using System;

[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static partial class MeasurementTypes
{
  /// <summary>
  /// Builds the structural hash of a MeasurementParameters by folding in eleven field hashes. It
  /// runs from instrumentCapabilities, the last declared field, back to id, the first. Each step
  /// sets num to -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)), so each result
  /// depends on every earlier step; moving a step changes every hash this produces. The comp
  /// argument is passed to each nested hash, so the caller's equality comparer reaches into the
  /// options, actor references and constants. MeasurementParameters.GetHashCode(comp) is the only
  /// caller shown.
  /// </summary>
  internal static int HashMeasurementParameters(System.Collections.IEqualityComparer comp, MeasurementTypes.MeasurementParameters parameters)
  {
    int num = 0;
    // num is still 0 here, so both shift terms are 0 and the first step reduces to -1640531527 +
    // hash(instrumentCapabilities). For example, a field hash of 10 gives -1640531517.
    num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities>>(comp, parameters.instrumentCapabilities) + ((num << 6) + (num >> 2))));
    // The actor references are hashed through the generic helper like any other value, so two
    // parameter sets that differ only in which actor they point at usually hash differently.
    num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>>(comp, parameters.calculation) + ((num << 6) + (num >> 2))));
    num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>>(comp, parameters.state) + ((num << 6) + (num >> 2))));
    num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(comp, parameters.dataPub) + ((num << 6) + (num >> 2))));
    num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>>(comp, parameters.data) + ((num << 6) + (num >> 2))));
    // actions, dlsConstants and userParameters are hashed through their own GetHashCode(comp)
    // overloads rather than the generic helper. The comparer is still handed down.
    num = (-1640531527 + (parameters.actions.GetHashCode(comp) + ((num << 6) + (num >> 2))));
    num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants>>(comp, parameters.elsConstants) + ((num << 6) + (num >> 2))));
    num = (-1640531527 + (parameters.dlsConstants.GetHashCode(comp) + ((num << 6) + (num >> 2))));
    // wavelength is a double and goes through the generic hash with comp. Equals compares it with
    // plain ==.
    num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, parameters.wavelength) + ((num << 6) + (num >> 2))));
    num = (-1640531527 + (parameters.userParameters.GetHashCode(comp) + ((num << 6) + (num >> 2))));
    // id is mixed in last, with the same constant as every other step, held in num2.
    int num2 = -1640531527;
    string text = parameters.id;
    int num3;
    // A null id adds 0 instead of calling GetHashCode on null. This keeps the hash defined for
    // every record whose Equals can succeed, because string.Equals treats two null ids as equal.
    if (text == null)
    {
      num3 = 0;
    }
    else
    {
      num3 = ((object)text).GetHashCode();
    }
    // With a null id, num3 is 0, so this last step reduces to -1640531527 + (num << 6) + (num >>
    // 2) over the hash built so far.
    num = (num2 + (num3 + ((num << 6) + (num >> 2))));
    // The result may be any int, negative included. Additions wrap around silently because the
    // code is not in a checked context.
    return num;
  }

  /// <summary>
  /// Orders two E-field modes using FSharp.Core's default generic comparer. The comparer only
  /// matters in the NaN fallback at the end of CompareElsCollectionEFieldModeWithComparer, which
  /// does all the work.
  /// </summary>
  internal static int CompareElsCollectionEFieldMode(MeasurementTypes.ElsCollectionEFieldMode mode, MeasurementTypes.ElsCollectionEFieldMode other)
  {
    return CompareElsCollectionEFieldModeWithComparer(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, mode, other);
  }

  /// <summary>
  /// Orders two E-field modes: by case first (ConstantCurrent before ConstantVoltage), then by
  /// amplitude within a case. Only other is null-checked; mode is dereferenced at once, so callers
  /// must pass a non-null mode. ElsCollectionEFieldMode.CompareTo meets this by handling a null
  /// receiver itself.
  /// </summary>
  internal static int CompareElsCollectionEFieldModeWithComparer(System.Collections.IComparer comp, MeasurementTypes.ElsCollectionEFieldMode mode, MeasurementTypes.ElsCollectionEFieldMode other)
  {
    if (other != null)
    {
      // Tags come from ElsCollectionEFieldMode.Tag: 0 for ConstantCurrent and 1 for
      // ConstantVoltage.
      int tag1 = mode.Tag;
      int tag2 = other.Tag;
      if (tag1 == tag2)
      {
        double x;
        double y;
        // The tags matched, so other is the same case as mode, and casting it to that case cannot
        // fail.
        if (mode is MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)
        {
          // For ConstantCurrent both values are current amplitudes. Amplitudes of different cases
          // are never compared with each other.
          x = ((MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)mode)._currentAmplitude;
          y = ((MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)other)._currentAmplitude;
        }
        else
        {
          // Any mode that is not ConstantCurrent is treated as ConstantVoltage. The internal
          // constructor means no assembly but this one can add a third case.
          x = ((MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)mode)._voltageAmplitude;
          y = ((MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)other)._voltageAmplitude;
        }
        // These three tests settle every pair of ordinary numbers. For example, 1.5 against 2.0
        // returns -1 at the first test.
        if (x < y)
        {
          return -1;
        }

        if (x > y)
        {
          return 1;
        }

        // This test fails only when x or y is NaN, since NaN is neither less than, greater than
        // nor equal to anything.
        if (x == y)
        {
          return 0;
        }

        // NaN pairs fall through to FSharp.Core's generic comparison using comp, so how NaN is
        // ordered depends on the comparer the caller supplied.
        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
      }
      // Tags are 0 or 1, so a case mismatch returns exactly -1 or 1. ConstantCurrent against
      // ConstantVoltage gives 0 - 1 = -1.
      return tag1 - tag2;
    }
    // A null other sorts below any mode, so a non-null mode compared with null gives 1.
    return 1;
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed partial class MeasurementParameters : IEquatable<MeasurementTypes.MeasurementParameters>, System.Collections.IStructuralEquatable
  {

    /// <summary>
    /// Record handed to a measurement collection: an id, cuvette user parameters, the wavelength,
    /// DLS and optional ELS constants, instrument actions, four actor references and optional
    /// instrument capabilities. It has equality and hashing but no ordering. id is compared first
    /// in Equals and is the part of ActorName that identifies the collection.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public string id { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters userParameters { get; }

    /// <summary>
    /// Compared with plain == in both Equals overloads, so a NaN wavelength never equals another
    /// NaN wavelength, and the record then differs even from a copy of itself.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public double wavelength { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants dlsConstants { get; }

    /// <summary>
    /// An optional value: None equals only None, and two Some values are equal when their contents
    /// are.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> elsConstants { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions { get; }

    /// <summary>
    /// Actor reference for subscriptions to readings. Like the other three references, it takes
    /// part in Equals and the hash through FSharp.Core's generic equality and hashing.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data { get; }

    /// <summary>
    /// Actor reference that accepts Reading values directly, unlike data, which accepts Subscribe
    /// wrappers.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub { get; }

    /// <summary>
    /// Actor reference for subscriptions to StateUpdate messages.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state { get; }

    /// <summary>
    /// Actor reference that accepts CalculationMsg messages.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calculation { get; }

    /// <summary>
    /// Optional capabilities. This is the first field folded into HashMeasurementParameters and the
    /// last compared in Equals.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities> instrumentCapabilities { get; }
    /// <summary>
    /// Stores each argument as given, with no checks, so null strings, null references and None
    /// options are all accepted. Any check has to happen before construction.
    /// </summary>
    public MeasurementParameters(string id, TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters userParameters, double wavelength, TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants dlsConstants, Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> elsConstants, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions actions, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> data, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading> dataPub, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> state, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg> calculation, Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities> instrumentCapabilities)
    {
      this.id = id;
      this.userParameters = userParameters;
      this.wavelength = wavelength;
      this.dlsConstants = dlsConstants;
      this.elsConstants = elsConstants;
      this.actions = actions;
      this.data = data;
      this.dataPub = dataPub;
      this.state = state;
      this.calculation = calculation;
      this.instrumentCapabilities = instrumentCapabilities;
    }
    /// <summary>
    /// Renders the record with the "%+A" structured format, which prints each field by name.
    /// </summary>
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementParameters, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementParameters, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementParameters>("%+A")).Invoke(this);
    /// <summary>
    /// Delegates to HashMeasurementParameters, which owns the mixing order. The null-receiver
    /// branch returns 0.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        return MeasurementTypes.HashMeasurementParameters(comp, this);
      }
      return 0;
    }
    /// <summary>
    /// The parameterless hash passes FSharp.Core's GenericEqualityComparer, so plain dictionary use
    /// gets the same structural hash as comparer-aware callers.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Structural equality with a caller-supplied comparer. Fields are checked in declaration order
    /// (id, userParameters, wavelength, then the rest joined with &amp;&amp;), and the first
    /// mismatch ends the check. An obj that is not a MeasurementParameters, null included, gives
    /// false.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.MeasurementParameters measurementParameters = obj as MeasurementTypes.MeasurementParameters;
        if (measurementParameters != null)
        {
          // string.Equals is ordinal and null-safe: two null ids count as equal, and a null id
          // never equals a non-null one.
          if (string.Equals(this.id, measurementParameters.id))
          {
            TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters x = this.userParameters;
            TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters y = measurementParameters.userParameters;
            // userParameters is compared through its own comparer-aware Equals, so comp reaches
            // the cuvette settings.
            if (x.Equals(y, comp))
            {
              if (this.wavelength == measurementParameters.wavelength)
              {
                // The remaining fields are joined with &&, so later comparisons run only while
                // earlier ones succeed. The actor references are compared after the constants and
                // actions.
                return (this.dlsConstants.Equals(measurementParameters.dlsConstants, comp) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants>>(comp, this.elsConstants, measurementParameters.elsConstants) && (this.actions.Equals(measurementParameters.actions, comp) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>>(comp, this.data, measurementParameters.data) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(comp, this.dataPub, measurementParameters.dataPub) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>>(comp, this.state, measurementParameters.state) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>>(comp, this.calculation, measurementParameters.calculation) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities>>(comp, this.instrumentCapabilities, measurementParameters.instrumentCapabilities))))))));
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      // A null receiver is equal only to a null obj.
      return !(obj != null);
    }
    /// <summary>
    /// Builds a name of the form collection-&lt;id&gt;-&lt;suffix&gt;, with id and suffix each
    /// placed at one of the two %P() markers. For example, id "cuv1" with suffix "dls" gives
    /// "collection-cuv1-dls". The suffix can be of any type, so two collections with the same id
    /// need different suffixes to get different names.
    /// </summary>
    public string ActorName<a>(a suffix) => Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, System.Tuple<string, a>>("collection-%P()-%P()", new object[] { this.id, suffix }, null));
    /// <summary>
    /// Typed equality without a comparer. It has the same field order as the comparer overload but
    /// uses FSharp.Core's ER generic equality for the option and actor-reference fields, and the
    /// parameterless Equals of the nested values.
    /// </summary>
    public bool Equals(MeasurementTypes.MeasurementParameters obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.id, obj.id))
          {
            if (this.userParameters.Equals(obj.userParameters))
            {
              // wavelength is tested first in this chain, then dlsConstants. The rest stops at the
              // first false.
              return (((this.wavelength == obj.wavelength) && this.dlsConstants.Equals(obj.dlsConstants)) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants>>(this.elsConstants, obj.elsConstants) && (this.actions.Equals(obj.actions) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>>(this.data, obj.data) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(this.dataPub, obj.dataPub) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>>(this.state, obj.state) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>>(this.calculation, obj.calculation) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities>>(this.instrumentCapabilities, obj.instrumentCapabilities))))))));
            }

            return false;
          }

          return false;
        }

        return false;
      }

      // A null receiver equals only a null argument.
      return !(obj != null);
    }
    /// <summary>
    /// Object equality accepts only MeasurementParameters values, so another type or null gives
    /// false; everything else goes to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.MeasurementParameters measurementParameters = obj as MeasurementTypes.MeasurementParameters;
      if (measurementParameters != null)
      {
        return this.Equals(measurementParameters);
      }

      return false;
    }
  }

  [Serializable]
  [Microsoft.FSharp.Core.CustomEquality]
  [Microsoft.FSharp.Core.NoComparison]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
  internal sealed partial class DlsCollectionParameters
  {

    /// <summary>
    /// Internal record describing one DLS collection run: a name, how many acquisitions to take,
    /// the time per acquisition, a callback after each acquisition, an isDlsEls flag and optional
    /// plate information. Equality is written by hand and covers only name, numAcqs, isDlsEls and
    /// plateCollectionInfo. acqTime and onAcqDone never affect Equals or the hash, and the record
    /// has no ordering.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    internal string name { get; }

    /// <summary>
    /// Number of acquisitions. It takes part in both Equals and GetHashCode.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    internal int numAcqs { get; }

    /// <summary>
    /// Time per acquisition. It is not part of Equals or GetHashCode, so two records that differ
    /// only here are equal.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    internal double acqTime { get; }

    /// <summary>
    /// Callback taking an int and returning unit. It is stored as given and never compared or
    /// hashed.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    internal Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit> onAcqDone { get; }

    /// <summary>
    /// Flag compared in Equals but left out of the hash. Records differing only here share a hash
    /// and are told apart by Equals.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    internal bool isDlsEls { get; }

    /// <summary>
    /// Optional ags&lt;bool&gt; value, compared with FSharp.Core's generic equality. None equals
    /// only None.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    internal Microsoft.FSharp.Core.FSharpOption<ags<bool>> plateCollectionInfo { get; }
    /// <summary>
    /// The internal constructor limits construction to this assembly. Values are stored without
    /// checks.
    /// </summary>
    internal DlsCollectionParameters(string name, int numAcqs, double acqTime, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit> onAcqDone, bool isDlsEls, Microsoft.FSharp.Core.FSharpOption<ags<bool>> plateCollectionInfo)
    {
      this.name = name;
      this.numAcqs = numAcqs;
      this.acqTime = acqTime;
      this.onAcqDone = onAcqDone;
      this.isDlsEls = isDlsEls;
      this.plateCollectionInfo = plateCollectionInfo;
    }
    /// <summary>
    /// Renders every field, the callback included, with the "%+A" structured format.
    /// </summary>
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.DlsCollectionParameters, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.DlsCollectionParameters, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.MeasurementTypes.DlsCollectionParameters>("%+A")).Invoke(this);
    /// <summary>
    /// Only the object overload exists. Any argument that is not a DlsCollectionParameters, null
    /// included, gives false.
    /// </summary>
    public override bool Equals(object other)
    {
      MeasurementTypes.DlsCollectionParameters y = other as MeasurementTypes.DlsCollectionParameters;
      if (y != null)
      {
        MeasurementTypes.DlsCollectionParameters dlsCollectionParameters = y;
        // Cheap checks come first: an ordinal, null-safe name comparison, then the int and the
        // bool. The generic comparison of the option runs only when these match.
        if ((string.Equals(this.name, dlsCollectionParameters.name) && (this.numAcqs == dlsCollectionParameters.numAcqs) && (this.isDlsEls == dlsCollectionParameters.isDlsEls)))
        {
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.FSharp.Core.FSharpOption<ags<bool>>>(this.plateCollectionInfo, dlsCollectionParameters.plateCollectionInfo);
        }

        return false;
      }

      return false;
    }
    /// <summary>
    /// The hash is name's hash plus numAcqs's hash. Both are compared in Equals, so equal records
    /// always share a hash. An int's hash is the int itself, so numAcqs 10 adds 10. GetHashCode is
    /// called on name directly, so name must be non-null whenever this record is hashed.
    /// </summary>
    public override int GetHashCode() => this.name.GetHashCode() + this.numAcqs.GetHashCode();
  }

  /// <summary>
  /// Record of one measurement: a timestamp and the list of DLS acquisitions taken. Values order by
  /// timestamp first and acquisition list second. For display, StructuredFormatDisplay routes %A
  /// through Stringify to ToString, which shows the type name and timestamp but not the
  /// acquisitions.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.StructuredFormatDisplay("{Stringify}")]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class Measurement : IEquatable<MeasurementTypes.Measurement>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.Measurement>, IComparable, System.Collections.IStructuralComparable, IFormattable
  {

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public DateTime timestamp { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> acqs { get; }
    /// <summary>
    /// Stores both values unchecked. The list is an F# list, so this record holds the same list
    /// instance the caller passed.
    /// </summary>
    public Measurement(System.DateTime timestamp, Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> acqs)
    {
      this.timestamp = timestamp;
      this.acqs = acqs;
    }
    /// <summary>
    /// Orders by timestamp with DateTime.Compare. Only equal timestamps go on to the acquisition
    /// lists, which are compared through the list's own structural comparison with FSharp.Core's
    /// generic comparer. For example, a measurement at 10:00 sorts before one at 10:05 whatever
    /// their lists hold.
    /// </summary>
    public int CompareTo(MeasurementTypes.Measurement obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          num = System.DateTime.Compare(this.timestamp, obj.timestamp);
          // Any nonzero result from DateTime.Compare is returned as it is, without being reduced
          // to -1 or 1.
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> obj2 = this.acqs;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> y = obj.acqs;
          // On equal timestamps the list comparison decides and its result is returned directly.
          return obj2.CompareTo(y, comp);
        }

        // A null argument sorts below any instance, so this returns 1.
        return 1;
      }

      // A null receiver sorts below a non-null argument and equals a null one.
      if (obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// The argument is cast directly, so a non-Measurement object throws InvalidCastException,
    /// while null passes through as null and gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.Measurement)obj);
    /// <summary>
    /// Same ordering as CompareTo(Measurement), but the supplied comparer is passed to the
    /// acquisition-list comparison.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.Measurement measurement = (MeasurementTypes.Measurement)obj;
      if (this != null)
      {
        if ((MeasurementTypes.Measurement)obj != null)
        {
          int num = System.DateTime.Compare(this.timestamp, measurement.timestamp);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> obj2 = this.acqs;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> y = measurement.acqs;
          return obj2.CompareTo(y, comp);
        }

        return 1;
      }

      if ((MeasurementTypes.Measurement)obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// Mixes the acquisition list's hash in first and the timestamp second. Equals checks these two
    /// fields in the other order, but hash agreement needs only the same set of fields.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // num is 0 here, so this step is -1640531527 + hash(acqs). The timestamp step then builds
        // on that value.
        num = (-1640531527 + (this.acqs.GetHashCode(comp) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTime>(comp, this.timestamp) + ((num << 6) + (num >> 2))));
        return num;
      }

      return 0;
    }
    /// <summary>
    /// The plain hash uses FSharp.Core's GenericEqualityComparer, matching what comparer-free
    /// structural equality expects.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Structural equality: timestamps must match exactly, then the lists are compared with the
    /// comparer passed in. Another type or null gives false.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.Measurement measurement = obj as MeasurementTypes.Measurement;
        if (measurement != null)
        {
          if (System.DateTime.Equals(this.timestamp, measurement.timestamp))
          {
            Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> x = this.acqs;
            Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> y = measurement.acqs;
            return x.Equals(y, comp);
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }
    /// <summary>
    /// Read through the StructuredFormatDisplay attribute, so %A formatting of a Measurement prints
    /// the same text as ToString.
    /// </summary>
    public string Stringify => ToString();
    /// <summary>
    /// Produces the runtime type's full name (nested types print with a '+' between
    /// MeasurementTypes and Measurement), then ", timestamp = " and the timestamp. The acquisition
    /// list is left out, so two different measurements with the same timestamp print the same.
    /// </summary>
    public override string ToString() => Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, System.Tuple<string, System.DateTime>>("%P(), timestamp = %P()", new object[] { ((object)this.GetType()).ToString(), this.timestamp }, null));
    /// <summary>
    /// The format string and provider are ignored, so every formatted use gives the same text as
    /// ToString().
    /// </summary>
    string System.IFormattable.ToString(string _format, IFormatProvider _formatProvider) => ToString();
    /// <summary>
    /// Typed equality: exact timestamp match, then FSharp.Core's ER generic equality on the
    /// acquisition lists.
    /// </summary>
    public bool Equals(MeasurementTypes.Measurement obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (System.DateTime.Equals(this.timestamp, obj.timestamp))
          {
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition>>(this.acqs, obj.acqs);
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }
    /// <summary>
    /// Non-Measurement arguments and null give false. A Measurement argument goes to the typed
    /// overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.Measurement measurement = obj as MeasurementTypes.Measurement;
      if (measurement != null)
      {
        return this.Equals(measurement);
      }

      return false;
    }
  }

  /// <summary>
  /// Union of the reasons a DLS collection can fail, with tags 0 to 7 held in _tag. Six cases carry
  /// no data and are one shared instance each. WorkflowError carries a string and
  /// ConductivityTooLowForCuvette carries a yz value; each of those two is a subclass. Ordering,
  /// equality and hashing all branch on the tag first, and only the two data cases compare their
  /// payload.
  /// </summary>
  [Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public class DlsError : IEquatable<MeasurementTypes.DlsError>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.DlsError>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Public names for the tag values. They match the integers passed to the constructor and
    /// tested in every switch below.
    /// </summary>
    public static class Tags { public const int Cancelled = 0; public const int StateSetError = 1; public const int DoorOpen = 2; public const int LockoutFailed = 3; public const int AutoAttenuationFailedError = 4; public const int StateChangedError = 5; public const int WorkflowError = 6; public const int ConductivityTooLowForCuvette = 7; }
    /// <summary>
    /// Stores only the tag. The internal constructor keeps new cases from being created outside
    /// this assembly.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal DlsError(int _tag)
    {
      this._tag = _tag;
    }

    /// <summary>
    /// Tag of this value. For the six data-free cases it is the only thing that tells them apart.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// The Cancelled singleton, created once with tag 0 when the type is initialized. The Cancelled
    /// property returns this same instance on every call.
    /// </summary>
    internal static readonly MeasurementTypes.DlsError _unique_Cancelled = new MeasurementTypes.DlsError(0);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static MeasurementTypes.DlsError Cancelled => _unique_Cancelled;

    public bool IsCancelled => this.Tag == 0;

    /// <summary>
    /// StateSetError singleton with tag 1.
    /// </summary>
    internal static readonly MeasurementTypes.DlsError _unique_StateSetError = new MeasurementTypes.DlsError(1);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static MeasurementTypes.DlsError StateSetError => _unique_StateSetError;

    public bool IsStateSetError => this.Tag == 1;

    /// <summary>
    /// DoorOpen singleton with tag 2.
    /// </summary>
    internal static readonly MeasurementTypes.DlsError _unique_DoorOpen = new MeasurementTypes.DlsError(2);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static MeasurementTypes.DlsError DoorOpen => _unique_DoorOpen;

    public bool IsDoorOpen => this.Tag == 2;

    /// <summary>
    /// LockoutFailed singleton with tag 3.
    /// </summary>
    internal static readonly MeasurementTypes.DlsError _unique_LockoutFailed = new MeasurementTypes.DlsError(3);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static MeasurementTypes.DlsError LockoutFailed => _unique_LockoutFailed;

    public bool IsLockoutFailed => this.Tag == 3;

    /// <summary>
    /// AutoAttenuationFailedError singleton with tag 4.
    /// </summary>
    internal static readonly MeasurementTypes.DlsError _unique_AutoAttenuationFailedError = new MeasurementTypes.DlsError(4);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    public static MeasurementTypes.DlsError AutoAttenuationFailedError => _unique_AutoAttenuationFailedError;

    public bool IsAutoAttenuationFailedError => this.Tag == 4;

    /// <summary>
    /// StateChangedError singleton with tag 5.
    /// </summary>
    internal static readonly MeasurementTypes.DlsError _unique_StateChangedError = new MeasurementTypes.DlsError(5);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    public static MeasurementTypes.DlsError StateChangedError => _unique_StateChangedError;
    public bool IsStateChangedError => Tag == 5;


    /// <summary>
    /// Builds a new WorkflowError (tag 6) on every call. Two calls with equal strings give distinct
    /// objects that still compare equal.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
    public static MeasurementTypes.DlsError NewWorkflowError(string item) => new MeasurementTypes.DlsError.WorkflowError(item);

    public bool IsWorkflowError => this.Tag == 6;

    /// <summary>
    /// Builds a new ConductivityTooLowForCuvette (tag 7) holding the given yz value.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
    public static MeasurementTypes.DlsError NewConductivityTooLowForCuvette(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item) => new MeasurementTypes.DlsError.ConductivityTooLowForCuvette(item);

    public bool IsConductivityTooLowForCuvette => this.Tag == 7;

    /// <summary>
    /// Reads the stored tag. The Is… properties and every comparison switch on this value.
    /// </summary>
    public int Tag => this._tag;
    /// <summary>
    /// Text shown by the debugger through the DebuggerDisplay attribute, formatted with "%+0.8A".
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.DlsError, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.DlsError, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    /// <summary>
    /// Text form comes from Printing.show.
    /// </summary>
    public override string ToString() => TORRETO.DynamoCore.Collection.Printing.show(this);
    /// <summary>
    /// Orders errors by tag first, then by payload for the two data cases. For example, DoorOpen
    /// (2) against LockoutFailed (3) gives -1. Errors of the same data-free case compare as 0.
    /// </summary>
    public int CompareTo(MeasurementTypes.DlsError obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = this._tag;
          int tag2 = obj._tag;
          if (tag1 == tag2)
          {
            // The switch reads this value's tag, which matches obj's tag here, so the casts in
            // each case are valid for both sides.
            switch (Tag)
            {
              case 6:
              {
                MeasurementTypes.DlsError.WorkflowError workflowError = (MeasurementTypes.DlsError.WorkflowError)this;
                MeasurementTypes.DlsError.WorkflowError workflowError2 = (MeasurementTypes.DlsError.WorkflowError)obj;
                // String.CompareOrdinal compares UTF-16 code units with no culture rules, and a
                // null message sorts before any non-null one.
                return String.CompareOrdinal(workflowError.item, workflowError2.item);
              }
              case 7:
              {
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)this;
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette2 = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)obj;
                System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                TORRETO.DynamoCore.Instrument.State.CuvetteId.yz obj2 = conductivityTooLowForCuvette.item;
                TORRETO.DynamoCore.Instrument.State.CuvetteId.yz y = conductivityTooLowForCuvette2.item;
                // The yz payload is ordered by its own comparer-aware CompareTo, with
                // FSharp.Core's generic comparer passed in.
                return obj2.CompareTo(y, comp);
              }
              // Cases without data have nothing more to compare, so equal tags mean equal
              // ordering.
              default:
                return 0;
            }
          }

          // The tag difference is returned as it is. WorkflowError (6) against Cancelled (0) gives
          // 6, not 1, so callers should test only the sign.
          return tag1 - tag2;
        }
        // A null argument sorts below any error.
        return 1;
      }

      if (obj != null)
      {
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Direct cast: a non-DlsError argument throws InvalidCastException, and null gives 1 on a
    /// non-null receiver.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.DlsError)obj);

    /// <summary>
    /// Same ordering as CompareTo(DlsError). The supplied comparer reaches only the yz payload;
    /// WorkflowError messages are still compared ordinally.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.DlsError dlsError = (MeasurementTypes.DlsError)obj;
      if (this != null)
      {
        if ((MeasurementTypes.DlsError)obj != null)
        {
          int tag1 = this._tag;
          int tag2 = dlsError._tag;
          if (tag1 == tag2)
          {
            switch (Tag)
            {
              case 6:
              {
                MeasurementTypes.DlsError.WorkflowError workflowError = (MeasurementTypes.DlsError.WorkflowError)this;
                MeasurementTypes.DlsError.WorkflowError workflowError2 = (MeasurementTypes.DlsError.WorkflowError)dlsError;
                return String.CompareOrdinal(workflowError.item, workflowError2.item);
              }
              case 7:
              {
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)this;
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette2 = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)dlsError;
                TORRETO.DynamoCore.Instrument.State.CuvetteId.yz obj2 = conductivityTooLowForCuvette.item;
                TORRETO.DynamoCore.Instrument.State.CuvetteId.yz y = conductivityTooLowForCuvette2.item;
                return obj2.CompareTo(y, comp);
              }
              default:
                return 0;
            }
          }

          return tag1 - tag2;
        }
        return 1;
      }

      if ((MeasurementTypes.DlsError)obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// Hashes each case from its tag. Data-free cases return the tag itself. The two data cases
    /// start num at their tag and mix in the payload hash once.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        switch (Tag)
        {
          case 6:
          {
            MeasurementTypes.DlsError.WorkflowError workflowError = (MeasurementTypes.DlsError.WorkflowError)this;
            // num starts at 6, so the step below adds 6 << 6 = 384 and 6 >> 2 = 1, giving
            // -1640531527 + hash(item) + 385.
            num = 6;
            int num2 = -1640531527;
            string text = workflowError.item;
            int num3;
            // A null message adds 0, consistent with String.Equals, which treats two null messages
            // as equal.
            if (text == null)
            {
              num3 = 0;
            }
            else
            {
              num3 = ((object)text).GetHashCode();
            }
            num = (num2 + (num3 + ((num << 6) + (num >> 2))));
            return num;
          }
          case 7:
          {
            MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)this;
            // num starts at 7, so the mixing adds 7 << 6 = 448 and 7 >> 2 = 1, giving -1640531527
            // + hash(item) + 449.
            num = 7;
            num = (-1640531527 + (conductivityTooLowForCuvette.item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            return num;
          }
          default:
            // Data-free cases hash to their tag, so DoorOpen hashes to 2 and Cancelled to 0.
            return this._tag;
        }
      }

      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a caller-supplied comparer. Tags must match; WorkflowError then compares
    /// messages with String.Equals (ordinal and null-safe), and ConductivityTooLowForCuvette
    /// compares its yz payload with comp. Any non-DlsError obj gives false.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.DlsError dlsError = obj as MeasurementTypes.DlsError;
        if (dlsError != null)
        {
          int tag1 = this._tag;
          int tag2 = dlsError._tag;
          if (tag1 == tag2)
          {
            switch (Tag)
            {
              case 6:
              {
                MeasurementTypes.DlsError.WorkflowError workflowError = (MeasurementTypes.DlsError.WorkflowError)this;
                MeasurementTypes.DlsError.WorkflowError workflowError2 = (MeasurementTypes.DlsError.WorkflowError)dlsError;
                return String.Equals(workflowError.item, workflowError2.item);
              }
              case 7:
              {
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)this;
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette2 = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)dlsError;
                TORRETO.DynamoCore.Instrument.State.CuvetteId.yz x = conductivityTooLowForCuvette.item;
                TORRETO.DynamoCore.Instrument.State.CuvetteId.yz y = conductivityTooLowForCuvette2.item;
                return x.Equals(y, comp);
              }
              // Matching tags with no payload are equal, whichever instance holds them.
              default:
                return true;
            }
          }

          return false;
        }

        return false;
      }

      // A null receiver equals only null.
      return !(obj != null);
    }

    /// <summary>
    /// Typed equality. Same tag rules as the comparer overload, but the yz payload uses its own
    /// parameterless Equals.
    /// </summary>
    public bool Equals(MeasurementTypes.DlsError obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = this._tag;
          int tag2 = obj._tag;
          if (tag1 == tag2)
          {
            switch (Tag)
            {
              case 6:
              {
                MeasurementTypes.DlsError.WorkflowError workflowError = (MeasurementTypes.DlsError.WorkflowError)this;
                MeasurementTypes.DlsError.WorkflowError workflowError2 = (MeasurementTypes.DlsError.WorkflowError)obj;
                return String.Equals(workflowError.item, workflowError2.item);
              }
              case 7:
              {
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)this;
                MeasurementTypes.DlsError.ConductivityTooLowForCuvette conductivityTooLowForCuvette2 = (MeasurementTypes.DlsError.ConductivityTooLowForCuvette)obj;
                return conductivityTooLowForCuvette.item.Equals(conductivityTooLowForCuvette2.item);
              }
              default:
                return true;
            }
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }
    /// <summary>
    /// Arguments that are not DlsError values give false. Everything else goes to the typed
    /// overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.DlsError dlsError = obj as MeasurementTypes.DlsError;
      if (dlsError != null)
      {
        return this.Equals(dlsError);
      }

      return false;
    }

    /// <summary>
    /// WorkflowError case with tag 6, holding a message string. The message may be null; hashing,
    /// equality and ordering all handle a null message.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.DlsError.WorkflowErrorDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class WorkflowError : MeasurementTypes.DlsError
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal WorkflowError(string item) : base(6)
      {
        this.item = item;
      }

      /// <summary>
      /// The message, read directly by the comparison code in DlsError. Item exposes it publicly.
      /// </summary>
      internal readonly string item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Item => this.item;
    }

    /// <summary>
    /// ConductivityTooLowForCuvette case with tag 7, holding a yz value used in ordering, equality
    /// and hashing.
    /// </summary>
    [Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.DlsError.ConductivityTooLowForCuvetteDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class ConductivityTooLowForCuvette : MeasurementTypes.DlsError
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConductivityTooLowForCuvette(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item) : base(7)
      {
        this.item = item;
      }

      internal readonly TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public TORRETO.DynamoCore.Instrument.State.CuvetteId.yz Item => this.item;
    }
    /// <summary>
    /// Debugger proxy for WorkflowError. _obj is hidden from the debugger, so only the Item message
    /// is shown.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class WorkflowErrorDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.DlsError.WorkflowError _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public WorkflowErrorDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.DlsError.WorkflowError obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Item => this._obj.item;
    }
    /// <summary>
    /// Debugger proxy for ConductivityTooLowForCuvette. Only the yz Item is shown and _obj stays
    /// hidden.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ConductivityTooLowForCuvetteDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.DlsError.ConductivityTooLowForCuvette _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ConductivityTooLowForCuvetteDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.DlsError.ConductivityTooLowForCuvette obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public TORRETO.DynamoCore.Instrument.State.CuvetteId.yz Item => this._obj.item;
    }
  }

  /// <summary>
  /// Union tracking calculation progress with three cases: StartCalculations, StepDone carrying
  /// maxNoOfSteps, and CalculationsFinished. Each case is its own subclass of this abstract type
  /// and no tag is stored; Tag and every comparison work out the case by testing the runtime type.
  /// The two data-free cases are shared singletons.
  /// </summary>
  [Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract class CalculationProgressState : IEquatable<MeasurementTypes.CalculationProgressState>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.CalculationProgressState>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Public names for the tag values that Tag and the comparison code derive from the runtime
    /// type.
    /// </summary>
    public static class Tags { public const int StartCalculations = 0; public const int StepDone = 1; public const int CalculationsFinished = 2; }
    /// <summary>
    /// The internal constructor lets only this assembly subclass the type, which keeps the set of
    /// cases at three.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal CalculationProgressState()
    {
    }

    /// <summary>
    /// The StartCalculations singleton, created once when the type is initialized.
    /// </summary>
    internal static readonly MeasurementTypes.CalculationProgressState _unique_StartCalculations = new MeasurementTypes.CalculationProgressState._StartCalculations();

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static MeasurementTypes.CalculationProgressState StartCalculations => _unique_StartCalculations;

    /// <summary>
    /// A type test, since this union stores no tag.
    /// </summary>
    public bool IsStartCalculations => this is MeasurementTypes.CalculationProgressState._StartCalculations;

    /// <summary>
    /// Builds a new StepDone each call. maxNoOfSteps is stored without range checks, so zero or
    /// negative values are accepted.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static MeasurementTypes.CalculationProgressState NewStepDone(int _maxNoOfSteps) => new MeasurementTypes.CalculationProgressState.StepDone(_maxNoOfSteps);

    public bool IsStepDone => this is MeasurementTypes.CalculationProgressState.StepDone;

    /// <summary>
    /// The CalculationsFinished singleton.
    /// </summary>
    internal static readonly MeasurementTypes.CalculationProgressState _unique_CalculationsFinished = new MeasurementTypes.CalculationProgressState._CalculationsFinished();

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static MeasurementTypes.CalculationProgressState CalculationsFinished => _unique_CalculationsFinished;

    public bool IsCalculationsFinished => this is MeasurementTypes.CalculationProgressState._CalculationsFinished;
    /// <summary>
    /// Tests CalculationsFinished first, then StepDone. Anything else is reported as 0, the
    /// StartCalculations tag.
    /// </summary>
    public int Tag
    {
      get
      {

        if (this is MeasurementTypes.CalculationProgressState._CalculationsFinished)
        {
          return 2;
        }
        if (this is MeasurementTypes.CalculationProgressState.StepDone)
        {
          return 1;
        }

        return 0;
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.CalculationProgressState, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.CalculationProgressState, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    public override string ToString() => TORRETO.DynamoCore.Collection.Printing.show(this);
    /// <summary>
    /// Orders by derived tag (StartCalculations 0, StepDone 1, CalculationsFinished 2) and, for two
    /// StepDone values, by maxNoOfSteps. For example, StartCalculations against
    /// CalculationsFinished gives 0 - 2 = -2.
    /// </summary>
    public int CompareTo(MeasurementTypes.CalculationProgressState obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1;
          MeasurementTypes.CalculationProgressState _unitVar0 = this;
          if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag1 = 2;
          }
          else if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag1 = 1;
          }
          else
          {
            tag1 = 0;
          }
          int tag2;
          MeasurementTypes.CalculationProgressState _unitVar1 = obj;
          if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag2 = 2;
          }
          else if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag2 = 1;
          }
          else
          {
            tag2 = 0;
          }
          // With equal tags only StepDone carries data. Either data-free case compares as 0
          // against itself.
          if (tag1 == tag2)
          {
            if (this is MeasurementTypes.CalculationProgressState.StepDone)
            {
              MeasurementTypes.CalculationProgressState.StepDone stepDone = (MeasurementTypes.CalculationProgressState.StepDone)this;
              MeasurementTypes.CalculationProgressState.StepDone stepDone2 = (MeasurementTypes.CalculationProgressState.StepDone)obj;
              int num = stepDone._maxNoOfSteps;
              int num2 = stepDone2._maxNoOfSteps;
              // Returns the sign by subtracting two 0-or-1 flags rather than subtracting the
              // counts, so extreme values cannot overflow. For example, 3 against 7 gives 0 - 1 =
              // -1, and int.MinValue against 1 still gives -1.
              return (((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0));
            }
            return 0;
          }
          // Tags are at most 2 apart, so this is between -2 and 2.
          return tag1 - tag2;
        }
        // A null argument sorts below any state.
        return 1;
      }

      if (obj != null)
      {
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Direct cast: a wrong type throws InvalidCastException, and null gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.CalculationProgressState)obj);

    /// <summary>
    /// Same algorithm as the typed CompareTo. No case holds a value that needs the comparer, so the
    /// result matches CompareTo(CalculationProgressState).
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.CalculationProgressState calculationProgressState = (MeasurementTypes.CalculationProgressState)obj;
      if (this != null)
      {
        if ((MeasurementTypes.CalculationProgressState)obj != null)
        {
          int tag1;
          MeasurementTypes.CalculationProgressState _unitVar0 = this;
          if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag1 = 2;
          }
          else if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag1 = 1;
          }
          else
          {
            tag1 = 0;
          }
          int tag2;
          MeasurementTypes.CalculationProgressState _unitVar1 = calculationProgressState;
          if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag2 = 2;
          }
          else if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag2 = 1;
          }
          else
          {
            tag2 = 0;
          }
          if (tag1 == tag2)
          {
            if (this is MeasurementTypes.CalculationProgressState.StepDone)
            {
              MeasurementTypes.CalculationProgressState.StepDone stepDone = (MeasurementTypes.CalculationProgressState.StepDone)this;
              MeasurementTypes.CalculationProgressState.StepDone stepDone2 = (MeasurementTypes.CalculationProgressState.StepDone)calculationProgressState;
              int num = stepDone._maxNoOfSteps;
              int num2 = stepDone2._maxNoOfSteps;
              return (((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0));
            }
            return 0;
          }
          return tag1 - tag2;
        }
        return 1;
      }

      if ((MeasurementTypes.CalculationProgressState)obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// Only StepDone mixes in data. With num set to 1, the step adds 1 &lt;&lt; 6 = 64 and 1
    /// &gt;&gt; 2 = 0, so StepDone(5) hashes to -1640531527 + 5 + 64 = -1640531458.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.CalculationProgressState calculationProgressState = this;
        int num = 0;
        if (calculationProgressState is MeasurementTypes.CalculationProgressState.StepDone)
        {
          MeasurementTypes.CalculationProgressState.StepDone stepDone = (MeasurementTypes.CalculationProgressState.StepDone)calculationProgressState;
          num = 1;
          num = (-1640531527 + (stepDone._maxNoOfSteps + ((num << 6) + (num >> 2))));
          return num;
        }
        MeasurementTypes.CalculationProgressState calculationProgressState2 = calculationProgressState;
        // The data-free cases hash to their tag: 2 for CalculationsFinished and 0 for
        // StartCalculations.
        if (calculationProgressState2 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
        {
          return 2;
        }
        else if (calculationProgressState2 is MeasurementTypes.CalculationProgressState.StepDone)
        {
          return 1;
        }
        else
        {
          return 0;
        }
      }
      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a comparer argument. The tags are derived from type tests, StepDone values
    /// must share maxNoOfSteps, and data-free cases are equal whenever the tags match. comp is
    /// never needed because the only data is an int.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.CalculationProgressState calculationProgressState = obj as MeasurementTypes.CalculationProgressState;
        if (calculationProgressState != null)
        {
          int tag1;
          MeasurementTypes.CalculationProgressState _unitVar0 = this;
          if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag1 = 2;
          }
          else if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag1 = 1;
          }
          else
          {
            tag1 = 0;
          }
          int tag2;
          MeasurementTypes.CalculationProgressState _unitVar1 = calculationProgressState;
          if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag2 = 2;
          }
          else if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag2 = 1;
          }
          else
          {
            tag2 = 0;
          }
          if (tag1 == tag2)
          {
            if (this is MeasurementTypes.CalculationProgressState.StepDone)
            {
              MeasurementTypes.CalculationProgressState.StepDone stepDone = (MeasurementTypes.CalculationProgressState.StepDone)this;
              MeasurementTypes.CalculationProgressState.StepDone stepDone2 = (MeasurementTypes.CalculationProgressState.StepDone)calculationProgressState;
              int num = stepDone._maxNoOfSteps;
              int num2 = stepDone2._maxNoOfSteps;
              return num == num2;
            }
            return true;
          }

          return false;
        }

        return false;
      }

      // A null receiver equals only null.
      return !(obj != null);
    }

    /// <summary>
    /// Typed equality, with the same rules as the comparer overload: matching derived tags, plus
    /// equal maxNoOfSteps for StepDone.
    /// </summary>
    public bool Equals(MeasurementTypes.CalculationProgressState obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1;
          MeasurementTypes.CalculationProgressState _unitVar1 = this;
          if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag1 = 2;
          }
          else if ((object)_unitVar1 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag1 = 1;
          }
          else
          {
            tag1 = 0;
          }
          int tag2;
          MeasurementTypes.CalculationProgressState _unitVar0 = obj;
          if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState._CalculationsFinished)
          {
            tag2 = 2;
          }
          else if ((object)_unitVar0 is MeasurementTypes.CalculationProgressState.StepDone)
          {
            tag2 = 1;
          }
          else
          {
            tag2 = 0;
          }
          if (tag1 == tag2)
          {
            if (this is MeasurementTypes.CalculationProgressState.StepDone)
            {
              MeasurementTypes.CalculationProgressState.StepDone stepDone = (MeasurementTypes.CalculationProgressState.StepDone)this;
              MeasurementTypes.CalculationProgressState.StepDone stepDone2 = (MeasurementTypes.CalculationProgressState.StepDone)obj;
              return stepDone._maxNoOfSteps == stepDone2._maxNoOfSteps;
            }
            return true;
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }
    /// <summary>
    /// Non-CalculationProgressState arguments give false. Matching types go to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.CalculationProgressState calculationProgressState = obj as MeasurementTypes.CalculationProgressState;
      if (calculationProgressState != null)
      {
        return this.Equals(calculationProgressState);
      }

      return false;
    }

    /// <summary>
    /// Internal subclass for StartCalculations with no fields. Outside this assembly it is reached
    /// only through the StartCalculations property.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CalculationProgressState.StartCalculationsDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    internal new class _StartCalculations : MeasurementTypes.CalculationProgressState
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal _StartCalculations()
      {
      }
    }

    /// <summary>
    /// Public StepDone case. It is the only case with data, read through maxNoOfSteps.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CalculationProgressState.StepDoneDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class StepDone : MeasurementTypes.CalculationProgressState
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal StepDone(int _maxNoOfSteps)
      {
        this._maxNoOfSteps = _maxNoOfSteps;
      }

      /// <summary>
      /// Read directly by the ordering, equality and hash code in the base type.
      /// </summary>
      internal readonly int _maxNoOfSteps;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int maxNoOfSteps => this._maxNoOfSteps;
    }

    /// <summary>
    /// Internal subclass for CalculationsFinished with no fields, reached through the
    /// CalculationsFinished singleton.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CalculationProgressState.CalculationsFinishedDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    internal new class _CalculationsFinished : MeasurementTypes.CalculationProgressState
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal _CalculationsFinished()
      {
      }
    }
    /// <summary>
    /// Debugger proxy for StartCalculations. It has no visible members, so the debugger shows
    /// nothing beneath it.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class StartCalculationsDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CalculationProgressState._StartCalculations _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public StartCalculationsDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CalculationProgressState._StartCalculations obj)
      {
        this._obj = obj;
      }
    }
    /// <summary>
    /// Debugger proxy for StepDone that shows only maxNoOfSteps.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class StepDoneDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CalculationProgressState.StepDone _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public StepDoneDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CalculationProgressState.StepDone obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int maxNoOfSteps => this._obj._maxNoOfSteps;
    }
    /// <summary>
    /// Debugger proxy for CalculationsFinished, with no visible members.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class CalculationsFinishedDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CalculationProgressState._CalculationsFinished _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public CalculationsFinishedDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CalculationProgressState._CalculationsFinished obj)
      {
        this._obj = obj;
      }
    }
  }

  /// <summary>
  /// Messages that report a collection run's progress, results and failure, as a union of eleven
  /// cases with tags 0 to 10. InsertElectrodes (6) and Finished (9) carry no data and are shared
  /// singletons. Tags 0 to 4 each carry one double progress value, 5 and 7 carry a measurement
  /// number plus total progress, 8 carries a Common.Measurements.Measurement (not the Measurement
  /// record above), and 10 wraps a DlsError.
  /// </summary>
  [Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public class CollectionMsg : IEquatable<MeasurementTypes.CollectionMsg>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.CollectionMsg>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Public names for the stored tag values. Every switch below uses these integers.
    /// </summary>
    public static class Tags { public const int TempLockProgress = 0; public const int EquilibrationProgress = 1; public const int SecondTempLockProgress = 2; public const int SecondEquilibrationProgress = 3; public const int PressurizationProgress = 4; public const int MeasurementProgress = 5; public const int InsertElectrodes = 6; public const int MeasurementProgressEls = 7; public const int GotMeasurement = 8; public const int Finished = 9; public const int Failure = 10; }
    /// <summary>
    /// Stores the tag directly. The data-free cases are built through this constructor, and the
    /// data cases pass their tag through base(...).
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal CollectionMsg(int _tag)
    {
      this._tag = _tag;
    }

    internal readonly int _tag;

    /// <summary>
    /// Each New… factory allocates a fresh case object, so equality between messages is always
    /// structural, never by reference.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static MeasurementTypes.CollectionMsg NewTempLockProgress(double item) => new MeasurementTypes.CollectionMsg.TempLockProgress(item);
    public bool IsTempLockProgress => Tag == 0;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static MeasurementTypes.CollectionMsg NewEquilibrationProgress(double item) => new MeasurementTypes.CollectionMsg.EquilibrationProgress(item);
    public bool IsEquilibrationProgress => Tag == 1;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static MeasurementTypes.CollectionMsg NewSecondTempLockProgress(double item) => new MeasurementTypes.CollectionMsg.SecondTempLockProgress(item);
    public bool IsSecondTempLockProgress => Tag == 2;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static MeasurementTypes.CollectionMsg NewSecondEquilibrationProgress(double item) => new MeasurementTypes.CollectionMsg.SecondEquilibrationProgress(item);
    public bool IsSecondEquilibrationProgress => Tag == 3;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    public static MeasurementTypes.CollectionMsg NewPressurizationProgress(double item) => new MeasurementTypes.CollectionMsg.PressurizationProgress(item);
    public bool IsPressurizationProgress => Tag == 4;

    /// <summary>
    /// Takes the measurement number and total progress in that order. Comparison and equality check
    /// measNum first.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    public static MeasurementTypes.CollectionMsg NewMeasurementProgress(int _measNum, double _totalprogress) => new MeasurementTypes.CollectionMsg.MeasurementProgress(_measNum, _totalprogress);
    public bool IsMeasurementProgress => Tag == 5;

    /// <summary>
    /// InsertElectrodes singleton, created with tag 6.
    /// </summary>
    internal static readonly MeasurementTypes.CollectionMsg _unique_InsertElectrodes = new MeasurementTypes.CollectionMsg(6);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
    public static MeasurementTypes.CollectionMsg InsertElectrodes => _unique_InsertElectrodes;

    public bool IsInsertElectrodes => Tag == 6;

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
    public static MeasurementTypes.CollectionMsg NewMeasurementProgressEls(int _measNum, double _totalprogress) => new MeasurementTypes.CollectionMsg.MeasurementProgressEls(_measNum, _totalprogress);
    public bool IsMeasurementProgressEls => Tag == 7;


    /// <summary>
    /// Wraps a Measurement from the Common.Measurements namespace, whose comparison, equality and
    /// hash are used by this message.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
    public static MeasurementTypes.CollectionMsg NewGotMeasurement(TORRETO.DynamoCore.Common.Measurements.Measurement item) => new MeasurementTypes.CollectionMsg.GotMeasurement(item);
    public bool IsGotMeasurement => Tag == 8;

    /// <summary>
    /// Finished singleton, created with tag 9.
    /// </summary>
    internal static readonly MeasurementTypes.CollectionMsg _unique_Finished = new MeasurementTypes.CollectionMsg(9);

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
    public static MeasurementTypes.CollectionMsg Finished => _unique_Finished;

    public bool IsFinished => Tag == 9;

    /// <summary>
    /// Wraps a DlsError, so this union's ordering and equality reach into DlsError's rules.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
    public static MeasurementTypes.CollectionMsg NewFailure(MeasurementTypes.DlsError item) => new MeasurementTypes.CollectionMsg.Failure(item);
    public bool IsFailure => Tag == 10;

    public int Tag => _tag;
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    public override string ToString() => TORRETO.DynamoCore.Collection.Printing.show(this);
    /// <summary>
    /// Orders by tag, then by case data. Cases 0 to 4 compare their single double; 5 and 7 compare
    /// measNum and then totalprogress; 8 and 10 use generic comparison of their item; 6 and 9 are
    /// equal. Single values are loaded into x and y and compared after the switch.
    /// </summary>
    public int CompareTo(MeasurementTypes.CollectionMsg obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = this._tag;
          int tag2 = obj._tag;
          if (tag1 == tag2)
          {
            System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            double x;
            double y;
            // Cases 0 to 4 and, once measNum ties, 5 and 7 only fill x and y and break. The cases
            // that can decide on their own return from inside the switch.
            switch (Tag)
            {
              case 0:
                x = ((MeasurementTypes.CollectionMsg.TempLockProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.TempLockProgress)obj).item;
                break;
              case 1:
                x = ((MeasurementTypes.CollectionMsg.EquilibrationProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.EquilibrationProgress)obj).item;
                break;
              case 2:
                x = ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)obj).item;
                break;
              case 3:
                x = ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)obj).item;
                break;
              case 4:
                x = ((MeasurementTypes.CollectionMsg.PressurizationProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.PressurizationProgress)obj).item;
                break;
              case 5:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress = (MeasurementTypes.CollectionMsg.MeasurementProgress)this;
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress2 = (MeasurementTypes.CollectionMsg.MeasurementProgress)obj;
                int num2 = measurementProgress._measNum;
                int num3 = measurementProgress2._measNum;
                // Sign of the measNum comparison without subtraction. For example, measNum 2
                // against 4 gives -1, which is returned without looking at totalprogress.
                int num = (((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0));
                if (num != 0)
                {
                  return num;
                }

                x = measurementProgress._totalprogress;
                y = measurementProgress2._totalprogress;
                break;
              }
              case 7:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)this;
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls2 = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)obj;
                int num2 = measurementProgressEls._measNum;
                int num3 = measurementProgressEls2._measNum;
                int num = (((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0));
                if (num != 0)
                {
                  return num;
                }

                x = measurementProgressEls._totalprogress;
                y = measurementProgressEls2._totalprogress;
                break;
              }
              case 8:
              {
                TORRETO.DynamoCore.Common.Measurements.Measurement obj2 = ((MeasurementTypes.CollectionMsg.GotMeasurement)this).item;
                TORRETO.DynamoCore.Common.Measurements.Measurement other = ((MeasurementTypes.CollectionMsg.GotMeasurement)obj).item;
                // FSharp.Core's generic comparison orders the Common.Measurements.Measurement
                // items using that type's own comparison.
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj2, other);
              }
              case 10:
              {
                MeasurementTypes.DlsError obj2 = ((MeasurementTypes.CollectionMsg.Failure)this).item;
                MeasurementTypes.DlsError other = ((MeasurementTypes.CollectionMsg.Failure)obj).item;
                // Failures are ordered by their DlsError, so two Failure messages sort by error
                // tag and then by error payload.
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj2, other);
              }
              default:
                // InsertElectrodes and Finished carry no data, so equal tags compare as 0.
                return 0;
            }

            // Shared double comparison for every case that broke out of the switch. For example,
            // TempLockProgress 0.4 against 0.7 gives -1.
            if (x < y)
            {
              return -1;
            }

            if (x > y)
            {
              return 1;
            }

            if (x == y)
            {
              return 0;
            }

            // Reached only when one side is NaN. The outcome is left to the generic comparison
            // with the default comparer.
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
          }

          // The raw tag difference is returned. TempLockProgress (0) against GotMeasurement (8)
          // gives -8, so only the sign carries meaning.
          return tag1 - tag2;
        }
        // A null argument sorts below any message.
        return 1;
      }

      if (obj != null)
      {
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Direct cast: a non-CollectionMsg object throws InvalidCastException, and null gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.CollectionMsg)obj);

    /// <summary>
    /// Same ordering as CompareTo(CollectionMsg), except that the caller's comparer is used for the
    /// item comparisons of cases 8 and 10 and for the NaN fallback.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.CollectionMsg collectionMsg = (MeasurementTypes.CollectionMsg)obj;
      if (this != null)
      {
        if ((MeasurementTypes.CollectionMsg)obj != null)
        {
          int tag1 = this._tag;
          int tag2 = collectionMsg._tag;
          if (tag1 == tag2)
          {
            double x;
            double y;
            switch (Tag)
            {
              case 0:
                x = ((MeasurementTypes.CollectionMsg.TempLockProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.TempLockProgress)collectionMsg).item;
                break;
              case 1:
                x = ((MeasurementTypes.CollectionMsg.EquilibrationProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.EquilibrationProgress)collectionMsg).item;
                break;
              case 2:
                x = ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)collectionMsg).item;
                break;
              case 3:
                x = ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)collectionMsg).item;
                break;
              case 4:
                x = ((MeasurementTypes.CollectionMsg.PressurizationProgress)this).item;
                y = ((MeasurementTypes.CollectionMsg.PressurizationProgress)collectionMsg).item;
                break;
              case 5:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress = (MeasurementTypes.CollectionMsg.MeasurementProgress)this;
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress2 = (MeasurementTypes.CollectionMsg.MeasurementProgress)collectionMsg;
                int num2 = measurementProgress._measNum;
                int num3 = measurementProgress2._measNum;
                int num = (((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0));
                if (num != 0)
                {
                  return num;
                }

                x = measurementProgress._totalprogress;
                y = measurementProgress2._totalprogress;
                break;
              }
              case 7:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)this;
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls2 = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)collectionMsg;
                int num2 = measurementProgressEls._measNum;
                int num3 = measurementProgressEls2._measNum;
                int num = (((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0));
                if (num != 0)
                {
                  return num;
                }

                x = measurementProgressEls._totalprogress;
                y = measurementProgressEls2._totalprogress;
                break;
              }
              case 8:
              {
                TORRETO.DynamoCore.Common.Measurements.Measurement obj2 = ((MeasurementTypes.CollectionMsg.GotMeasurement)this).item;
                TORRETO.DynamoCore.Common.Measurements.Measurement other = ((MeasurementTypes.CollectionMsg.GotMeasurement)collectionMsg).item;
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj2, other);
              }
              case 10:
              {
                MeasurementTypes.DlsError obj2 = ((MeasurementTypes.CollectionMsg.Failure)this).item;
                MeasurementTypes.DlsError other = ((MeasurementTypes.CollectionMsg.Failure)collectionMsg).item;
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, obj2, other);
              }
              default:
                return 0;
            }

            if (x < y)
            {
              return -1;
            }

            if (x > y)
            {
              return 1;
            }

            if (x == y)
            {
              return 0;
            }

            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
          }

          return tag1 - tag2;
        }
        return 1;
      }

      if ((MeasurementTypes.CollectionMsg)obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// Hashes a message by starting num at its tag and mixing in each field. Data-free cases return
    /// the tag, so InsertElectrodes hashes to 6 and Finished to 9.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        switch (Tag)
        {
          case 0:
            // Tag 0 leaves num at 0, so TempLockProgress hashes to -1640531527 + hash(item).
            num = 0;
            num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((MeasurementTypes.CollectionMsg.TempLockProgress)this).item) + ((num << 6) + (num >> 2))));
            return num;
          case 1:
            // num = 1 adds 1 << 6 = 64 to the mix, so two progress messages with the same value
            // but different tags still hash apart.
            num = 1;
            num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((MeasurementTypes.CollectionMsg.EquilibrationProgress)this).item) + ((num << 6) + (num >> 2))));
            return num;
          case 2:
            num = 2;
            num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)this).item) + ((num << 6) + (num >> 2))));
            return num;
          case 3:
            num = 3;
            num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)this).item) + ((num << 6) + (num >> 2))));
            return num;
          case 4:
            num = 4;
            num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ((MeasurementTypes.CollectionMsg.PressurizationProgress)this).item) + ((num << 6) + (num >> 2))));
            return num;
          case 5:
          {
            MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress = (MeasurementTypes.CollectionMsg.MeasurementProgress)this;
            // num = 5 adds 5 << 6 = 320 and 5 >> 2 = 1, so the first step gives -1640531527 +
            // hash(totalprogress) + 321. measNum is mixed in second, the reverse of the order used
            // for comparison.
            num = 5;
            num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, measurementProgress._totalprogress) + ((num << 6) + (num >> 2))));
            // measNum is added as its own hash, since an int hashes to itself.
            num = (-1640531527 + (measurementProgress._measNum + ((num << 6) + (num >> 2))));
            return num;
          }
          case 7:
          {
            MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)this;
            // Same two-step mix as case 5 but seeded with 7, so 7 << 6 = 448 and 7 >> 2 = 1 give
            // -1640531527 + hash(totalprogress) + 449 before measNum.
            num = 7;
            num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, measurementProgressEls._totalprogress) + ((num << 6) + (num >> 2))));
            num = (-1640531527 + (measurementProgressEls._measNum + ((num << 6) + (num >> 2))));
            return num;
          }
          case 8:
            // num = 8 adds 8 << 6 = 512 and 8 >> 2 = 2, that is -1640531527 + itemHash + 514. The
            // item's own comparer-aware hash is used.
            num = 8;
            num = (-1640531527 + (((MeasurementTypes.CollectionMsg.GotMeasurement)this).item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            return num;
          case 10:
            // num = 10 adds 640 + 2 = 642 before the wrapped DlsError's hash, which itself starts
            // from that error's tag.
            num = 10;
            num = (-1640531527 + (((MeasurementTypes.CollectionMsg.Failure)this).item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
            return num;
          default:
            // InsertElectrodes and Finished hash to their tags, 6 and 9.
            return this._tag;
        }
      }

      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a comparer argument. Tags must match, and then the case data is compared.
    /// Doubles here use plain ==, so two NaN progress values are unequal in this overload.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.CollectionMsg collectionMsg = obj as MeasurementTypes.CollectionMsg;
        if (collectionMsg != null)
        {
          int tag1 = this._tag;
          int tag2 = collectionMsg._tag;
          if (tag1 == tag2)
          {
            switch (Tag)
            {
              case 0:
                return ((MeasurementTypes.CollectionMsg.TempLockProgress)this).item == ((MeasurementTypes.CollectionMsg.TempLockProgress)collectionMsg).item;
              case 1:
                return ((MeasurementTypes.CollectionMsg.EquilibrationProgress)this).item == ((MeasurementTypes.CollectionMsg.EquilibrationProgress)collectionMsg).item;
              case 2:
                return ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)this).item == ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)collectionMsg).item;
              case 3:
                return ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)this).item == ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)collectionMsg).item;
              case 4:
                return ((MeasurementTypes.CollectionMsg.PressurizationProgress)this).item == ((MeasurementTypes.CollectionMsg.PressurizationProgress)collectionMsg).item;
              case 5:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress = (MeasurementTypes.CollectionMsg.MeasurementProgress)this;
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress2 = (MeasurementTypes.CollectionMsg.MeasurementProgress)collectionMsg;
                // measNum is compared first. totalprogress is compared only when the measurement
                // numbers agree.
                if (measurementProgress._measNum == measurementProgress2._measNum)
                {
                  return measurementProgress._totalprogress == measurementProgress2._totalprogress;
                }

                return false;
              }
              case 7:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)this;
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls2 = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)collectionMsg;
                if (measurementProgressEls._measNum == measurementProgressEls2._measNum)
                {
                  return measurementProgressEls._totalprogress == measurementProgressEls2._totalprogress;
                }

                return false;
              }
              case 8:
              {
                TORRETO.DynamoCore.Common.Measurements.Measurement obj2 = ((MeasurementTypes.CollectionMsg.GotMeasurement)this).item;
                TORRETO.DynamoCore.Common.Measurements.Measurement y = ((MeasurementTypes.CollectionMsg.GotMeasurement)collectionMsg).item;
                // GotMeasurement items are compared with their own comparer-aware Equals, passing
                // comp on.
                return obj2.Equals(y, comp);
              }
              case 10:
              {
                MeasurementTypes.DlsError obj2 = ((MeasurementTypes.CollectionMsg.Failure)this).item;
                MeasurementTypes.DlsError y = ((MeasurementTypes.CollectionMsg.Failure)collectionMsg).item;
                // Failure messages compare their DlsError with its comparer overload, so the error
                // tag and payload must match.
                return obj2.Equals(y, comp);
              }
              default:
                // Data-free messages with equal tags are equal.
                return true;
            }
          }

          return false;
        }

        return false;
      }

      // A null receiver equals only null.
      return !(obj != null);
    }

    /// <summary>
    /// Typed equality. Same case rules as the comparer overload, but the doubles of cases 0 to 5
    /// and 7 are collected and tested once after the switch in a way that treats NaN as equal to
    /// NaN.
    /// </summary>
    public bool Equals(MeasurementTypes.CollectionMsg obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1 = this._tag;
          int tag2 = obj._tag;
          if (tag1 == tag2)
          {
            double num;
            double num2;
            switch (Tag)
            {
              case 0:
                num = ((MeasurementTypes.CollectionMsg.TempLockProgress)this).item;
                num2 = ((MeasurementTypes.CollectionMsg.TempLockProgress)obj).item;
                break;
              case 1:
                num = ((MeasurementTypes.CollectionMsg.EquilibrationProgress)this).item;
                num2 = ((MeasurementTypes.CollectionMsg.EquilibrationProgress)obj).item;
                break;
              case 2:
                num = ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)this).item;
                num2 = ((MeasurementTypes.CollectionMsg.SecondTempLockProgress)obj).item;
                break;
              case 3:
                num = ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)this).item;
                num2 = ((MeasurementTypes.CollectionMsg.SecondEquilibrationProgress)obj).item;
                break;
              case 4:
                num = ((MeasurementTypes.CollectionMsg.PressurizationProgress)this).item;
                num2 = ((MeasurementTypes.CollectionMsg.PressurizationProgress)obj).item;
                break;
              case 5:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress = (MeasurementTypes.CollectionMsg.MeasurementProgress)this;
                MeasurementTypes.CollectionMsg.MeasurementProgress measurementProgress2 = (MeasurementTypes.CollectionMsg.MeasurementProgress)obj;
                // A different measNum decides at once, before the progress doubles are looked at.
                if (measurementProgress._measNum != measurementProgress2._measNum)
                {
                  return false;
                }

                num = measurementProgress._totalprogress;
                num2 = measurementProgress2._totalprogress;
                break;
              }
              case 7:
              {
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)this;
                MeasurementTypes.CollectionMsg.MeasurementProgressEls measurementProgressEls2 = (MeasurementTypes.CollectionMsg.MeasurementProgressEls)obj;
                if (measurementProgressEls._measNum != measurementProgressEls2._measNum)
                {
                  return false;
                }

                num = measurementProgressEls._totalprogress;
                num2 = measurementProgressEls2._totalprogress;
                break;
              }
              case 8:
                // GotMeasurement compares its items with their parameterless Equals.
                return ((MeasurementTypes.CollectionMsg.GotMeasurement)this).item.Equals(((MeasurementTypes.CollectionMsg.GotMeasurement)obj).item);
              case 10:
                // Failure compares its DlsError with DlsError's typed Equals.
                return ((MeasurementTypes.CollectionMsg.Failure)this).item.Equals(((MeasurementTypes.CollectionMsg.Failure)obj).item);
              default:
                return true;
            }

            // x != x holds only for NaN, so this returns true when the values are equal or both
            // are NaN. For example, 0.5 and 0.5 give true, NaN and NaN give true, and NaN and 0.5
            // give false.
            return (num == num2) || ((num != num) && (num2 != num2));
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }
    /// <summary>
    /// Non-CollectionMsg arguments give false. Matching types go to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.CollectionMsg collectionMsg = obj as MeasurementTypes.CollectionMsg;
      if (collectionMsg != null)
      {
        return this.Equals(collectionMsg);
      }

      return false;
    }

    /// <summary>
    /// TempLockProgress case, tag 0, holding one double progress value.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.TempLockProgressDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class TempLockProgress : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal TempLockProgress(double item) : base(0)
      {
        this.item = item;
      }

      internal readonly double item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this.item;
    }

    /// <summary>
    /// EquilibrationProgress case, tag 1, holding one double.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.EquilibrationProgressDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class EquilibrationProgress : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal EquilibrationProgress(double item) : base(1)
      {
        this.item = item;
      }

      internal readonly double item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this.item;
    }

    /// <summary>
    /// SecondTempLockProgress case, tag 2, holding one double. It has the same shape as tag 0 but
    /// never equals it, because tags differ.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.SecondTempLockProgressDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class SecondTempLockProgress : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SecondTempLockProgress(double item) : base(2)
      {
        this.item = item;
      }

      internal readonly double item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this.item;
    }

    /// <summary>
    /// SecondEquilibrationProgress case, tag 3, holding one double.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.SecondEquilibrationProgressDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class SecondEquilibrationProgress : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SecondEquilibrationProgress(double item) : base(3)
      {
        this.item = item;
      }

      internal readonly double item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this.item;
    }

    /// <summary>
    /// PressurizationProgress case, tag 4, holding one double.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.PressurizationProgressDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class PressurizationProgress : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PressurizationProgress(double item) : base(4)
      {
        this.item = item;
      }

      internal readonly double item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this.item;
    }

    /// <summary>
    /// MeasurementProgress case, tag 5, holding a measurement number and a total progress. Ordering
    /// and equality check measNum first.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.MeasurementProgressDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class MeasurementProgress : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MeasurementProgress(int _measNum, double _totalprogress) : base(5)
      {
        this._measNum = _measNum;
        this._totalprogress = _totalprogress;
      }

      /// <summary>
      /// Read directly by the base type's comparison and equality, which compare it before
      /// totalprogress.
      /// </summary>
      internal readonly int _measNum;

      internal readonly double _totalprogress;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int measNum => this._measNum;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double totalprogress => this._totalprogress;
    }

    /// <summary>
    /// MeasurementProgressEls case, tag 7, with the same two fields as MeasurementProgress. Its
    /// differing tag means it never equals a MeasurementProgress with the same values.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.MeasurementProgressElsDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class MeasurementProgressEls : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal MeasurementProgressEls(int _measNum, double _totalprogress) : base(7)
      {
        this._measNum = _measNum;
        this._totalprogress = _totalprogress;
      }

      /// <summary>
      /// Hidden from the debugger's field view. The measNum property shows the value instead.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _measNum;

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly double _totalprogress;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int measNum => this._measNum;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 1)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double totalprogress => this._totalprogress;
    }

    /// <summary>
    /// GotMeasurement case, tag 8, holding a Common.Measurements.Measurement.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.GotMeasurementDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class GotMeasurement : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal GotMeasurement(TORRETO.DynamoCore.Common.Measurements.Measurement item) : base(8)
      {
        this.item = item;
      }

      internal readonly TORRETO.DynamoCore.Common.Measurements.Measurement item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public TORRETO.DynamoCore.Common.Measurements.Measurement Item => this.item;
    }

    /// <summary>
    /// Failure case, tag 10, holding the DlsError that ended the run.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.CollectionMsg.FailureDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class Failure : MeasurementTypes.CollectionMsg
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal Failure(MeasurementTypes.DlsError item) : base(10)
      {
        this.item = item;
      }

      internal readonly MeasurementTypes.DlsError item;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public MeasurementTypes.DlsError Item => this.item;
    }
    /// <summary>
    /// Debugger proxy for TempLockProgress. _obj is hidden and only the progress value is shown.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class TempLockProgressDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.TempLockProgress _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public TempLockProgressDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.TempLockProgress obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this._obj.item;
    }
    /// <summary>
    /// Debugger proxy for EquilibrationProgress that shows only its value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class EquilibrationProgressDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.EquilibrationProgress _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public EquilibrationProgressDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.EquilibrationProgress obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this._obj.item;
    }
    /// <summary>
    /// Debugger proxy for SecondTempLockProgress that shows only its value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class SecondTempLockProgressDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.SecondTempLockProgress _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public SecondTempLockProgressDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.SecondTempLockProgress obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this._obj.item;
    }
    /// <summary>
    /// Debugger proxy for SecondEquilibrationProgress that shows only its value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class SecondEquilibrationProgressDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.SecondEquilibrationProgress _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public SecondEquilibrationProgressDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.SecondEquilibrationProgress obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this._obj.item;
    }
    /// <summary>
    /// Debugger proxy for PressurizationProgress that shows only its value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class PressurizationProgressDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.PressurizationProgress _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public PressurizationProgressDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.PressurizationProgress obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double Item => this._obj.item;
    }
    /// <summary>
    /// Debugger proxy for MeasurementProgress that shows measNum and totalprogress.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class MeasurementProgressDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.MeasurementProgress _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public MeasurementProgressDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.MeasurementProgress obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int measNum => this._obj._measNum;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 1)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double totalprogress => this._obj._totalprogress;
    }
    /// <summary>
    /// Debugger proxy for MeasurementProgressEls that shows measNum and totalprogress.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class MeasurementProgressElsDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.MeasurementProgressEls _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public MeasurementProgressElsDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.MeasurementProgressEls obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int measNum => this._obj._measNum;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 1)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double totalprogress => this._obj._totalprogress;
    }
    /// <summary>
    /// Debugger proxy for GotMeasurement that shows the wrapped Measurement.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class GotMeasurementDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.GotMeasurement _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public GotMeasurementDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.GotMeasurement obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public TORRETO.DynamoCore.Common.Measurements.Measurement Item => this._obj.item;
    }
    /// <summary>
    /// Debugger proxy for Failure that shows the wrapped DlsError.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class FailureDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.CollectionMsg.Failure _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public FailureDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.CollectionMsg.Failure obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public TORRETO.DynamoCore.Collection.MeasurementTypes.DlsError Item => this._obj.item;
    }
  }

  /// <summary>
  /// Union of the two ELS E-field modes: ConstantCurrent with a current amplitude and
  /// ConstantVoltage with a voltage amplitude. Each case is a subclass, and the tag is derived from
  /// the runtime type. Ordering is delegated to the static helpers at the top of MeasurementTypes,
  /// while equality and hashing are written here.
  /// </summary>
  [Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  public abstract class ElsCollectionEFieldMode : IEquatable<MeasurementTypes.ElsCollectionEFieldMode>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.ElsCollectionEFieldMode>, IComparable, System.Collections.IStructuralComparable
  {
    /// <summary>
    /// The internal constructor keeps the set of cases at two, which the casts in the hash,
    /// equality and comparison code depend on.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ElsCollectionEFieldMode()
    {
    }

    /// <summary>
    /// Builds a ConstantCurrent with the given amplitude. No range check is made.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    public static MeasurementTypes.ElsCollectionEFieldMode NewConstantCurrent(double _currentAmplitude) => new MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent(_currentAmplitude);
    public bool IsConstantCurrent => this is MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent;


    /// <summary>
    /// Builds a ConstantVoltage with the given amplitude.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static MeasurementTypes.ElsCollectionEFieldMode NewConstantVoltage(double _voltageAmplitude) => new MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage(_voltageAmplitude);
    public bool IsConstantVoltage => this is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage;

    /// <summary>
    /// Derived from a type test: 1 for ConstantVoltage, and 0 for anything else, which can only be
    /// ConstantCurrent.
    /// </summary>
    public int Tag
    {
      get
      {

        if (this is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)
        {
          return 1;
        }

        return 0;
      }
    }

    /// <summary>
    /// Debugger display text, formatted with "%+0.8A".
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionEFieldMode, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionEFieldMode, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    /// <summary>
    /// Text form uses the "%+A" structured format directly rather than Printing.show.
    /// </summary>
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionEFieldMode, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionEFieldMode, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionEFieldMode>("%+A")).Invoke(this);
    /// <summary>
    /// A non-null receiver goes to CompareElsCollectionEFieldMode, which handles a null obj by
    /// returning 1. A null receiver sorts below any mode and equals null.
    /// </summary>
    public int CompareTo(MeasurementTypes.ElsCollectionEFieldMode obj)
    {
      if (this != null)
      {
        return MeasurementTypes.CompareElsCollectionEFieldMode(this, obj);
      }
      else
      {
        if (obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }
    }
    /// <summary>
    /// Direct cast: a wrong type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.ElsCollectionEFieldMode)obj);
    /// <summary>
    /// Same as the typed CompareTo, but the caller's comparer reaches the NaN fallback in
    /// CompareElsCollectionEFieldModeWithComparer.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.ElsCollectionEFieldMode x = (MeasurementTypes.ElsCollectionEFieldMode)obj;
      if (this != null)
      {
        return MeasurementTypes.CompareElsCollectionEFieldModeWithComparer(comp, this, x);
      }
      else
      {
        if ((MeasurementTypes.ElsCollectionEFieldMode)obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }
    }
    /// <summary>
    /// Seeds num with the tag and mixes in the amplitude's hash. ConstantCurrent gives -1640531527
    /// + h, and ConstantVoltage gives -1640531527 + h + 64 because 1 &lt;&lt; 6 = 64. Equal
    /// amplitudes in different modes therefore hash apart.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.ElsCollectionEFieldMode _unitVar0 = this;
        int num = 0;
        if (_unitVar0 is MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)
        {
          MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent constantCurrent = (MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)_unitVar0;
          num = 0;
          num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, constantCurrent._currentAmplitude) + ((num << 6) + (num >> 2))));
          return num;
        }
        // Anything that is not ConstantCurrent is cast to ConstantVoltage, which holds because
        // only two cases exist.
        MeasurementTypes.ElsCollectionEFieldMode _unitVar1 = this;
        MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage constantVoltage = (MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)_unitVar1;
        num = 1;
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, constantVoltage._voltageAmplitude) + ((num << 6) + (num >> 2))));
        return num;
      }

      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a comparer argument. Tags are derived by type test, then the amplitudes are
    /// compared with ==, so NaN amplitudes are unequal here. comp is not needed for doubles.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.ElsCollectionEFieldMode elsCollectionEFieldMode = obj as MeasurementTypes.ElsCollectionEFieldMode;
        if (elsCollectionEFieldMode != null)
        {
          int tag1;
          MeasurementTypes.ElsCollectionEFieldMode _unitVar0 = this;
          if ((object)_unitVar0 is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)
          {
            tag1 = 1;
          }
          else
          {
            tag1 = 0;
          }
          int tag2;
          MeasurementTypes.ElsCollectionEFieldMode _unitVar1 = elsCollectionEFieldMode;
          if ((object)_unitVar1 is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)
          {
            tag2 = 1;
          }
          else
          {
            tag2 = 0;
          }
          if (tag1 == tag2)
          {
            if (this is MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)
            {
              MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent constantCurrent = (MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)this;
              MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent constantCurrent2 = (MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)elsCollectionEFieldMode;
              return constantCurrent._currentAmplitude == constantCurrent2._currentAmplitude;
            }
            MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage constantVoltage = (MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)this;
            MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage constantVoltage2 = (MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)elsCollectionEFieldMode;
            return constantVoltage._voltageAmplitude == constantVoltage2._voltageAmplitude;
          }
          return false;
        }
        return false;
      }
      // A null receiver equals only null.
      if (obj != null)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Typed equality with the same tag test, but amplitudes equal when they are == or both NaN.
    /// </summary>
    public bool Equals(MeasurementTypes.ElsCollectionEFieldMode obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag1;
          MeasurementTypes.ElsCollectionEFieldMode _unitVar1 = this;
          if ((object)_unitVar1 is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)
          {
            tag1 = 1;
          }
          else
          {
            tag1 = 0;
          }
          int tag2;
          MeasurementTypes.ElsCollectionEFieldMode _unitVar0 = obj;
          if ((object)_unitVar0 is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)
          {
            tag2 = 1;
          }
          else
          {
            tag2 = 0;
          }
          if (tag1 == tag2)
          {
            if (this is MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)
            {
              MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent constantCurrent = (MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)this;
              MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent constantCurrent2 = (MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)obj;
              double num = constantCurrent._currentAmplitude;
              double num2 = constantCurrent2._currentAmplitude;

              // For example, 2.0 and 2.0 give true, NaN and NaN give true, and 2.0 and NaN give
              // false.
              return (num == num2) || ((num != num) && (num2 != num2));
            }
            MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage constantVoltage = (MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)this;
            MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage constantVoltage2 = (MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)obj;
            double num3 = constantVoltage._voltageAmplitude;
            double num4 = constantVoltage2._voltageAmplitude;

            return (num3 == num4) || ((num3 != num3) && (num4 != num4));
          }

          return false;
        }

        return false;
      }

      if (obj != null)
      {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Non-ElsCollectionEFieldMode arguments give false. Matching types go to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.ElsCollectionEFieldMode elsCollectionEFieldMode = obj as MeasurementTypes.ElsCollectionEFieldMode;
      if (elsCollectionEFieldMode != null)
      {
        return this.Equals(elsCollectionEFieldMode);
      }

      return false;
    }

    /// <summary>
    /// ConstantCurrent case, tag 0, holding the current amplitude.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrentDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class ConstantCurrent : MeasurementTypes.ElsCollectionEFieldMode
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConstantCurrent(double _currentAmplitude)
      {
        this._currentAmplitude = _currentAmplitude;
      }

      /// <summary>
      /// Read directly by the static comparison helpers and by the hash and equality code.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly double _currentAmplitude;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double currentAmplitude => this._currentAmplitude;
    }

    /// <summary>
    /// ConstantVoltage case, tag 1, holding the voltage amplitude.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerTypeProxy(typeof(MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltageDebugView))]
    [System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public new class ConstantVoltage : MeasurementTypes.ElsCollectionEFieldMode
    {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ConstantVoltage(double _voltageAmplitude)
      {
        this._voltageAmplitude = _voltageAmplitude;
      }

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly double _voltageAmplitude;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double voltageAmplitude => this._voltageAmplitude;
    }
    /// <summary>
    /// Debugger proxy that shows only currentAmplitude.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ConstantCurrentDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ConstantCurrentDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double currentAmplitude => this._obj._currentAmplitude;
    }
    /// <summary>
    /// Debugger proxy that shows only voltageAmplitude.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class ConstantVoltageDebugView
    {

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage _obj;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public ConstantVoltageDebugView(TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage obj)
      {
        this._obj = obj;
      }

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      public double voltageAmplitude => this._obj._voltageAmplitude;
    }
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed partial class ElsCollectionData : IEquatable<MeasurementTypes.ElsCollectionData>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.ElsCollectionData>, IComparable, System.Collections.IStructuralComparable
  {

    /// <summary>
    /// Record of ELS readings together with the frequencies they belong to. Values order by
    /// readings first and frequencies second, and hashing mixes the two fields in the opposite
    /// order. The ELS results below hold one of these for radius and one for mobility.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> readings { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public TORRETO.DynamoCore.Common.Measurements.ElsFrequencies frequencies { get; }
    /// <summary>
    /// Stores both values unchecked. The readings list is kept as the same F# list instance the
    /// caller passed.
    /// </summary>
    public ElsCollectionData(Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> readings, TORRETO.DynamoCore.Common.Measurements.ElsFrequencies frequencies)
    {
      this.readings = readings;
      this.frequencies = frequencies;
    }
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionData, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionData, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionData>("%+A")).Invoke(this);
    /// <summary>
    /// The readings lists are compared element by element through their own structural comparison
    /// with FSharp.Core's generic comparer. A nonzero result is returned unchanged; only a tie
    /// moves on to frequencies.
    /// </summary>
    public int CompareTo(MeasurementTypes.ElsCollectionData obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> obj2 = this.readings;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> y = obj.readings;
          num = obj2.CompareTo(y, comp);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          TORRETO.DynamoCore.Common.Measurements.ElsFrequencies obj3 = this.frequencies;
          TORRETO.DynamoCore.Common.Measurements.ElsFrequencies y2 = obj.frequencies;
          // On equal readings the frequency comparison decides, using its own comparer-aware
          // CompareTo.
          return obj3.CompareTo(y2, comp);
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
    /// Direct cast: a wrong type throws InvalidCastException, and null gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.ElsCollectionData)obj);
    /// <summary>
    /// Same ordering as the typed CompareTo, with the caller's comparer passed to both the list and
    /// the frequency comparison.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.ElsCollectionData elsCollectionData = (MeasurementTypes.ElsCollectionData)obj;
      if (this != null)
      {
        if ((MeasurementTypes.ElsCollectionData)obj != null)
        {
          int num;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> obj2 = this.readings;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> y = elsCollectionData.readings;
          num = obj2.CompareTo(y, comp);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          TORRETO.DynamoCore.Common.Measurements.ElsFrequencies obj3 = this.frequencies;
          TORRETO.DynamoCore.Common.Measurements.ElsFrequencies y2 = elsCollectionData.frequencies;
          return obj3.CompareTo(y2, comp);
        }

        return 1;
      }

      if ((MeasurementTypes.ElsCollectionData)obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// Frequencies first, then readings. With num starting at 0, the first step is -1640531527 +
    /// hash(frequencies).
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        num = (-1640531527 + (this.frequencies.GetHashCode(comp) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (this.readings.GetHashCode(comp) + ((num << 6) + (num >> 2))));
        return num;
      }

      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a comparer: readings first, then frequencies, both through their
    /// comparer-aware Equals.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.ElsCollectionData elsCollectionData = obj as MeasurementTypes.ElsCollectionData;
        if (elsCollectionData != null)
        {
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> x = this.readings;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> y = elsCollectionData.readings;
          if (x.Equals(y, comp))
          {
            TORRETO.DynamoCore.Common.Measurements.ElsFrequencies x2 = this.frequencies;
            TORRETO.DynamoCore.Common.Measurements.ElsFrequencies y2 = elsCollectionData.frequencies;
            return x2.Equals(y2, comp);
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }

    /// <summary>
    /// Typed equality: ER generic equality on the readings list, then frequencies' parameterless
    /// Equals.
    /// </summary>
    public bool Equals(MeasurementTypes.ElsCollectionData obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading>>(this.readings, obj.readings))
          {
            return this.frequencies.Equals(obj.frequencies);
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }
    /// <summary>
    /// Non-ElsCollectionData arguments give false. Matching types go to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.ElsCollectionData elsCollectionData = obj as MeasurementTypes.ElsCollectionData;
      if (elsCollectionData != null)
      {
        return this.Equals(elsCollectionData);
      }

      return false;
    }
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed partial class ElsCollectionResults : IEquatable<MeasurementTypes.ElsCollectionResults>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.ElsCollectionResults>, IComparable, System.Collections.IStructuralComparable
  {

    /// <summary>
    /// Record of ELS results: an optional E-field mode, the measured conductivity, optional radius
    /// and mobility data, and whether the ELS detector saturated. Ordering compares eFieldMode
    /// first and passes ties to CompareElsCollectionResultsRest. Equality and hashing cover all
    /// five fields.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> eFieldMode { get; }

    /// <summary>
    /// Compared with == in the comparer overload of Equals. The typed Equals treats two NaN
    /// conductivities as equal.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public double conductivity { get; }

    /// <summary>
    /// Optional ELS data for radius. None equals only None and, in FSharp.Core's generic
    /// comparison, sorts before any Some.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData> radiusData { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData> mobilityData { get; }

    /// <summary>
    /// Saturation flag. In the hash it adds 1 when true and 0 when false.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public bool elsDetectorIsSaturated { get; }
    /// <summary>
    /// Stores all five values as given, with no checks.
    /// </summary>
    public ElsCollectionResults(Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> eFieldMode, double conductivity, Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData> radiusData, Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData> mobilityData, bool elsDetectorIsSaturated)
    {
      this.eFieldMode = eFieldMode;
      this.conductivity = conductivity;
      this.radiusData = radiusData;
      this.mobilityData = mobilityData;
      this.elsDetectorIsSaturated = elsDetectorIsSaturated;
    }
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionResults, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionResults, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.MeasurementTypes.ElsCollectionResults>("%+A")).Invoke(this);
    /// <summary>
    /// Compares the optional eFieldMode with FSharp.Core's generic comparer, so None sorts before
    /// Some and two Some values follow the E-field mode ordering. A tie goes to
    /// CompareElsCollectionResultsRest with null as its last argument.
    /// </summary>
    public int CompareTo(MeasurementTypes.ElsCollectionResults obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> obj2 = this.eFieldMode;
          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> y = obj.eFieldMode;
          num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode>>(comp, obj2, y);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          return MeasurementTypes.CompareElsCollectionResultsRest(this, obj, null);
        }

        return 1;
      }

      if (obj != null)
      {
        return -1;
      }

      return 0;
    }
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.ElsCollectionResults)obj);
    /// <summary>
    /// Same as the typed CompareTo, with the caller's comparer used for eFieldMode and passed on to
    /// CompareElsCollectionResultsRestWithComparer.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.ElsCollectionResults elsCollectionResults = (MeasurementTypes.ElsCollectionResults)obj;
      if (this != null)
      {
        if ((MeasurementTypes.ElsCollectionResults)obj != null)
        {
          int num;
          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> obj2 = this.eFieldMode;
          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> y = elsCollectionResults.eFieldMode;
          num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode>>(comp, obj2, y);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          return MeasurementTypes.CompareElsCollectionResultsRestWithComparer(comp, this, elsCollectionResults, null);
        }

        return 1;
      }

      if ((MeasurementTypes.ElsCollectionResults)obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// Mixes the fields in reverse declaration order: saturation flag, mobility, radius,
    /// conductivity, then eFieldMode.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // num is 0 here, so a saturated detector gives -1640531527 + 1 = -1640531526 after this
        // step, and an unsaturated one gives -1640531527.
        num = (-1640531527 + ((this.elsDetectorIsSaturated ? 1 : 0) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData>>(comp, this.mobilityData) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData>>(comp, this.radiusData) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.conductivity) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode>>(comp, this.eFieldMode) + ((num << 6) + (num >> 2))));
        return num;
      }

      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a comparer. Fields are checked in declaration order and stop at the first
    /// mismatch; conductivity uses ==, so NaN values are unequal here.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.ElsCollectionResults elsCollectionResults = obj as MeasurementTypes.ElsCollectionResults;
        if (elsCollectionResults != null)
        {
          if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode>>(comp, this.eFieldMode, elsCollectionResults.eFieldMode))
          {
            if (this.conductivity == elsCollectionResults.conductivity)
            {
              if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData>>(comp, this.radiusData, elsCollectionResults.radiusData))
              {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData>>(comp, this.mobilityData, elsCollectionResults.mobilityData))
                {
                  return this.elsDetectorIsSaturated == elsCollectionResults.elsDetectorIsSaturated;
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

      return !(obj != null);
    }

    /// <summary>
    /// Typed equality in the same field order, using ER generic equality for the options and a
    /// NaN-aware test for conductivity.
    /// </summary>
    public bool Equals(MeasurementTypes.ElsCollectionResults obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionEFieldMode>>(this.eFieldMode, obj.eFieldMode))
          {
            double num = this.conductivity;
            double num2 = obj.conductivity;

            // True when the conductivities are == or both are NaN. For example, NaN against NaN
            // passes, and 1.2 against NaN fails.
            if ((num == num2) || ((num != num) && (num2 != num2)))
            {
              if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData>>(this.radiusData, obj.radiusData))
              {
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionData>>(this.mobilityData, obj.mobilityData))
                {
                  return this.elsDetectorIsSaturated == obj.elsDetectorIsSaturated;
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

      if (obj != null)
      {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Non-ElsCollectionResults arguments give false. Matching types go to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.ElsCollectionResults elsCollectionResults = obj as MeasurementTypes.ElsCollectionResults;
      if (elsCollectionResults != null)
      {
        return this.Equals(elsCollectionResults);
      }

      return false;
    }
  }

  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed partial class MeasurementData : IEquatable<MeasurementTypes.MeasurementData>, System.Collections.IStructuralEquatable, IComparable<MeasurementTypes.MeasurementData>, IComparable, System.Collections.IStructuralComparable
  {

    /// <summary>
    /// Record of one collected measurement: its start time, the DLS acquisitions, optional ELS
    /// results and optional pressurization data. Values order by the fields in declaration order,
    /// each compared only when all earlier ones tie. Hashing mixes the fields in reverse order.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public DateTime measurementStart { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> dlsAcqs { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults> elsData { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> pressurizationData { get; }
    /// <summary>
    /// Stores all four values as given, with no checks.
    /// </summary>
    public MeasurementData(System.DateTime measurementStart, Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> dlsAcqs, Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults> elsData, Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> pressurizationData)
    {
      this.measurementStart = measurementStart;
      this.dlsAcqs = dlsAcqs;
      this.elsData = elsData;
      this.pressurizationData = pressurizationData;
    }
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementData, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementData, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementData>("%+A")).Invoke(this);
    /// <summary>
    /// Orders by start time, then by the acquisition lists, then by the optional ELS results, then
    /// by the optional pressurization data. Each stage returns its nonzero result directly, and the
    /// options sort None before Some.
    /// </summary>
    public int CompareTo(MeasurementTypes.MeasurementData obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num;
          System.Collections.IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          num = System.DateTime.Compare(this.measurementStart, obj.measurementStart);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          int num2;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> obj2 = this.dlsAcqs;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> y = obj.dlsAcqs;
          num2 = obj2.CompareTo(y, comp);
          if (num2 < 0)
          {
            return num2;
          }

          if (num2 > 0)
          {
            return num2;
          }

          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults> obj3 = this.elsData;
          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults> y2 = obj.elsData;
          // Generic comparison of the option. Two Some values are ordered by ElsCollectionResults'
          // own comparison, that is eFieldMode and then the rest.
          int num3 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, obj3, y2);
          if (num3 < 0)
          {
            return num3;
          }

          if (num3 > 0)
          {
            return num3;
          }

          Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> obj4 = this.pressurizationData;
          Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> y3 = obj.pressurizationData;
          // Last tie-breaker. Equal results at every stage give 0.
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, obj4, y3);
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
    /// Direct cast: a wrong type throws InvalidCastException, and null gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((MeasurementTypes.MeasurementData)obj);
    /// <summary>
    /// Same four-stage ordering, with the caller's comparer used for the lists and both options.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
      MeasurementTypes.MeasurementData measurementData = (MeasurementTypes.MeasurementData)obj;
      if (this != null)
      {
        if ((MeasurementTypes.MeasurementData)obj != null)
        {
          int num;
          num = System.DateTime.Compare(this.measurementStart, measurementData.measurementStart);
          if (num < 0)
          {
            return num;
          }

          if (num > 0)
          {
            return num;
          }

          int num2;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> obj2 = this.dlsAcqs;
          Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> y = measurementData.dlsAcqs;
          num2 = obj2.CompareTo(y, comp);
          if (num2 < 0)
          {
            return num2;
          }

          if (num2 > 0)
          {
            return num2;
          }

          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults> obj3 = this.elsData;
          Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults> y2 = measurementData.elsData;
          int num3 = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults>>(comp, obj3, y2);
          if (num3 < 0)
          {
            return num3;
          }

          if (num3 > 0)
          {
            return num3;
          }

          Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> obj4 = this.pressurizationData;
          Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> y3 = measurementData.pressurizationData;
          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(comp, obj4, y3);
        }

        return 1;
      }

      if ((MeasurementTypes.MeasurementData)obj != null)
      {
        return -1;
      }

      return 0;
    }
    /// <summary>
    /// Starts from pressurizationData and ends with measurementStart. The first step, with num at
    /// 0, is -1640531527 + hash(pressurizationData).
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(comp, this.pressurizationData) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults>>(comp, this.elsData) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (this.dlsAcqs.GetHashCode(comp) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTime>(comp, this.measurementStart) + ((num << 6) + (num >> 2))));
        return num;
      }

      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a comparer: exact start time, then the acquisition lists, then both options.
    /// It stops at the first mismatch.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.MeasurementData measurementData = obj as MeasurementTypes.MeasurementData;
        if (measurementData != null)
        {
          if (System.DateTime.Equals(this.measurementStart, measurementData.measurementStart))
          {
            Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> x = this.dlsAcqs;
            Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> y = measurementData.dlsAcqs;
            if (x.Equals(y, comp))
            {
              if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults>>(comp, this.elsData, measurementData.elsData))
              {
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(comp, this.pressurizationData, measurementData.pressurizationData);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }

    /// <summary>
    /// Typed equality in the same field order, using FSharp.Core's ER generic equality for the list
    /// and both options.
    /// </summary>
    public bool Equals(MeasurementTypes.MeasurementData obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (System.DateTime.Equals(this.measurementStart, obj.measurementStart))
          {
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition>>(this.dlsAcqs, obj.dlsAcqs))
            {
              if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.ElsCollectionResults>>(this.elsData, obj.elsData))
              {
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(this.pressurizationData, obj.pressurizationData);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      if (obj != null)
      {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Non-MeasurementData arguments give false. Matching types go to the typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.MeasurementData measurementData = obj as MeasurementTypes.MeasurementData;
      if (measurementData != null)
      {
        return this.Equals(measurementData);
      }

      return false;
    }
  }

  /// <summary>
  /// Record returned from a measurement collection. It bundles the parameters that drove the run,
  /// the collected data, the measurement number and optional electrode state. It has equality and
  /// hashing only, with no ordering, in keeping with MeasurementParameters, which has none either.
  /// </summary>
  [Serializable]
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class MeasurementCollectionResult : IEquatable<MeasurementTypes.MeasurementCollectionResult>, System.Collections.IStructuralEquatable
  {

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public MeasurementTypes.MeasurementParameters parameters { get; }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public MeasurementTypes.MeasurementData data { get; }

    /// <summary>
    /// Measurement number, compared directly in Equals and added as its own hash.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public int measNum { get; }

    /// <summary>
    /// Optional electrode state given as an interface. It is compared and hashed through
    /// FSharp.Core's generic equality and hashing.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo { get; }
    /// <summary>
    /// Stores all four values as given. parameters and data are not checked, yet both must be
    /// non-null before this result is hashed or compared.
    /// </summary>
    public MeasurementCollectionResult(MeasurementTypes.MeasurementParameters parameters, MeasurementTypes.MeasurementData data, int measNum, Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo)
    {
      this.parameters = parameters;
      this.data = data;
      this.measNum = measNum;
      this.electrodeInfo = electrodeInfo;
    }
    public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementCollectionResult, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementCollectionResult, string>, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementCollectionResult>("%+A")).Invoke(this);
    /// <summary>
    /// Mixes electrodeInfo, measNum, data and parameters in that order. data and parameters have
    /// GetHashCode(comp) called on them directly, so both must be non-null. The parameters hash
    /// itself folds in all eleven MeasurementParameters fields.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        num = (-1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IElectrodeState>>(comp, this.electrodeInfo) + ((num << 6) + (num >> 2))));
        // measNum is added as-is. For example, measNum 3 adds 3 plus the shifted running value.
        num = (-1640531527 + (this.measNum + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (this.data.GetHashCode(comp) + ((num << 6) + (num >> 2))));
        num = (-1640531527 + (this.parameters.GetHashCode(comp) + ((num << 6) + (num >> 2))));
        return num;
      }

      return 0;
    }

    public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equality with a comparer: parameters first, then data, measNum and electrodeInfo, stopping
    /// at the first mismatch. parameters and data are compared through their comparer-aware Equals.
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        MeasurementTypes.MeasurementCollectionResult measurementCollectionResult = obj as MeasurementTypes.MeasurementCollectionResult;
        if (measurementCollectionResult != null)
        {
          MeasurementTypes.MeasurementParameters x = this.parameters;
          MeasurementTypes.MeasurementParameters y = measurementCollectionResult.parameters;
          if (x.Equals(y, comp))
          {
            MeasurementTypes.MeasurementData x2 = this.data;
            MeasurementTypes.MeasurementData y2 = measurementCollectionResult.data;
            if (x2.Equals(y2, comp))
            {
              if (this.measNum == measurementCollectionResult.measNum)
              {
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IElectrodeState>>(comp, this.electrodeInfo, measurementCollectionResult.electrodeInfo);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      return !(obj != null);
    }

    /// <summary>
    /// Typed equality in the same order, using the typed Equals of parameters and data and ER
    /// generic equality for the electrode option. parameters and data must be non-null on the
    /// receiver.
    /// </summary>
    public bool Equals(MeasurementTypes.MeasurementCollectionResult obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (this.parameters.Equals(obj.parameters))
          {
            if (this.data.Equals(obj.data))
            {
              if (this.measNum == obj.measNum)
              {
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IElectrodeState>>(this.electrodeInfo, obj.electrodeInfo);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      if (obj != null)
      {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Non-MeasurementCollectionResult arguments give false. Matching types go to the typed
    /// overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      MeasurementTypes.MeasurementCollectionResult measurementCollectionResult = obj as MeasurementTypes.MeasurementCollectionResult;
      if (measurementCollectionResult != null)
      {
        return this.Equals(measurementCollectionResult);
      }

      return false;
    }
  }
}
