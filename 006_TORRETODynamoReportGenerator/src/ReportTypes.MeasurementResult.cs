/*
 * Two immutable data types used in report generation. MeasurementDataQuality pairs a severity with
 * a name and defines value equality, hashing and a total order. MeasurementResult carries the
 * values of one measurement as read-only properties. Both receive all their state through the
 * constructor and expose it unchanged. MeasurementDataQuality orders by severity first and then by
 * ordinal name, and its Equals agrees with that order, so two non-null items compare as zero
 * exactly when they are equal. Most MeasurementResult values are F# options, some wrapping F#
 * results, so a missing value and a failed value stay distinguishable.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
namespace TORRETO.Dynamo.ReportGenerator{
  public static partial class ReportTypes{
    public sealed partial class MeasurementDataQuality: IEquatable<MeasurementDataQuality>,System.Collections.IStructuralEquatable,IComparable,IComparable<MeasurementDataQuality>,System.Collections.IStructuralComparable{
      /// <summary>
      /// Field indices 0 and 1 make severity then name the record order, which is also the order
      /// CompareTo and Equals test them in.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public MeasurementDataSeverity severity{get{ return this.aby;}}
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string name{get{ return this.abz;}}
      /// <summary>
      /// Stores both values without checks. A null name is allowed: hashing maps it to 0, and
      /// ordinal comparison sorts it before any string.
      /// </summary>
      public MeasurementDataQuality(MeasurementDataSeverity severity,string name){
        aby=severity;
        abz=name;
      }
      /// <summary>
      /// Formats through F# printf with the "%+A" structured format, building the formatter anew on
      /// every call.
      /// </summary>
      public override string ToString(){ return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MeasurementDataQuality,string>>(new PrintfFormat<FSharpFunc<MeasurementDataQuality,string>,Unit,string,string,MeasurementDataQuality>("%+A")).Invoke(this);}
      /// <summary>
      /// Orders by severity, then by name. A null argument gives 1, so a non-null item sorts after
      /// null.
      /// </summary>
      public int CompareTo(MeasurementDataQuality obj){
        if(this != null){
          if(obj != null){
            int num;
            MeasurementDataSeverity severity=this.aby;
            MeasurementDataSeverity severity2=obj.aby;
            // Compares the enum values numerically and reduces the result to -1, 0 or 1. For
            // example, a lower severity on this side yields -1 at once, and the names are never
            // examined.
            num=(severity<severity2?-1:(severity>severity2?1:0));
            if(num<0){
              return num;
            }else if(num>0){
              return num;
            }else{
              // Severities tie, so the names decide by ordinal, case-sensitive,
              // culture-independent comparison. "Alpha" sorts before "alpha" because 'A' is code
              // 65 and 'a' is 97. Callers should rely only on the sign of the result.
              return string.CompareOrdinal(abz,obj.abz);
            }
          }else{
            return 1;
          }
        }else{
          return (obj==null?0:-1);
        }
      }
      /// <summary>
      /// Casts directly, so an object of another type throws InvalidCastException instead of
      /// returning a value. A null argument casts to null and gives 1.
      /// </summary>
      public int CompareTo(object obj){ return CompareTo((MeasurementDataQuality) obj);}
      /// <summary>
      /// Casts obj the same way as the overload above, so a wrong type throws here too. It then
      /// applies the same severity-then-name order as the typed CompareTo.
      /// </summary>
      public int CompareTo(object obj,System.Collections.IComparer comp){
        MeasurementDataQuality measurementDataQuality=(MeasurementDataQuality) obj;
        if(this != null){
          if((MeasurementDataQuality) obj != null){
            int num;
            MeasurementDataSeverity severity=this.aby;
            MeasurementDataSeverity severity2=measurementDataQuality.aby;
            num=(severity<severity2?-1:(severity>severity2?1:0));
            if(num<0){
              return num;
            }else if(num>0){
              return num;
            }else{
              return string.CompareOrdinal(abz,measurementDataQuality.abz);
            }
          }else{
            return 1;
          }
        }else{
          return ((MeasurementDataQuality) obj==null?0:-1);
        }
      }
      /// <summary>
      /// Builds the hash in two mixing steps, name first and then severity. Each step adds a fixed
      /// constant plus the running value shifted left 6 and right 2. Arithmetic wraps on overflow
      /// instead of throwing, since C# integer math is unchecked by default.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp){
        if(this != null){
          int num=0;
          // With num starting at 0, both shifts contribute nothing, so num becomes the constant
          // plus the name's hash. A null name contributes 0, leaving num equal to -1640531527.
          num=-1640531527+((this.abz?.GetHashCode()??0)+(num<<6)+(num>>2));
          // Result = constant + severity as int + (num << 6) + (num >> 2). Equal severity and
          // equal name always give equal hashes, as Equals requires.
          return -1640531527+((int)aby+(num<<6)+(num>>2));
        }else{
          return 0;
        }
      }
      /// <summary>
      /// Passes F#'s generic equality comparer to the overload above, so both hash entry points
      /// produce the same value.
      /// </summary>
      public sealed override int GetHashCode(){ return GetHashCode(LanguagePrimitives.GenericEqualityComparer);}
      /// <summary>
      /// Same test as the typed Equals: null or an object of another type yields false; otherwise
      /// severity and name must both match.
      /// </summary>
      public bool Equals(object obj,System.Collections.IEqualityComparer comp){
        if(this != null){
          MeasurementDataQuality measurementDataQuality=obj as MeasurementDataQuality;
          if(measurementDataQuality != null){
            if(aby==measurementDataQuality.aby){
              // string.Equals here is ordinal and case-sensitive, matching the CompareOrdinal used
              // for ordering. Two null names count as equal.
              return string.Equals(abz,measurementDataQuality.abz);
            }else{
              return false;
            }
          }else{
            return false;
          }
        }else{
          return (obj==null);
        }
      }
      /// <summary>
      /// Checks severity first and compares names only when the severities match.
      /// </summary>
      public bool Equals(MeasurementDataQuality obj){
        if(this != null){
          if(obj != null){
            if(aby==obj.aby){
              return string.Equals(abz,obj.abz);
            }else{
              return false;
            }
          }else{
            return false;
          }
        }else{
          return (obj==null);
        }
      }
      /// <summary>
      /// The as cast turns null and objects of other types into false before the typed overload
      /// runs.
      /// </summary>
      public sealed override bool Equals(object obj){
        MeasurementDataQuality measurementDataQuality=obj as MeasurementDataQuality;
        if(measurementDataQuality != null){
          return Equals(measurementDataQuality);
        }else{
          return false;
        }
      }
    }
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]public sealed partial class MeasurementResult: IEquatable<MeasurementResult>,System.Collections.IStructuralEquatable{
      /// <summary>
      /// Backing fields for the 42 record properties. The constructor sets each one exactly once,
      /// and readonly keeps them fixed afterwards.
      /// </summary>
      readonly DateTime ts;
      /// <summary>
      /// The outer option says whether this analysis value exists at all. The inner result holds
      /// either the computed value or a string error, so readers must handle three cases. The same
      /// shape is used for zs, rgls, mw_, pc and turb.
      /// </summary>
      readonly FSharpOption<FSharpResult<Cumulants,string>> cups;
      readonly FSharpOption<FSharpResult<ZetaPotential,string>> zs;
      readonly FSharpOption<FSharpResult<Regularization,string>> rgls;
      readonly FSharpOption<MobilityGraph> mgrp;
      readonly FSharpOption<double> cf;
      readonly FSharpOption<AcfGraph> acfg;
      readonly FSharpOption<FSharpResult<double,string>> mw_;
      readonly FSharpOption<FSharpResult<double,string>> pc;
      readonly FSharpOption<string> nm;
      /// <summary>
      /// Unlike nm, these three version values are plain strings rather than options. The
      /// constructor stores whatever it receives, null included.
      /// </summary>
      readonly string cbv;
      readonly string svbv;
      readonly string fmv;
      /// <summary>
      /// The constructor stores this reference exactly as passed. A lazy sequence is therefore
      /// evaluated again on every enumeration, and later changes to a mutable source show through
      /// this property.
      /// </summary>
      readonly IEnumerable<MeasurementDataQuality> dqis;
      readonly Sample samp;
      readonly FSharpOption<string> cn;
      readonly CuvetteId ctype;
      readonly FSharpOption<int> wc;
      readonly FSharpOption<string> sct;
      /// <summary>
      /// temp, ndi and lp are plain doubles with no absent case, so every result carries a number
      /// for each of them.
      /// </summary>
      readonly double temp;
      readonly double ndi;
      readonly double lp;
      readonly FSharpOption<string> cvol;
      readonly FSharpOption<string> scsn;
      readonly FSharpOption<double> ccc;
      /// <summary>
      /// A list rather than an option, so it can hold any number of constants; an empty list is its
      /// only way to hold none.
      /// </summary>
      readonly FSharpList<double> pcc;
      readonly FSharpOption<double> nssd;
      readonly FSharpOption<double> ssi;
      readonly FSharpOption<double> so;
      readonly FSharpOption<TurbidityCalibration> ctc;
      readonly FSharpOption<FSharpResult<double,string>> turb;
      readonly FSharpOption<double> zpa;
      readonly FSharpOption<double> zmt;
      readonly FSharpOption<double> zrh;
      readonly FSharpOption<double> eff;
      readonly FSharpOption<ElectricFieldMode> efm;
      /// <summary>
      /// Being an optional bool, this has three states: absent, true or false.
      /// </summary>
      readonly FSharpOption<bool> uri;
      readonly FSharpOption<double> va;
      readonly FSharpOption<double> ca;
      readonly FSharpOption<double> ecp;
      readonly FSharpOption<double> mob;
      readonly FSharpOption<double> ec;
      /// <summary>
      /// Each property's Field index records its position in the record, running 0 to 41 in the
      /// same order as the constructor parameters.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public DateTime timestamp{get{ return this.ts;}}
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpOption<FSharpResult<Cumulants,string>> cumulants{get{ return this.cups;}}
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpOption<FSharpResult<ZetaPotential,string>> zeta{get{ return this.zs;}}
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<FSharpResult<Regularization,string>> regularization{get{ return this.rgls;}}
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpOption<MobilityGraph> mobilityGraph{get{ return this.mgrp;}}
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public FSharpOption<double> centralFrequency{get{ return this.cf;}}
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public FSharpOption<AcfGraph> acfGraph{get{ return this.acfg;}}
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public FSharpOption<FSharpResult<double,string>> mw{get{ return this.mw_;}}
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public FSharpOption<FSharpResult<double,string>> particleConcentration{get{ return this.pc;}}
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public FSharpOption<string> name{get{ return this.nm;}}
      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public string collectedByVersion{get{ return this.cbv;}}
      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public string savedByVersion{get{ return this.svbv;}}
      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public string firmwareVersion{get{ return this.fmv;}}
      [CompilationMapping(SourceConstructFlags.Field, 13)]
      public IEnumerable<MeasurementDataQuality> dataQualityIssues{get{ return this.dqis;}}
      [CompilationMapping(SourceConstructFlags.Field, 14)]
      public Sample sample{get{ return this.samp;}}
      [CompilationMapping(SourceConstructFlags.Field, 15)]
      public FSharpOption<string> cuvetteName{get{ return this.cn;}}
      [CompilationMapping(SourceConstructFlags.Field, 16)]
      public CuvetteId cuvetteType{get{ return this.ctype;}}
      [CompilationMapping(SourceConstructFlags.Field, 17)]
      public FSharpOption<int> wellCount{get{ return this.wc;}}
      [CompilationMapping(SourceConstructFlags.Field, 18)]
      public FSharpOption<string> sampleCellType{get{ return this.sct;}}
      [CompilationMapping(SourceConstructFlags.Field, 19)]
      public double temperature{get{ return this.temp;}}
      [CompilationMapping(SourceConstructFlags.Field, 20)]
      public double normalizedDLSIntensity{get{ return this.ndi;}}
      [CompilationMapping(SourceConstructFlags.Field, 21)]
      public double laserPower{get{ return this.lp;}}
      [CompilationMapping(SourceConstructFlags.Field, 22)]
      public FSharpOption<string> cuvetteVolume{get{ return this.cvol;}}
      [CompilationMapping(SourceConstructFlags.Field, 23)]
      public FSharpOption<string> sampleCellSerialNumber{get{ return this.scsn;}}
      [CompilationMapping(SourceConstructFlags.Field, 24)]
      public FSharpOption<double> cuvetteCalibrationConstant{get{ return this.ccc;}}
      [CompilationMapping(SourceConstructFlags.Field, 25)]
      public FSharpList<double> plateCalibrationConstant{get{ return this.pcc;}}
      [CompilationMapping(SourceConstructFlags.Field, 26)]
      public FSharpOption<double> normalizedStaticScatteringDetector{get{ return this.nssd;}}
      [CompilationMapping(SourceConstructFlags.Field, 27)]
      public FSharpOption<double> solventScatteringIntensity{get{ return this.ssi;}}
      [CompilationMapping(SourceConstructFlags.Field, 28)]
      public FSharpOption<double> solventOffset{get{ return this.so;}}
      [CompilationMapping(SourceConstructFlags.Field, 29)]
      public FSharpOption<TurbidityCalibration> cuvetteTurbidityCalibration{get{ return this.ctc;}}
      [CompilationMapping(SourceConstructFlags.Field, 30)]
      public FSharpOption<FSharpResult<double,string>> turbidity{get{ return this.turb;}}
      [CompilationMapping(SourceConstructFlags.Field, 31)]
      public FSharpOption<double> zetaPotentialAmplitude{get{ return this.zpa;}}
      [CompilationMapping(SourceConstructFlags.Field, 32)]
      public FSharpOption<double> zetaMeasurementTime{get{ return this.zmt;}}
      [CompilationMapping(SourceConstructFlags.Field, 33)]
      public FSharpOption<double> zetaRh{get{ return this.zrh;}}
      [CompilationMapping(SourceConstructFlags.Field, 34)]
      public FSharpOption<double> electricFieldFrequency{get{ return this.eff;}}
      [CompilationMapping(SourceConstructFlags.Field, 35)]
      public FSharpOption<ElectricFieldMode> electricFieldMode{get{ return this.efm;}}
      [CompilationMapping(SourceConstructFlags.Field, 36)]
      public FSharpOption<bool> useRhFromDlsMeasurement{get{ return this.uri;}}
      [CompilationMapping(SourceConstructFlags.Field, 37)]
      public FSharpOption<double> voltageAmplitude{get{ return this.va;}}
      [CompilationMapping(SourceConstructFlags.Field, 38)]
      public FSharpOption<double> currentAmplitude{get{ return this.ca;}}
      [CompilationMapping(SourceConstructFlags.Field, 39)]
      public FSharpOption<double> elsCollectionPeriod{get{ return this.ecp;}}
      [CompilationMapping(SourceConstructFlags.Field, 40)]
      public FSharpOption<double> mobility{get{ return this.mob;}}
      [CompilationMapping(SourceConstructFlags.Field, 41)]
      public FSharpOption<double> effectiveCharge{get{ return this.ec;}}
      /// <summary>
      /// Assigns every argument to its field in order, with no validation or defaulting. The 42
      /// parameters are positional, and many share a type such as FSharpOption&lt;double&gt;.
      /// Swapping two such arguments still compiles but silently stores values under the wrong
      /// property, so callers must follow the declared order exactly.
      /// </summary>
      public MeasurementResult(DateTime timestamp,FSharpOption<FSharpResult<Cumulants,string>> cumulants,FSharpOption<FSharpResult<ZetaPotential,string>> zeta,FSharpOption<FSharpResult<Regularization,string>> regularization,FSharpOption<MobilityGraph> mobilityGraph,FSharpOption<double> centralFrequency,FSharpOption<AcfGraph> acfGraph,FSharpOption<FSharpResult<double,string>> mw,FSharpOption<FSharpResult<double,string>> particleConcentration,FSharpOption<string> name,string collectedByVersion,string savedByVersion,string firmwareVersion,IEnumerable<MeasurementDataQuality> dataQualityIssues,Sample sample,FSharpOption<string> cuvetteName,CuvetteId cuvetteType,FSharpOption<int> wellCount,FSharpOption<string> sampleCellType,double temperature,double normalizedDLSIntensity,double laserPower,FSharpOption<string> cuvetteVolume,FSharpOption<string> sampleCellSerialNumber,FSharpOption<double> cuvetteCalibrationConstant,FSharpList<double> plateCalibrationConstant,FSharpOption<double> normalizedStaticScatteringDetector,FSharpOption<double> solventScatteringIntensity,FSharpOption<double> solventOffset,FSharpOption<TurbidityCalibration> cuvetteTurbidityCalibration,FSharpOption<FSharpResult<double,string>> turbidity,FSharpOption<double> zetaPotentialAmplitude,FSharpOption<double> zetaMeasurementTime,FSharpOption<double> zetaRh,FSharpOption<double> electricFieldFrequency,FSharpOption<ElectricFieldMode> electricFieldMode,FSharpOption<bool> useRhFromDlsMeasurement,FSharpOption<double> voltageAmplitude,FSharpOption<double> currentAmplitude,FSharpOption<double> elsCollectionPeriod,FSharpOption<double> mobility,FSharpOption<double> effectiveCharge){
        this.ts=timestamp;
        this.cups=cumulants;
        this.zs=zeta;
        this.rgls=regularization;
        this.mgrp=mobilityGraph;
        this.cf=centralFrequency;
        this.acfg=acfGraph;
        this.mw_=mw;
        this.pc=particleConcentration;
        this.nm=name;
        this.cbv=collectedByVersion;
        this.svbv=savedByVersion;
        this.fmv=firmwareVersion;
        this.dqis=dataQualityIssues;
        this.samp=sample;
        this.cn=cuvetteName;
        this.ctype=cuvetteType;
        this.wc=wellCount;
        this.sct=sampleCellType;
        this.temp=temperature;
        this.ndi=normalizedDLSIntensity;
        this.lp=laserPower;
        this.cvol=cuvetteVolume;
        this.scsn=sampleCellSerialNumber;
        this.ccc=cuvetteCalibrationConstant;
        this.pcc=plateCalibrationConstant;
        this.nssd=normalizedStaticScatteringDetector;
        this.ssi=solventScatteringIntensity;
        this.so=solventOffset;
        this.ctc=cuvetteTurbidityCalibration;
        this.turb=turbidity;
        this.zpa=zetaPotentialAmplitude;
        this.zmt=zetaMeasurementTime;
        this.zrh=zetaRh;
        this.eff=electricFieldFrequency;
        this.efm=electricFieldMode;
        this.uri=useRhFromDlsMeasurement;
        this.va=voltageAmplitude;
        this.ca=currentAmplitude;
        this.ecp=elsCollectionPeriod;
        this.mob=mobility;
        this.ec=effectiveCharge;
      }
      /// <summary>
      /// Renders the whole record, all 42 fields, through F# "%+A" printing. Nested options and
      /// results are shown in F# notation, so output size grows with the graphs and lists it
      /// contains.
      /// </summary>
      public override string ToString(){ return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MeasurementResult,string>>(new PrintfFormat<FSharpFunc<MeasurementResult,string>,Unit,string,string,MeasurementResult>("%+A")).Invoke(this);}
    }
  }
}
