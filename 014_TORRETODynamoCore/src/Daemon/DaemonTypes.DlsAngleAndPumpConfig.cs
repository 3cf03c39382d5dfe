/*
 * Defines three value types used by the daemon. AlarmOutSwitchState and DlsAngle are three-way
 * choices: each case is exposed through a shared static instance and identified by an integer tag
 * of 0, 1 or 2. PumpConfig is a five-field record. For the two choice types, equality, hashing and
 * ordering all reduce to the tag, so two instances with the same tag compare equal even when they
 * are separate objects. PumpConfig compares field by field in declaration order, settling the
 * power state and flow rate itself and passing later ties to helpers on DaemonTypes, while its
 * hash folds the fields in reverse order.
 */
namespace TORRETO.DynamoCore.Daemon {
  using Microsoft.FSharp.Core;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  
  public static partial class DaemonTypes{
    public sealed partial class AlarmOutSwitchState : global::System.IEquatable<AlarmOutSwitchState>, global::System.Collections.IStructuralEquatable
                                                    , global::System.IComparable<AlarmOutSwitchState>, global::System.IComparable
    , global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Supplies a debugger display string by formatting the value with the %+0.8A pattern through
      /// F# printf and returning it as object.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.SpecialName]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState, global::System.String>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Returns the shared NotSwitchable instance rather than allocating a new one.
      /// CompilationMapping marks it as union case 0, which matches the tag that IsNotSwitchable
      /// tests for.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState NotSwitchable {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        get { return _unique_NotSwitchable; }
      }
      
      /// <summary>
      /// Reads only the tag, so it is true for any instance carrying tag 0, whether or not it is
      /// the shared one.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNotSwitchable {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this.Tag == 0; }
      }
      
      /// <summary>
      /// Shared ActiveLow instance, mapped as union case 1.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState ActiveLow {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        get { return _unique_ActiveLow; }
      }
      
      /// <summary>
      /// True exactly when the tag is 1.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsActiveLow {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this.Tag == 1; }
      }
      
      /// <summary>
      /// Shared ActiveHigh instance, mapped as union case 2.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState ActiveHigh {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        get { return _unique_ActiveHigh; }
      }
      
      /// <summary>
      /// True exactly when the tag is 2.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsActiveHigh {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this.Tag == 2; }
      }
      
      /// <summary>
      /// All equality, hashing, ordering and Is* tests read this value: 0 is NotSwitchable, 1 is
      /// ActiveLow and 2 is ActiveHigh.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return _tag; }
      }

      /// <summary>
      /// Orders the cases by tag, so NotSwitchable &lt; ActiveLow &lt; ActiveHigh, and returns the
      /// difference rather than just the sign. For example, ActiveHigh.CompareTo(NotSwitchable)
      /// gives 2 - 0 = 2. For tags 0 to 2 the subtraction cannot overflow. A null argument sorts
      /// before every value, so the result is 1.
      /// </summary>
      public int CompareTo(global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState obj) {
        if (obj != null) {
          int tmp = (int)this._tag;
          int tmp2 = (int)obj._tag;
          return tmp == tmp2 ? 0 : tmp - tmp2;
        }
        else return 1;
      }

      /// <summary>
      /// Casts before comparing. An argument of another type throws InvalidCastException, while
      /// null passes the cast and yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState)obj);
      }

      /// <summary>
      /// Uses the same tag ordering as the typed overload. The comparer argument is never
      /// consulted, and a non-null argument of another type throws at the cast.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        AlarmOutSwitchState x = (AlarmOutSwitchState)obj;
        if (x != null) {
          int tmp = (int)this._tag;
          int tmp2 = (int)x._tag;
          return tmp == tmp2 ? 0 : tmp - tmp2;
        }
        else return 1;
      }

      /// <summary>
      /// The hash is the tag itself (0, 1 or 2) and ignores the comparer, which keeps it consistent
      /// with tag-only equality.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        return this._tag;
      }
      
      /// <summary>
      /// Goes through the comparer overload with F#'s generic equality comparer. That overload
      /// ignores the comparer, so the result is still the tag.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
    
      /// <summary>
      /// The reference check returns early for the shared instances. Otherwise the argument is
      /// equal when it is non-null and has the same tag; the 'is' test also turns null into false.
      /// comp is not used.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState obj, global::System.Collections.IEqualityComparer comp) {
        return ReferenceEquals(this, obj)
            || (obj is AlarmOutSwitchState &&
                this._tag == obj._tag);
      }

      /// <summary>
      /// Filters with 'as', so null or another type gives false without throwing, unlike
      /// CompareTo(object).
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        AlarmOutSwitchState tmp4 = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState;
        if (tmp4 != null)
          return this.Equals(tmp4, comp);
        return false;
      }
      
      /// <summary>
      /// True for ActiveLow and ActiveHigh, and false only for tag 0. The comparison against
      /// NotSwitchable goes by tag, so it also matches a separately built tag-0 instance.
      /// </summary>
      public bool IsSwitchable {
        get { return !((AlarmOutSwitchState)this).Equals(NotSwitchable, LanguagePrimitives.GenericEqualityComparer); }
      }
      
      /// <summary>
      /// True only for tag 1. ActiveHigh and NotSwitchable both give false, so a false result does
      /// not by itself mean active-high.
      /// </summary>
      public bool IsLow {
        get { return ((AlarmOutSwitchState)this).Equals(ActiveLow, LanguagePrimitives.GenericEqualityComparer); }
      }
      
      /// <summary>
      /// Maps tags 1 and 2 to themselves and every other tag, including 0, to 0. For the three
      /// defined cases it equals Tag; any other tag reads as 0 here while Tag still reports the
      /// real value.
      /// </summary>
      public int Index {
        get {
          switch(Tag){
            case 1: return 1;
            case 2: return 2;
            default: return 0;
          }
        }
      }
      
      /// <summary>
      /// Formats with %+A through F# printf. Unlike the debugger display, no width or precision is
      /// given.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState, global::System.String>, Unit, string, string, AlarmOutSwitchState>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Follows the same rule as the comparer overload: a reference match, or a non-null argument
      /// with an equal tag.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState obj) {
        return ReferenceEquals(this, obj)
            || (obj is AlarmOutSwitchState &&
                this._tag == obj._tag);
      }

      /// <summary>
      /// Overrides object equality with the tag rule. Null or another type gives false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        AlarmOutSwitchState tmp8 = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState;
        if (tmp8 != null)
          return this.Equals(tmp8);
        return false;
      }
    }

    /// <summary>
    /// A three-way choice with tags 0 (Normal), 1 (ExternalFiber) and 2 (Backscatter), following
    /// the same tag-only rules as AlarmOutSwitchState. The SumType mapping tags it for F#
    /// reflection, and DebuggerDisplay routes the debugger to __DebugDisplay.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class DlsAngle : global::System.IEquatable<DlsAngle>, global::System.Collections.IStructuralEquatable
                                         , global::System.IComparable<DlsAngle>, global::System.IComparable
    , global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Formats with %+0.8A for the DebuggerDisplay attribute on this type.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Runtime.CompilerServices.SpecialName]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle, global::System.String>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// The case identity. It is set once by the constructor and is the only state every member
      /// reads.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// DynamicDependency keeps this type's fields, properties and nested types from being
      /// trimmed, so reflection can still reach them. The constructor is internal: outside code can
      /// obtain only the three shared cases, while code in the same assembly can pass any int.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle))]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DlsAngle(int _tag) {
          // Stores the tag unchecked; Index turns a value outside 1 and 2 into 0.
          this._tag = _tag;
      }

      /// <summary>
      /// One shared instance per case, created once at type initialization. Reading Normal twice
      /// returns the same reference.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle _unique_Normal = new global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle(0);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle Normal {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        get { return _unique_Normal; }
      }
      
      /// <summary>
      /// Reads only the tag, so any tag-0 instance passes.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsNormal {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this.Tag == 0; }
      }
      
      /// <summary>
      /// Shared ExternalFiber instance, tag 1.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle _unique_ExternalFiber = new global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle(1);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle ExternalFiber {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        get { return _unique_ExternalFiber; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsExternalFiber {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this.Tag == 1; }
      }
      
      /// <summary>
      /// Shared Backscatter instance, tag 2.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle _unique_Backscatter = new global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle(2);
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle Backscatter {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        get { return _unique_Backscatter; }
      }
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsBackscatter {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this.Tag == 2; }
      }
      
      /// <summary>
      /// The value that equality, hashing, ordering and the Is* tests read.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return _tag; }
      }

      /// <summary>
      /// Orders Normal &lt; ExternalFiber &lt; Backscatter by tag difference. For example,
      /// Normal.CompareTo(Backscatter) gives 0 - 2 = -2. A null argument returns 1, so null sorts
      /// first.
      /// </summary>
      public int CompareTo(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle obj) {
        if (obj != null) {
          int tmp = (int)this._tag;
          int tmp2 = (int)obj._tag;
          return tmp == tmp2 ? 0 : tmp - tmp2;
        }
        else return 1;
      }

      /// <summary>
      /// The cast throws for another type; null reaches the typed overload and yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle)obj);
      }

      /// <summary>
      /// Same tag ordering as the typed overload; the comparer is not consulted.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        DlsAngle x = (DlsAngle)obj;
        if (x != null) {
          int tmp = (int)this._tag;
          int tmp2 = (int)x._tag;
          return tmp == tmp2 ? 0 : tmp - tmp2;
        }
        else return 1;
      }

      /// <summary>
      /// The hash is the tag and does not depend on the comparer.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        return this._tag;
      }
      
      /// <summary>
      /// Returns the tag through the comparer overload.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
    
      /// <summary>
      /// Equal when the argument is the same reference, or is non-null with the same tag. comp is
      /// unused.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle obj, global::System.Collections.IEqualityComparer comp) {
        return ReferenceEquals(this, obj)
            || (obj is DlsAngle &&
                this._tag == obj._tag);
      }

      /// <summary>
      /// An 'as' filter, so null or a foreign type gives false rather than throwing.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        DlsAngle tmp4 = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
        if (tmp4 != null)
          return this.Equals(tmp4, comp);
        return false;
      }
      
      /// <summary>
      /// Same mapping as AlarmOutSwitchState.Index: 1 and 2 pass through, and anything else,
      /// including a tag outside 0 to 2 passed to the internal constructor, reads as 0.
      /// </summary>
      public int Index {
        get {
          switch(Tag){
            case 1: return 1;
            case 2: return 2;
            default: return 0;
          }
        }
      }
      
      /// <summary>
      /// Structured %+A text through F# printf.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle, global::System.String>, Unit, string, string, DlsAngle>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Tag equality with a reference shortcut; null gives false.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle obj) {
        return ReferenceEquals(this, obj)
            || (obj is DlsAngle &&
                this._tag == obj._tag);
      }

      /// <summary>
      /// Object equality delegates to the typed overload after an 'as' filter.
      /// </summary>
      public sealed override bool Equals(object obj) {
        DlsAngle tmp8 = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
        if (tmp8 != null)
          return this.Equals(tmp8);
        return false;
      }
    }

    /// <summary>
    /// A record of a power state, a flow rate, an array of ratios, and high and low pressure
    /// limits. The constructor accepts any values, including a null array or a low limit above the
    /// high one. Equality and ordering both walk the fields in declaration order.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class PumpConfig : global::System.IEquatable<PumpConfig>, global::System.Collections.IStructuralEquatable, global::System.IComparable<PumpConfig>, global::System.IComparable
    , global::System.Collections.IStructuralComparable {
      /// <summary>
      /// These fields are internal and not readonly, so code in the same assembly can reassign them
      /// after construction. The public getters simply return them.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState _enabled;
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _flowRate;
      
      /// <summary>
      /// Holds the caller's array reference, not a copy. Later changes to that array show up
      /// through flowRatios and in equality and hashing.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double[] _flowRatios;
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _highPressureLimit;
      
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _lowPressureLimit;
      /// <summary>
      /// DynamicDependency keeps PumpConfig's fields and properties from being trimmed, so
      /// reflection can still reach them.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig))]
      public PumpConfig(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState enabled, double flowRate, double[] flowRatios, double highPressureLimit, double lowPressureLimit) {
        this._enabled = enabled;
        this._flowRate = flowRate;
        // Stores the reference directly, which is why a null array is accepted here.
        this._flowRatios = flowRatios;
        this._highPressureLimit = highPressureLimit;
        this._lowPressureLimit = lowPressureLimit;
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState enabled {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this._enabled; }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public double flowRate {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this._flowRate; }
      }

      /// <summary>
      /// Returns the stored array itself, so a caller can change the record's contents through it.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public double[] flowRatios {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this._flowRatios; }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public double highPressureLimit {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this._highPressureLimit; }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public double lowPressureLimit {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get { return this._lowPressureLimit; }
      }

      /// <summary>
      /// Structured %+A text of all five fields through F# printf.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig, global::System.String>, Unit, string, string, PumpConfig>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// Orders by enabled, then by flowRate, and hands any remaining tie to
      /// DaemonTypes.ComparePumpConfigRest with a null third argument. A null argument sorts first.
      /// For example, with equal power states and flow rates of 1.5 and 2.0, the flow step returns
      /// -1 without reaching the helper.
      /// </summary>
      public int CompareTo(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig obj) {
        if (obj == null)
          return 1;
        else {
          int num;
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState pumpPowerState = this._enabled;
          global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState pumpPowerState2 = obj._enabled;
          // Compares the power states' integer values by sign, yielding exactly -1, 0 or 1 without
          // subtraction. For example, 2 against 0 gives 1 - 0 = 1.
          num = ((int)pumpPowerState > (int)pumpPowerState2 ? 1 : 0) - ((int)pumpPowerState < (int)pumpPowerState2 ? 1 : 0);
          if (num != 0) {
            return num;
          }
          genericComparer = LanguagePrimitives.GenericComparer;
          int num2;
          double num3 = this._flowRate;
          double num4 = obj._flowRate;
          int num5;
          // The three explicit tests cover every ordinary double and fail together only when one
          // side is NaN. That case goes to the generic comparer instead of counting as equal.
          if (num3 < num4) {
            num5 = -1;
          } else if (num3 > num4) {
            num5 = 1;
          } else if (num3 == num4) {
            num5 = 0;
          } else {
            num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num3, num4);
          }
          num2 = num5;
          if (num2 != 0) {
            return num2;
          }
          return DaemonTypes.ComparePumpConfigRest(this, obj, null);
        }
      }
      
      /// <summary>
      /// The cast throws for another type; null yields 1 through the typed overload.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig)obj);
      }
      
      /// <summary>
      /// Follows the same sequence as the typed overload, but the caller's comparer handles the NaN
      /// case and is passed on to ComparePumpConfigRestWithComparer for the remaining fields.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        PumpConfig x = (PumpConfig)obj;
        if (x == null)
          return 1;
        else {
          int num;
          global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState pumpPowerState = this._enabled;
          global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState pumpPowerState2 = x._enabled;
          // A sign comparison of the power states' integer values, giving -1, 0 or 1.
          num = ((int)pumpPowerState > (int)pumpPowerState2 ? 1 : 0) - ((int)pumpPowerState < (int)pumpPowerState2 ? 1 : 0);
          if (num != 0) {
            return num;
          }
          double num2 = this._flowRate;
          double num3 = x._flowRate;
          int num4;
          if (num2 < num3) {
            num4 = -1;
          } else if (num2 > num3) {
            num4 = 1;
          } else if (num2 == num3) {
            num4 = 0;
          } else {
            num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3);
          }
          if (num4 != 0) {
            return num4;
          }
          return DaemonTypes.ComparePumpConfigRestWithComparer(comp, this, x, null);
        }
      }
      
      /// <summary>
      /// Folds the fields from last to first: low limit, high limit, ratios, flow rate, power
      /// state. Each step adds the field's hash, the running value shifted left by 6 and right by
      /// 2, and a fixed constant; int arithmetic wraps silently in the default unchecked context.
      /// The first step starts from 0, so it reduces to the constant plus the low-limit hash.
      /// Double and array hashes come from the supplied comparer, while the power state contributes
      /// its integer value directly.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        int num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._lowPressureLimit) + (num << 6) + (num >> 2));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._highPressureLimit) + (num << 6) + (num >> 2));
        // The array is hashed through the comparer, so the result depends on how that comparer
        // treats arrays and null.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this._flowRatios) + (num << 6) + (num >> 2));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._flowRate) + (num << 6) + (num >> 2));
        return   -1640531527 + ((int)this._enabled + (num << 6) + (num >> 2));
      }
      
      /// <summary>
      /// Hashes with F#'s generic equality comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks the fields in declaration order and stops at the first mismatch. Doubles are
      /// compared with ==, so a NaN field never matches, not even when an instance is compared with
      /// itself, and 0.0 equals -0.0. Only the ratios array goes through the comparer. A null
      /// argument gives false.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig obj, global::System.Collections.IEqualityComparer comp) {
        if (obj == null)
          return false;
        else {
          if (this._enabled == obj._enabled) {
            if (this._flowRate == obj._flowRate) {
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this._flowRatios, obj._flowRatios)) {
                if (this._highPressureLimit == obj._highPressureLimit) {
                  return this._lowPressureLimit == obj._lowPressureLimit;
                }
                else {
                  return false;
                }
              }
              else {
                return false;
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
      }
      
      /// <summary>
      /// An 'as' filter: null or another type gives false without reaching the field checks.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        PumpConfig tmp6 = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig;
        if (tmp6 != null)
          return this.Equals(tmp6, comp);
        return false;
      }
      
      /// <summary>
      /// Null gives false. Otherwise the work is delegated to DaemonTypes.EqualsPumpConfig with a
      /// null third argument, so the rules are that helper's rather than those of the comparer
      /// overload above.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig obj) {
        if (obj == null)
          return false;
        else
          return DaemonTypes.EqualsPumpConfig(this, obj, null);
      }

      /// <summary>
      /// Object equality delegates to the typed overload after an 'as' filter.
      /// </summary>
      public sealed override bool Equals(object obj) {
        PumpConfig tmp10 = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.PumpConfig;
        if (tmp10 != null)
          return this.Equals(tmp10);
        return false;
      }
    }

  }
}
