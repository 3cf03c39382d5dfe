// Written new for the build: the HPLC and HPLC Connect mapping-info records, and the constructor,
// last three fields and equality/ordering of ElsMappingInfo (DataMapping.DlsMalsCameraInfo.cs has its first
// fields), were not among the sources. Fields in the order their callers construct them and
// under the names their readers use (dbf.. are the records' field names in the DataMapping pieces).
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;

namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class DataMapping
  {
    public sealed partial class ElsMappingInfo
    {
      /// <summary>
      /// Parameters are stored in the order dbf..dbl and Fields read them, so reordering them
      /// changes equality, ordering and hash results.
      /// </summary>
      public ElsMappingInfo(DaemonType daemon, string intervalIndex, string temperature, string elsDetector, string field4, string field5, string field6)
      {
        _daemon = daemon; _intervalIndex = intervalIndex; _temperature = temperature; _elsDetector = elsDetector;
        _field4 = field4; _field5 = field5; _field6 = field6;
      }

      internal DaemonType dbf => _daemon;
      internal string dbg => _intervalIndex;
      internal string dbh => _temperature;
      internal string dbi => _elsDetector;
      internal string dbj => _field4;
      internal string dbk => _field5;
      internal string dbl => _field6;

      /// <summary>
      /// This is the order of comparison and hashing. String fields are compared ordinally, not by
      /// culture.
      /// </summary>
      internal object[] Fields => new object[] { _daemon, _intervalIndex, _temperature, _elsDetector, _field4, _field5, _field6 };

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ElsMappingInfo, string>, Unit, string, string, ElsMappingInfo>("%+A")).Invoke(this);
      /// <summary>
      /// Passing null returns 1, so every record sorts after null.
      /// </summary>
      public int CompareTo(ElsMappingInfo obj) => InfoRecords.Compare(Fields, obj?.Fields, LanguagePrimitives.GenericComparer);
      /// <summary>
      /// Any argument that is not an ElsMappingInfo throws InvalidCastException. Null is let
      /// through and gives 1.
      /// </summary>
      public int CompareTo(object obj) => CompareTo((ElsMappingInfo)obj);
      public int CompareTo(object obj, IComparer comp) => InfoRecords.Compare(Fields, ((ElsMappingInfo)obj)?.Fields, comp);
      public int GetHashCode(IEqualityComparer comp) => InfoRecords.Hash(Fields, comp);
      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      /// <summary>
      /// Returns false for null or any other type and never throws.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) => obj is ElsMappingInfo other && InfoRecords.Equal(Fields, other.Fields, comp);
      /// <summary>
      /// The equivalence-relation comparer keeps IEquatable equality consistent with GetHashCode
      /// for dictionary and set keys.
      /// </summary>
      public bool Equals(ElsMappingInfo obj) => obj != null && InfoRecords.Equal(Fields, obj.Fields, LanguagePrimitives.GenericEqualityERComparer);
      public override bool Equals(object obj) => obj is ElsMappingInfo other && Equals(other);
    }

    /// <summary>
    /// Follows the same record pattern as ElsMappingInfo: the daemon, then six strings, all of
    /// which take part in equality, ordering and hashing.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class HplcMappingInfo : IEquatable<HplcMappingInfo>, IStructuralEquatable, IComparable<HplcMappingInfo>, IComparable, IStructuralComparable
    {
      internal readonly DaemonType _dbm;
      internal readonly string _dbn, _dbo, _dbp, _dbq, _dbr, _dbs;

      public HplcMappingInfo(DaemonType daemon, string pumpPower, string pumpInitialized, string flowRatios, string flowRate, string highPressureLimit, string lowPressureLimit)
      {
        _dbm = daemon; _dbn = pumpPower; _dbo = pumpInitialized; _dbp = flowRatios; _dbq = flowRate; _dbr = highPressureLimit; _dbs = lowPressureLimit;
      }

      /// <summary>
      /// These indexes give the record field order that F# reflection and %+A printing use. Keep
      /// them in step with the constructor and Fields.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)] internal DaemonType dbm => _dbm;
      [CompilationMapping(SourceConstructFlags.Field, 1)] internal string dbn => _dbn;
      [CompilationMapping(SourceConstructFlags.Field, 2)] internal string dbo => _dbo;
      [CompilationMapping(SourceConstructFlags.Field, 3)] internal string dbp => _dbp;
      [CompilationMapping(SourceConstructFlags.Field, 4)] internal string dbq => _dbq;
      [CompilationMapping(SourceConstructFlags.Field, 5)] internal string dbr => _dbr;
      [CompilationMapping(SourceConstructFlags.Field, 6)] internal string dbs => _dbs;

      internal object[] Fields => new object[] { _dbm, _dbn, _dbo, _dbp, _dbq, _dbr, _dbs };

      /// <summary>
      /// Prints the record with its field names in F# %+A layout. A new format object is built on
      /// each call.
      /// </summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HplcMappingInfo, string>, Unit, string, string, HplcMappingInfo>("%+A")).Invoke(this);
      public int CompareTo(HplcMappingInfo obj) => InfoRecords.Compare(Fields, obj?.Fields, LanguagePrimitives.GenericComparer);
      public int CompareTo(object obj) => CompareTo((HplcMappingInfo)obj);
      public int CompareTo(object obj, IComparer comp) => InfoRecords.Compare(Fields, ((HplcMappingInfo)obj)?.Fields, comp);
      public int GetHashCode(IEqualityComparer comp) => InfoRecords.Hash(Fields, comp);
      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      public bool Equals(object obj, IEqualityComparer comp) => obj is HplcMappingInfo other && InfoRecords.Equal(Fields, other.Fields, comp);
      public bool Equals(HplcMappingInfo obj) => obj != null && InfoRecords.Equal(Fields, obj.Fields, LanguagePrimitives.GenericEqualityERComparer);
      public override bool Equals(object obj) => obj is HplcMappingInfo other && Equals(other);
    }

    /// <summary>
    /// Holds the daemon, then four strings. deu passes _dbx into a MultiValueMapping.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class HplcConnectMappingInfo : IEquatable<HplcConnectMappingInfo>, IStructuralEquatable, IComparable<HplcConnectMappingInfo>, IComparable, IStructuralComparable
    {
      internal readonly DaemonType _dbt;
      internal readonly string _dbu, _dbv, _dbw, _dbx;

      public HplcConnectMappingInfo(DaemonType daemon, string pressure, string ripple, string flowRate, string uvSignal)
      {
        _dbt = daemon; _dbu = pressure; _dbv = ripple; _dbw = flowRate; _dbx = uvSignal;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)] internal DaemonType dbt => _dbt;
      [CompilationMapping(SourceConstructFlags.Field, 1)] internal string dbu => _dbu;
      [CompilationMapping(SourceConstructFlags.Field, 2)] internal string dbv => _dbv;
      [CompilationMapping(SourceConstructFlags.Field, 3)] internal string dbw => _dbw;
      [CompilationMapping(SourceConstructFlags.Field, 4)] internal string dbx => _dbx;

      internal object[] Fields => new object[] { _dbt, _dbu, _dbv, _dbw, _dbx };

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<HplcConnectMappingInfo, string>, Unit, string, string, HplcConnectMappingInfo>("%+A")).Invoke(this);
      public int CompareTo(HplcConnectMappingInfo obj) => InfoRecords.Compare(Fields, obj?.Fields, LanguagePrimitives.GenericComparer);
      public int CompareTo(object obj) => CompareTo((HplcConnectMappingInfo)obj);
      public int CompareTo(object obj, IComparer comp) => InfoRecords.Compare(Fields, ((HplcConnectMappingInfo)obj)?.Fields, comp);
      public int GetHashCode(IEqualityComparer comp) => InfoRecords.Hash(Fields, comp);
      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      public bool Equals(object obj, IEqualityComparer comp) => obj is HplcConnectMappingInfo other && InfoRecords.Equal(Fields, other.Fields, comp);
      public bool Equals(HplcConnectMappingInfo obj) => obj != null && InfoRecords.Equal(Fields, obj.Fields, LanguagePrimitives.GenericEqualityERComparer);
      public override bool Equals(object obj) => obj is HplcConnectMappingInfo other && Equals(other);
    }

    /// <summary>Field-by-field record equality, ordering and hashing, as F# records do it.</summary>
    internal static class InfoRecords
    {
      /// <summary>
      /// A null b means the other record was null, and every record orders after null. Strings use
      /// CompareOrdinal, which puts null before any string. A null string in a fails the string
      /// test and falls to the generic comparison instead. b must have the same length as a, with
      /// the same kind of value at each position.
      /// </summary>
      internal static int Compare(object[] a, object[] b, IComparer comp)
      {
        if (b == null)
          return 1;
        for (int i = 0; i < a.Length; i++)
        {
          int r = a[i] is string s ? string.CompareOrdinal(s, (string)b[i]) : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
          if (r != 0)
            return r;
        }
        return 0;
      }

      /// <summary>
      /// This is the same fold as F# records use: last field first, with num = -1640531527 +
      /// hash(field) + (num &lt;&lt; 6) + (num &gt;&gt; 2). A lone field hashing to 5 gives
      /// -1640531522. Wrapping overflow is part of the result.
      /// </summary>
      internal static int Hash(object[] a, IEqualityComparer comp)
      {
        int num = 0;
        for (int i = a.Length - 1; i >= 0; i--)
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a[i]) + ((num << 6) + (num >> 2)));
        return num;
      }

      /// <summary>
      /// Stops at the first unequal field. Both arrays must have the same length, which holds when
      /// both come from the same record type.
      /// </summary>
      internal static bool Equal(object[] a, object[] b, IEqualityComparer comp)
      {
        for (int i = 0; i < a.Length; i++)
          if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a[i], b[i]))
            return false;
        return true;
      }
    }
  }
}
