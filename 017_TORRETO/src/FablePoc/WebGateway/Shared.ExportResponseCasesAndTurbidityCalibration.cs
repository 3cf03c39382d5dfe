/*
 * Declares four cases of the ExportStoreResponseMsg union, each holding one payload. It adds a
 * debugger view class for each of these cases, plus one for AvailableDrives. It declares the
 * TurbidityCalibration and Cuvette records, which carry their own equality, hashing and ordering.
 * Each union case stores its payload in a readonly field, passes its numeric tag to the base
 * class, and exposes the payload through Item. The matching view class reads the same field so the
 * debugger shows only Item. Both records order their fields first to last, and the first field
 * that differs decides the result.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;


namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public partial class ExportStoreResponseMsg
    {
      /// <summary>
      /// Represents the union type <c>ExportStoreResponseMsg</c> with tag <c>DriveExportStatus</c>
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(ExportStoreResponseMsg.DriveExportStatusView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class DriveExportStatus : ExportStoreResponseMsg
      {
        /// <summary>
        /// Payload of this case, hidden from the debugger so that DriveExportStatusView can show it
        /// as Item instead. Being readonly, it cannot change after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ExportStatus item;
        /// <summary>
        /// Internal, so outside code cannot build this case directly. Tag 1 given to the base must
        /// match the case index 1 in the CompilationMapping on Item and on
        /// DriveExportStatusView.Item.
        /// </summary>
        [DebuggerNonUserCode]
        internal DriveExportStatus(ExportStatus item) : base(1)
        {
          this.item = item;
        }
        /// <summary>
        /// The value when the union case is <c>DriveExportStatus</c>
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public ExportStatus Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Represents the union type <c>ExportStoreResponseMsg</c> with tag <c>NetworkExportStatus</c>
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(ExportStoreResponseMsg.NetworkExportStatusView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class NetworkExportStatus : ExportStoreResponseMsg
      {
        /// <summary>
        /// Payload of the NetworkExportStatus case. Its type is written as
        /// Shared.NetworkExportStatus because inside this nested class the bare name would resolve
        /// to the case class itself.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Shared.NetworkExportStatus item;
        /// <summary>
        /// Tag 3 identifies this case to the base class and must agree with the index 3 used by
        /// Item and NetworkExportStatusView.
        /// </summary>
        [DebuggerNonUserCode]
        internal NetworkExportStatus(Shared.NetworkExportStatus item) : base(3)
        {
          this.item = item;
        }
        /// <summary>
        /// The value when the union case is <c>NetworkExportStatus</c>
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public Shared.NetworkExportStatus Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Represents the union type <c>ExportStoreResponseMsg</c> with tag <c>NetworkExportValidationResponse</c>
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(ExportStoreResponseMsg.NetworkExportValidationResponseView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class NetworkExportValidationResponse : ExportStoreResponseMsg
      {
        /// <summary>
        /// The payload type is qualified with Shared because the case class has the same name as
        /// the type it carries.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Shared.NetworkExportValidationResponse item;
        /// <summary>
        /// Tag 4 identifies the NetworkExportValidationResponse case and matches the index 4 on
        /// Item and on its view.
        /// </summary>
        [DebuggerNonUserCode]
        internal NetworkExportValidationResponse(Shared.NetworkExportValidationResponse item) : base(4)
        {
          this.item = item;
        }
        /// <summary>
        /// The value when the union case is <c>NetworkExportValidationResponse</c>
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public Shared.NetworkExportValidationResponse Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Represents the union type <c>ExportStoreResponseMsg</c> with tag <c>ExportSettings</c>
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(ExportStoreResponseMsg.ExportSettingsView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class ExportSettings : ExportStoreResponseMsg
      {
        /// <summary>
        /// Payload of the ExportSettings case, again qualified with Shared to avoid naming this
        /// same nested class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Shared.ExportSettings item;
        /// <summary>
        /// Tag 5 identifies the ExportSettings case and matches the index 5 on Item and on
        /// ExportSettingsView.
        /// </summary>
        [DebuggerNonUserCode]
        internal ExportSettings(Shared.ExportSettings item) : base(5)
        {
          this.item = item;
        }
        /// <summary>
        /// The value when the union case is <c>ExportSettings</c>
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public Shared.ExportSettings Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for the AvailableDrives case. The debugger builds it from the case instance
      /// and displays only Item, which reads the case's hidden item field directly.
      /// </summary>
      internal class AvailableDrivesView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ExportStoreResponseMsg.AvailableDrives _obj;
        [DebuggerNonUserCode]
        public AvailableDrivesView(ExportStoreResponseMsg.AvailableDrives obj)
        {
          _obj = obj;
        }
        /// <summary>
        /// Index 0 ties this view's Item to the AvailableDrives case's first field. The getter
        /// returns the case's own array, not a copy.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Drive[] Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for DriveExportStatus, named in that case's DebuggerTypeProxy attribute.
      /// </summary>
      internal class DriveExportStatusView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ExportStoreResponseMsg.DriveExportStatus _obj;
        [DebuggerNonUserCode]
        public DriveExportStatusView(ExportStoreResponseMsg.DriveExportStatus obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public ExportStatus Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for NetworkExportStatus. It reads the internal item field, which is why it
      /// lives inside the union class.
      /// </summary>
      internal class NetworkExportStatusView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ExportStoreResponseMsg.NetworkExportStatus _obj;
        [DebuggerNonUserCode]
        public NetworkExportStatusView(ExportStoreResponseMsg.NetworkExportStatus obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public Shared.NetworkExportStatus Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for NetworkExportValidationResponse, exposing the payload under the single
      /// name Item.
      /// </summary>
      internal class NetworkExportValidationResponseView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ExportStoreResponseMsg.NetworkExportValidationResponse _obj;
        [DebuggerNonUserCode]
        public NetworkExportValidationResponseView(ExportStoreResponseMsg.NetworkExportValidationResponse obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public Shared.NetworkExportValidationResponse Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for ExportSettings. Like the other views it holds a reference to the case
      /// and copies nothing.
      /// </summary>
      internal class ExportSettingsView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ExportStoreResponseMsg.ExportSettings _obj;
        [DebuggerNonUserCode]
        public ExportSettingsView(ExportStoreResponseMsg.ExportSettings obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public Shared.ExportSettings Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }

    /// <summary>
    /// Immutable record of a turbidity fit: five numbers and three arrays. It implements typed and
    /// structural equality and comparison. offset and slope are compared inline; the rest of the
    /// work goes to helpers on Shared.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TurbidityCalibration : IEquatable<TurbidityCalibration>, IStructuralEquatable, IComparable<TurbidityCalibration>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Backing store for offset. The other single-letter-style fields back the next properties in
      /// declaration order: bxz backs slope, bya backs laserPower, byb backs filterThreshold and
      /// byc backs rSquared.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bxy;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bxz;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bya;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double byb;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double byc;
      /// <summary>
      /// byd, bye and byf back normalizedVoltage, turbidity and goodData. The constructor stores
      /// the caller's arrays without copying. The properties return the same references, so
      /// changing an element changes this record.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] byd;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] bye;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool[] byf;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double offset
      {
        get
        {
          return bxy;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double slope
      {
        get
        {
          return bxz;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double laserPower
      {
        get
        {
          return bya;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double filterThreshold
      {
        get
        {
          return byb;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double rSquared
      {
        get
        {
          return byc;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double[] normalizedVoltage
      {
        get
        {
          return byd;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double[] turbidity
      {
        get
        {
          return bye;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public bool[] goodData
      {
        get
        {
          return byf;
        }
      }
      /// <summary>
      /// Initializes a new instance of the <see cref="TurbidityCalibration"/> class.
      /// </summary>
      /// <param name="offset">The initializing value for the <c>offset</c> field.</param>
      /// <param name="slope">The initializing value for the <c>slope</c> field.</param>
      /// <param name="laserPower">The initializing value for the <c>laserPower</c> field.</param>
      /// <param name="filterThreshold">The initializing value for the <c>filterThreshold</c> field.</param>
      /// <param name="rSquared">The initializing value for the <c>rSquared</c> field.</param>
      /// <param name="normalizedVoltage">The initializing value for the <c>normalizedVoltage</c> field.</param>
      /// <param name="turbidity">The initializing value for the <c>turbidity</c> field.</param>
      /// <param name="goodData">The initializing value for the <c>goodData</c> field.</param>
      public TurbidityCalibration(double offset, double slope, double laserPower, double filterThreshold, double rSquared, double[] normalizedVoltage, double[] turbidity, bool[] goodData)
      {
        // Each argument goes to its field with no check. Null arrays and NaN values are accepted
        // as given.
        this.bxy = offset;
        this.bxz = slope;
        this.bya = laserPower;
        this.byb = filterThreshold;
        this.byc = rSquared;
        // The array references are kept as passed. A caller that later changes its array also
        // changes what this record reports and compares.
        this.byd = normalizedVoltage;
        this.bye = turbidity;
        this.byf = goodData;
      }
      /// <summary>
      /// Formats the whole record with the F# structured "%+A" format by building a printf format
      /// object and invoking it on this instance.
      /// </summary>
      public override string ToString()
      {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc< global::TORRETO.FablePoc.WebGateway.Shared.TurbidityCalibration, string>>(new Microsoft.FSharp.Core.PrintfFormat< Microsoft.FSharp.Core.FSharpFunc< global::TORRETO.FablePoc.WebGateway.Shared.TurbidityCalibration, string>, Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.FablePoc.WebGateway.Shared.TurbidityCalibration>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by offset, then slope, then whatever Shared.CompareToJsonType decides. A non-null
      /// instance sorts after null.
      /// </summary>
      public int CompareTo(TurbidityCalibration obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int compareResult;
            // The generic comparer is only used in the fallback branch below, when neither <, >
            // nor == holds between the two doubles.
            IComparer comp = LanguagePrimitives.GenericComparer;
            double c = this.bxy;
            double d = obj.bxy;
            int computeCompareExpr;
            // Three plain tests settle every ordinary pair of doubles. For example, 1.5 vs 2.0
            // gives -1 and 2.0 vs 2.0 gives 0.
            if (c < d)
            {
              computeCompareExpr = -1;
            }
            else
            {
              if (c > d)
              {
                computeCompareExpr = 1;
              }
              else
              {
                if (c == d)
                {
                  computeCompareExpr = 0;
                }
                else
                {
                  // This branch is reached only when at least one value is NaN, since every other
                  // pair satisfies <, > or ==.
                  computeCompareExpr = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, c, d);
                }
              }
            }
            compareResult = computeCompareExpr;
            // A negative or positive offset result ends the comparison at once. Only equal offsets
            // go on to slope.
            if (compareResult < 0)
            {
              return compareResult;
            }
            else
            {
              if (compareResult > 0)
              {
                return compareResult;
              }
              else
              {
                // Slope is compared with the same cascade as offset. For example, offsets 0.1 and
                // 0.1 with slopes 3.0 and 2.5 give secondResult 1.
                comp = LanguagePrimitives.GenericComparer;
                c = this.bxz;
                d = obj.bxz;
                int secondCompareExpr;
                if (c < d)
                {
                  secondCompareExpr = -1;
                }
                else
                {
                  if (c > d)
                  {
                    secondCompareExpr = 1;
                  }
                  else
                  {
                    if (c == d)
                    {
                      secondCompareExpr = 0;
                    }
                    else
                    {
                      secondCompareExpr = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, c, d);
                    }
                  }
                }
                int secondResult = secondCompareExpr;
                // Only a negative slope result returns here. Zero or positive results are passed
                // on to Shared.CompareToJsonType as its third argument together with both records.
                if (secondResult < 0)
                {
                  return secondResult;
                }
                else
                {
                  return Shared.CompareToJsonType(this, obj, secondResult, null);
                }
              }
            }
          }
          else
          {
            // The argument is null while this is not, so this instance sorts after it.
            return 1;
          }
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
      /// A null argument casts to null and gives 1 through the typed overload. An argument of any
      /// other type makes the cast throw InvalidCastException.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((TurbidityCalibration)obj);
      }
      /// <summary>
      /// Structural form of the comparison. It differs from the typed overload in using the
      /// caller's comparer for the NaN fallback and in passing that comparer to
      /// Shared.CompareToJsonType.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The direct cast throws InvalidCastException for a non-null argument of another type. A
        // null argument becomes null, and a null argument is answered with 1.
        var uobj = (TurbidityCalibration)obj;
        if (this != null)
        {
          if ((TurbidityCalibration)obj != null)
          {
            int compareResult;
            double c = this.bxy;
            double d = uobj.bxy;
            int computeCompareExpr;
            if (c < d)
            {
              computeCompareExpr = -1;
            }
            else
            {
              if (c > d)
              {
                computeCompareExpr = 1;
              }
              else
              {
                if (c == d)
                {
                  computeCompareExpr = 0;
                }
                else
                {
                  // Reached only when a NaN is involved, and here the supplied comparer decides
                  // rather than the generic one.
                  computeCompareExpr = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, c, d);
                }
              }
            }
            compareResult = computeCompareExpr;
            if (compareResult < 0)
            {
              return compareResult;
            }
            else
            {
              if (compareResult > 0)
              {
                return compareResult;
              }
              else
              {
                c = this.bxz;
                d = uobj.bxz;
                int secondCompareExpr;
                if (c < d)
                {
                  secondCompareExpr = -1;
                }
                else
                {
                  if (c > d)
                  {
                    secondCompareExpr = 1;
                  }
                  else
                  {
                    if (c == d)
                    {
                      secondCompareExpr = 0;
                    }
                    else
                    {
                      secondCompareExpr = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, c, d);
                    }
                  }
                }
                int secondResult = secondCompareExpr;
                if (secondResult < 0)
                {
                  return secondResult;
                }
                else
                {
                  // This overload of CompareToJsonType also receives the comparer, so any further
                  // field comparisons can follow the caller's rules.
                  return Shared.CompareToJsonType(comp, this, uobj, secondResult, null);
                }
              }
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((TurbidityCalibration)obj != null)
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
      /// The hash is computed by Shared.turbidityCalibrationHashWithComparer using the given
      /// comparer. The 0 branch applies only if this is null.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          return Shared.turbidityCalibrationHashWithComparer(comp, this, null);
        }
        else
        {
          return 0;
        }
      }
      /// <summary>
      /// The parameterless hash uses the F# generic equality comparer, so it goes through the same
      /// helper as the structural hash.
      /// </summary>
      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      /// <summary>
      /// Structural equality is handed entirely to Shared.turbidityCalibrationEqualsWithComparer,
      /// which receives the untyped argument and the comparer.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          return Shared.turbidityCalibrationEqualsWithComparer(this, obj, comp, null);
        }
        else
        {
          return !(obj != null);
        }
      }
      /// <summary>
      /// Checks offset, then slope, and stops at the first mismatch. Only when both match does
      /// Shared.JsonTypeEquals decide the result.
      /// </summary>
      public bool Equals(TurbidityCalibration obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            double a = this.bxy;
            double b = obj.bxy;
            bool computeBoolResult;
            // Equal values match at once. Otherwise a NaN on this side matches only a NaN on the
            // other side, so two NaN offsets count as equal here even though NaN == NaN is false.
            if (a == b)
            {
              computeBoolResult = true;
            }
            else
            {
              // a != a holds only for NaN. For a = NaN and b = NaN, b == b is false and the result
              // is true. For a = NaN and b = 1.0, the result is false.
              if (a != a)
              {
                computeBoolResult = !(b == b);
              }
              else
              {
                computeBoolResult = false;
              }
            }
            if (computeBoolResult)
            {
              a = this.bxz;
              b = obj.bxz;
              bool secondBoolResult;
              if (a == b)
              {
                secondBoolResult = true;
              }
              else
              {
                // Same NaN rule for slope. If only one slope is NaN, the records are unequal.
                if (a != a)
                {
                  secondBoolResult = !(b == b);
                }
                else
                {
                  secondBoolResult = false;
                }
              }
              if (secondBoolResult)
              {
                // With offset and slope matched, the remaining decision is made by the Shared
                // helper.
                return Shared.JsonTypeEquals(this, obj, null);
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          return !(obj != null);
        }
      }
      /// <summary>
      /// A null argument or one of another type fails the as cast and gives false. Otherwise the
      /// typed Equals decides.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        TurbidityCalibration objTyped = obj as TurbidityCalibration;
        if (objTyped != null)
        {
          return Equals(objTyped);
        }
        else
        {
          return false;
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class Cuvette : IEquatable<Cuvette>, IStructuralEquatable, IComparable<Cuvette>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// byg backs id, byh backs name and byi backs cuvetteId. These are the first three keys in
      /// the ordering below.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int byg;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string byh;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CuvetteId byi;
      /// <summary>
      /// byj, byl and byn are F# options, where None stands for an absent calibration constant,
      /// turbidity fit or serial number. byk holds the solvent offsets as an immutable F# list.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> byj;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<SolventOffset> byk;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<TurbidityCalibration> byl;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal CuvetteVolume bym;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<string> byn;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int id
      {
        get
        {
          return byg;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string name
      {
        get
        {
          return byh;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public CuvetteId cuvetteId
      {
        get
        {
          return byi;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<double> calibrationConstant
      {
        get
        {
          return byj;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpList<SolventOffset> solventOffsets
      {
        get
        {
          return byk;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public FSharpOption<TurbidityCalibration> turbidity
      {
        get
        {
          return byl;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public CuvetteVolume cuvetteVolume
      {
        get
        {
          return bym;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public FSharpOption<string> serialNumber
      {
        get
        {
          return byn;
        }
      }
      /// <summary>
      /// Initializes a new instance of the <see cref="Cuvette"/> class.
      /// </summary>
      /// <param name="id">The initializing value for the <c>id</c> field.</param>
      /// <param name="name">The initializing value for the <c>name</c> field.</param>
      /// <param name="cuvetteId">The initializing value for the <c>cuvetteId</c> field.</param>
      /// <param name="calibrationConstant">The initializing value for the <c>calibrationConstant</c> field.</param>
      /// <param name="solventOffsets">The initializing value for the <c>solventOffsets</c> field.</param>
      /// <param name="turbidity">The initializing value for the <c>turbidity</c> field.</param>
      /// <param name="cuvetteVolume">The initializing value for the <c>cuvetteVolume</c> field.</param>
      /// <param name="serialNumber">The initializing value for the <c>serialNumber</c> field.</param>
      public Cuvette(int id, string name, CuvetteId cuvetteId, FSharpOption<double> calibrationConstant, FSharpList<SolventOffset> solventOffsets, FSharpOption<TurbidityCalibration> turbidity, CuvetteVolume cuvetteVolume, FSharpOption<string> serialNumber)
      {
        // Arguments are stored without checks, including a null name. The turbidity option shares
        // its TurbidityCalibration, and that record's arrays, with the caller.
        this.byg = id;
        this.byh = name;
        this.byi = cuvetteId;
        this.byj = calibrationConstant;
        this.byk = solventOffsets;
        this.byl = turbidity;
        this.bym = cuvetteVolume;
        this.byn = serialNumber;
      }
      /// <summary>
      /// Formats the cuvette with the F# "%+A" structured format, which also walks into nested
      /// values such as the turbidity option.
      /// </summary>
      public override string ToString()
      {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString< Microsoft.FSharp.Core.FSharpFunc< global::TORRETO.FablePoc.WebGateway.Shared.Cuvette, string>>(new Microsoft.FSharp.Core.PrintfFormat< Microsoft.FSharp.Core.FSharpFunc< global::TORRETO.FablePoc.WebGateway.Shared.Cuvette, string>, Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.FablePoc.WebGateway.Shared.Cuvette>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Compares field by field in declaration order: id, name, cuvetteId, calibrationConstant,
      /// solventOffsets, turbidity, cuvetteVolume, serialNumber. The first nonzero result is
      /// returned.
      /// </summary>
      public int CompareTo(Cuvette obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int compareResult;
            IComparer comp = LanguagePrimitives.GenericComparer;
            int c = this.byg;
            int d = obj.byg;
            // Builds -1, 0 or 1 from two tests instead of subtracting, so extreme ids cannot
            // overflow. For id int.MinValue vs 1, c - d would wrap to a positive number, but here
            // the result is 0 - 1 = -1.
            int computeCompareExpr = (c > d ? 1 : 0) - (c < d ? 1 : 0);
            compareResult = computeCompareExpr;
            if (compareResult < 0)
            {
              return compareResult;
            }
            else
            {
              if (compareResult > 0)
              {
                return compareResult;
              }
              else
              {
                comp = LanguagePrimitives.GenericComparer;
                // Ordinal comparison looks only at character codes, ignoring culture, and a null
                // name sorts before any non-null name. The result's size can exceed 1, so only its
                // sign matters.
                c = string.CompareOrdinal(this.byh, obj.byh);
                if (c < 0)
                {
                  return c;
                }
                else
                {
                  if (c > 0)
                  {
                    return c;
                  }
                  else
                  {
                    comp = LanguagePrimitives.GenericComparer;
                    CuvetteId a_2 = this.byi;
                    CuvetteId b_2 = obj.byi;
                    // Delegates to CuvetteId's own structural comparison with the generic
                    // comparer.
                    int compareResult_2 = a_2.CompareTo((object)b_2, comp);
                    {
                      if (compareResult_2 < 0)
                      {
                        return compareResult_2;
                      }
                      else
                      {
                        if (compareResult_2 > 0)
                        {
                          return compareResult_2;
                        }
                        else
                        {
                          // F# generic comparison puts None before any Some and compares two Some
                          // values by the doubles they hold.
                          int v = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption< double>>(LanguagePrimitives.GenericComparer, this.byj, obj.byj);
                          if (v < 0)
                          {
                            return v;
                          }
                          else
                          {
                            if (v > 0)
                            {
                              return v;
                            }
                            else
                            {
                              comp = LanguagePrimitives.GenericComparer;
                              FSharpList<SolventOffset> a_3 = this.byk;
                              FSharpList<SolventOffset> b_3 = obj.byk;
                              // The solvent offset lists are compared element by element using
                              // SolventOffset's comparison.
                              int compareResult_3 = a_3.CompareTo((object)b_3, comp);
                              {
                                if (compareResult_3 < 0)
                                {
                                  return compareResult_3;
                                }
                                else
                                {
                                  if (compareResult_3 > 0)
                                  {
                                    return compareResult_3;
                                  }
                                  else
                                  {
                                    // Two None values compare equal. For two Some values the
                                    // comparison reaches TurbidityCalibration's ordering by offset
                                    // and slope.
                                    int turbidityResult = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption< TurbidityCalibration>>(LanguagePrimitives.GenericComparer, this.byl, obj.byl);
                                    if (turbidityResult < 0)
                                    {
                                      return turbidityResult;
                                    }
                                    else
                                    {
                                      if (turbidityResult > 0)
                                      {
                                        return turbidityResult;
                                      }
                                      else
                                      {
                                        comp = LanguagePrimitives.GenericComparer;
                                        CuvetteVolume a_5 = this.bym;
                                        CuvetteVolume b_5 = obj.bym;
                                        // Volume is compared by CuvetteVolume's own structural
                                        // comparison before the final key.
                                        int compareResult_4 = a_5.CompareTo((object)b_5, comp);
                                        {
                                          if (compareResult_4 < 0)
                                          {
                                            return compareResult_4;
                                          }
                                          else
                                          {
                                            if (compareResult_4 > 0)
                                            {
                                              return compareResult_4;
                                            }
                                            else
                                            {
                                              // serialNumber is the last key, so its option
                                              // comparison result is returned as is, zero
                                              // included.
                                              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption< string>>(LanguagePrimitives.GenericComparer, this.byn, obj.byn);
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            // A null argument sorts before this non-null cuvette, matching TurbidityCalibration's
            // convention.
            return 1;
          }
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
      /// The direct cast throws InvalidCastException for a non-null argument that is not a Cuvette.
      /// A null argument gives 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((Cuvette)obj);
      }
    }
  }
}
