/*
 * Holds immutable descriptions of how instrument data maps onto daemons, all nested in the static
 * DataMapping class. DlsMappingInfo is a closed set of three cases: _NoDls with no data,
 * SingleDaemon wrapping a DlsMappingSingleDaemon, and MultiDaemonAggregation wrapping a
 * DlsMappingMultiDaemonAggregation. MalsMappingInfo, CameraMappingInfo and ElsMappingInfo are
 * records led by a DaemonType followed by string fields. MalsMappingInfo and CameraMappingInfo
 * compare, hash and test equality by content, field by field, so two separately built instances
 * with the same values count as equal. Every field is readonly and set once in a constructor.
 */
namespace TORRETO.DynamoCore.Instrument.Data {
  public static partial class DataMapping {
    public abstract partial class DlsMappingInfo : System.IEquatable<DataMapping.DlsMappingInfo>,
    System.Collections.IStructuralEquatable,
    System.IComparable<DataMapping.DlsMappingInfo>,
    System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Case with no payload; its constructor is internal, so only code in this assembly can
      /// create it, and any two instances are equal because Equals treats tag 0 as equal without
      /// further checks.
      /// </summary>
      [System.Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(DataMapping.DlsMappingInfo.NoDlsDebugView))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _NoDls : DataMapping.DlsMappingInfo {
        internal _NoDls() :base() {}
      }
      
      /// <summary>
      /// Case holding one DlsMappingSingleDaemon; Equals gives it tag 1, matching the field index 1
      /// in the CompilationMapping on Item.
      /// </summary>
      [System.Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(DataMapping.DlsMappingInfo.SingleDaemonDebugView))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class SingleDaemon : DataMapping.DlsMappingInfo {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly DataMapping.DlsMappingSingleDaemon item;
        
        /// <summary>
        /// Internal, so outside this assembly a SingleDaemon can only be obtained, not built; the
        /// item is stored as given, including null.
        /// </summary>
        internal SingleDaemon(DataMapping.DlsMappingSingleDaemon item) :base() {
          this.item = item;
        }
        
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public DataMapping.DlsMappingSingleDaemon Item {
          get { return this.item; }
        }
        
      }
      
      [System.Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerTypeProxy(typeof(DataMapping.DlsMappingInfo.MultiDaemonAggregationDebugView))]
      [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class MultiDaemonAggregation : DataMapping.DlsMappingInfo {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly DataMapping.DlsMappingMultiDaemonAggregation item;
        
        /// <summary>
        /// Internal like the other case constructors; the item is stored without checks.
        /// </summary>
        internal MultiDaemonAggregation(DataMapping.DlsMappingMultiDaemonAggregation item) :base() {
          this.item = item;
        }
        
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public DataMapping.DlsMappingMultiDaemonAggregation Item {
          get { return this.item; }
        }
        
      }
      /// <summary>
      /// Debugger proxy for _NoDls; it exposes nothing because the case carries no data.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class NoDlsDebugView {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal DataMapping.DlsMappingInfo._NoDls _obj;
        
        public NoDlsDebugView(DataMapping.DlsMappingInfo._NoDls obj) :base() {
          this._obj = obj;
        }
        
      }
      /// <summary>
      /// Debugger proxy for SingleDaemon that shows the wrapped item through Item instead of the
      /// raw field.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class SingleDaemonDebugView {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal DataMapping.DlsMappingInfo.SingleDaemon _obj;
        
        public SingleDaemonDebugView(DataMapping.DlsMappingInfo.SingleDaemon obj) :base() {
          this._obj = obj;
        }
        
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public DataMapping.DlsMappingSingleDaemon Item {
          get { return this._obj.item; }
        }
        
      }
      /// <summary>
      /// Debugger proxy for MultiDaemonAggregation, reading the case's internal item field for
      /// display.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class MultiDaemonAggregationDebugView {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal DataMapping.DlsMappingInfo.MultiDaemonAggregation _obj;
        
        public MultiDaemonAggregationDebugView(DataMapping.DlsMappingInfo.MultiDaemonAggregation obj) :base() {
          this._obj = obj;
        }
        
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public DataMapping.DlsMappingMultiDaemonAggregation Item {
          get { return this._obj.item; }
        }
        
      }
      
      /// <summary>
      /// A null obj or an object that is not a DlsMappingInfo gives false; otherwise the work
      /// passes to the comparer-taking overload for DlsMappingInfo.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        System.Boolean result;
        DataMapping.DlsMappingInfo correctArg = obj as DataMapping.DlsMappingInfo;
        if (object.ReferenceEquals(correctArg, null))
          result = false;
        else
          result = this.Equals(correctArg, comp);
        return result;
      }
      /// <summary>
      /// Case-aware equality: the two values must be the same case, and for the data-carrying cases
      /// their items must be equal by the item's own Equals.
      /// </summary>
      public bool Equals(DataMapping.DlsMappingInfo obj) {
        System.Boolean result;
        if (object.ReferenceEquals(this, null))
          result = object.ReferenceEquals(obj, null);
        else if (object.ReferenceEquals(obj, null))
          result = false;
        else {
          // Turns the case into a number, testing MultiDaemonAggregation first, then SingleDaemon,
          // with anything else, i.e. _NoDls, as 0; a SingleDaemon therefore gets tag 1.
          System.Int32 tag = (this is DataMapping.DlsMappingInfo.MultiDaemonAggregation) ? 2 : ((this is DataMapping.DlsMappingInfo.SingleDaemon) ? 1 : 0);
          System.Int32 tag2 = (obj is DataMapping.DlsMappingInfo.MultiDaemonAggregation) ? 2 : ((obj is DataMapping.DlsMappingInfo.SingleDaemon) ? 1 : 0);
          // Different tags end in false without looking at payloads; for example SingleDaemon (1)
          // against _NoDls (0) is unequal.
          if (tag == tag2) {
            if (this is DataMapping.DlsMappingInfo.SingleDaemon) {
              DataMapping.DlsMappingInfo.SingleDaemon _unionEqualityPatternCondition3_This = (DataMapping.DlsMappingInfo.SingleDaemon)this,
              _unionEqualityPatternCondition3_Obj = (DataMapping.DlsMappingInfo.SingleDaemon)obj;
              // Tags match, so the cast of obj is sure to succeed; a null item in this value would
              // throw here because Equals is called on it.
              result = _unionEqualityPatternCondition3_This.item.Equals(_unionEqualityPatternCondition3_Obj.item);
            }
            else if (this is DataMapping.DlsMappingInfo.MultiDaemonAggregation) {
              DataMapping.DlsMappingInfo.MultiDaemonAggregation _unionEqualityPatternCondition2_This = (DataMapping.DlsMappingInfo.MultiDaemonAggregation)this,
              _unionEqualityPatternCondition2_Obj = (DataMapping.DlsMappingInfo.MultiDaemonAggregation)obj;
              result = _unionEqualityPatternCondition2_This.item.Equals(_unionEqualityPatternCondition2_Obj.item);
            }
            else
              result = true;
          }
          else
            result = false;
        }
        return result;
      }
      /// <summary>
      /// Sealed so no case can change equality; a non-DlsMappingInfo argument gives false through
      /// the as-cast.
      /// </summary>
      public sealed override bool Equals(object obj) {
        DataMapping.DlsMappingInfo correctArg = obj as DataMapping.DlsMappingInfo;
        return !object.ReferenceEquals(correctArg, null) && this.Equals(correctArg);
      }
    }
    
    
    /// <summary>
    /// Seven-field record: a DaemonType followed by six strings; equality covers all seven fields,
    /// while ordering compares daemon and temperature here and leaves ties to
    /// DataMapping.CompareMals or CompareMalsStructural.
    /// </summary>
    [System.Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class MalsMappingInfo : System.IEquatable<DataMapping.MalsMappingInfo>, System.Collections.IStructuralEquatable, System.IComparable<DataMapping.MalsMappingInfo>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing fields are hidden from the debugger so that only the public properties appear when
      /// inspecting an instance.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _temperature;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _lsDetectors;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _laserMonitor;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _forwardMonitor;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _auxInputs;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _autoInjectCounter;

      /// <summary>
      /// Field index 0 through 6 on these properties record the declared field order, which matches
      /// the constructor's parameter order.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon {
        get { return this._daemon; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public string temperature {
        get { return this._temperature; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public string lsDetectors {
        get { return this._lsDetectors; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public string laserMonitor {
        get { return this._laserMonitor; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public string forwardMonitor {
        get { return this._forwardMonitor; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
      public string auxInputs {
        get { return this._auxInputs; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
      public string autoInjectCounter {
        get { return this._autoInjectCounter; }
      }
      /// <summary>
      /// Internal aliases that return the same backing fields as the public properties, dax for the
      /// daemon and day through dbd for the six strings in declared order.
      /// </summary>
      internal TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType dax => this._daemon;
      internal string day => this._temperature;
      internal string daz => this._lsDetectors;
      internal string dba => this._laserMonitor;
      internal string dbb => this._forwardMonitor;
      internal string dbc => this._auxInputs;
      internal string dbd => this._autoInjectCounter;
      
      /// <summary>
      /// Stores each argument unchanged; null strings are allowed and are handled by the null-aware
      /// branches in Equals.
      /// </summary>
      public MalsMappingInfo(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon, string temperature, string lsDetectors, string laserMonitor, string forwardMonitor, string auxInputs, string autoInjectCounter) :base() {
        this._daemon = daemon;
        this._temperature = temperature;
        this._lsDetectors = lsDetectors;
        this._laserMonitor = laserMonitor;
        this._forwardMonitor = forwardMonitor;
        this._auxInputs = auxInputs;
        this._autoInjectCounter = autoInjectCounter;
      }
      
      /// <summary>
      /// Formats the record with the F# "%+A" structured printer, which writes out its field names
      /// and values.
      /// </summary>
      public override System.String ToString() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<DataMapping.MalsMappingInfo, System.String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DataMapping.MalsMappingInfo, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, DataMapping.MalsMappingInfo>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by daemon first using the F# generic comparer, then by temperature ordinally, and
      /// only on a tie in both does DataMapping.CompareMals decide; a null argument sorts before
      /// any instance, giving 1.
      /// </summary>
      public int CompareTo(DataMapping.MalsMappingInfo obj) {
        System.Int32 result;
        if (this is null)
          result = (object.ReferenceEquals(obj, null)) ? 0 : -1;
        else if (object.ReferenceEquals(obj, null))
          result = 1;
        else {
          System.Collections.IComparer gcomp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          // Any nonzero daemon result is returned as is, so for instances with different daemons
          // temperature never matters.
          System.Int32 c = this._daemon.CompareTo((object)obj._daemon, gcomp);
          if (c < 0)
            result = c;
          else {
            if (c > 0)
              result = c;
            else {
              System.Collections.IComparer gcomp2 = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              // Ordinal comparison goes by UTF-16 code units, not culture: "10" sorts before "9"
              // because '1' is below '9', and a null temperature sorts before any string.
              System.Int32 c2 = System.String.CompareOrdinal(this._temperature, obj._temperature);
              if (c2 < 0)
                result = c2;
              else {
                // A positive or negative c2 is returned directly; only equal temperatures fall
                // through to DataMapping.CompareMals.
                if (c2 > 0)
                  result = c2;
                else
                  result = DataMapping.CompareMals(this, obj, null);
              }
            }
          }
        }
        return result;
      }
      /// <summary>
      /// The direct cast throws InvalidCastException for any non-MalsMappingInfo argument, while
      /// null passes through and compares as smaller, giving 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((DataMapping.MalsMappingInfo)obj);
      }
      /// <summary>
      /// Same order as CompareTo above, but the caller's comparer is used for the daemon and ties
      /// go to DataMapping.CompareMalsStructural; the cast at the top throws on a wrong type before
      /// any comparison.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        DataMapping.MalsMappingInfo typedObj = (DataMapping.MalsMappingInfo)obj;
        System.Int32 result;
        if (this is null)
          result = (object.ReferenceEquals((DataMapping.MalsMappingInfo)obj, null)) ? 0 : -1;
        else if (object.ReferenceEquals((DataMapping.MalsMappingInfo)obj, null))
          result = 1;
        else {
          // The supplied comparer is passed into the daemon's own structural CompareTo, so a
          // custom comparer affects only this first key.
          System.Int32 c = this._daemon.CompareTo((object)typedObj._daemon, comp);
          if (c < 0)
            result = c;
          else {
            if (c > 0)
              result = c;
            else {
              // Temperature stays ordinal whatever comparer was supplied.
              System.Int32 c2 = System.String.CompareOrdinal(this._temperature, typedObj._temperature);
              if (c2 < 0)
                result = c2;
              else {
                if (c2 > 0)
                  result = c2;
                else
                  result = DataMapping.CompareMalsStructural(this, typedObj, null);
              }
            }
          }
        }
        return result;
      }
      /// <summary>
      /// The hash comes from DataMapping.HashMals with the supplied comparer; it must agree with
      /// Equals, so any field added to equality should also be hashed there.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        System.Int32 result;
        if (this is null)
          result = 0;
        else
          result = DataMapping.HashMals(comp, this, null);
        return result;
      }
      /// <summary>
      /// Uses the F# generic equality comparer so that the plain hash matches the structural one
      /// for the same value.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Structural equality: the daemon is compared through the supplied comparer, and the six
      /// strings by ordinal string.Equals, where two nulls are equal and null against a string is
      /// not.
      /// </summary>
      public bool Equals(DataMapping.MalsMappingInfo obj, System.Collections.IEqualityComparer comp) {
        System.Boolean result;
        if (this is null)
          result = object.ReferenceEquals(obj, null);
        else if (object.ReferenceEquals(obj, null))
          result = false;
        else {
          // The && chain stops at the first unequal field, in declared order daemon, temperature,
          // lsDetectors, laserMonitor, forwardMonitor and auxInputs; autoInjectCounter alone then
          // decides the result.
          if ((((object)this._daemon != null) ? this._daemon.Equals((object)obj._daemon, comp) : object.ReferenceEquals(obj._daemon, (TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType)null)) && ((this._temperature != null) ? this._temperature.Equals(obj._temperature) : object.ReferenceEquals(obj._temperature, null)) && ((this._lsDetectors != null) ? this._lsDetectors.Equals(obj._lsDetectors) : object.ReferenceEquals(obj._lsDetectors, null)) && ((this._laserMonitor != null) ? this._laserMonitor.Equals(obj._laserMonitor) : object.ReferenceEquals(obj._laserMonitor, null)) && ((this._forwardMonitor != null) ? this._forwardMonitor.Equals(obj._forwardMonitor) : object.ReferenceEquals(obj._forwardMonitor, null)) && ((this._auxInputs != null) ? this._auxInputs.Equals(obj._auxInputs) : object.ReferenceEquals(obj._auxInputs, null)))
            result = (this._autoInjectCounter != null) ? this._autoInjectCounter.Equals(obj._autoInjectCounter) : object.ReferenceEquals(obj._autoInjectCounter, null);
          else
            result = false;
        }
        return result;
      }
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        System.Boolean result;
        DataMapping.MalsMappingInfo correctArg = obj as DataMapping.MalsMappingInfo;
        if (object.ReferenceEquals(correctArg, null))
          result = false;
        else
          result = this.Equals(correctArg, comp);
        return result;
      }
      /// <summary>
      /// Same field-by-field rule as the comparer overload, but the daemon uses its own Equals
      /// rather than a supplied comparer.
      /// </summary>
      public bool Equals(DataMapping.MalsMappingInfo obj) {
        System.Boolean result;
        if (object.ReferenceEquals(this, null))
          result = object.ReferenceEquals(obj, null);
        else if (object.ReferenceEquals(obj, null))
          result = false;
        else {
          // All seven fields must match; for example, two records that differ only in a null
          // versus an empty autoInjectCounter are unequal, since null matches only null.
          if ((((object)this._daemon != null) ? this._daemon.Equals(obj._daemon) : object.ReferenceEquals(obj._daemon, (TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType)null)) && ((this._temperature != null) ? this._temperature.Equals(obj._temperature) : object.ReferenceEquals(obj._temperature, null)) && ((this._lsDetectors != null) ? this._lsDetectors.Equals(obj._lsDetectors) : object.ReferenceEquals(obj._lsDetectors, null)) && ((this._laserMonitor != null) ? this._laserMonitor.Equals(obj._laserMonitor) : object.ReferenceEquals(obj._laserMonitor, null)) && ((this._forwardMonitor != null) ? this._forwardMonitor.Equals(obj._forwardMonitor) : object.ReferenceEquals(obj._forwardMonitor, null)) && ((this._auxInputs != null) ? this._auxInputs.Equals(obj._auxInputs) : object.ReferenceEquals(obj._auxInputs, null)) && ((this._autoInjectCounter != null) ? this._autoInjectCounter.Equals(obj._autoInjectCounter) : object.ReferenceEquals(obj._autoInjectCounter, null)))
            result = true;
          else
            result = false;
        }
        return result;
      }
      /// <summary>
      /// An argument of any other type, or null, gives false through the as-cast before any field
      /// is read.
      /// </summary>
      public sealed override bool Equals(object obj) {
        DataMapping.MalsMappingInfo correctArg = obj as DataMapping.MalsMappingInfo;
        return !object.ReferenceEquals(correctArg, null) && this.Equals(correctArg);
      }
    }
    
    
    /// <summary>
    /// One-field record keyed only by a DaemonType, so equality, ordering and hashing all reduce to
    /// the daemon.
    /// </summary>
    [System.Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class CameraMappingInfo : System.IEquatable<DataMapping.CameraMappingInfo>, System.Collections.IStructuralEquatable, System.IComparable<DataMapping.CameraMappingInfo>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Sole state of the record; equal daemons make equal CameraMappingInfo values.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;

      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon {
        get { return this._daemon; }
      }
      
      /// <summary>
      /// Stores the daemon unchanged, null included; a null daemon is handled in Equals and
      /// GetHashCode but would throw in CompareTo.
      /// </summary>
      public CameraMappingInfo(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon) :base() {
        this._daemon = daemon;
      }
      
      /// <summary>
      /// Prints through the same F# "%+A" structured format as MalsMappingInfo.
      /// </summary>
      public override System.String ToString() {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<DataMapping.CameraMappingInfo, System.String>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DataMapping.CameraMappingInfo, System.String>, Microsoft.FSharp.Core.Unit, System.String, System.String, DataMapping.CameraMappingInfo>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Null sorts first, giving 1 when the argument is null; otherwise the order is exactly the
      /// daemon's order under the F# generic comparer.
      /// </summary>
      public int CompareTo(DataMapping.CameraMappingInfo obj) {
        System.Int32 result;
        if (this is null)
          result = (object.ReferenceEquals(obj, null)) ? 0 : -1;
        else if (object.ReferenceEquals(obj, null))
          result = 1;
        else {
          System.Collections.IComparer gcomp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          result = this._daemon.CompareTo((object)obj._daemon, gcomp);
        }
        return result;
      }
      /// <summary>
      /// The direct cast throws InvalidCastException on a foreign type rather than returning an
      /// order.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((DataMapping.CameraMappingInfo)obj);
      }
      /// <summary>
      /// Same as the typed CompareTo except that the caller's comparer is handed to the daemon.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        DataMapping.CameraMappingInfo typedObj = (DataMapping.CameraMappingInfo)obj;
        System.Int32 result;
        if (this is null)
          result = (object.ReferenceEquals((DataMapping.CameraMappingInfo)obj, null)) ? 0 : -1;
        else if (object.ReferenceEquals((DataMapping.CameraMappingInfo)obj, null))
          result = 1;
        else
          result = this._daemon.CompareTo((object)typedObj._daemon, comp);
        return result;
      }
      /// <summary>
      /// The hash is a fixed constant plus the daemon's structural hash under the given comparer.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        System.Int32 result;
        if (this is null)
          result = 0;
        else {
          // hashValue starts at 0, so the shift-and-add term on the next line contributes 0 and
          // the result is just the constant plus the daemon hash.
          System.Int32 hashValue = 0;
          // Worked example: a daemon hash of 10 gives -1640531527 + 10 = -1640531517, and a null
          // daemon gives -1640531527; the sum wraps instead of throwing in an unchecked context.
          hashValue = -1640531527 + (((object)this._daemon != null) ? this._daemon.GetHashCode(comp) : 0) + ((hashValue << 6) + (hashValue >> 2));
          result = hashValue;
        }
        return result;
      }
      /// <summary>
      /// The plain hash uses the F# generic equality comparer, so it stays consistent with the
      /// plain Equals.
      /// </summary>
      public sealed override int GetHashCode() {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Two null daemons count as equal; otherwise the daemon's structural Equals decides, using
      /// the supplied comparer.
      /// </summary>
      public bool Equals(DataMapping.CameraMappingInfo obj, System.Collections.IEqualityComparer comp) {
        System.Boolean result;
        if (this is null)
          result = object.ReferenceEquals(obj, null);
        else if (object.ReferenceEquals(obj, null))
          result = false;
        else
          result = (((object)this._daemon != null) ? this._daemon.Equals((object)obj._daemon, comp) : object.ReferenceEquals(obj._daemon, (TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType)null));
        return result;
      }
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        System.Boolean result;
        DataMapping.CameraMappingInfo correctArg = obj as DataMapping.CameraMappingInfo;
        if (object.ReferenceEquals(correctArg, null))
          result = false;
        else
          result = this.Equals(correctArg, comp);
        return result;
      }
      /// <summary>
      /// Typed equality with no comparer; the daemon's own Equals decides, and a null daemon equals
      /// only another null daemon.
      /// </summary>
      public bool Equals(DataMapping.CameraMappingInfo obj) {
        System.Boolean result;
        if (object.ReferenceEquals(this, null))
          result = object.ReferenceEquals(obj, null);
        else if (object.ReferenceEquals(obj, null))
          result = false;
        else
          result = ((object)this._daemon != null) ? this._daemon.Equals(obj._daemon) : object.ReferenceEquals(obj._daemon, (TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType)null);
        return result;
      }
      /// <summary>
      /// Rejects null and other types through the as-cast, then defers to the typed Equals.
      /// </summary>
      public sealed override bool Equals(object obj) {
        DataMapping.CameraMappingInfo correctArg = obj as DataMapping.CameraMappingInfo;
        return !object.ReferenceEquals(correctArg, null) && this.Equals(correctArg);
      }
    }
    
    
    [System.Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed partial class ElsMappingInfo : System.IEquatable<DataMapping.ElsMappingInfo>, System.Collections.IStructuralEquatable, System.IComparable<DataMapping.ElsMappingInfo>, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// ElsMappingInfo keeps the same shape as the other records: a DaemonType first, then
      /// readonly string fields set once.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;
      /// <summary>
      /// The string fields are stored in declared order as intervalIndex, temperature, elsDetector,
      /// _field4, _field5 and _field6.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _intervalIndex;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _temperature;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _elsDetector;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _field4;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _field5;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly string _field6;

      /// <summary>
      /// The field indices 0 to 3 in CompilationMapping give the position of each record field in
      /// declared order.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon {
        get { return this._daemon; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public string intervalIndex {
        get { return this._intervalIndex; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public string temperature {
        get { return this._temperature; }
      }
      [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public string elsDetector {
        get { return this._elsDetector; }
      }
    }
  }
}
