/*
 * Provides the single-Lorentzian peak model for nonlinear least-squares fitting, along with
 * configuration loading and small fit-logging helpers. loadConfig reads the dynamics_els_config
 * file under configPath, parses it, and publishes the result into elsConfigValue with
 * Interlocked.Exchange. It falls back to defaultConfiguration when the file is absent or reading
 * fails, and onConfigFileChanged simply reruns it. addSingleLorentz adds a Lorentzian of height a,
 * centre w0 and full width at half maximum b into a vector, and addSingleLorentzDerivatives reuses
 * it to fill per-point derivative columns for a, w0 and b. The record types carry fit settings
 * with F#-style structural equality, ordering and hashing.
 */
using FsToolkit.ErrorHandling;
using MathNet.Numerics.LinearAlgebra;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using System;
using System.Collections;
using System.IO;
using System.Threading;
using TORRETO.FsUtilities;

namespace TORRETO.Analysis
{
  public static partial class Els
  {
    internal static partial class Private
    {
      /// <summary>
      /// Every path ends in exactly one Interlocked.Exchange into elsConfigValue, so readers see
      /// either the previous configuration or a complete new one, never a partly built value.
      /// </summary>
      internal static void loadConfig()
      {
        try
        {
          var cfgFile = Path.Combine(configPath, "dynamics_els_config");
          // The existence check and the read are separate steps; if the file disappears in
          // between, ReadAllLines throws and the catch below applies the defaults.
          if (File.Exists(cfgFile))
          {
            var cfgLines = File.ReadAllLines(Path.Combine(configPath, "dynamics_els_config"));
            var res = ReadConfiguration.readConfig(defaultConfiguration, cfgLines);
            configLogger.Debug($"Loaded config: {res.config}");
            Interlocked.Exchange(ref elsConfigValue, res.config);
          }
          else
          {
            configLogger.Debug($"Config file missing, using defaults: {defaultConfiguration}");
            Interlocked.Exchange(ref elsConfigValue, defaultConfiguration);
          }
        }
        catch (Exception ex)
        {
          configLogger.Error($"Error reading config: {ex}\n\tusing defaults: {defaultConfiguration}");
          Interlocked.Exchange(ref elsConfigValue, defaultConfiguration);
          // The message is written beside the config so the failure can be seen outside the log.
          // If this write throws, the failure is logged and config stays at defaults.
          try
          {
            File.WriteAllText(Path.Combine(configPath, "dynamics_els_config_error"), ex.Message);
          }
          catch (Exception writeEx)
          {
            configLogger.Error($"Error writing config error file: {writeEx}");
          }
        }
      }

      internal static FileSystemWatcher watcher;

      internal static FileSystemWatcher watcher2;

      /// <summary>
      /// Has the FileSystemEventHandler shape; sender and args are ignored and the whole file is
      /// reread, so repeated calls just reload and publish again.
      /// </summary>
      internal static void onConfigFileChanged(object sender, FileSystemEventArgs args)
      {
        configLogger.Debug("Config file changed, reloading...");
        loadConfig();
      }

      /// <summary>
      /// Adds a*(b/2)²/((b/2)² + (ws[i]-w0)²) to each ys[i] in place; the peak equals a at w0 and
      /// falls to a/2 at w0±b/2, so b is the full width at half maximum. Example: a=2, w0=0, b=2
      /// gives b2=1 and ab2=2, so at w=1 the added value is 2/(1+1)=1. ys is walked by its own
      /// indices and ws[i] is read for each one, so ws needs at least as many entries as ys. With
      /// b=0 the point at w0 gives 0/0, which is NaN.
      /// </summary>
      internal static void addSingleLorentz(SingleLorentzParameters ps, Vector<double> ws, Vector<double> ys)
      {
        // b2 is the squared half width (b/2)², computed once outside the per-point lambda rather
        // than for every point.
        var b2 = ps.b * ps.b / 4.0;
        var ab2 = ps.a * b2;
        ys.MapIndexedInplace((i, y) => { var dw = ws[i] - ps.w0; return y + ab2 / (b2 + dw * dw); });
      }

      /// <summary>
      /// For each point i, writes the partial derivatives of the Lorentzian L from
      /// addSingleLorentz, each multiplied by bOverLs[i], into row i of res at the columns named by
      /// resCols. The values overwrite those cells rather than adding to them. bOverLs and the rows
      /// of res must cover ws.Count entries. An a of zero makes every factor below infinite.
      /// </summary>
      internal static void addSingleLorentzDerivatives(Vector<double> bOverLs,
                                                       SingleLorentzParameters ps,
                                                       Vector<double> ws,
                                                       SingleLorentzDerivativesCols resCols,
                                                       Matrix<double> res)
      {
        // Holds (b/2)² only, not a*(b/2)²; it is the same quantity called b2 in addSingleLorentz.
        var ab2 = ps.b * ps.b / 4.0;
        var fs = Vector<double>.Build.Dense(ws.Count, 0.0);
        // Model values go into a zero vector so fs[i] is L itself, and every derivative below is
        // written in terms of L without recomputing the denominator.
        addSingleLorentz(ps, ws, fs);
        var invA = 1.0 / ps.a;
        // With c=(b/2)², dL/dw0 = 2a·c·(w-w0)/(c+(w-w0)²)² = 2(w-w0)·L²/(a·c), so this factor is
        // 2/(a·c). Check with a=2, w0=0, b=2, w=1: L=1, giving 2·1·1/(2·1)=1.
        var outd2OverBb2 = 2.0 / ps.a / ab2;
        var outdOverB = 2.0 / ps.b;
        for (int i = 0; i <= ws.Count - 1; i++)
        {
          var w = ws[i];
          var lphi = fs[i];
          var bOverL = bOverLs[i];
          // dL/da = L/a because L is linear in a.
          res[i, resCols.aCol] = bOverL * invA * lphi;
          // A negative w0Col means no column for w0 is written at all.
          if (resCols.w0Col >= 0)
          {
            res[i, resCols.w0Col] = bOverL * outd2OverBb2 * (w - ps.w0) * lphi * lphi;
          }
          // dL/db = (2/b)·L·(1-L/a), since 1-L/a = (w-w0)²/(c+(w-w0)²). Check with a=2, w0=0, b=2,
          // w=1: L=1, giving (2/2)·1·(1-1/2)=0.5. This matches the direct form
          // a·b·(w-w0)²/(2(c+(w-w0)²)²) = 2·2·1/(2·4) = 0.5.
          res[i, resCols.bCol] = bOverL * outdOverB * lphi * (1 - lphi / ps.a);
        }
      }

      /// <summary>
      /// Multiplying a natural logarithm by this gives the base-10 logarithm; for example, ln 100 ≈
      /// 4.605 times 0.4343 gives 2.
      /// </summary>
      internal static double baseConv = 1.0 / Math.Log(10.0);

      /// <summary>
      /// Wraps the least-squares result in a new bj, set through its res member, and hands it back
      /// as an IFitResult.
      /// </summary>
      internal static IFitResult wrapNonLinearFitResult(NonlinearLeastSquares.FitRes res)
      {
        return new bj { res = res };
      }

      internal static long nextFitNum = 0L;

      /// <summary>
      /// Holds a separate value per thread, which reads as 0 on any thread that has not yet set it.
      /// </summary>
      internal static ThreadLocal<long> fitNum = new ThreadLocal<long>();

      /// <summary>
      /// Turns a fit outcome into a one-line log string. An error gives "Error " plus the exception
      /// message. A success gives "Ok ", the fitted value formatted by string.Format, and the
      /// IFitResult's Residual labelled as SSE.
      /// </summary>
      internal static string logFitRes<a>(FSharpResult<Tuple<a, IFitResult>, Exception> res)
      {
        if (!res.IsOk)
        {
          var ex = res.ErrorValue;
          return string.Format("Error {0}", ex.Message);
        }
        else
        {
          var x = res.ResultValue.Item1;
          var rs = res.ResultValue.Item2;
          return string.Format("Ok {0} SSE = {1}", x, rs.Residual);
        }
      }

      /// <summary>
      /// Folds the hashes of seven double fields, in the fixed order d, w2, b2, b1, a2, a1, w1,
      /// into one int. Each step adds the field's hash to the running value shifted left by 6 plus
      /// shifted right by 2, minus a constant. Because every step mixes in the previous value,
      /// reordering the lines changes the hashes produced. comp decides how each double is hashed.
      /// </summary>
      internal static int hashDualPeakFitParameters(IEqualityComparer comp, DualPeakFitParameters @this, Unit unitVar)
      {
        int num = 0;
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._d) + (((num << 6) + (num >> 2)) - 1640531527);
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._w2) + (((num << 6) + (num >> 2)) - 1640531527);
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._b2) + (((num << 6) + (num >> 2)) - 1640531527);
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._b1) + (((num << 6) + (num >> 2)) - 1640531527);
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._a2) + (((num << 6) + (num >> 2)) - 1640531527);
        num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._a1) + (((num << 6) + (num >> 2)) - 1640531527);
        return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._w1) + (((num << 6) + (num >> 2)) - 1640531527);
      }

      /// <summary>
      /// Immutable record of two ints, first and last, with value equality and ordering. Instances
      /// compare by first, then by last, so (2,9) sorts before (3,0). A null reference sorts before
      /// any instance, and two nulls compare equal.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      internal sealed class PeakLimits : IEquatable<PeakLimits>, IStructuralEquatable, IComparable<PeakLimits>, IComparable,
                                                    IStructuralComparable
      {
        internal int _first;

        internal int _last;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int first
        {
          get
          {
            return _first;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal int last
        {
          get
          {
            return _last;
          }
        }

        internal PeakLimits(int first, int last)
        {
          this._first = first;
          this._last = last;
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PeakLimits, string>, Unit, string, string>("%+A"))
                                                                                                                                     .Invoke(this);
        }

        public int CompareTo(PeakLimits obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              int num = this.first;
              var first = obj.first;
              // Subtracting the two comparison flags yields -1, 0 or 1 without subtracting the
              // ints themselves, so extreme values such as int.MinValue against int.MaxValue
              // cannot overflow the result.
              int num2 = ((num > first) ? 1 : 0) - ((num < first) ? 1 : 0);
              if (num2 < 0)
              {
                return num2;
              }
              else if (num2 > 0)
              {
                return num2;
              }
              else
              {
                num = this.last;
                first = obj.last;
                return ((num > first) ? 1 : 0) - ((num < first) ? 1 : 0);
              }
            }
            else
            {
              return 1;
            }
          }
          else if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }

        /// <summary>
        /// The cast makes an argument of any other type throw InvalidCastException; a null argument
        /// passes through and compares below this instance.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((PeakLimits)obj);
        }

        /// <summary>
        /// Gives the same ordering as the typed CompareTo; the int fields are compared directly, so
        /// comp plays no part in the result.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          PeakLimits peakLimits = (PeakLimits)obj;
          if (this != null)
          {
            if ((PeakLimits)obj != null)
            {
              int num = this.first;
              var first = peakLimits.first;
              var num2 = ((num > first) ? 1 : 0) - ((num < first) ? 1 : 0);
              if (num2 < 0)
              {
                return num2;
              }
              else if (num2 > 0)
              {
                return num2;
              }
              else
              {
                num = this.last;
                first = peakLimits.last;
                return ((num > first) ? 1 : 0) - ((num < first) ? 1 : 0);
              }
            }
            else
            {
              return 1;
            }
          }
          else
          {
            if ((PeakLimits)obj != null)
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
        /// Folds last and then first with the same shift-and-add step as hashDualPeakFitParameters,
        /// so records with equal fields always hash equally, as Equals requires.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            int num = 0;
            num = this.last + (((num << 6) + (num >> 2)) - 1640531527);
            num = this.first + (((num << 6) + (num >> 2)) - 1640531527);
            return num;
          }
          else
          {
            return 0;
          }
        }

        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or for any other type; both fields are ints compared with ==, so
        /// comp plays no part.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
          {
            var peakLimits = obj as PeakLimits;
            if (peakLimits != null)
            {
              if (this.first == peakLimits.first)
              {
                return this.last == peakLimits.last;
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
            return obj == null;
          }
        }

        public bool Equals(PeakLimits obj)
        {
          if (this != null)
          {
            if (obj != null)
            {
              if (this.first == obj.first)
              {
                return this.last == obj.last;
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
            return obj == null;
          }
        }

        /// <summary>
        /// A null or foreign argument fails the as-cast and gives false; matches go to the typed
        /// Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          var peakLimits = obj as PeakLimits;
          if (peakLimits != null)
          {
            return this.Equals(peakLimits);
          }
          else
          {
            return false;
          }
        }
      }

      /// <summary>
      /// Value-type record of the three Lorentzian parameters used by addSingleLorentz: height a,
      /// centre w0 and full width at half maximum b. Ordering is lexicographic on a, then w0, then
      /// b.
      /// </summary>
      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      internal struct SingleLorentzParameters : IEquatable<SingleLorentzParameters>, IStructuralEquatable,
                                                                IComparable<SingleLorentzParameters>, IComparable,
                                                                IStructuralComparable
      {
        internal double _a;

        internal double _w0;

        internal double _b;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal double a
        {
          get
          {
            return _a;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal double w0
        {
          get
          {
            return _w0;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal double b
        {
          get
          {
            return _b;
          }
        }

        internal SingleLorentzParameters(double a, double w0, double b)
        {
          this._a = a;
          this._w0 = w0;
          this._b = b;
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SingleLorentzParameters, string>, Unit, string, string>("%+A"))
                                                                                                                                             .Invoke(this);
        }

        public int CompareTo(SingleLorentzParameters obj)
        {
          int num;
          var comparer = LanguagePrimitives.GenericComparer;
          var a = this.a;
          var a2 = obj.a;
          // The <, > and == tests settle every pair of ordinary numbers. All three fail only when
          // at least one side is NaN, and only then is the comparison passed to the F# generic
          // comparer.
          if (a < a2)
            num = -1;
          else if (a > a2)
            num = 1;
          else if (a == a2)
            num = 0;
          else
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer, a, a2);
          var num2 = num;
          if (num2 < 0)
          {
            return num2;
          }
          else if (num2 > 0)
          {
            return num2;
          }
          else
          {
            int num3;
            var comparer2 = LanguagePrimitives.GenericComparer;
            var w = this.w0;
            var w2 = obj.w0;
            if (w < w2)
              num3 = -1;
            else if (w > w2)
              num3 = 1;
            else if (w == w2)
              num3 = 0;
            else
              num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer2, w, w2);
            var num4 = num3;
            if (num4 < 0)
            {
              return num4;
            }
            else if (num4 > 0)
            {
              return num4;
            }
            else
            {
              var comparer3 = LanguagePrimitives.GenericComparer;
              var b = this.b;
              var b2 = obj.b;
              if (b < b2)
                return -1;
              else if (b > b2)
                return 1;
              else if (b == b2)
                return 0;
              else
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer3, b, b2);
            }
          }
        }

        /// <summary>
        /// Unboxing means null or a boxed value of another type throws instead of returning a
        /// result.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((SingleLorentzParameters)obj);
        }

        /// <summary>
        /// Uses the same lexicographic order, but the NaN fallback goes through the supplied comp
        /// instead of the generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          var singleLorentzParameters = (SingleLorentzParameters)obj;
          int num;
          var a = this.a;
          var a2 = singleLorentzParameters.a;
          if (a < a2)
            num = -1;
          else if (a > a2)
            num = 1;
          else if (a == a2)
            num = 0;
          else
            num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, a2);
          var num2 = num;
          if (num2 < 0)
          {
            return num2;
          }
          else if (num2 > 0)
          {
            return num2;
          }
          else
          {
            int num3;
            var w = this.w0;
            var w2 = singleLorentzParameters.w0;
            if (w < w2)
              num3 = -1;
            else if (w > w2)
              num3 = 1;
            else if (w == w2)
              num3 = 0;
            else
              num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, w, w2);
            var num4 = num3;
            if (num4 < 0)
            {
              return num4;
            }
            else if (num4 > 0)
            {
              return num4;
            }
            else
            {
              var b = this.b;
              var b2 = singleLorentzParameters.b;
              if (b < b2)
                return -1;
              else if (b > b2)
                return 1;
              else if (b == b2)
                return 0;
              else
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, b, b2);
            }
          }
        }

        /// <summary>
        /// Hashes b, then w0, then a, each through comp, folded with the same shift-and-add step as
        /// the other hash functions here.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          int num = 0;
          num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.b) + (((num << 6) + (num >> 2)) - 1640531527);
          num = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.w0) + (((num << 6) + (num >> 2)) - 1640531527);
          return LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.a) + ((
                                                                                                          num << 6) + (
                                                                                                          num >> 2)) - 1640531527;
        }

        public override int GetHashCode()
        {
          return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares fields with plain ==, so a NaN field makes this return false even against a
        /// value with NaN in the same place.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (obj is SingleLorentzParameters)
          {
            var singleLorentzParameters = (SingleLorentzParameters)obj;
            if (this.a == singleLorentzParameters.a)
            {
              if (this.w0 == singleLorentzParameters.w0)
              {
                return this.b == singleLorentzParameters.b;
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

        /// <summary>
        /// Unlike the structural Equals above, NaN counts as equal to NaN here. x != x is true only
        /// for NaN, so when this side's field is NaN the result depends on whether the other side's
        /// field is NaN too. For example, (NaN, 1, 2) equals (NaN, 1, 2).
        /// </summary>
        public bool Equals(SingleLorentzParameters obj)
        {
          var a = this.a;
          var a2 = obj.a;
          bool num;
          if (a == a2)
            num = true;
          else if (a != a)
            num = a2 != a2;
          else
            num = false;
          if (num)
          {
            var w = this.w0;
            var w2 = obj.w0;
            bool num2;
            if (w == w2)
              num2 = true;
            else if (w != w)
              num2 = w2 != w2;
            else
              num2 = false;
            if (num2)
            {
              var b = this.b;
              var b2 = obj.b;
              if (b == b2)
                return true;
              else if (b != b)
                return b2 != b2;
              else
                return false;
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

        /// <summary>
        /// Any argument that is not a SingleLorentzParameters, including null, gives false;
        /// matching types go through the NaN-tolerant typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
          if (obj is SingleLorentzParameters)
          {
            return this.Equals((SingleLorentzParameters)obj);
          }
          else
          {
            return false;
          }
        }
      }

      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType)]
      internal partial struct SingleLorentzDerivativesCols : IEquatable<SingleLorentzDerivativesCols>, IStructuralEquatable,
                                                                        IComparable<SingleLorentzDerivativesCols>, IComparable,
                                                                        IStructuralComparable
      {
        /// <summary>
        /// Column indices in the matrix filled by addSingleLorentzDerivatives for the a, w0 and b
        /// derivatives; a w0Col below zero tells it to write no w0 column.
        /// </summary>
        internal int _aCol;

        internal int _w0Col;

        internal int _bCol;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal int aCol
        {
          get
          {
            return _aCol;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal int w0Col
        {
          get
          {
            return _w0Col;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal int bCol
        {
          get
          {
            return _bCol;
          }
        }

        internal SingleLorentzDerivativesCols(int aCol, int w0Col, int bCol)
        {
          this._aCol = aCol;
          this._w0Col = w0Col;
          this._bCol = bCol;
        }

        /// <summary>
        /// Formats the record through F#'s structured %A printing, so the output lists the field
        /// names with their values.
        /// </summary>
        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<SingleLorentzDerivativesCols, string>, Unit, string, string>("%+A"))
                                                                                                                                             .Invoke(this);
        }
      }
    }
  }
}
