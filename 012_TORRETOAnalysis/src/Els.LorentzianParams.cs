/*
 * Holds a four-value Lorentzian parameter record with field-by-field equality, ordering and
 * hashing, plus the error codes an analysis can report and a helper that picks the field-strength
 * formula for constant-voltage or constant-current input. The record's comparer-taking overloads
 * let F# structural comparison and hashing pass in their own comparers, while the plain overloads
 * fall back to the F# generic ones. MobilityResult's equality members test its fields one by one
 * in a fixed order. The Private module loads a configuration from a JSON file once, during type
 * initialization. It keeps that as a read-only default and exposes a settable value that starts as
 * the same configuration, alongside a logger.
 */
namespace TORRETO.Analysis {
  using System;
  using System.Collections;
  using Microsoft.FSharp.Core;
  using FsUtilities;
  
  public static partial class Els {
    /// <summary>
    /// Data types and methods for performing electron mobility and lifetime analysis on constant Voltage and
    /// constant Current Field measurements.
    /// </summary>
    public static partial class Cpp {
      
      /// <summary>
      /// A Lorentzian model function defined by four parameters.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.RecordType)]
      [Serializable]
      public struct LorentzianParams : IEquatable<LorentzianParams>, IStructuralEquatable, IComparable<LorentzianParams>, IComparable, IStructuralComparable {
        /// <summary>
        /// The four values are readonly and set only by the constructor, so a LorentzianParams
        /// never changes after creation.
        /// </summary>
        internal readonly double shiftValue;
        
        internal readonly double widthValue;

        internal readonly double amplitudeValue;

        internal readonly double offsetValue;

        /// <summary>
        /// Create a new record of Lorentzian parameters.
        /// </summary>
        public LorentzianParams(double shift, double width, double amplitude, double offset) {
          // Arguments are stored as given with no range checks, so NaN, infinite or negative
          // values are accepted.
          this.shiftValue = shift;
          this.widthValue = width;
          this.amplitudeValue = amplitude;
          this.offsetValue = offset;
        }

        /// <summary>
        /// The field indexes 0 to 3 on these attributes follow the same shift, width, amplitude,
        /// offset order that CompareTo tests.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double shift {
          get {
            return this.shiftValue;
          }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double width {
          get {
            return this.widthValue;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public double amplitude {
          get {
            return this.amplitudeValue;
          }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double offset {
          get {
            return this.offsetValue;
          }
        }

        public override string ToString() {
          // Formats through the F# printf pattern "%+A" with PrintFormatToString, giving
          // structured text of the record's values rather than just the type name.
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LorentzianParams, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<LorentzianParams, string>, global::Microsoft.FSharp.Core.Unit, string, string, LorentzianParams>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns -1, 1 or 0 when the ordinary operators decide, so (2.0, 3.5) gives -1 at the
        /// first test. Only when none of them holds, which for doubles means at least one value is
        /// NaN, does it defer to the F# generic comparison using comp.
        /// </summary>
        private static int CompareDoubles(IComparer comp, double x, double y) {
          if (x < y) {
            return -1;
          }
          if (x > y) {
            return 1;
          }
          if (x == y) {
            return 0;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
        }
                
        /// <summary>
        /// Lexicographic order: each field is consulted only when all earlier fields tie. Example:
        /// (1, 5, 0, 0) against (1, 3, 9, 9) ties on shift, then width 5 &gt; 3 returns 1, and
        /// amplitude and offset are never read.
        /// </summary>
        public int CompareTo(LorentzianParams obj) {
          int tmp = CompareDoubles(LanguagePrimitives.GenericComparer, this.shiftValue, obj.shiftValue);
          if (tmp < 0) {
            return tmp;
          }
          else {
            if (tmp > 0) {
              return tmp;
            }
            else {
              int tmp0 = CompareDoubles(LanguagePrimitives.GenericComparer, this.widthValue, obj.widthValue);
              if (tmp0 < 0) {
                return tmp0;
              }
              else {
                if (tmp0 > 0) {
                  return tmp0;
                }
                else {
                  int tmp1 = CompareDoubles(LanguagePrimitives.GenericComparer, this.amplitudeValue, obj.amplitudeValue);
                  if (tmp1 < 0) {
                    return tmp1;
                  }
                  else {
                    if (tmp1 > 0) {
                      return tmp1;
                    }
                    else {
                      return CompareDoubles(LanguagePrimitives.GenericComparer, this.offsetValue, obj.offsetValue);
                    }
                  }
                }
              }
            }
          }
        }

        public int CompareTo(object obj) {
          // Unboxes obj, so a boxed value of another type throws InvalidCastException and null
          // throws NullReferenceException instead of returning a sign.
          return this.CompareTo((LorentzianParams)obj);
        }

        /// <summary>
        /// Same field order as CompareTo(LorentzianParams), but the caller's comparer is passed to
        /// CompareDoubles, where it only matters in the NaN case. The unboxing cast throws on other
        /// types just as the single-argument overload does.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) {
          LorentzianParams objTyped = (LorentzianParams)obj;
          int tmp = CompareDoubles(comp, this.shiftValue, objTyped.shiftValue);
          if (tmp < 0) {
            return tmp;
          }
          else {
            if (tmp > 0) {
              return tmp;
            }
            else {
              int tmp0 = CompareDoubles(comp, this.widthValue, objTyped.widthValue);
              if (tmp0 < 0) {
                return tmp0;
              }
              else {
                if (tmp0 > 0) {
                  return tmp0;
                }
                else {
                  int tmp1 = CompareDoubles(comp, this.amplitudeValue, objTyped.amplitudeValue);
                  if (tmp1 < 0) {
                    return tmp1;
                  }
                  else {
                    if (tmp1 > 0) {
                      return tmp1;
                    }
                    else {
                      return CompareDoubles(comp, this.offsetValue, objTyped.offsetValue);
                    }
                  }
                }
              }
            }
          }
        }

        public int GetHashCode(IEqualityComparer comp) {
          int tmp = 0;
          // Fields are folded in reverse order, offset first. Each step shifts the running value,
          // then adds a fixed constant and the field's hash. Starting from tmp = 0, the first step
          // yields the constant plus hash(offset). Because earlier hashes are shifted again by
          // later steps, swapping two fields' values generally changes the result.
          tmp = (tmp << 6) + (tmp >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.offsetValue);
          tmp = (tmp << 6) + (tmp >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.amplitudeValue);
          tmp = (tmp << 6) + (tmp >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.widthValue);
          tmp = (tmp << 6) + (tmp >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.shiftValue);
          return tmp;
        }

        public override int GetHashCode() {
          // Uses the F# generic equality comparer so the parameterless hash matches
          // GetHashCode(IEqualityComparer) called with that comparer.
          return this.GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares all four fields with == and does not consult comp. Under ==, a record with a
        /// NaN field is unequal even to itself.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
          return obj is LorentzianParams objTyped
            && (this.shiftValue == objTyped.shiftValue
              && (this.widthValue == objTyped.widthValue
                && (this.amplitudeValue == objTyped.amplitudeValue
                  && this.offsetValue == objTyped.offsetValue)));
        }

        /// <summary>
        /// Uses double.Equals, which treats NaN as equal to NaN. A record with a NaN shift
        /// therefore equals itself here but not under Equals(object, IEqualityComparer).
        /// </summary>
        public bool Equals(LorentzianParams obj) {
          return this.shiftValue.Equals(obj.shiftValue)
            && (this.widthValue.Equals(obj.widthValue)
              && (this.amplitudeValue.Equals(obj.amplitudeValue)
                && this.offsetValue.Equals(obj.offsetValue)));
        }

        public override bool Equals(object obj) {
          // Any value that is not a LorentzianParams, including null, gives false rather than
          // throwing.
          return obj is LorentzianParams && this.Equals((LorentzianParams)obj);
        }
      }

      /// <summary>
      /// Represents all possible error states.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.ObjectType)]
      [Serializable]
      public enum AnalysisError {
        /// <summary>
        /// NoError has value 0, so a default or zero-initialized AnalysisError reads as NoError.
        /// </summary>
        NoError = 0,
        NoData = 1,
        XYSizeMismatch = 2,
        NonPositiveData = 3,
        NoPeaksFound = 4,
        FitFailed = 5,
        NotEnoughData = 6,
        ModelMismatch = 7,
        Infinity = 8,
        BadData = 9,
      }

      /// <summary>
      /// Functions for calculating electron lifetime and removing the positive ion contribution from a given
      /// ELS electron-mobility transient.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Module)]
      internal static class Utils {
        /// <summary>
        /// Dispatches on the EFieldParams case. ConstantVoltage goes to constantVoltageEField;
        /// every other value is cast to ConstantCurrent, so a value of any other case makes that
        /// cast throw InvalidCastException.
        /// </summary>
        internal static double getEFieldStrength(EFieldParams eField) {
          if (eField is EFieldParams.ConstantVoltage constantVoltage) {
            return constantVoltageEField(constantVoltage.item);
          }
          EFieldParams.ConstantCurrent constantCurrent = (EFieldParams.ConstantCurrent)eField;
          return constantCurrentEField(constantCurrent.item);
        }
      }

      /// <summary>
      /// The result of an electron mobility analysis run, contains various bits of internal data about each part
      /// of the analysis process.
      /// </summary>
      public partial struct MobilityResult : IEquatable<MobilityResult>, IStructuralEquatable, IComparable<MobilityResult>, IComparable, IStructuralComparable {
        /// <summary>
        /// Requires obj to be a MobilityResult and every listed field to match under ==. Fields are
        /// tested in the order shown, stopping at the first mismatch, and comp is not used.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) {
          return obj is MobilityResult objTyped
            && this.qv == objTyped.qv
            && this.qw == objTyped.qw
            && this.qx == objTyped.qx
            && this.qy == objTyped.qy
            && this.qz == objTyped.qz
            && this.ra == objTyped.ra
            && this.rb == objTyped.rb
            && this.rc == objTyped.rc
            && this.rd == objTyped.rd
            && this.re == objTyped.re
            && this.rf == objTyped.rf
            && this.rg == objTyped.rg
            && this.ri == objTyped.ri
            && this.rj == objTyped.rj
            && this.rk == objTyped.rk
            && this.rl == objTyped.rl
            && this.rm == objTyped.rm
            && this.rn == objTyped.rn
            && this.ro == objTyped.ro
            && this.rp == objTyped.rp
            && this.rq == objTyped.rq
            && this.rr == objTyped.rr
            && this.rs == objTyped.rs
            && this.rt == objTyped.rt
            && this.ru == objTyped.ru
            && this.rv == objTyped.rv
            && this.rw == objTyped.rw
            && this.rx == objTyped.rx
            && this.ry == objTyped.ry
            && this.rz == objTyped.rz
            && this.sa == objTyped.sa
            && this.sb == objTyped.sb
            && this.sc == objTyped.sc
            && this.sd == objTyped.sd
            && this.se == objTyped.se
            && this.sf == objTyped.sf
            && this.sg == objTyped.sg
            && this.sh == objTyped.sh
            && this.si == objTyped.si
            && this.sj == objTyped.sj;
        }

        public bool Equals(MobilityResult obj) {
          // Checks the same fields as the comparer overload, using == for qv, rd, ro, ry and rz
          // and Equals for the rest. Where a field's type gives Equals and == different meanings,
          // the two overloads can disagree.
          return this.qv == obj.qv
            && this.qw.Equals(obj.qw)
            && this.qx.Equals(obj.qx)
            && this.qy.Equals(obj.qy)
            && this.qz.Equals(obj.qz)
            && this.ra.Equals(obj.ra)
            && this.rb.Equals(obj.rb)
            && this.rc.Equals(obj.rc)
            && this.rd == obj.rd
            && this.re.Equals(obj.re)
            && this.rf.Equals(obj.rf)
            && this.rg.Equals(obj.rg)
            && this.ri.Equals(obj.ri)
            && this.rj.Equals(obj.rj)
            && this.rk.Equals(obj.rk)
            && this.rl.Equals(obj.rl)
            && this.rm.Equals(obj.rm)
            && this.rn.Equals(obj.rn)
            && this.ro == obj.ro
            && this.rp.Equals(obj.rp)
            && this.rq.Equals(obj.rq)
            && this.rr.Equals(obj.rr)
            && this.rs.Equals(obj.rs)
            && this.rt.Equals(obj.rt)
            && this.ru.Equals(obj.ru)
            && this.rv.Equals(obj.rv)
            && this.rw.Equals(obj.rw)
            && this.rx.Equals(obj.rx)
            && this.ry == obj.ry
            && this.rz == obj.rz
            && this.sa.Equals(obj.sa)
            && this.sb.Equals(obj.sb)
            && this.sc.Equals(obj.sc)
            && this.sd.Equals(obj.sd)
            && this.se.Equals(obj.se)
            && this.sf.Equals(obj.sf)
            && this.sg.Equals(obj.sg)
            && this.sh.Equals(obj.sh)
            && this.si.Equals(obj.si)
            && this.sj.Equals(obj.sj);
        }

        public override bool Equals(object obj) {
          // Values that are not a MobilityResult, and null, give false.
          return obj is MobilityResult && this.Equals((MobilityResult)obj);
        }
      }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Private {
      /// <summary>
      /// Runs once when Private is first initialized, loading from the named JSON file. An
      /// exception here surfaces as a TypeInitializationException on the first access to any member
      /// of Private.
      /// </summary>
      private static readonly global::TORRETO.Analysis.Els.Configuration defaultConfigurationValue = configuration.unsafeLoadConfig(FSharpOption<string>.Some("TORRETO.Analysis.Config.json"));

      /// <summary>
      /// Must stay below defaultConfigurationValue. Static field initializers run in textual order,
      /// so placing this line above would copy the field's default value instead of the loaded
      /// configuration.
      /// </summary>
      private static global::TORRETO.Analysis.Els.Configuration elsConfigValue = defaultConfigurationValue;

      /// <summary>
      /// Created once during type initialization, keyed to the Configuration type.
      /// </summary>
      private static readonly global::NLog.Logger configLoggerValue = LogManager.unsafeCreateLogger(typeof(global::TORRETO.Analysis.Els.Configuration));

      [CompilationMapping(SourceConstructFlags.Value)]
      internal static global::TORRETO.Analysis.Els.Configuration defaultConfiguration {
        get {
          return defaultConfigurationValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Value)]
      internal static global::TORRETO.Analysis.Els.Configuration elsConfig {
        get {
          return elsConfigValue;
        }
        set {
          elsConfigValue = value;
        }
      }

      [CompilationMapping(SourceConstructFlags.Value)]
      internal static global::NLog.Logger configLogger {
        get {
          return configLoggerValue;
        }
      }
    }
  }
}
