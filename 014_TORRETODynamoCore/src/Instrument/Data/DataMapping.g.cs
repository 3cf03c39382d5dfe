using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Data {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class DataMapping {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class SlsMappingInfo<info> : System.IEquatable<SlsMappingInfo<info>>, IStructuralEquatable, IComparable<SlsMappingInfo<info>>, System.IComparable, IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal info slsIntensityField;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal info forwardMonitorField;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal info laserMonitorField;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public info slsIntensity { [DebuggerNonUserCode] get => this.slsIntensityField; }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public info forwardMonitor { [DebuggerNonUserCode] get => this.forwardMonitorField; }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public info laserMonitor { [DebuggerNonUserCode] get => this.laserMonitorField; }
      internal info czz => this.slsIntensityField;
      internal info daa => this.forwardMonitorField;
      internal info dab => this.laserMonitorField;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlsMappingInfo<>))]
      public SlsMappingInfo(info slsIntensity, info forwardMonitor, info laserMonitor) {
        this.slsIntensityField = slsIntensity;
        this.forwardMonitorField = forwardMonitor;
        this.laserMonitorField = laserMonitor;
      }
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsMappingInfo<info>, string>>(new PrintfFormat<FSharpFunc<SlsMappingInfo<info>, string>, Unit, string, string, SlsMappingInfo<info>>("%+A")).Invoke(this);
      public int CompareTo(SlsMappingInfo<info> obj) {
        if (this != null) {
          if (obj != null) {
            var comparer = LanguagePrimitives.GenericComparer;
            var result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comparer, this.slsIntensityField, obj.slsIntensityField);
            if (result != 0) {
              return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comparer, this.forwardMonitorField, obj.forwardMonitorField);
            if (result != 0) {
              return result;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comparer, this.laserMonitorField, obj.laserMonitorField);
          }

          return 1;
        }

        return obj != null ? -1 : 0;
      }
      public int CompareTo(object obj) => this.CompareTo((SlsMappingInfo<info>) obj);
    }

    internal static int CompareDls<info>(
      DataMapping.DlsMappingInfo<info> @this,
      DataMapping.DlsMappingInfo<info> obj,
      Unit unitVar) {
      var result = string.CompareOrdinal(@this.dac, obj.dac);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dad, obj.dad);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dae, obj.dae);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.daf, obj.daf);
      if (result != 0)
        return result;
      IComparer comparer = LanguagePrimitives.GenericComparer;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comparer, @this.dag, obj.dag);
      if (result < 0)
        return result;
      return DataMapping.czb<info>(@this, obj, result, null);
    }

    internal static int CompareDlsStructural<info>(
      IComparer comp,
      DataMapping.DlsMappingInfo<info> @this,
      DataMapping.DlsMappingInfo<info> objTemp,
      Unit unitVar) {
      var result = string.CompareOrdinal(@this.dac, objTemp.dac);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dad, objTemp.dad);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dae, objTemp.dae);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.daf, objTemp.daf);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comp, @this.dag, objTemp.dag);
      if (result < 0)
        return result;
      return DataMapping.cze<info>(comp, @this, objTemp, result, null);
    }

    // Tails of the DlsMappingInfo comparisons and equalities: the fields after temperature (dag),
    // in declaration order. result is the (non-negative) comparison of dag.
    internal static int czb<info>(DataMapping.DlsMappingInfo<info> @this, DataMapping.DlsMappingInfo<info> obj, int result, Unit unitVar) =>
      cze<info>(LanguagePrimitives.GenericComparer, @this, obj, result, unitVar);

    internal static int cze<info>(IComparer comp, DataMapping.DlsMappingInfo<info> @this, DataMapping.DlsMappingInfo<info> obj, int result, Unit unitVar) {
      if (result > 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dah, obj.dah);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dai, obj.dai);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<info>(comp, @this.daj, obj.daj);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DataMapping.SlsMappingInfo<info>>>(comp, @this.dak, obj.dak);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dal, obj.dal);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dam, obj.dam);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dan, obj.dan);
      if (result != 0)
        return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dao, obj.dao);
      if (result != 0)
        return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dap, obj.dap);
    }

    // Equality of the fields after systemTemperature (dah), with the caller's comparer.
    internal static bool czh<info>(DataMapping.DlsMappingInfo<info> @this, DataMapping.DlsMappingInfo<info> obj, IEqualityComparer comp, Unit unitVar) =>
      LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dai, obj.dai)
      && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<info>(comp, @this.daj, obj.daj)
      && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.SlsMappingInfo<info>>>(comp, @this.dak, obj.dak)
      && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dal, obj.dal)
      && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dam, obj.dam)
      && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dan, obj.dan)
      && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dao, obj.dao)
      && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dap, obj.dap);

    // Equality of the fields after dlsIntensity (daf), F# equivalence-relation equality.
    internal static bool czi<info>(DataMapping.DlsMappingInfo<info> @this, DataMapping.DlsMappingInfo<info> obj, Unit unitVar) =>
      LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<info>(@this.dag, obj.dag)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<info>>(@this.dah, obj.dah)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<info>>(@this.dai, obj.dai)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<info>(@this.daj, obj.daj)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.SlsMappingInfo<info>>>(@this.dak, obj.dak)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<info>>(@this.dal, obj.dal)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<info>>(@this.dam, obj.dam)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<info>>(@this.dan, obj.dan)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<info>>(@this.dao, obj.dao)
      && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<info>>(@this.dap, obj.dap);

    internal static int HashDls<info>(
      IEqualityComparer comp,
      DataMapping.DlsMappingInfo<info> @this,
      Unit unitVar) {
      var hash = 0;
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dap) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dao) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dan) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dam) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dal) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.SlsMappingInfo<info>>>(comp, @this.dak) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<info>(comp, @this.daj) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dai) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<info>>(comp, @this.dah) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<info>(comp, @this.dag) + ((hash << 6) + (hash >> 2)));
      var text = @this.daf;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dae;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dad;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dac;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    internal static int CompareMals(
      DataMapping.MalsMappingInfo @this,
      DataMapping.MalsMappingInfo obj,
      Unit unitVar) {
      var result = string.CompareOrdinal(@this.daz, obj.daz);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dba, obj.dba);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbb, obj.dbb);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbc, obj.dbc);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbd, obj.dbd);
    }

    internal static int CompareMalsStructural(DataMapping.MalsMappingInfo @this, DataMapping.MalsMappingInfo objTemp, Unit unitVar) {
      var result = string.CompareOrdinal(@this.daz, objTemp.daz);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dba, objTemp.dba);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbb, objTemp.dbb);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbc, objTemp.dbc);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbd, objTemp.dbd);
    }

    internal static int HashMals(IEqualityComparer comp, DataMapping.MalsMappingInfo @this, Unit unitVar) {
      var hash = 0;
      var text = @this.dbd;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbc;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbb;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dba;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.daz;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.day;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      return -1640531527 + (@this.dax.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    }

    internal static int CompareEls(
      DataMapping.ElsMappingInfo @this,
      DataMapping.ElsMappingInfo obj,
      Unit unitVar) {
      var result = string.CompareOrdinal(@this.dbh, obj.dbh);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbi, obj.dbi);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbj, obj.dbj);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbk, obj.dbk);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbl, obj.dbl);
    }

    internal static int CompareElsStructural(DataMapping.ElsMappingInfo @this, DataMapping.ElsMappingInfo objTemp, Unit unitVar) {
      var result = string.CompareOrdinal(@this.dbh, objTemp.dbh);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbi, objTemp.dbi);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbj, objTemp.dbj);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbk, objTemp.dbk);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbl, objTemp.dbl);
    }

    internal static int HashEls(IEqualityComparer comp, DataMapping.ElsMappingInfo @this, Unit unitVar) {
      var hash = 0;
      var text = @this.dbl;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbk;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbj;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbi;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbh;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbg;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      return -1640531527 + (@this.dbf.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    }

    internal static int CompareHplc(DataMapping.HplcMappingInfo @this, DataMapping.HplcMappingInfo obj, Unit unitVar) {
      var result = string.CompareOrdinal(@this.dbo, obj.dbo);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbp, obj.dbp);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbq, obj.dbq);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbr, obj.dbr);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbs, obj.dbs);
    }

    internal static int CompareHplcStructural(DataMapping.HplcMappingInfo @this, DataMapping.HplcMappingInfo objTemp, Unit unitVar) {
      var result = string.CompareOrdinal(@this.dbo, objTemp.dbo);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbp, objTemp.dbp);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbq, objTemp.dbq);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbr, objTemp.dbr);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbs, objTemp.dbs);
    }

    internal static int HashHplc(IEqualityComparer comp, DataMapping.HplcMappingInfo @this, Unit unitVar) {
      var hash = 0;
      var text = @this.dbs;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbr;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbq;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbp;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbo;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbn;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      return -1640531527 + (@this.dbm.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    }

    internal static int CompareHplcConnect(
      DataMapping.HplcConnectMappingInfo @this,
      DataMapping.HplcConnectMappingInfo obj,
      Unit unitVar) {
      IComparer comparer = LanguagePrimitives.GenericComparer;
      var result = @this.dbt.CompareTo((object) obj.dbt, comparer);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbu, obj.dbu);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbv, obj.dbv);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbw, obj.dbw);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbx, obj.dbx);
    }

    internal static int CompareHplcConnectStructural(
      IComparer comp,
      DataMapping.HplcConnectMappingInfo @this,
      DataMapping.HplcConnectMappingInfo objTemp,
      Unit unitVar) {
      var result = @this.dbt.CompareTo((object) objTemp.dbt, comp);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbu, objTemp.dbu);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbv, objTemp.dbv);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dbw, objTemp.dbw);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dbx, objTemp.dbx);
    }

    internal static int ComparePressurization(
      DataMapping.PressurizationMappingInfo @this,
      DataMapping.PressurizationMappingInfo obj,
      Unit unitVar) {
      var result = string.CompareOrdinal(@this.dca, obj.dca);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dcb, obj.dcb);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dcc, obj.dcc);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dcd, obj.dcd);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dce, obj.dce);
    }

    internal static int ComparePressurizationStructural(
      DataMapping.PressurizationMappingInfo @this,
      DataMapping.PressurizationMappingInfo objTemp,
      Unit unitVar) {
      var result = string.CompareOrdinal(@this.dca, objTemp.dca);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dcb, objTemp.dcb);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dcc, objTemp.dcc);
      if (result != 0)
        return result;
      result = string.CompareOrdinal(@this.dcd, objTemp.dcd);
      if (result != 0)
        return result;
      return string.CompareOrdinal(@this.dce, objTemp.dce);
    }

    internal static int HashPressurization(IEqualityComparer comp, DataMapping.PressurizationMappingInfo @this, Unit unitVar) {
      var hash = 0;
      var text = @this.dce;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dcd;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dcc;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dcb;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dca;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      text = @this.dbz;
      hash = -1640531527 + ((text != null ? text.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
      return -1640531527 + (@this.dby.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    }
  }
}
