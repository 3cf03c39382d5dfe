// Written new for the build: the fields, constructor, ordering and hash of the single-daemon DLS
// slice mapping (DataMapping.DlsSingleEquality.cs holds its equality only). Fields in the order DataMapping.SliceLookupAndDlsMapping.cs
// constructs it and DataMapping.DlsSingleEquality.cs compares it.
using System.Collections;
using Microsoft.FSharp.Core;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;

namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class DataMapping
  {
    internal static partial class Internal
    {
      internal static partial class DlsSingleDaemonMapping
      {
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal partial struct DlsSliceMapping
        {
          internal readonly DaemonType dic;                 // daemon
          internal readonly SingleValueMapping did;         // integration time
          internal readonly MultiValueMapping die;          // ACF
          internal readonly SingleValueMapping dif;         // ACF flags
          internal readonly SingleValueMapping dig;         // temperature
          internal readonly FSharpOption<SingleValueMapping> dih; // system temperature
          internal readonly FSharpOption<SingleValueMapping> dii; // bench temperature
          internal readonly FSharpOption<SingleValueMapping> dij; // PALS amplitude
          internal readonly SingleValueMapping dik;         // DLS intensity
          internal readonly SingleValueMapping dil;         // N2 pressure
          internal readonly FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>> dim; // SLS
          internal readonly FSharpOption<MultiValueMapping> din;  // fan speed
          internal readonly FSharpOption<SingleValueMapping> dio; // laser drive current
          internal readonly FSharpOption<SingleValueMapping> dip; // e-field voltage
          internal readonly FSharpOption<SingleValueMapping> diq; // e-field current

          internal DlsSliceMapping(DaemonType daemon, SingleValueMapping integrationTime, MultiValueMapping acf, SingleValueMapping acfFlags, SingleValueMapping temperature,
            FSharpOption<SingleValueMapping> systemTemperature, FSharpOption<SingleValueMapping> benchTemperature, FSharpOption<SingleValueMapping> palsAmplitude,
            SingleValueMapping dlsIntensity, SingleValueMapping n2Pressure, FSharpOption<aia<SingleValueMapping, SingleValueMapping, SingleValueMapping>> sls,
            FSharpOption<MultiValueMapping> fanSpeed, FSharpOption<SingleValueMapping> laserDriveCurrent, FSharpOption<SingleValueMapping> eFieldVoltage, FSharpOption<SingleValueMapping> eFieldCurrent)
          {
            dic = daemon; did = integrationTime; die = acf; dif = acfFlags; dig = temperature; dih = systemTemperature; dii = benchTemperature; dij = palsAmplitude;
            dik = dlsIntensity; dil = n2Pressure; dim = sls; din = fanSpeed; dio = laserDriveCurrent; dip = eFieldVoltage; diq = eFieldCurrent;
          }

          /// <summary>
          /// Ordering and hashing both walk this array, so its order is the ordering key: daemon
          /// first, then integration time, and so on. A new field left out of this array is ignored
          /// by CompareTo and GetHashCode.
          /// </summary>
          private object[] Fields => new object[] { dic, did, die, dif, dig, dih, dii, dij, dik, dil, dim, din, dio, dip, diq };

          public int CompareTo(DlsSliceMapping obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

          /// <summary>
          /// A null or non-DlsSliceMapping argument throws here instead of returning an order,
          /// because unboxing to this struct needs an actual DlsSliceMapping.
          /// </summary>
          public int CompareTo(object obj) => CompareTo((DlsSliceMapping)obj);

          public int CompareTo(object obj, IComparer comp)
          {
            object[] a = Fields, b = ((DlsSliceMapping)obj).Fields;
            for (int i = 0; i < a.Length; i++)
            {
              // The comparison is lexicographic: the first field that differs decides the result,
              // and later fields are not looked at.
              int r = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
              if (r != 0)
                return r;
            }
            return 0;
          }

          public int GetHashCode(IEqualityComparer comp)
          {
            object[] a = Fields;
            int num = 0;
            // Fields are folded from last to first, each step computing num = -1640531527 +
            // hash(field) + (num << 6) + (num >> 2). A single field hashing to 5 gives 5 -
            // 1640531527 = -1640531522. The sums leave the int range, so the result depends on
            // unchecked wrapping.
            for (int i = a.Length - 1; i >= 0; i--)
              num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, a[i]) + ((num << 6) + (num >> 2)));
            return num;
          }

          /// <summary>
          /// Values that compare equal must hash the same, so any change to Fields has to be
          /// matched in the equality.
          /// </summary>
          public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
      }
    }
  }
}
