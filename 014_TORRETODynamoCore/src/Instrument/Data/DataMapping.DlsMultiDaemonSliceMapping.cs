/*
 * Holds one immutable record of sixteen values: a target data frequency, a DLS daemon, and
 * mappings for integration time, ACF, ACF flags, intensity, temperatures, pressure, and optional
 * SLS, fan, laser and E-field readings. It gives the record structural equality, hashing, ordering
 * and text output. The constructor stores each argument unchanged, and the comparison, equality
 * and hash members then read the same sixteen fields in fixed orders. NeededDaemons collects the
 * daemons behind the mappings it reads and removes duplicates. Optional values are FSharpOption
 * instances, with None held as null, so each read of one checks for null first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using CompilationMappingAttribute = Microsoft.FSharp.Core.CompilationMappingAttribute;
using SourceConstructFlags = Microsoft.FSharp.Core.SourceConstructFlags;

#nullable enable
namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class DataMapping
  {
    internal static partial class Internal
    {
      internal static partial class DlsMultiDaemonMapping
      {
        internal sealed partial class DlsSliceMapping : IEquatable<DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping>, IStructuralEquatable, global::System.IComparable<DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping>, global::System.IComparable, IStructuralComparable
        {
          /// <summary>
          /// DynamicDependency tells the .NET trimmer to keep every field and property of
          /// DlsSliceMapping whenever this constructor is kept, so reflection-based code such as
          /// the %+A printer in ToString can still find them. The constructor assigns all sixteen
          /// arguments to the fields dhm through dib in parameter order and checks none of them.
          /// Pass FSharpOption.None, which is null, for an optional reading that is absent.
          /// </summary>
          [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping))]
          internal DlsSliceMapping(double targetDataFrequency, DaemonType dlsDaemon, DataMapping.Internal.SingleValueMapping integrationTime, DataMapping.Internal.MultiValueMapping acf, DataMapping.Internal.SingleValueMapping acfFlags, DataMapping.Internal.SingleValueMapping dlsIntensity, DataMapping.Internal.SingleValueMappingWithDaemon temperature, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> systemTemperature, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> benchTemperature, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> palsAmplitude, DataMapping.Internal.SingleValueMappingWithDaemon n2Pressure, FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>> sls, FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon> fanSpeed, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> laserDriveCurrent, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldCurrent, FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldVoltage)
          {
            this.dhm = targetDataFrequency;
            this.dhn = dlsDaemon;
            this.dho = integrationTime;
            this.dhp = acf;
            this.dhq = acfFlags;
            this.dhr = dlsIntensity;
            this.dhs = temperature;
            this.dht = systemTemperature;
            this.dhu = benchTemperature;
            this.dhv = palsAmplitude;
            this.dhw = n2Pressure;
            this.dhx = sls;
            this.dhy = fanSpeed;
            this.dhz = laserDriveCurrent;
            this.dia = eFieldCurrent;
            this.dib = eFieldVoltage;
          }

          /// <summary>
          /// This attribute records eFieldVoltage as record field 15, counted from zero, which is
          /// the sixteenth and last constructor argument. The getter returns dib unchanged.
          /// </summary>
          [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Field, 15)]
          internal FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> eFieldVoltage => this.dib;

          /// <summary>
          /// Formats the whole record with F# structured %+A printing, so the text follows whatever
          /// the field values print as.
          /// </summary>
          public override string ToString()
          {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping, string>, Unit, string, string, DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping>("%+A")).Invoke(this);
          }

          /// <summary>
          /// Orders records by comparing fields one at a time and returning the first nonzero
          /// result, so earlier fields outrank later ones. The sequence is dhm, dhn, dho, dhp, dhq,
          /// dhr, dhs, dht, dhu, dhv, dhw. If all of these tie, the result comes from dhk.
          /// </summary>
          public int CompareTo(DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping obj)
          {
            // A null record sorts before a non-null one, and two nulls compare as 0.
            if (this == null)
              return obj == null ? 0 : -1;
            if (obj == null)
              return 1;
            // The target frequency decides first. For example, 10.0 against 20.0 returns a
            // negative value without reading any other field.
            int num1 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhm, obj.dhm);
            if (num1 < 0)
              return num1;
            if (num1 > 0)
              return num1;
            int num2 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhn, obj.dhn);
            if (num2 < 0)
              return num2;
            if (num2 > 0)
              return num2;
            int num3 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dho, obj.dho);
            if (num3 < 0)
              return num3;
            if (num3 > 0)
              return num3;
            int num4 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhp, obj.dhp);
            if (num4 < 0)
              return num4;
            if (num4 > 0)
              return num4;
            int num5 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhq, obj.dhq);
            if (num5 < 0)
              return num5;
            if (num5 > 0)
              return num5;
            int num6 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhr, obj.dhr);
            if (num6 < 0)
              return num6;
            if (num6 > 0)
              return num6;
            int num7 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhs, obj.dhs);
            if (num7 < 0)
              return num7;
            if (num7 > 0)
              return num7;
            int num8 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dht, obj.dht);
            if (num8 < 0)
              return num8;
            if (num8 > 0)
              return num8;
            int num9 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhu, obj.dhu);
            if (num9 < 0)
              return num9;
            if (num9 > 0)
              return num9;
            int num10 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhv, obj.dhv);
            if (num10 < 0)
              return num10;
            if (num10 > 0)
              return num10;
            int num11 = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare(this.dhw, obj.dhw);
            if (num11 < 0)
              return num11;
            if (num11 > 0)
              return num11;
            // Any tie left after dhw is settled by dhk, which gets both records and a null
            // comparer.
            return DataMapping.Internal.DlsMultiDaemonMapping.dhk(this, obj, (IComparer) null);
          }

          /// <summary>
          /// A null obj casts to null, and the typed overload then returns 1. Any object that is
          /// not a DlsSliceMapping throws InvalidCastException from the cast.
          /// </summary>
          public int CompareTo(object obj) => this.CompareTo((DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj);

          /// <summary>
          /// Follows the same field order as the typed CompareTo but passes comp down to each
          /// field's comparison. The final tie-break goes to dhl instead of dhk.
          /// </summary>
          public int CompareTo(object obj, IComparer comp)
          {
            // The cast runs before the null checks, so a non-matching type throws even when this
            // record could otherwise have been compared.
            DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping dlsSliceMapping = (DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj;
            if (this == null)
              return (DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj == null ? 0 : -1;
            if ((DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj == null)
              return 1;
            double x1 = this.dhm;
            double y1 = dlsSliceMapping.dhm;
            // The plain operators handle ordinary doubles. Only when none of <, > or == holds,
            // which means at least one side is NaN (for example NaN against 1.0), does comp
            // decide.
            int num1 = x1 < y1 ? -1 : (x1 > y1 ? 1 : (x1 == y1 ? 0 : global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x1, y1)));
            if (num1 < 0)
              return num1;
            if (num1 > 0)
              return num1;
            // The mapping fields supply their own comparer-aware CompareTo, so comp reaches their
            // nested values.
            int num2 = this.dhn.CompareTo((object) dlsSliceMapping.dhn, comp);
            if (num2 < 0)
              return num2;
            if (num2 > 0)
              return num2;
            int num3 = this.dho.CompareTo((object) dlsSliceMapping.dho, comp);
            if (num3 < 0)
              return num3;
            if (num3 > 0)
              return num3;
            int num4 = this.dhp.CompareTo((object) dlsSliceMapping.dhp, comp);
            if (num4 < 0)
              return num4;
            if (num4 > 0)
              return num4;
            int num5 = this.dhq.CompareTo((object) dlsSliceMapping.dhq, comp);
            if (num5 < 0)
              return num5;
            if (num5 > 0)
              return num5;
            int num6 = this.dhr.CompareTo((object) dlsSliceMapping.dhr, comp);
            if (num6 < 0)
              return num6;
            if (num6 > 0)
              return num6;
            int num7 = this.dhs.CompareTo((object) dlsSliceMapping.dhs, comp);
            if (num7 < 0)
              return num7;
            if (num7 > 0)
              return num7;
            // The optional fields go through the generic comparer because they may be null (None).
            // Calling CompareTo on them directly would fail for None.
            int num8 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dht, dlsSliceMapping.dht);
            if (num8 < 0)
              return num8;
            if (num8 > 0)
              return num8;
            int num9 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhu, dlsSliceMapping.dhu);
            if (num9 < 0)
              return num9;
            if (num9 > 0)
              return num9;
            int num10 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhv, dlsSliceMapping.dhv);
            if (num10 < 0)
              return num10;
            if (num10 > 0)
              return num10;
            // dhw is compared after the three optional temperature-and-amplitude fields, matching
            // the typed overload's order.
            int num11 = this.dhw.CompareTo((object) dlsSliceMapping.dhw, comp);
            if (num11 < 0)
              return num11;
            if (num11 > 0)
              return num11;
            // dhl settles any tie remaining after dhw and receives comp, both records and a null
            // fourth argument.
            return DataMapping.Internal.DlsMultiDaemonMapping.dhl(comp, this, dlsSliceMapping, null);
          }

          /// <summary>
          /// Builds the hash by folding every field into an accumulator, from dib backwards to dhm.
          /// Each step computes -1640531527 + (fieldHash + (num1 &lt;&lt; 6) + (num1 &gt;&gt; 2)).
          /// For example, with num1 = 4 the shifted part is 256 + 1 = 257, which is added to the
          /// field hash before the constant. Because each step mixes in the previous total, the
          /// same values in different fields usually produce different hashes.
          /// </summary>
          public int GetHashCode(IEqualityComparer comp)
          {
            if (this == null)
              return 0;
            int num1 = 0;
            // Optional fields are hashed through the generic helper so that a null None still
            // yields a hash with comp.
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dib) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dia) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhz) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>>(comp, this.dhy) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>>(comp, this.dhx) + ((num1 << 6) + (num1 >> 2)));
            // dhw is not optional, so its own GetHashCode(comp) is called directly.
            num1 = -1640531527 + (this.dhw.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhv) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhu) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dht) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (this.dhs.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (this.dhr.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (this.dhq.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (this.dhp.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (this.dho.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            num1 = -1640531527 + (this.dhn.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
            // The target frequency is folded in last, so it shifts the least through later steps.
            num1 = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.dhm) + ((num1 << 6) + (num1 >> 2)));
            return num1;
          }

          /// <summary>
          /// Uses F#'s GenericEqualityComparer, which keeps this hash in line with
          /// GetHashCode(comp) under that same comparer.
          /// </summary>
          public sealed override int GetHashCode() => this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

          /// <summary>
          /// Compares all sixteen fields in declaration order and stops at the first mismatch.
          /// Mapping fields use their Equals(object, comp) and optional fields use the generic
          /// helper, so None values compare without dereferencing null.
          /// </summary>
          internal bool Equals(DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping obj, IEqualityComparer comp)
          {
            if (this == null)
              return (DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj == null;
            // dhm is tested with plain ==, so two NaN frequencies are unequal on this path, while
            // Equals(DlsSliceMapping) treats them as equal.
            return (DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj != null && this.dhm == obj.dhm && this.dhn.Equals((object) obj.dhn, comp) && this.dho.Equals((object) obj.dho, comp) && this.dhp.Equals((object) obj.dhp, comp) && this.dhq.Equals((object) obj.dhq, comp) && this.dhr.Equals((object) obj.dhr, comp) && this.dhs.Equals((object) obj.dhs, comp) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dht, obj.dht) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhu, obj.dhu) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhv, obj.dhv) && this.dhw.Equals((object) obj.dhw, comp) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>>(comp, this.dhx, obj.dhx) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>>(comp, this.dhy, obj.dhy) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dhz, obj.dhz) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dia, obj.dia) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(comp, this.dib, obj.dib);
          }

          /// <summary>
          /// The type pattern yields false for null or for any other type before the field
          /// comparison runs.
          /// </summary>
          public bool Equals(object obj, IEqualityComparer comp)
          {
            return obj is DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping a && this.Equals(a, comp);
          }

          /// <summary>
          /// Lists the daemons this slice reads from, in a fixed order: dhn, the daemons of dhs and
          /// dhw, then those of optional mappings only when present. dht, dhu, dhv and dhy add
          /// nothing here.
          /// </summary>
          internal FSharpList<DaemonType> NeededDaemons
          {
            get
            {
              // ListCollector appends in order, and Close turns the items into an F# list with
              // that order kept.
              ListCollector<DaemonType> listCollector = new ListCollector<DaemonType>();
              listCollector.Add(this.dhn);
              listCollector.Add(this.dhs.dfo);
              listCollector.Add(this.dhw.dfo);
              FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> dhz = this.dhz;
              // An FSharpOption that is null is None, so the laser-drive-current daemon is added
              // only when the mapping exists.
              if ((object) dhz != null)
                listCollector.Add(dhz.Value.dfo);
              FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>> dhx = this.dhx;
              if ((object) dhx != null)
              {
                aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon> sls = dhx.Value;
                // When SLS is present, its intensity, forward-monitor and laser-monitor daemons
                // are added in that order as one three-item list.
                listCollector.AddMany((IEnumerable<DaemonType>) FSharpList<DaemonType>.Cons(sls.slsIntensity.dfo, FSharpList<DaemonType>.Cons(sls.forwardMonitor.dfo, FSharpList<DaemonType>.Cons(sls.laserMonitor.dfo, FSharpList<DaemonType>.Empty))));
              }
              FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> dib = this.dib;
              FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> dia = this.dia;
              // The voltage and current daemons are added only when both dib and dia are Some. If
              // just one of them is present, neither daemon joins the list.
              if ((object) dib != null)
              {
                FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> voltageOption = dib;
                if ((object) dia != null)
                {
                  FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon> currentOption = dia;
                  DataMapping.Internal.SingleValueMappingWithDaemon current = currentOption.Value;
                  DataMapping.Internal.SingleValueMappingWithDaemon voltage = voltageOption.Value;
                  // Voltage is added before current, even though the current option is unwrapped
                  // first.
                  listCollector.Add(voltage.dfo);
                  listCollector.Add(current.dfo);
                }
              }
              // Distinct drops repeated daemons and keeps the order of first appearance. For
              // example, [A; B; A; C] becomes [A; B; C], so a daemon shared by several mappings
              // appears once.
              return ListModule.Distinct<DaemonType>(listCollector.Close());
            }
          }

          /// <summary>
          /// Compares all sixteen fields with F#'s equivalence-relation equality, stopping at the
          /// first difference. Mapping fields use their typed Equals, and optional fields use
          /// GenericEqualityERIntrinsic, which handles None as null.
          /// </summary>
          public bool Equals(DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping obj)
          {
            // Two null records are equal, and a null record never equals a non-null one.
            if (this == null)
              return (DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj == null;
            if ((DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping) obj == null)
              return false;
            double x1 = this.dhm;
            double y1 = obj.dhm;
            // The NaN test x1 != x1 && y1 != y1 makes two NaN frequencies equal, so NaN against
            // NaN passes while NaN against 5.0 returns false. This keeps equality reflexive, which
            // lets records serve as dictionary keys.
            if (!(x1 == y1 || x1 != x1 && y1 != y1) || !this.dhn.Equals(obj.dhn) || !this.dho.Equals(obj.dho))
              return false;
            DataMapping.Internal.MultiValueMapping dhp = this.dhp;
            // dhp through dhx are checked in a single chain, and any mismatch returns false before
            // the remaining fields are read.
            if (!dhp.Equals(obj.dhp) || !this.dhq.Equals(obj.dhq) || !this.dhr.Equals(obj.dhr) || !this.dhs.Equals(obj.dhs) || !global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(this.dht, obj.dht) || !global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(this.dhu, obj.dhu) || !global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(this.dhv, obj.dhv) || !this.dhw.Equals(obj.dhw) || !global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<aia<DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon, DataMapping.Internal.SingleValueMappingWithDaemon>>>(this.dhx, obj.dhx))
              return false;
            FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon> dhy = this.dhy;
            // The last four fields, fan speed, laser drive current, E-field current and E-field
            // voltage, must all match for the result to be true.
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.Internal.MultiValueMappingWithDaemon>>(dhy, obj.dhy) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(this.dhz, obj.dhz) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(this.dia, obj.dia) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DataMapping.Internal.SingleValueMappingWithDaemon>>(this.dib, obj.dib);
          }
        }
      }
    }
  }
}
#nullable restore
