/*
 * Defines two value-like message types: a record that pairs a measurement count with an experiment
 * name, and a response message with eleven kinds, each marked by an integer tag from 0 to 10.
 * Callers build a response through the static New* factory for its kind, which wraps the payload
 * in the matching nested case class. Readers branch on Tag or an Is* property, then cast to that
 * case class to read the payload. Ordering compares tags first and then hands off to the payload's
 * own comparison, so a LoadingExperiment message orders by its ResultLoadData count and name. Text
 * forms come from F# structural printing.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public sealed partial class ResultLoadData : global::System.IEquatable<ResultLoadData>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ResultLoadData>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// measCount reads bxh. It is the primary ordering key and the second value folded into the
      /// hash.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int measCount => this.bxh;

      /// <summary>
      /// expName reads bxi. It breaks ties in ordering with an ordinal, case-sensitive compare and
      /// takes part in equality through string.Equals.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public string expName => this.bxi;

      /// <summary>
      /// Both values are stored without checks, so a null expName is accepted. The members below
      /// handle it: null equals null, null sorts before any string, and null contributes 0 to the
      /// hash.
      /// </summary>
      public ResultLoadData(int measCount, string expName)
      {
        this.bxh = measCount;
        this.bxi = (string)expName;
      }

      /// <summary>
      /// Renders the record with F# "%+A" structural formatting. The text is for display and logs,
      /// not for parsing back.
      /// </summary>
      public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ResultLoadData, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ResultLoadData, string>, global::Microsoft.FSharp.Core.Unit, string, string, Shared.ResultLoadData>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by measCount numerically, then by expName ordinally. For example, (3,"b") vs
      /// (5,"a") gives -1 because 3 &lt; 5, and the names are never looked at. (3,"a") vs (3,"b")
      /// ties on count and returns a negative value from the name comparison.
      /// </summary>
      public int CompareTo(ResultLoadData obj)
      {
        // A null receiver sorts before any instance, and two nulls compare as 0.
        if ((object)this is null)
        {
          return !((object)obj is null) ? -1 : 0;
        }

        if ((object)obj is null)
        {
          return 1;
        }

        int c = 0;
        System.Collections.IComparer genericComparer = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        // A three-way test is used instead of subtraction, so extreme counts such as int.MinValue
        // vs 1 cannot overflow and flip the sign.
        c = (this.bxh > obj.bxh) ? 1 : ((this.bxh < obj.bxh) ? -1 : 0);
        if (c != 0)
        {
          return c;
        }
        genericComparer = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
        // CompareOrdinal compares UTF-16 code units, so "Z" sorts before "a". Only the sign of the
        // result is meaningful, not its size.
        return string.CompareOrdinal(this.bxi, obj.bxi);
      }

      /// <summary>
      /// The explicit cast throws InvalidCastException for an object of another type. A null
      /// argument stays null and makes the typed overload return 1.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((Shared.ResultLoadData)obj);

      /// <summary>
      /// The structural overload gives the same order as CompareTo(ResultLoadData). The supplied
      /// comparer is not consulted; both fields are compared directly.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        // A non-null argument that is not a ResultLoadData makes this cast throw before any
        // comparison happens.
        var obj1 = (ResultLoadData)obj;
        if ((object)this is null)
        {
          return !((object)obj1 is null) ? -1 : 0;
        }

        if ((object)obj1 is null)
        {
          return 1;
        }

        int num1 = (this.bxh > obj1.bxh) ? 1 : ((this.bxh < obj1.bxh) ? -1 : 0);
        return num1 == 0 ? string.CompareOrdinal(this.bxi, obj1.bxi) : num1;
      }

      /// <summary>
      /// Mixes expName first and then measCount into one int. At each step the constant is added to
      /// the field value plus (hash &lt;&lt; 6) + (hash &gt;&gt; 2) of the running hash. Example:
      /// with a null name, the first step yields -1640531527, because both the name term and the
      /// shift term are 0.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        if ((object)this is null)
        {
          return 0;
        }

        int hash = 0;
        // The string's own hash is used, and it may differ between processes, so these hash values
        // should not be stored or sent elsewhere.
        hash =         (-1640531527 + ((this.bxi != null ? ((object)this.bxi).GetHashCode() + 0 : 0) + ((hash << 6) + (hash >> 2))));
        // Arithmetic here is unchecked by default, so large values wrap around instead of
        // throwing.
        hash =         (-1640531527 + (this.bxh + ((hash << 6) + (hash >> 2))));
        return hash;
      }

      /// <summary>
      /// Routes through the structural overload. Records that are equal share both fields, so they
      /// always produce the same hash.
      /// </summary>
      public sealed override int GetHashCode() => this.GetHashCode((System.Collections.IEqualityComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Returns false for null or any other type. The count is checked first as the cheaper test,
      /// and only then is the name compared.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        if ((object)this is null)
        {
          return (object)obj is null;
        }

        if (!(obj is ResultLoadData instance))
        {
          return false;
        }

        if (this.bxh != instance.bxh)
        {
          return false;
        }

        // The static string.Equals compares ordinally and treats two null names as equal.
        return string.Equals(this.bxi, instance.bxi);
      }

      /// <summary>
      /// Same field rules as the structural overload. A null argument is unequal to a non-null
      /// receiver.
      /// </summary>
      public bool Equals(ResultLoadData obj)
      {
        if ((object)this is null)
        {
          return (object)obj is null;
        }

        if ((object)obj is null)
        {
          return false;
        }

        if (this.bxh != obj.bxh)
        {
          return false;
        }

        return string.Equals(this.bxi, obj.bxi);
      }

      /// <summary>
      /// The pattern match rejects null and other types before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj) => obj is ResultLoadData instance && this.Equals(instance);
    }

    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract partial class ResultStoreResponseMsg : global::System.IEquatable<ResultStoreResponseMsg>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ResultStoreResponseMsg>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Holds the case number, set once by the constructor. Tag, every Is* property and the first
      /// step of CompareTo all read it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Each case class passes its own tag here. Because the constructor is internal, code outside
      /// this assembly cannot derive new cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ResultStoreResponseMsg(int _tag) => this._tag = _tag;

      /// <summary>
      /// Tag 0 wraps a list of measurements. An empty list is a valid payload and sorts before any
      /// non-empty one.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static Shared.ResultStoreResponseMsg NewMeasurements(
        FSharpList<Shared.Measurement> item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.Measurements(item);
      }

      /// <summary>
      /// Each Is* property is true only when Tag equals that case's number. Check it before casting
      /// to the case class.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsMeasurements => this.Tag == 0;

      /// <summary>
      /// Tag 1 carries an optional position and optional bytes. Either one may be None.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      public static Shared.ResultStoreResponseMsg NewImage(
        FSharpOption<Shared.Position> item1,
        FSharpOption<byte[]> item2)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.Image(item1, item2);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsImage => this.Tag == 1;

      /// <summary>
      /// Tag 2 wraps one SpectralData value, and ordering hands off to its CompareTo.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      public static Shared.ResultStoreResponseMsg NewPlateSpectralData(
        Shared.SpectralData item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.PlateSpectralData(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsPlateSpectralData => this.Tag == 2;

      /// <summary>
      /// Tag 3 wraps a list of DataQuality values, compared element by element.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
      public static Shared.ResultStoreResponseMsg NewDataQuality(
        FSharpList<Shared.DataQuality> item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.DataQuality(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsDataQuality => this.Tag == 3;

      /// <summary>
      /// Tag 4 carries a name string, ordered ordinally.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
      public static Shared.ResultStoreResponseMsg NewCollectionName(
        string item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.CollectionName(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsCollectionName => this.Tag == 4;

      /// <summary>
      /// Tag 5 carries an int identifier, ordered numerically.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
      public static Shared.ResultStoreResponseMsg NewCollectionId(
        int item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.CollectionId(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsCollectionId => this.Tag == 5;

      /// <summary>
      /// Tag 6 stores its argument in the case field _experimentId.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
      public static Shared.ResultStoreResponseMsg NewReportReady(
        int _experimentId)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.ReportReady(_experimentId);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsReportReady => this.Tag == 6;

      /// <summary>
      /// Tag 7 wraps an ExperimentLoadingProgress payload.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
      public static Shared.ResultStoreResponseMsg NewExperimentLoadingProgress(
        Shared.ExperimentLoadingProgress item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.ExperimentLoadingProgress(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsExperimentLoadingProgress => this.Tag == 7;

      /// <summary>
      /// Tag 8 wraps an ExperimentMetaInfo payload.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
      public static Shared.ResultStoreResponseMsg NewExperimentMetaInfo(
        Shared.ExperimentMetaInfo item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.ExperimentMetaInfo(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsExperimentMetaInfo => this.Tag == 8;

      /// <summary>
      /// Tag 9 wraps a ResultsSettings payload.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
      public static Shared.ResultStoreResponseMsg NewResultsSettings(
        Shared.ResultsSettings item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.ResultsSettings(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsResultsSettings => this.Tag == 9;

      /// <summary>
      /// Tag 10 wraps a ResultLoadData, so these messages order by count and then name.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
      public static Shared.ResultStoreResponseMsg NewLoadingExperiment(
        Shared.ResultLoadData item)
      {
        return (Shared.ResultStoreResponseMsg) new Shared.ResultStoreResponseMsg.LoadingExperiment(item);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsLoadingExperiment => this.Tag == 10;

      /// <summary>
      /// Tag is the stable way to branch on the kind of message. Values run from 0 to 10 in factory
      /// order.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag
      {
        [global::System.Diagnostics.DebuggerNonUserCode] get => this._tag;
      }

      /// <summary>
      /// The DebuggerDisplay attribute calls this method, and its "nq" option shows the result
      /// without surrounding quotes.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ResultStoreResponseMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Shared.ResultStoreResponseMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);

      /// <summary>
      /// Produces the F# structural text of the case and its payload.
      /// </summary>
      public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ResultStoreResponseMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Shared.ResultStoreResponseMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, Shared.ResultStoreResponseMsg>("%+A")).Invoke(this);

      /// <summary>
      /// Orders first by case number and only then by payload, so every Measurements message sorts
      /// before every Image message, whatever their contents.
      /// </summary>
      public int CompareTo(ResultStoreResponseMsg obj)
      {
        // A null receiver sorts before any message, and two nulls compare as 0.
        if ((object)this is null)
        {
          return !((object)obj is null) ? -1 : 0;
        }

        if ((object)obj is null)
        {
          return 1;
        }

        // Subtraction is safe here because tags are 0–10. The result can be larger than 1:
        // CollectionName (4) vs ReportReady (6) returns -2.
        int num = this._tag - obj._tag;
        if (num != 0)
        {
          return num;
        }

        // Both operands share this tag, so each branch casts them to the same case class. A tag
        // that did not match its class would make the cast throw InvalidCastException.
        switch (this.Tag)
        {
          case 0:
            ResultStoreResponseMsg.Measurements measurements1 = (ResultStoreResponseMsg.Measurements)this;
            ResultStoreResponseMsg.Measurements measurements2 = (ResultStoreResponseMsg.Measurements)obj;
            System.Collections.IComparer comparer1;
            comparer1 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            FSharpList<Shared.Measurement> measurements3 = measurements1.item;
            FSharpList<Shared.Measurement> measurements4 = measurements2.item;
            // F# list comparison walks both lists element by element. The first unequal element
            // decides, and a shorter prefix sorts first.
            return measurements3.CompareTo((object)measurements4, comparer1);
          case 1:
            ResultStoreResponseMsg.Image image1 = (ResultStoreResponseMsg.Image)this;
            ResultStoreResponseMsg.Image image2 = (ResultStoreResponseMsg.Image)obj;
            // The position option decides first, and F# comparison puts None before Some. The byte
            // payload is compared only when the positions are equal.
            int num1 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Shared.Position>>((System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, image1.item1, image2.item1);
            if (num1 != 0)
            {
              return num1;
            }
            System.Collections.IComparer genericComparer1 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            FSharpOption<byte[]> fsharpOption1 = image1.item2;
            FSharpOption<byte[]> fsharpOption2 = image2.item2;
            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<byte[]>>((System.Collections.IComparer)genericComparer1, fsharpOption1, fsharpOption2);
          case 2:
            ResultStoreResponseMsg.PlateSpectralData plateSpectralData1 = (ResultStoreResponseMsg.PlateSpectralData)this;
            ResultStoreResponseMsg.PlateSpectralData plateSpectralData2 = (ResultStoreResponseMsg.PlateSpectralData)obj;
            System.Collections.IComparer genericComparer2 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            Shared.SpectralData specialData = plateSpectralData1.item;
            Shared.SpectralData spectralData = plateSpectralData2.item;
            // Hands off to SpectralData's structural comparison with the F# generic comparer.
            return specialData.CompareTo((object)spectralData, genericComparer2);
          case 3:
            ResultStoreResponseMsg.DataQuality dataQuality1 = (ResultStoreResponseMsg.DataQuality)this;
            ResultStoreResponseMsg.DataQuality dataQuality2 = (ResultStoreResponseMsg.DataQuality)obj;
            System.Collections.IComparer comparer2;
            comparer2 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            FSharpList<Shared.DataQuality> dataQualities1 = dataQuality1.item;
            FSharpList<Shared.DataQuality> dataQualities2 = dataQuality2.item;
            // Compares DataQuality lists the same way as the measurement lists in case 0.
            return dataQualities1.CompareTo((object)dataQualities2, comparer2);
          case 4:
            ResultStoreResponseMsg.CollectionName collectionName1 = (ResultStoreResponseMsg.CollectionName)this;
            ResultStoreResponseMsg.CollectionName collectionName2 = (ResultStoreResponseMsg.CollectionName)obj;
            System.Collections.IComparer genericComparer3 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            string str1 = collectionName1.item;
            string str2 = collectionName2.item;
            // Ordinal and case-sensitive, matching how ResultLoadData orders its names.
            return string.CompareOrdinal(str1, str2);
          case 5:
            ResultStoreResponseMsg.CollectionId collectionId1 = (ResultStoreResponseMsg.CollectionId)this;
            ResultStoreResponseMsg.CollectionId collectionId2 = (ResultStoreResponseMsg.CollectionId)obj;
            System.Collections.IComparer genericComparer4 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            int num2 = collectionId1.item;
            int num3 = collectionId2.item;
            // A three-way test rather than subtraction, so identifiers near int limits cannot
            // overflow.
            return num2 > num3 ? 1 : (num2 < num3 ? -1 : 0);
          case 6:
            ResultStoreResponseMsg.ReportReady reportReady1 = (ResultStoreResponseMsg.ReportReady)this;
            ResultStoreResponseMsg.ReportReady reportReady2 = (ResultStoreResponseMsg.ReportReady)obj;
            System.Collections.IComparer genericComparer5 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            int experimentId1 = reportReady1._experimentId;
            int experimentId2 = reportReady2._experimentId;
            // Report identifiers use the same overflow-free three-way test.
            return experimentId1 > experimentId2 ? 1 : (experimentId1 < experimentId2 ? -1 : 0);
          case 7:
            ResultStoreResponseMsg.ExperimentLoadingProgress loadingProgress1 = (ResultStoreResponseMsg.ExperimentLoadingProgress)this;
            ResultStoreResponseMsg.ExperimentLoadingProgress loadingProgress2 = (ResultStoreResponseMsg.ExperimentLoadingProgress)obj;
            System.Collections.IComparer genericComparer6 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            Shared.ExperimentLoadingProgress loadingProgress3 = loadingProgress1.item;
            Shared.ExperimentLoadingProgress loadingProgress4 = loadingProgress2.item;
            // Hands off to the progress payload's structural comparison.
            return loadingProgress3.CompareTo((object)loadingProgress4, genericComparer6);
          case 8:
            ResultStoreResponseMsg.ExperimentMetaInfo experimentMetaInfo1 = (ResultStoreResponseMsg.ExperimentMetaInfo)this;
            ResultStoreResponseMsg.ExperimentMetaInfo experimentMetaInfo2 = (ResultStoreResponseMsg.ExperimentMetaInfo)obj;
            System.Collections.IComparer genericComparer7 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            Shared.ExperimentMetaInfo experimentMetaInfo3 = experimentMetaInfo1.item;
            Shared.ExperimentMetaInfo experimentMetaInfo4 = experimentMetaInfo2.item;
            // Hands off to the meta-info payload's structural comparison.
            return experimentMetaInfo3.CompareTo((object)experimentMetaInfo4, genericComparer7);
          case 9:
            ResultStoreResponseMsg.ResultsSettings resultsSettings1 = (ResultStoreResponseMsg.ResultsSettings)this;
            ResultStoreResponseMsg.ResultsSettings resultsSettings2 = (ResultStoreResponseMsg.ResultsSettings)obj;
            System.Collections.IComparer genericComparer8 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            Shared.ResultsSettings resultsSettings3 = resultsSettings1.item;
            Shared.ResultsSettings resultsSettings4 = resultsSettings2.item;
            // Hands off to the settings payload's structural comparison.
            return resultsSettings3.CompareTo((object)resultsSettings4, genericComparer8);
          case 10:
            ResultStoreResponseMsg.LoadingExperiment loadingExperiment1 = (ResultStoreResponseMsg.LoadingExperiment)this;
            ResultStoreResponseMsg.LoadingExperiment loadingExperiment2 = (ResultStoreResponseMsg.LoadingExperiment)obj;
            System.Collections.IComparer genericComparer9 = (System.Collections.IComparer)global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            Shared.ResultLoadData resultLoadData1 = loadingExperiment1.item;
            Shared.ResultLoadData resultLoadData2 = loadingExperiment2.item;
            // Ends in ResultLoadData's structural CompareTo. For example, LoadingExperiment(2,"x")
            // sorts before LoadingExperiment(4,"a") because 2 < 4.
            return resultLoadData1.CompareTo((object)resultLoadData2, genericComparer9);
          default:
            // Reached only for a tag outside 0–10. num is 0 at this point, so such messages
            // compare as equal.
            return num;
        }
      }

      /// <summary>
      /// The explicit cast throws InvalidCastException for objects of other types. A null argument
      /// makes the typed overload return 1.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((Shared.ResultStoreResponseMsg)obj);
    }
  }
}
