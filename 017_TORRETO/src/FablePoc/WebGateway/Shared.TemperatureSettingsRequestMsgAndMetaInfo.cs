/*
 * Defines the request messages and settings records in the Shared module, each with value-based
 * equality, ordering and hashing. TemperatureSettingsRequestMsg is a two-case union: one case
 * carries a bool, and the other carries no data and is a single shared instance.
 * ExperimentMetaInfo and ResultsSettings are two-field records that compare field by field in
 * declaration order and hash in reverse order. The union and both of these records judge equality
 * only by case tag and field contents, so two separately built values with the same content are
 * equal and hash alike. All fields are readonly, so a value cannot change after it is built.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
namespace TORRETO.FablePoc.WebGateway {
  /// <summary>
  /// A module that contains Shared related Protocol messages
  /// </summary>
  public static partial class Shared {
    /// <summary>
    /// A Protocol messages that selects some change of the ResultStore member
    /// </summary>
    public abstract partial class ResultStoreRequestMsg : global::System.IEquatable<Shared.ResultStoreRequestMsg>, IComparable<Shared.ResultStoreRequestMsg>, IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Debugger view for the SetMaxNumberOfGraphTraces case of ResultStoreRequestMsg, so the
      /// debugger shows its payload as a single Item instead of the raw private field.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      internal sealed class SetMaxNumberOfGraphTracesProxy {
        /// <summary>
        /// The case value being displayed, held as given at construction and only read through
        /// Item.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly Shared.ResultStoreRequestMsg.SetMaxNumberOfGraphTraces _obj;
        [global::System.Diagnostics.DebuggerNonUserCode] public SetMaxNumberOfGraphTracesProxy(Shared.ResultStoreRequestMsg.SetMaxNumberOfGraphTraces obj) {
          _obj = obj;
        }        
        /// <summary>
        /// The mapping arguments mark this as field 0 of union case 2, which keeps the view aligned
        /// with how F# tools see the case layout.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode] public int Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return _obj.item; }
        }
      }
    }
    /// <summary>
    /// A Protocol messages that selects some change of the Temperature Settings
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class TemperatureSettingsRequestMsg : global::System.IEquatable<Shared.TemperatureSettingsRequestMsg>, IComparable<Shared.TemperatureSettingsRequestMsg>, IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// The no-data case has no state to tell instances apart, so a single instance is built once
      /// and handed out by the GetN2PurgeAlwaysOn property.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal static readonly Shared.TemperatureSettingsRequestMsg _unique_GetN2PurgeAlwaysOn = new Shared.TemperatureSettingsRequestMsg._GetN2PurgeAlwaysOn();
      /// <summary>
      /// An internal constructor means code outside this assembly cannot derive new cases, so the
      /// two nested classes stay the only kinds of message from outside.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode] internal TemperatureSettingsRequestMsg() { }
      /// <summary>
      /// Factory for case 0; each call builds a new object, but equality compares the bool, so
      /// NewSetN2PurgeAlwaysOn(true) equals any other instance made with true.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static Shared.TemperatureSettingsRequestMsg NewSetN2PurgeAlwaysOn(bool item) {
        return new Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn(item);
      }
      /// <summary>
      /// Type test against the case class; true for any value built by NewSetN2PurgeAlwaysOn.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsSetN2PurgeAlwaysOn {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn; }
      }
      /// <summary>
      /// Returns the shared instance rather than a new one; callers outside the assembly cannot
      /// name the internal case class, so this property is their only way to get this message.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static Shared.TemperatureSettingsRequestMsg GetN2PurgeAlwaysOn {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        get { return Shared.TemperatureSettingsRequestMsg._unique_GetN2PurgeAlwaysOn; }
      }
      /// <summary>
      /// Tests against the internal case class, so it is true for the shared instance returned by
      /// GetN2PurgeAlwaysOn.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsGetN2PurgeAlwaysOn {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return this is Shared.TemperatureSettingsRequestMsg._GetN2PurgeAlwaysOn; }
      }
      /// <summary>
      /// Case number used by comparison, equality and hashing: the no-data case gives 1 and every
      /// other instance gives 0, which is SetN2PurgeAlwaysOn.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]    
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get {
          // Only the no-data case is tested; anything else falls through to 0, so a new case class
          // added here would be given the same tag as SetN2PurgeAlwaysOn.
          return this is Shared.TemperatureSettingsRequestMsg._GetN2PurgeAlwaysOn ? 1 : 0;
        }
      }
      /// <summary>
      /// Text shown in the debugger's value column, formatted with F# structured printing
      /// ("%+A"-style) so the case name and payload appear together.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Shared.TemperatureSettingsRequestMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Shared.TemperatureSettingsRequestMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// Uses F# "%+A" formatting, which prints the case name and, for SetN2PurgeAlwaysOn, its bool
      /// payload.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Shared.TemperatureSettingsRequestMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Shared.TemperatureSettingsRequestMsg, string>, global::Microsoft.FSharp.Core.Unit, string, string, Shared.TemperatureSettingsRequestMsg>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders first by Tag, then by payload when the tags match; a null argument sorts after any
      /// value, and two nulls compare as 0.
      /// </summary>
      public int CompareTo(Shared.TemperatureSettingsRequestMsg obj) {
        if (this != null) {
          if (obj != null) {
            int num = this.Tag;
            int num2 = obj.Tag;
            bool flag = num == num2;
            // Same tag: only SetN2PurgeAlwaysOn has a payload to compare, and the no-data case
            // falls to 0 because any two of its instances are equal.
            if (flag) {
              Shared.TemperatureSettingsRequestMsg fsharpValue = this;
              if (fsharpValue is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)this;
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn2 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)obj;
                bool item = setN2PurgeAlwaysOn.item;
                bool item2 = setN2PurgeAlwaysOn2.item;
                // Maps the bools to 0 and 1 before comparing, so false sorts before true:
                // Set(false).CompareTo(Set(true)) gives 0.CompareTo(1) = -1.
                return (item ? 1 : 0).CompareTo(item2 ? 1 : 0);
              }
              return 0;
            } else {
              // Different tags: both sides are reduced to their Tag, and the result is the
              // ordering of those numbers.
              bool flag2 = this is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn;
              int num3;
              if (flag2) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn3 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)this;
                num3 = setN2PurgeAlwaysOn3.Tag;
              } else {
                Shared.TemperatureSettingsRequestMsg Item = this;
                num3 = Item.Tag;
              }
              int tag = num3;
              bool flag3 = obj is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn;
              int num4;
              if (flag3) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn4 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)obj;
                num4 = setN2PurgeAlwaysOn4.Tag;
              } else {
                Shared.TemperatureSettingsRequestMsg item2 = obj;
                num4 = item2.Tag;
              }
              int tag2 = num4;
              // With SetN2PurgeAlwaysOn at 0 and the no-data case at 1,
              // Set(x).CompareTo(GetN2PurgeAlwaysOn) gives 0.CompareTo(1) = -1, so every Set
              // message sorts first.
              return tag.CompareTo(tag2);
            }
          } else {
            // A non-null value compared with null is reported as greater.
            return 1;
          }
        } else {
          // Null on the left sorts before a non-null right side, and two nulls are equal.
          bool flag4 = obj != null;
          if (flag4) {
            return -1;
          }
          return 0;
        }
      }
      /// <summary>
      /// The cast throws InvalidCastException when obj is not a TemperatureSettingsRequestMsg, so
      /// mixed-type collections fail to sort instead of ordering by type.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((Shared.TemperatureSettingsRequestMsg)obj);
      }
      /// <summary>
      /// Variant for structural comparison; it casts up front, so a wrong-typed obj throws before
      /// any comparison, and otherwise it orders exactly like
      /// CompareTo(TemperatureSettingsRequestMsg).
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        Shared.TemperatureSettingsRequestMsg x = (Shared.TemperatureSettingsRequestMsg)obj;
        if (this != null) {
          if ((Shared.TemperatureSettingsRequestMsg)obj != null) {
            int num = this.Tag;
            int num2 = x.Tag;
            bool flag = num == num2;
            if (flag) {
              Shared.TemperatureSettingsRequestMsg fsharpValue = this;
              if (fsharpValue is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)this;
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn2 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)x;
                bool item = setN2PurgeAlwaysOn.item;
                bool item2 = setN2PurgeAlwaysOn2.item;
                return (item ? 1 : 0).CompareTo(item2 ? 1 : 0);
              }
              return 0;
            } else {
              bool flag2 = this is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn;
              int num3;
              if (flag2) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn3 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)this;
                num3 = setN2PurgeAlwaysOn3.Tag;
              } else {
                Shared.TemperatureSettingsRequestMsg Item = this;
                num3 = Item.Tag;
              }
              int tag = num3;
              bool flag3 = x is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn;
              int num4;
              if (flag3) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn4 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)x;
                num4 = setN2PurgeAlwaysOn4.Tag;
              } else {
                Shared.TemperatureSettingsRequestMsg item2 = x;
                num4 = item2.Tag;
              }
              int tag2 = num4;
              return tag.CompareTo(tag2);
            }
          } else {
            return 1;
          }
        } else {
          bool flag4 = (Shared.TemperatureSettingsRequestMsg)obj != null;
          if (flag4) {
            return -1;
          }
          return 0;
        }
      }
      /// <summary>
      /// Structural hash: SetN2PurgeAlwaysOn instances mix their bool into a constant, and the
      /// no-data case simply returns its Tag.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          int num = 0;
          bool flag = this is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn;
          int result;
          if (flag) {
            Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)this;
            num = 0;
            // With num reset to 0, a true payload gives -1640531527 + 1 = -1640531526 and a false
            // payload gives -1640531527, so the two Set values hash differently and equal values
            // hash alike.
            num = -1640531527 + (setN2PurgeAlwaysOn.item ? 1 : 0 + ((num << 6) + (num >> 2)));
            result = num;
          } else {
            // The no-data case has nothing to mix, so its hash is its Tag, 1.
            Shared.TemperatureSettingsRequestMsg item = this;
            result = item.Tag;
          }
          return result;
        }
        return 0;
      }
      /// <summary>
      /// The plain GetHashCode routes through the structural version with the F# generic comparer,
      /// so both give the same number and Dictionary and F# collections agree.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equality for structural comparers: a value of another type is unequal rather than an
      /// error, and otherwise the result matches Equals(TemperatureSettingsRequestMsg).
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          Shared.TemperatureSettingsRequestMsg temperatureSettingsRequestMsg = obj as Shared.TemperatureSettingsRequestMsg;
          if (temperatureSettingsRequestMsg != null) {
            int num = this.Tag;
            int num2 = temperatureSettingsRequestMsg.Tag;
            bool flag = num == num2;
            if (flag) {
              Shared.TemperatureSettingsRequestMsg fsharpValue = this;
              if (fsharpValue is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)this;
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn2 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)temperatureSettingsRequestMsg;
                // Same case with a payload: equal only when both bools match.
                return setN2PurgeAlwaysOn.item == setN2PurgeAlwaysOn2.item;
              }
              // Both are the no-data case, which carries nothing more to compare, so any two such
              // instances are equal.
              return true;
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          // Null equals only null.
          return obj == null;
        }
      }
      /// <summary>
      /// Typed equality: tags must match first, so a Set message never equals the no-data case,
      /// whatever its bool.
      /// </summary>
      public bool Equals(Shared.TemperatureSettingsRequestMsg obj) {
        if (this != null) {
          if (obj != null) {
            int num = this.Tag;
            int num2 = obj.Tag;
            bool flag = num == num2;
            if (flag) {
              Shared.TemperatureSettingsRequestMsg fsharpValue = this;
              if (fsharpValue is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn) {
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)this;
                Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn setN2PurgeAlwaysOn2 = (Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn)obj;
                return setN2PurgeAlwaysOn.item == setN2PurgeAlwaysOn2.item;
              }
              return true;
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return obj == null;
        }
      }
      /// <summary>
      /// Unlike CompareTo(object), a non-message argument yields false rather than throwing, which
      /// lets these values sit in collections of mixed objects.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.TemperatureSettingsRequestMsg temperatureSettingsRequestMsg = obj as Shared.TemperatureSettingsRequestMsg;
        if (temperatureSettingsRequestMsg != null) {
          Shared.TemperatureSettingsRequestMsg obj2 = temperatureSettingsRequestMsg;
          return this.Equals(obj2);
        }
        return false;
      }
      /// <summary>
      /// Case 0: a message carrying the requested bool value; built only through
      /// NewSetN2PurgeAlwaysOn because its constructor is internal.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOnProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SetN2PurgeAlwaysOn : Shared.TemperatureSettingsRequestMsg {
        /// <summary>
        /// The requested flag; readonly, so a message keeps the value it was built with.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly bool item;
        [global::System.Diagnostics.DebuggerNonUserCode] internal SetN2PurgeAlwaysOn(bool item) {
          this.item = item;
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this.item; }
        }
      }
      /// <summary>
      /// Case 1: carries no data; internal, so outside code reaches it only through the shared
      /// GetN2PurgeAlwaysOn instance and tests it with IsGetN2PurgeAlwaysOn.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(Shared.TemperatureSettingsRequestMsg.GetN2PurgeAlwaysOnProxy))]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _GetN2PurgeAlwaysOn : Shared.TemperatureSettingsRequestMsg {
        [global::System.Diagnostics.DebuggerNonUserCode] internal _GetN2PurgeAlwaysOn() : base() { }
      }
      /// <summary>
      /// Debugger view for SetN2PurgeAlwaysOn that shows its bool as Item (field 0 of case 0).
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      internal sealed class SetN2PurgeAlwaysOnProxy {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn _obj;
        [global::System.Diagnostics.DebuggerNonUserCode] public SetN2PurgeAlwaysOnProxy(Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn obj) {
          _obj = obj;
        }        
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode] public bool Item {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return _obj.item; }
        }
      }
      /// <summary>
      /// Debugger view for the no-data case; with no members to show, the debugger displays it with
      /// no fields.
      /// </summary>
      [global::System.Runtime.CompilerServices.CompilerGenerated]
      internal sealed class GetN2PurgeAlwaysOnProxy {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly Shared.TemperatureSettingsRequestMsg._GetN2PurgeAlwaysOn _obj;
        [global::System.Diagnostics.DebuggerNonUserCode] public GetN2PurgeAlwaysOnProxy(Shared.TemperatureSettingsRequestMsg._GetN2PurgeAlwaysOn obj) {
          _obj = obj;
        }        
      }
    }
    /// <summary>
    /// Experiment specific meta information
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::System.Serializable]
    public sealed class ExperimentMetaInfo : global::System.IEquatable<Shared.ExperimentMetaInfo>, IComparable<Shared.ExperimentMetaInfo>, IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly string _operator;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly string _comments;
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string @operator {
        get { return this._operator; }
      }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public string comments {
        get { return this._comments; }
      }
      /// <summary>
      /// Stores both strings as given with no null or length checks; null is allowed and is handled
      /// by the comparison, equality and hash code below.
      /// </summary>
      public ExperimentMetaInfo(string @operator, string comments) {
        _operator = @operator;
        _comments = comments;
      }
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Shared.ExperimentMetaInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Shared.ExperimentMetaInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, Shared.ExperimentMetaInfo>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by operator first and uses comments only to break ties, both with ordinal
      /// comparison, which is case-sensitive; for example "Bob" sorts before "amy" because 'B' (66)
      /// is less than 'a' (97).
      /// </summary>
      public int CompareTo(Shared.ExperimentMetaInfo obj) {
        if (this != null) {
          if (obj != null) {
            int num = 0;
            // string.CompareOrdinal treats null as less than any string, so a record with a null
            // operator sorts ahead of ones with text.
            num = string.CompareOrdinal(_operator, obj._operator);
            bool flag = num != 0;
            int result;
            if (flag) {
              result = num;
            } else {
              result = string.CompareOrdinal(_comments, obj._comments);
            }
            return result;
          }
          return 1;
        }
        bool flag2 = obj != null;
        if (flag2) {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj) {
        return CompareTo((Shared.ExperimentMetaInfo)obj);
      }
      /// <summary>
      /// Same ordering as the typed CompareTo; the cast throws InvalidCastException for a
      /// non-ExperimentMetaInfo argument.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        Shared.ExperimentMetaInfo x = (Shared.ExperimentMetaInfo)obj;
        if (this != null) {
          if ((Shared.ExperimentMetaInfo)obj != null) {
            int num = string.CompareOrdinal(_operator, x._operator);
            bool flag = num != 0;
            int result;
            if (flag) {
              result = num;
            } else {
              result = string.CompareOrdinal(_comments, x._comments);
            }
            return result;
          }
          return 1;
        }
        bool flag2 = (Shared.ExperimentMetaInfo)obj != null;
        if (flag2) {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Mixes comments first and then operator into a running value, so swapping the two strings
      /// usually changes the hash; a null string adds 0.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          int num = 0;
          // num is still 0 here, so the shift terms add nothing and the first step is just
          // -1640531527 plus the comments hash.
          num = -1640531527 + ((this._comments == null ? 0 : this._comments.GetHashCode()) + ((num << 6) + (num >> 2)));
          // The second step shifts the running value (left by 6, right by 2) before adding the
          // operator hash, so the position of each field affects the result.
          num = -1640531527 + ((this._operator == null ? 0 : this._operator.GetHashCode()) + ((num << 6) + (num >> 2)));
          return num;
        }
        return 0;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// A reference match returns true at once; otherwise both strings must match ordinally, with
      /// null equal only to null.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          Shared.ExperimentMetaInfo experimentMetaInfo = obj as Shared.ExperimentMetaInfo;
          if (experimentMetaInfo != null) {
            if (this == obj) {
              return true;
            }
            // Operator is checked first, and comments only when it matches, so a differing
            // operator ends the check early.
            bool flag = string.Equals(_operator, experimentMetaInfo._operator);
            if (flag) {
              return string.Equals(_comments, experimentMetaInfo._comments);
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Typed equality with the same rules: reference match first, then ordinal operator and
      /// comments; a null argument is unequal to any instance.
      /// </summary>
      public bool Equals(Shared.ExperimentMetaInfo obj) {
        if (this != null) {
          if (obj != null) {
            if (this == obj) {
              return true;
            }
            bool flag = string.Equals(_operator, obj._operator);
            if (flag) {
              return string.Equals(_comments, obj._comments);
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Returns false for any argument that is not an ExperimentMetaInfo instead of throwing.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.ExperimentMetaInfo experimentMetaInfo = obj as Shared.ExperimentMetaInfo;
        if (experimentMetaInfo != null) {
          Shared.ExperimentMetaInfo obj2 = experimentMetaInfo;
          return this.Equals(obj2);
        }
        return false;
      }
    }
    /// <summary>
    /// Selects the maximum number of measurements stored per measurement device and 
    /// the maximum number of measurements per device plotted in the result graphs.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::System.Serializable]
    public sealed class ResultsSettings : global::System.IEquatable<Shared.ResultsSettings>, IComparable<Shared.ResultsSettings>, IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing field for maxNumberOfMeasurements, stored as given by the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly int _maxNumberOfMeasurements;
      /// <summary>
      /// Backing field for maxNumberOfGraphTraces, stored as given by the constructor.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly int _maxNumberOfGraphTraces;
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public int maxNumberOfMeasurements {
        get { return this._maxNumberOfMeasurements; }
      }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public int maxNumberOfGraphTraces {
        get { return this._maxNumberOfGraphTraces; }
      }
      /// <summary>
      /// No range checks: zero or negative limits are stored unchanged, so any caller relying on
      /// positive limits has to check them itself.
      /// </summary>
      public ResultsSettings(int maxNumberOfMeasurements, int maxNumberOfGraphTraces) {
        _maxNumberOfMeasurements = maxNumberOfMeasurements;
        _maxNumberOfGraphTraces = maxNumberOfGraphTraces;
      }
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Shared.ResultsSettings, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Shared.ResultsSettings, string>, global::Microsoft.FSharp.Core.Unit, string, string, Shared.ResultsSettings>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by maxNumberOfMeasurements, then maxNumberOfGraphTraces: (100, 5) against (100, 8)
      /// ties on 100 and gives 5.CompareTo(8) = -1, while (50, 9) against (100, 1) gives -1 from
      /// the first field alone.
      /// </summary>
      public int CompareTo(Shared.ResultsSettings obj) {
        if (this != null) {
          if (obj != null) {
            int num = 0;
            num = _maxNumberOfMeasurements.CompareTo(obj._maxNumberOfMeasurements);
            bool flag = num != 0;
            int result;
            if (flag) {
              result = num;
            } else {
              result = _maxNumberOfGraphTraces.CompareTo(obj._maxNumberOfGraphTraces);
            }
            return result;
          }
          return 1;
        }
        bool flag2 = obj != null;
        if (flag2) {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj) {
        return CompareTo((Shared.ResultsSettings)obj);
      }
      /// <summary>
      /// Structural variant with the same order; a wrong-typed argument throws InvalidCastException
      /// at the cast.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        Shared.ResultsSettings x = (Shared.ResultsSettings)obj;
        if (this != null) {
          if ((Shared.ResultsSettings)obj != null) {
            int num = _maxNumberOfMeasurements.CompareTo(x._maxNumberOfMeasurements);
            bool flag = num != 0;
            int result;
            if (flag) {
              result = num;
            } else {
              result = _maxNumberOfGraphTraces.CompareTo(x._maxNumberOfGraphTraces);
            }
            return result;
          }
          return 1;
        }
        bool flag2 = (Shared.ResultsSettings)obj != null;
        if (flag2) {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Combines the trace limit first and then the measurement limit; for example a trace limit
      /// of 5 makes the first step -1640531527 + 5 = -1640531522 before the measurement limit is
      /// mixed in.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          int num = 0;
          num = -1640531527 + _maxNumberOfGraphTraces + ((num << 6) + (num >> 2));
          // The running value is shifted before the second field is added, so (100, 5) and (5,
          // 100) get different hashes.
          num = -1640531527 + _maxNumberOfMeasurements + ((num << 6) + (num >> 2));
          return num;
        }
        return 0;
      }
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equal when both limits match; a reference match returns early, and an object of another
      /// type is unequal.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        if (this != null) {
          Shared.ResultsSettings resultsSettings = obj as Shared.ResultsSettings;
          if (resultsSettings != null) {
            if (this == obj) {
              return true;
            }
            // The measurement limit is checked first; the trace limit is compared only when it
            // matches.
            if (_maxNumberOfMeasurements == resultsSettings._maxNumberOfMeasurements) {
              return _maxNumberOfGraphTraces == resultsSettings._maxNumberOfGraphTraces;
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Typed equality with the same field-by-field rule; null is unequal to any instance.
      /// </summary>
      public bool Equals(Shared.ResultsSettings obj) {
        if (this != null) {
          if (obj != null) {
            if (this == obj) {
              return true;
            }
            if (_maxNumberOfMeasurements == obj._maxNumberOfMeasurements) {
              return _maxNumberOfGraphTraces == obj._maxNumberOfGraphTraces;
            }
            return false;
          }
          return false;
        }
        return obj == null;
      }
      /// <summary>
      /// Returns false for any argument that is not a ResultsSettings.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.ResultsSettings resultsSettings = obj as Shared.ResultsSettings;
        if (resultsSettings != null) {
          Shared.ResultsSettings obj2 = resultsSettings;
          return this.Equals(obj2);
        }
        return false;
      }
    }
    /// <summary>
    /// Selects which measurement devices are loaded to show results
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::System.Serializable]
    public sealed partial class ResultLoadData : global::System.IEquatable<Shared.ResultLoadData>, IComparable<Shared.ResultLoadData>, IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Readonly int field of the record, fixed once the value is built.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly int bxh;
      /// <summary>
      /// Readonly string field of the record, fixed once the value is built.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)] internal readonly string bxi;
    }
  }
}
