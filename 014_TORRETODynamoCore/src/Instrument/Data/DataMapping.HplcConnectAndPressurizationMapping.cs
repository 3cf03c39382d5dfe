/*
 * Two immutable record types pair a DaemonType with groups of SingleValueMapping and
 * MultiValueMapping values: HplcConnectMapping holds five members and PressurizationMapping holds
 * seven. Each is filled once through its internal constructor and is then only read through getter
 * properties. Equality, hashing and ordering are structural. They walk the members in declaration
 * order and pass each step on to that member's own comparer-taking Equals, CompareTo or
 * GetHashCode, so every member type must support those calls. The overloads that take no comparer
 * use the F# LanguagePrimitives generic comparer or generic equality comparer. The comparer-taking
 * overloads pass on whatever comparer the caller supplies.
 */
using Microsoft.FSharp.Core;
namespace TORRETO.DynamoCore.Instrument.Data {
  public static partial class DataMapping {
    internal static partial class Internal {
      /// <summary>
      /// Marked as an F# record with a non-public representation. Its five members keep a fixed
      /// order (daemon, pressure, ripple, flowRate, uv). That order is shared by the constructor,
      /// the property field indexes, ToString, CompareTo and Equals, so a reorder or insertion must
      /// be made in all of them together.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      [global::System.Serializable]
      internal sealed class HplcConnectMapping : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, global::System.Collections.IStructuralEquatable, global::System.IComparable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>, global::System.Collections.IStructuralComparable {
        /// <summary>
        /// The backing fields are hidden from debugger variable views, so the debugger shows the
        /// matching properties instead. They are readonly and are assigned only in the constructor,
        /// which keeps an instance unchanged after creation and keeps its hash stable.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _pressure;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _ripple;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _flowRate;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping _uv;
        /// <summary>
        /// The index argument (0 to 4) records this property's position in the record. It must
        /// match the constructor parameter position of the same member.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._daemon; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressure {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._pressure; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping ripple {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._ripple; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping flowRate {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._flowRate; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping uv {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._uv; }
        }
        /// <summary>
        /// DynamicDependency keeps this type's fields and properties when the assembly is trimmed.
        /// The %+A formatting in ToString reads them through reflection, and without them it would
        /// lose the record contents. Arguments are stored as given with no null check. A null
        /// member would later throw NullReferenceException when comparison, equality or hashing
        /// calls a method on it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping))]
        internal HplcConnectMapping(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressure, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping ripple, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping flowRate, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping uv) {
          this._daemon = daemon;
          this._pressure = pressure;
          this._ripple = ripple;
          this._flowRate = flowRate;
          this._uv = uv;
        }
        /// <summary>
        /// Formats with the F# %+A structured specifier. The + flag also prints the non-public
        /// record representation, so all five members appear in record order.
        /// </summary>
        public override string ToString() {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping,string>,Unit,string,string,global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Lexicographic order: the first member that differs decides the result, and later members
        /// are never compared. Example: if the daemons compare as 0 and the pressures as -1, the
        /// method returns -1 without looking at ripple, flowRate or uv. A null argument returns 1,
        /// so null sorts before any instance.
        /// </summary>
        public int CompareTo(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping obj) {
          if (obj == null) return 1;
          int result = this._daemon.CompareTo((object)obj._daemon, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._pressure.CompareTo((object)obj._pressure, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._ripple.CompareTo((object)obj._ripple, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._flowRate.CompareTo((object)obj._flowRate, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          return this._uv.CompareTo((object)obj._uv, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
        }
        /// <summary>
        /// The cast is direct rather than 'as'. An argument of another type throws
        /// InvalidCastException. A null argument passes the cast and reaches the typed overload,
        /// which returns 1.
        /// </summary>
        public int CompareTo(object obj) {
          return this.CompareTo((global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping)obj);
        }
        /// <summary>
        /// Same member order as the typed overload, but the caller's comparer is handed to every
        /// member comparison. This lets an outer structural comparison control how nested values
        /// are ordered.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
          global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping obj_ = (global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping)obj;
          if (obj_ == null) return 1;
          int result = this._daemon.CompareTo((object)obj_._daemon, comp);
          if (result != 0) return result;
          result = this._pressure.CompareTo((object)obj_._pressure, comp);
          if (result != 0) return result;
          result = this._ripple.CompareTo((object)obj_._ripple, comp);
          if (result != 0) return result;
          result = this._flowRate.CompareTo((object)obj_._flowRate, comp);
          if (result != 0) return result;
          return this._uv.CompareTo((object)obj_._uv, comp);
        }
        /// <summary>
        /// Folds the member hashes from last to first (uv first, daemon last). Each step adds the
        /// constant, the member hash, and the previous hash shifted left by 6 and right by 2.
        /// Example: if _uv hashes to 10, the first step gives -1640531527 + (10 + 0) = -1640531517,
        /// and the next step mixes _flowRate's hash with that value. The arithmetic wraps silently
        /// in the default unchecked context. The right shift is arithmetic, so a negative
        /// intermediate keeps its sign bits.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
          int hash = 0;
          hash = (-1640531527) + (this._uv.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._flowRate.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._ripple.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._pressure.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._daemon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        /// <summary>
        /// Routes through the comparer version with the F# generic equality comparer, so the member
        /// types' comparer-taking hashes are used here too.
        /// </summary>
        public sealed override int GetHashCode() {
          return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Stops at the first unequal member, in declaration order, and passes the caller's
        /// comparer to each one. A null argument gives false before any member is touched.
        /// </summary>
        internal bool Equals(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping obj, global::System.Collections.IEqualityComparer comp) {
          return (obj != null) && this._daemon.Equals(obj._daemon, comp) && this._pressure.Equals(obj._pressure, comp) && this._ripple.Equals(obj._ripple, comp) && this._flowRate.Equals(obj._flowRate, comp) && this._uv.Equals(obj._uv, comp);
        }
        /// <summary>
        /// IStructuralEquatable entry point. Here 'as' turns an argument of another type into null,
        /// so the result is false instead of an exception, unlike CompareTo(object).
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
          global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping obj_ = obj as global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping;
          return (obj_ != null) && this.Equals(obj_, comp);
        }
        /// <summary>
        /// IEquatable version: each member is checked with its own Equals(object) override rather
        /// than a comparer-taking Equals. The order and short-circuiting match the comparer
        /// version.
        /// </summary>
        public bool Equals(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping obj) {
          return (obj != null) && this._daemon.Equals(obj._daemon) && this._pressure.Equals(obj._pressure) && this._ripple.Equals(obj._ripple) && this._flowRate.Equals(obj._flowRate) && this._uv.Equals(obj._uv);
        }
        /// <summary>
        /// The 'as' cast plus ReferenceEquals turns null or a different type into false. Only a
        /// real HplcConnectMapping reaches the typed member-by-member check.
        /// </summary>
        public sealed override bool Equals(object obj) {
          {
            global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping hplcConnectMapping = obj as global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.HplcConnectMapping;
            return (object.ReferenceEquals(hplcConnectMapping, null)) ? false : this.Equals(hplcConnectMapping);
          }
        }
      }
      /// <summary>
      /// Second record with the same structure and seven members, in the order daemon, pressure,
      /// highResolutionPressure, chassisTemperature, electronicsTemperature, valveTemperatures,
      /// valveTempControlPower. valveTemperatures is the only MultiValueMapping member; the rest
      /// apart from daemon are SingleValueMapping.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      [global::System.Serializable]
      internal sealed class PressurizationMapping : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, global::System.Collections.IStructuralEquatable, global::System.IComparable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>, global::System.Collections.IStructuralComparable {
        /// <summary>
        /// Readonly, debugger-hidden backing fields, set only by the constructor. Equality and
        /// hashing read them directly rather than through the properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _pressure;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _highResolutionPressure;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _chassisTemperature;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _electronicsTemperature;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping _valveTemperatures;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _valveTempControlPower;
        /// <summary>
        /// The property index (0 to 6) must stay aligned with the constructor parameter order and
        /// with the member order used by CompareTo and Equals.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._daemon; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressure {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._pressure; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping highResolutionPressure {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._highResolutionPressure; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping chassisTemperature {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._chassisTemperature; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping electronicsTemperature {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._electronicsTemperature; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping valveTemperatures {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._valveTemperatures; }
        }
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping valveTempControlPower {
          [global::System.Diagnostics.DebuggerNonUserCode]
          get { return this._valveTempControlPower; }
        }
        /// <summary>
        /// Trimming must keep the fields and properties for the reflection-based %+A output. The
        /// seven arguments are stored without validation, in the same order as the record indexes.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping))]
        internal PressurizationMapping(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping pressure, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping highResolutionPressure, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping chassisTemperature, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping electronicsTemperature, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping valveTemperatures, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping valveTempControlPower) {
          this._daemon = daemon;
          this._pressure = pressure;
          this._highResolutionPressure = highResolutionPressure;
          this._chassisTemperature = chassisTemperature;
          this._electronicsTemperature = electronicsTemperature;
          this._valveTemperatures = valveTemperatures;
          this._valveTempControlPower = valveTempControlPower;
        }
        /// <summary>
        /// Structured %+A text covering all seven members, including the non-public representation
        /// because of the + flag.
        /// </summary>
        public override string ToString() {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping,string>,Unit,string,string,global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Ordering is decided by daemon first and by valveTempControlPower only when the first six
        /// members all compare as 0. Example: two instances that differ only in chassisTemperature
        /// are ordered by that member alone. A null argument returns 1.
        /// </summary>
        public int CompareTo(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping obj) {
          if (obj == null) return 1;
          int result = this._daemon.CompareTo((object)obj._daemon, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._pressure.CompareTo((object)obj._pressure, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._highResolutionPressure.CompareTo((object)obj._highResolutionPressure, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._chassisTemperature.CompareTo((object)obj._chassisTemperature, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._electronicsTemperature.CompareTo((object)obj._electronicsTemperature, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          result = this._valveTemperatures.CompareTo((object)obj._valveTemperatures, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
          if (result != 0) return result;
          return this._valveTempControlPower.CompareTo((object)obj._valveTempControlPower, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
        }
        /// <summary>
        /// Direct cast: a non-PressurizationMapping argument throws InvalidCastException. Null
        /// passes the cast and yields 1 from the typed overload.
        /// </summary>
        public int CompareTo(object obj) {
          return this.CompareTo((global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping)obj);
        }
        /// <summary>
        /// Like the typed CompareTo, but each of the seven member comparisons receives the caller's
        /// comparer instead of the generic comparer.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp) {
          global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping obj_ = (global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping)obj;
          if (obj_ == null) return 1;
          int result = this._daemon.CompareTo((object)obj_._daemon, comp);
          if (result != 0) return result;
          result = this._pressure.CompareTo((object)obj_._pressure, comp);
          if (result != 0) return result;
          result = this._highResolutionPressure.CompareTo((object)obj_._highResolutionPressure, comp);
          if (result != 0) return result;
          result = this._chassisTemperature.CompareTo((object)obj_._chassisTemperature, comp);
          if (result != 0) return result;
          result = this._electronicsTemperature.CompareTo((object)obj_._electronicsTemperature, comp);
          if (result != 0) return result;
          result = this._valveTemperatures.CompareTo((object)obj_._valveTemperatures, comp);
          if (result != 0) return result;
          return this._valveTempControlPower.CompareTo((object)obj_._valveTempControlPower, comp);
        }
        /// <summary>
        /// Seven fold steps, from valveTempControlPower back to daemon. The member hashed last
        /// (daemon) is added unshifted, while earlier members are spread by the repeated shifts.
        /// Overflow wraps silently in the default unchecked context.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
          int hash = 0;
          hash = (-1640531527) + (this._valveTempControlPower.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._valveTemperatures.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._electronicsTemperature.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._chassisTemperature.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._highResolutionPressure.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._pressure.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = (-1640531527) + (this._daemon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        /// <summary>
        /// Uses the F# generic equality comparer, so a parameterless hash still goes through each
        /// member's comparer-taking GetHashCode.
        /// </summary>
        public sealed override int GetHashCode() {
          return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Short-circuits from daemon down to valveTempControlPower, handing the caller's comparer
        /// to each member. A null argument returns false.
        /// </summary>
        internal bool Equals(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping obj, global::System.Collections.IEqualityComparer comp) {
          return (obj != null) && this._daemon.Equals(obj._daemon, comp) && this._pressure.Equals(obj._pressure, comp) && this._highResolutionPressure.Equals(obj._highResolutionPressure, comp) && this._chassisTemperature.Equals(obj._chassisTemperature, comp) && this._electronicsTemperature.Equals(obj._electronicsTemperature, comp) && this._valveTemperatures.Equals(obj._valveTemperatures, comp) && this._valveTempControlPower.Equals(obj._valveTempControlPower, comp);
        }
        /// <summary>
        /// A non-matching type becomes null through 'as' and yields false, so structural equality
        /// against unrelated objects never throws.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
          global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping obj_ = obj as global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping;
          return (obj_ != null) && this.Equals(obj_, comp);
        }
        /// <summary>
        /// Checks the seven members with their own Equals(object) overrides in declaration order
        /// and stops at the first mismatch.
        /// </summary>
        public bool Equals(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping obj) {
          return (obj != null) && this._daemon.Equals(obj._daemon) && this._pressure.Equals(obj._pressure) && this._highResolutionPressure.Equals(obj._highResolutionPressure) && this._chassisTemperature.Equals(obj._chassisTemperature) && this._electronicsTemperature.Equals(obj._electronicsTemperature) && this._valveTemperatures.Equals(obj._valveTemperatures) && this._valveTempControlPower.Equals(obj._valveTempControlPower);
        }
        /// <summary>
        /// Null and foreign types return false. Any other argument is passed to the typed Equals,
        /// which compares the seven members.
        /// </summary>
        public sealed override bool Equals(object obj) {
          {
            global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping pressurizationMapping = obj as global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.PressurizationMapping;
            return (object.ReferenceEquals(pressurizationMapping, null)) ? false : this.Equals(pressurizationMapping);
          }
        }
      }
    }
  }
}
