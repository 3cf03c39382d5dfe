/*
 * Defines immutable record types that describe how instrument readings are mapped, and gives each
 * one value equality, ordering and hashing through the FSharp.Core primitives. SlsMappingInfo
 * holds three values of one type parameter and compares, hashes and equates them field by field.
 * DlsMappingInfo holds fourteen values: strings, values of its type parameter, options, and an
 * optional nested SlsMappingInfo. DlsMappingSingleDaemon pairs a DaemonType with a string-typed
 * DlsMappingInfo, and MultiDaemonMappingInfo pairs a name with a DaemonType. Each value is set
 * once in a constructor and read through properties. Comparers and equality comparers passed into
 * the outer types are handed down to the inner fields.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;

namespace TORRETO.DynamoCore.Instrument.Data
{
    public static partial class DataMapping
    {
  public sealed partial class SlsMappingInfo<info> : IEquatable<SlsMappingInfo<info>>, IStructuralEquatable, IComparable<SlsMappingInfo<info>>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Orders two instances by czz, then daa, then dab, and stops at the first field that differs.
    /// Each field is compared with the caller's comparer. If czz differs, that result is returned
    /// and the later fields are never read.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // A null obj casts without error and is handled below. A non-null obj of any other type
      // makes this cast throw InvalidCastException.
      SlsMappingInfo<info> slsMappingInfo = (SlsMappingInfo<info>) obj;
      if (this != null)
      {
        if ((SlsMappingInfo<info>) obj != null)
        {
          int firstResult;
          info thisFirst = this.czz;
          info otherFirst = slsMappingInfo.czz;
          // The comparer is passed down to each element comparison, so a structural comparer given
          // by the caller also governs how the info values themselves are ordered.
          firstResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comp, thisFirst, otherFirst);
          // Only a zero result falls through to the next field. Any negative or positive value is
          // returned unchanged, not normalised to -1 or 1.
          if (firstResult < 0)
            return firstResult;
          if (firstResult > 0)
            return firstResult;
          info thisSecond = this.daa;
          info otherSecond = slsMappingInfo.daa;
          int secondResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comp, thisSecond, otherSecond);
          if (secondResult < 0)
            return secondResult;
          if (secondResult > 0)
            return secondResult;
          info thisThird = this.dab;
          info otherThird = slsMappingInfo.dab;
          // This is reached only when czz and daa compare equal, so dab alone decides the result.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comp, thisThird, otherThird);
        }
        // A non-null instance sorts after a null one. The lines below make a null sort before an
        // instance and equal to another null.
        return 1;
      }
      if ((SlsMappingInfo<info>) obj != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// Builds the hash by folding the three fields in reverse order (dab, then daa, then czz). Each
    /// step adds the same constant, the field's hash and a shifted copy of the running value, so
    /// the same values in different positions give different hashes.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int initial = 0;
        int mix1 = -1640531527;
        info third = this.dab;
        int thirdHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<info>(comp, third);
        // The running value starts at 0, so this shift is 0 and hash1 is just the constant plus
        // dab's hash.
        int shifted1 = ((initial << 6) + (initial >> 2));
        int hash1 = mix1 + (thirdHash + shifted1);
        int mix2 = -1640531527;
        info second = this.daa;
        int secondHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<info>(comp, second);
        // The previous hash is mixed in as (h << 6) + (h >> 2). For example, if hash1 were 8, this
        // gives 512 + 2 = 514, which is added to daa's hash and the constant.
        int shifted2 = ((hash1 << 6) + (hash1 >> 2));
        int hash2 = mix2 + (secondHash + shifted2);
        int mix3 = -1640531527;
        info first = this.czz;
        int firstHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<info>(comp, first);
        int shifted3 = ((hash2 << 6) + (hash2 >> 2));
        // czz is folded in last, so its hash is added directly while the earlier fields reach the
        // result only through the shifts.
        return mix3 + (firstHash + shifted3);
      }
      return 0;
    }

    /// <summary>
    /// Uses FSharp.Core's generic equality comparer, so the plain hash goes through the same field
    /// fold as the structural one.
    /// </summary>
    public override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares czz, daa and dab in that order with the caller's equality comparer and returns
    /// false at the first mismatch. A null obj gives false.
    /// </summary>
    public bool Equals(SlsMappingInfo<info> obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if ((object) obj != null)
        {
          info thisValue = this.czz;
          info otherValue = obj.czz;
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<info>(comp, thisValue, otherValue))
          {
            thisValue = this.daa;
            otherValue = obj.daa;
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<info>(comp, thisValue, otherValue))
            {
              thisValue = this.dab;
              otherValue = obj.dab;
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<info>(comp, thisValue, otherValue);
            }
            return false;
          }
          return false;
        }
        return false;
      }
      // Reached only when this is null, in which case two nulls count as equal.
      return (object) obj == null;
    }

    /// <summary>
    /// The as-cast turns null and objects of other types into null, so both give false instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      SlsMappingInfo<info> slsMappingInfo = obj as SlsMappingInfo<info>;
      if (slsMappingInfo != null)
        return this.Equals(slsMappingInfo, comp);
      return false;
    }

    /// <summary>
    /// Same field order as the comparer overload, but each pair goes through FSharp.Core's ER
    /// equality intrinsic rather than a caller-supplied comparer.
    /// </summary>
    public bool Equals(SlsMappingInfo<info> obj)
    {
      if (this != null)
      {
        if ((object) obj != null)
        {
          info thisValue = this.czz;
          info otherValue = obj.czz;
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<info>(thisValue, otherValue))
          {
            thisValue = this.daa;
            otherValue = obj.daa;
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<info>(thisValue, otherValue))
            {
              thisValue = this.dab;
              otherValue = obj.dab;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<info>(thisValue, otherValue);
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return (object) obj == null;
    }

    /// <summary>
    /// Routes any matching instance to the typed Equals above. Null and other types give false.
    /// </summary>
    public override bool Equals(object obj)
    {
      SlsMappingInfo<info> slsMappingInfo = obj as SlsMappingInfo<info>;
      if (slsMappingInfo != null)
        return this.Equals(slsMappingInfo);
      return false;
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DlsMappingInfo<info> : IEquatable<DlsMappingInfo<info>>, IStructuralEquatable, IComparable<DlsMappingInfo<info>>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The backing fields are written only by the constructor. They are hidden from the debugger,
    /// so the public properties are what show up in a watch window.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string integrationTimeField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string acfField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string acfFlagsField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string dlsIntensityField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal info temperatureField;
    /// <summary>
    /// An absent option is FSharpOption's None, which is null at runtime. Check it with
    /// FSharpOption's IsSome/IsNone helpers rather than by reading Value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<info> systemTemperatureField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<info> benchTemperatureField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal info n2PressureField;
    /// <summary>
    /// Nests an optional SlsMappingInfo with the same type parameter, so info applies to both
    /// levels.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<SlsMappingInfo<info>> slsField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<info> fanSpeedField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<info> laserDriveCurrentField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<info> palsAmplitudeField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<info> eFieldCurrentField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<info> eFieldVoltageField;

    /// <summary>
    /// The CompilationMapping index (0 to 13) is the field's position in the record and matches the
    /// constructor's parameter order. Keep them in step if a field is added or moved.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string integrationTime
    {
      [DebuggerNonUserCode]
      get
      {
        return integrationTimeField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string acf
    {
      [DebuggerNonUserCode]
      get
      {
        return acfField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string acfFlags
    {
      [DebuggerNonUserCode]
      get
      {
        return acfFlagsField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string dlsIntensity
    {
      [DebuggerNonUserCode]
      get
      {
        return dlsIntensityField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public info temperature
    {
      [DebuggerNonUserCode]
      get
      {
        return temperatureField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpOption<info> systemTemperature
    {
      [DebuggerNonUserCode]
      get
      {
        return systemTemperatureField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpOption<info> benchTemperature
    {
      [DebuggerNonUserCode]
      get
      {
        return benchTemperatureField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public info n2Pressure
    {
      [DebuggerNonUserCode]
      get
      {
        return n2PressureField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpOption<SlsMappingInfo<info>> sls
    {
      [DebuggerNonUserCode]
      get
      {
        return slsField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public FSharpOption<info> fanSpeed
    {
      [DebuggerNonUserCode]
      get
      {
        return fanSpeedField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public FSharpOption<info> laserDriveCurrent
    {
      [DebuggerNonUserCode]
      get
      {
        return laserDriveCurrentField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public FSharpOption<info> palsAmplitude
    {
      [DebuggerNonUserCode]
      get
      {
        return palsAmplitudeField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public FSharpOption<info> eFieldCurrent
    {
      [DebuggerNonUserCode]
      get
      {
        return eFieldCurrentField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public FSharpOption<info> eFieldVoltage
    {
      [DebuggerNonUserCode]
      get
      {
        return eFieldVoltageField;
      }
    }
    /// <summary>
    /// These internal members return the same backing fields as the public properties, in the same
    /// order.
    /// </summary>
    internal string dac => this.integrationTimeField;
    internal string dad => this.acfField;
    internal string dae => this.acfFlagsField;
    internal string daf => this.dlsIntensityField;
    internal info dag => this.temperatureField;
    internal FSharpOption<info> dah => this.systemTemperatureField;
    internal FSharpOption<info> dai => this.benchTemperatureField;
    internal info daj => this.n2PressureField;
    internal FSharpOption<SlsMappingInfo<info>> dak => this.slsField;
    internal FSharpOption<info> dal => this.fanSpeedField;
    internal FSharpOption<info> dam => this.laserDriveCurrentField;
    internal FSharpOption<info> dan => this.palsAmplitudeField;
    internal FSharpOption<info> dao => this.eFieldCurrentField;
    internal FSharpOption<info> dap => this.eFieldVoltageField;

    /// <summary>
    /// The DynamicDependency attribute tells the trimmer to keep the fields and properties of
    /// DlsMappingInfo&lt;&gt; so reflection can still reach them. The constructor stores every
    /// argument exactly as given, with no checks, so null strings and None options are accepted.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DlsMappingInfo<>))]
    public DlsMappingInfo(string integrationTime, string acf, string acfFlags, string dlsIntensity, info temperature, FSharpOption<info> systemTemperature, FSharpOption<info> benchTemperature, info n2Pressure, FSharpOption<SlsMappingInfo<info>> sls, FSharpOption<info> fanSpeed, FSharpOption<info> laserDriveCurrent, FSharpOption<info> palsAmplitude, FSharpOption<info> eFieldCurrent, FSharpOption<info> eFieldVoltage)
    {
      this.integrationTimeField = integrationTime;
      this.acfField = acf;
      this.acfFlagsField = acfFlags;
      this.dlsIntensityField = dlsIntensity;
      this.temperatureField = temperature;
      this.systemTemperatureField = systemTemperature;
      this.benchTemperatureField = benchTemperature;
      this.n2PressureField = n2Pressure;
      this.slsField = sls;
      this.fanSpeedField = fanSpeed;
      this.laserDriveCurrentField = laserDriveCurrent;
      this.palsAmplitudeField = palsAmplitude;
      this.eFieldCurrentField = eFieldCurrent;
      this.eFieldVoltageField = eFieldVoltage;
    }

    public override string ToString()
    {
      // Formats with F#'s "%+A" structured printer, which writes the record with its field names
      // and values.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsMappingInfo<info>, string>>((PrintfFormat<FSharpFunc<DlsMappingInfo<info>, string>, Unit, string, string, DlsMappingInfo<info>>) new PrintfFormat<FSharpFunc<DlsMappingInfo<info>, string>, Unit, string, string, DlsMappingInfo<info>>("%+A")).Invoke(this);
    }

    /// <summary>
    /// For two non-null instances, the result is whatever DataMapping.CompareDls returns for the
    /// pair. A null sorts before an instance.
    /// </summary>
    public int CompareTo(DlsMappingInfo<info> obj)
    {
      if (this != null)
      {
        if (obj != null)
          return DataMapping.CompareDls<info>(this, obj, null);
        return 1;
      }
      if (obj != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// Casts before comparing, so an obj of another type throws InvalidCastException, while null
    /// sorts first.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((DlsMappingInfo<info>) obj);
    }

    /// <summary>
    /// The structural variant passes the caller's comparer, along with both instances, to
    /// DataMapping.CompareDlsStructural. It uses the same cast and null rules as the overload
    /// above.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      DlsMappingInfo<info> dlsMappingInfo = (DlsMappingInfo<info>) obj;
      if (this != null)
      {
        if ((DlsMappingInfo<info>) obj != null)
          return DataMapping.CompareDlsStructural<info>(comp, this, dlsMappingInfo, null);
        return 1;
      }
      if ((DlsMappingInfo<info>) obj != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// Returns DataMapping.HashDls for this instance and the given comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
        return DataMapping.HashDls<info>(comp, this, null);
      return 0;
    }

    public override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks the four string fields with string.Equals, which is ordinal and treats two nulls as
    /// equal. It then checks temperature and systemTemperature with the caller's comparer. If all
    /// of these match, the result comes from DataMapping.czh for the pair and comparer.
    /// </summary>
    public bool Equals(DlsMappingInfo<info> obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.integrationTimeField, obj.integrationTimeField))
          {
            if (string.Equals(this.acfField, obj.acfField))
            {
              if (string.Equals(this.acfFlagsField, obj.acfFlagsField))
              {
                if (string.Equals(this.dlsIntensityField, obj.dlsIntensityField))
                {
                  info thisTemperature = this.temperatureField;
                  info otherTemperature = obj.temperatureField;
                  if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<info>(comp, thisTemperature, otherTemperature))
                  {
                    // The whole option is compared, so None and Some never match, and two Somes
                    // match only if their values do.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<info>>(comp, this.systemTemperatureField, obj.systemTemperatureField))
                      return DataMapping.czh<info>(this, obj, comp, null);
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
      return (object) obj == null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      DlsMappingInfo<info> dlsMappingInfo = obj as DlsMappingInfo<info>;
      if (dlsMappingInfo != null)
        return this.Equals(dlsMappingInfo, comp);
      return false;
    }

    /// <summary>
    /// Same ordinal string checks as above. If all four match, the result comes from
    /// DataMapping.czi with no comparer.
    /// </summary>
    public bool Equals(DlsMappingInfo<info> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (string.Equals(this.integrationTimeField, obj.integrationTimeField))
          {
            if (string.Equals(this.acfField, obj.acfField))
            {
              if (string.Equals(this.acfFlagsField, obj.acfFlagsField))
              {
                if (string.Equals(this.dlsIntensityField, obj.dlsIntensityField))
                  return DataMapping.czi<info>(this, obj, null);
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
      return (object) obj == null;
    }

    /// <summary>
    /// Only a DlsMappingInfo with the same type argument reaches the typed Equals. Everything else,
    /// including null, gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
      DlsMappingInfo<info> dlsMappingInfo = obj as DlsMappingInfo<info>;
      if (dlsMappingInfo != null)
        return this.Equals(dlsMappingInfo);
      return false;
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DlsMappingSingleDaemon : IEquatable<DlsMappingSingleDaemon>, IStructuralEquatable, IComparable<DlsMappingSingleDaemon>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The daemon and the string-typed mapping info it is paired with. Both are set only by the
    /// constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DaemonType daemonField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DlsMappingInfo<string> infoField;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public DaemonType daemon
    {
      [DebuggerNonUserCode]
      get
      {
        return daemonField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DlsMappingInfo<string> info
    {
      [DebuggerNonUserCode]
      get
      {
        return infoField;
      }
    }
    /// <summary>
    /// Internal aliases that return the same two backing fields as the public properties.
    /// </summary>
    internal DaemonType daq => this.daemonField;
    internal DlsMappingInfo<string> dar => this.infoField;

    /// <summary>
    /// Stores the daemon and info as given. A null info is not rejected here.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (DlsMappingSingleDaemon))]
    public DlsMappingSingleDaemon(DaemonType daemon, DlsMappingInfo<string> info)
    {
      this.daemonField = daemon;
      this.infoField = info;
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsMappingSingleDaemon, string>>((PrintfFormat<FSharpFunc<DlsMappingSingleDaemon, string>, Unit, string, string, DlsMappingSingleDaemon>) new PrintfFormat<FSharpFunc<DlsMappingSingleDaemon, string>, Unit, string, string, DlsMappingSingleDaemon>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by daemon first and falls back to info only when the daemons compare equal. Both
    /// steps use FSharp.Core's generic comparer.
    /// </summary>
    public int CompareTo(DlsMappingSingleDaemon obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int result;
          IComparer @default = (IComparer) LanguagePrimitives.GenericComparer;
          DaemonType thisDaemon = this.daemonField;
          DaemonType otherDaemon = obj.daemonField;
          // Uses DaemonType's structural CompareTo, so the daemon's own ordering decides which
          // mapping sorts first.
          result = thisDaemon.CompareTo((object) otherDaemon, @default);
          if (result < 0)
            return result;
          if (result > 0)
            return result;
          IComparer comparer = (IComparer) LanguagePrimitives.GenericComparer;
          DlsMappingInfo<string> thisInfo = this.infoField;
          DlsMappingInfo<string> otherInfo = obj.infoField;
          // The object overload with a comparer resolves to DlsMappingInfo.CompareTo(object,
          // IComparer). Ties on daemon are therefore settled by DataMapping.CompareDlsStructural.
          return thisInfo.CompareTo((object) otherInfo, comparer);
        }
        return 1;
      }
      if (obj != null)
        return -1;
      return 0;
    }

    public int CompareTo(object obj)
    {
      return this.CompareTo((DlsMappingSingleDaemon) obj);
    }

    /// <summary>
    /// Same daemon-then-info order as the plain CompareTo, but the caller's comparer is used at
    /// both levels instead of the generic one.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      DlsMappingSingleDaemon dlsMappingSingleDaemon = (DlsMappingSingleDaemon) obj;
      if (this != null)
      {
        if ((DlsMappingSingleDaemon) obj != null)
        {
          int result;
          DaemonType thisDaemon = this.daemonField;
          DaemonType otherDaemon = dlsMappingSingleDaemon.daemonField;
          result = thisDaemon.CompareTo((object) otherDaemon, comp);
          if (result < 0)
            return result;
          if (result > 0)
            return result;
          DlsMappingInfo<string> thisInfo = this.infoField;
          DlsMappingInfo<string> otherInfo = dlsMappingSingleDaemon.infoField;
          // The cast to IStructuralComparable reaches the same public CompareTo(object, IComparer)
          // on DlsMappingInfo, which passes comp down.
          return ((IStructuralComparable) thisInfo).CompareTo((object) otherInfo, comp);
        }
        return 1;
      }
      if ((DlsMappingSingleDaemon) obj != null)
        return -1;
      return 0;
    }

    /// <summary>
    /// Folds info first and daemon second, with the same constant and shift mix as SlsMappingInfo.
    /// For example, if info hashes to h, hash1 is the constant plus h, and the result is the
    /// constant plus the daemon's hash plus (hash1 &lt;&lt; 6) + (hash1 &gt;&gt; 2).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int initial = 0;
        // Calls DlsMappingInfo.GetHashCode(IEqualityComparer), so the comparer reaches
        // DataMapping.HashDls.
        int infoHash = this.infoField.GetHashCode(comp);
        int shifted1 = ((initial << 6) + (initial >> 2));
        int hash1 = -1640531527 + (infoHash + shifted1);
        int daemonHash = this.daemonField.GetHashCode(comp);
        int shifted2 = ((hash1 << 6) + (hash1 >> 2));
        return -1640531527 + (daemonHash + shifted2);
      }
      return 0;
    }

    public override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The daemon must match under the caller's comparer before info is checked. The object
    /// overload on info routes to DlsMappingInfo.Equals(object, comp), which passes comp on down.
    /// </summary>
    public bool Equals(DlsMappingSingleDaemon obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          DaemonType thisDaemon = this.daemonField;
          DaemonType otherDaemon = obj.daemonField;
          if (thisDaemon.Equals((object) otherDaemon, comp))
          {
            DlsMappingInfo<string> thisInfo = this.infoField;
            DlsMappingInfo<string> otherInfo = obj.infoField;
            return thisInfo.Equals((object) otherInfo, comp);
          }
          return false;
        }
        return false;
      }
      return (object) obj == null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      DlsMappingSingleDaemon dlsMappingSingleDaemon = obj as DlsMappingSingleDaemon;
      if (dlsMappingSingleDaemon != null)
        return this.Equals(dlsMappingSingleDaemon, comp);
      return false;
    }

    /// <summary>
    /// Checks the daemon with its object Equals, then calls the typed DlsMappingInfo.Equals. That
    /// path ends in DataMapping.czi and uses no comparer.
    /// </summary>
    public bool Equals(DlsMappingSingleDaemon obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          DaemonType thisDaemon = this.daemonField;
          DaemonType otherDaemon = obj.daemonField;
          if (thisDaemon.Equals((object) otherDaemon))
          {
            DlsMappingInfo<string> thisInfo = this.infoField;
            DlsMappingInfo<string> otherInfo = obj.infoField;
            return thisInfo.Equals(otherInfo);
          }
          return false;
        }
        return false;
      }
      return (object) obj == null;
    }

    /// <summary>
    /// The as-cast sends null and objects of other types to false without throwing.
    /// </summary>
    public override bool Equals(object obj)
    {
      DlsMappingSingleDaemon dlsMappingSingleDaemon = obj as DlsMappingSingleDaemon;
      if (dlsMappingSingleDaemon != null)
        return this.Equals(dlsMappingSingleDaemon);
      return false;
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed partial class MultiDaemonMappingInfo : IEquatable<MultiDaemonMappingInfo>, IStructuralEquatable, IComparable<MultiDaemonMappingInfo>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The name and the daemon it is tied to. Both are set only by the constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string nameField;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DaemonType daemonField;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string name
    {
      [DebuggerNonUserCode]
      get
      {
        return nameField;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public DaemonType daemon
    {
      [DebuggerNonUserCode]
      get
      {
        return daemonField;
      }
    }
    /// <summary>
    /// Internal aliases that return the same two backing fields as the public properties.
    /// </summary>
    internal string das => this.nameField;
    internal DaemonType dat => this.daemonField;

    /// <summary>
    /// Stores the name and daemon as given, with no validation, so a null name is accepted.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (MultiDaemonMappingInfo))]
    public MultiDaemonMappingInfo(string name, DaemonType daemon)
    {
      this.nameField = name;
      this.daemonField = daemon;
    }

    public override string ToString()
    {
      // Uses the same "%+A" structured printer as the other records, writing name and daemon with
      // their field names.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MultiDaemonMappingInfo, string>>((PrintfFormat<FSharpFunc<MultiDaemonMappingInfo, string>, Unit, string, string, MultiDaemonMappingInfo>) new PrintfFormat<FSharpFunc<MultiDaemonMappingInfo, string>, Unit, string, string, MultiDaemonMappingInfo>("%+A")).Invoke(this);
    }
  }
  }
}
