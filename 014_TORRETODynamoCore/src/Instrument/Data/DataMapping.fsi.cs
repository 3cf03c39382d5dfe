/*
 * Defines internal mapping values that tie a daemon type to its measurement channels, with
 * structural equality, ordering and hashing. DlsMapping has three nested cases: no mapping, a
 * single-daemon slice mapping, or a multi-daemon slice mapping. Two of its values are equal only
 * when they are the same case holding equal items. MalsMapping is a seven-field record whose
 * comparison walks its fields in declaration order and stops at the first difference, while its
 * hash folds the same fields in reverse order through one mixing step. ElsMapping holds a daemon
 * type and six single-value mappings, and debugger proxy classes show each DlsMapping case's
 * payload as an Item row while the raw fields stay hidden.
 */
namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class DataMapping
  {
    internal static partial class Internal
    {
      internal abstract partial class DlsMapping : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Case with no payload. Equals treats any two instances of it as equal once both map to
        /// case number 0, and the debugger shows it through NoDlsDebugView.
        /// </summary>
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.NoDlsDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Serializable]
        internal class _NoDls : global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping
        {
          /// <summary>
          /// Tells the .NET trimmer to keep DlsMapping's public and non-public fields and
          /// properties whenever this constructor is kept, so members reached only by reflection or
          /// the debugger survive trimming; the same attribute recurs on the other constructors
          /// below.
          /// </summary>
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal _NoDls() { }
        }

        /// <summary>
        /// Structural equality between cases. A null argument is never equal, and different cases
        /// are never equal. Equal cases compare their single payload with the payload's own Equals.
        /// For example, a SingleDaemon against a MultiDaemon gives case numbers 1 and 2 and returns
        /// false before any payload is read, while two _NoDls values return true.
        /// </summary>
        public bool Equals(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping obj)
        {
          // Without this check a null obj would get case number 0 and so would equal any _NoDls
          // instance.
          if (obj is null)
            return false;

          // Maps each case to the tag recorded on its Item property (1 for SingleDaemon, 2 for
          // MultiDaemon); _NoDls, null and any other subclass fall to 0. The two type tests are
          // exclusive because the case classes are siblings.
          static int CaseNumber(DlsMapping mapping) =>
            mapping is MultiDaemon ? 2 : mapping is SingleDaemon ? 1 : 0;

          // Once both sides share a case number, obj is known to be the same case as this, which
          // is what lets the switch below cast obj without a type check.
          if (CaseNumber(this) != CaseNumber(obj))
            return false;

          // Dispatches on this side's case; obj is cast to the same case because the case numbers
          // already matched.
          switch (this)
          {
            case SingleDaemon single:
              // Payload equality is delegated to DlsSingleDaemonMapping.DlsSliceMapping's own
              // Equals, so the rules for comparing slices live in that type.
              return single.item.Equals(((SingleDaemon)obj).item);
            case MultiDaemon multi:
              return multi.item.Equals(((MultiDaemon)obj).item);
            // Only case-0 values reach here; with no payload, matching case numbers are enough to
            // call them equal.
            default:
              return true;
          }
        }

        /// <summary>
        /// Sealed, so subclasses cannot replace object-level equality. Any argument that is not a
        /// DlsMapping, including null, yields false, and everything else goes through the typed
        /// overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          return obj is DlsMapping other && Equals(other);
        }

        /// <summary>
        /// Case holding a single-daemon slice mapping. It is tagged 1 for equality and shown in the
        /// debugger through SingleDaemonDebugView.
        /// </summary>
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemonDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Serializable]
        internal class SingleDaemon : global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping
        {
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal SingleDaemon(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsSingleDaemonMapping.DlsSliceMapping item) { this.item = item; }

          /// <summary>
          /// The payload, set only by the constructor. It is hidden from debugger browsing so the
          /// Item property is the row that appears.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsSingleDaemonMapping.DlsSliceMapping item;

          /// <summary>
          /// Read-only access to the payload. The CompilationMapping attribute records it as field
          /// 0 of case 1, the same number CaseNumber returns for this class.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCode]
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsSingleDaemonMapping.DlsSliceMapping Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return item; } }
        }

        /// <summary>
        /// Case holding a multi-daemon slice mapping, tagged 2. Its layout mirrors SingleDaemon,
        /// but it carries a different payload type.
        /// </summary>
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemonDebugView))]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Serializable]
        internal class MultiDaemon : global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping
        {
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          internal MultiDaemon(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping item) { this.item = item; }

          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping item;

          /// <summary>
          /// Recorded as field 0 of case 2, matching CaseNumber's value for MultiDaemon.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCode]
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
          internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return item; } }
        }

        /// <summary>
        /// Debugger proxy for _NoDls. It holds the instance but hides it, so the case is displayed
        /// with no member rows.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class NoDlsDebugView
        {
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public NoDlsDebugView(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping._NoDls obj) { _obj = obj; }

          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping._NoDls _obj;
        }

        /// <summary>
        /// Debugger proxy for SingleDaemon that shows the payload as one Item row. It reads through
        /// the wrapped instance and keeps no separate copy of the item.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class SingleDaemonDebugView
        {
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public SingleDaemonDebugView(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon obj) { _obj = obj; }

          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon _obj;

          /// <summary>
          /// Reads the wrapped case's field each time the debugger evaluates it, so the row
          /// reflects the instance being inspected.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCode]
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
          public global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsSingleDaemonMapping.DlsSliceMapping Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return _obj.item; } }
        }

        /// <summary>
        /// Debugger proxy for MultiDaemon, built the same way as SingleDaemonDebugView but over the
        /// multi-daemon payload type.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class MultiDaemonDebugView
        {
          [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping))]
          [global::System.Diagnostics.DebuggerNonUserCode]
          public MultiDaemonDebugView(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon obj) { _obj = obj; }

          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon _obj;

          [global::System.Diagnostics.DebuggerNonUserCode]
          [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
          public global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping Item { [global::System.Diagnostics.DebuggerNonUserCode] get { return _obj.item; } }
        }
      }

      /// <summary>
      /// Record of a daemon type plus its channel mappings: three single-value channels, two
      /// multi-value channels and an optional counter. Ordering, both equality overloads and
      /// hashing each cover the same seven fields.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      [global::System.Serializable]
      internal sealed class MalsMapping : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Stores each argument as given, with no validation. autoInjectCounter is an FSharpOption,
        /// so passing None leaves the counter mapping absent.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping))]
        internal MalsMapping(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping temperature, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping lsDetectors, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping laserMonitor, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping forwardMonitor, global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping auxInputs, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping> autoInjectCounter)
        {
          _daemon = daemon;
          _temperature = temperature;
          _lsDetectors = lsDetectors;
          _laserMonitor = laserMonitor;
          _forwardMonitor = forwardMonitor;
          _auxInputs = auxInputs;
          _autoInjectCounter = autoInjectCounter;
        }

        /// <summary>
        /// Formats the whole record with the %+A pattern from FSharp.Core's printf support, which
        /// prints field names with their values. A new format object is built on every call.
        /// </summary>
        public override string ToString()
        {
          return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<MalsMapping, string>>(
            new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<MalsMapping, string>, global::Microsoft.FSharp.Core.Unit, string, string, MalsMapping>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders records with FSharp.Core's generic comparer; any instance sorts after null, so
        /// that case returns 1.
        /// </summary>
        public int CompareTo(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping obj)
        {
          if (obj is null)
            return 1;
          return CompareFields(obj, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is another type. A null obj casts to null
        /// and then compares as greater through the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
          return CompareTo((MalsMapping)obj);
        }

        /// <summary>
        /// Structural comparison with a caller-supplied comparer, which is handed down to every
        /// field comparison. It casts the same way, so a foreign type throws and null yields 1.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
          var other = (MalsMapping)obj;
          if (other is null)
            return 1;
          return CompareFields(other, comp);
        }

        /// <summary>
        /// Lexicographic order over the fields in declaration order, where the first non-zero field
        /// comparison decides. For example, if both daemons compare equal and this temperature
        /// compares lower, the result is negative and the five later fields are never examined.
        /// </summary>
        private int CompareFields(MalsMapping other, global::System.Collections.IComparer comp)
        {
          // Each field type supplies its own CompareTo that takes comp, so nested mappings are
          // ordered with the same comparer as this record.
          int result = _daemon.CompareTo(other._daemon, comp);
          if (result != 0)
            return result;
          result = _temperature.CompareTo(other._temperature, comp);
          if (result != 0)
            return result;
          result = _lsDetectors.CompareTo(other._lsDetectors, comp);
          if (result != 0)
            return result;
          result = _laserMonitor.CompareTo(other._laserMonitor, comp);
          if (result != 0)
            return result;
          result = _forwardMonitor.CompareTo(other._forwardMonitor, comp);
          if (result != 0)
            return result;
          result = _auxInputs.CompareTo(other._auxInputs, comp);
          if (result != 0)
            return result;
          // The optional counter goes through generic comparison because it may be None. As the
          // last tie-breaker, its result is returned unchanged.
          return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _autoInjectCounter, other._autoInjectCounter);
        }

        /// <summary>
        /// Folds each field hash into one value, starting from 0 and going from the last field
        /// (autoInjectCounter) back to the first (daemon). Every field hash uses comp, the same
        /// comparer a caller would pass to Equals(object, comp).
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
          int hash = 0;
          // None is represented by null in FSharpOption, so the generic helper is used here rather
          // than a direct GetHashCode call on the field.
          hash = CombineHash(hash, global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _autoInjectCounter));
          hash = CombineHash(hash, _auxInputs.GetHashCode(comp));
          hash = CombineHash(hash, _forwardMonitor.GetHashCode(comp));
          hash = CombineHash(hash, _laserMonitor.GetHashCode(comp));
          hash = CombineHash(hash, _lsDetectors.GetHashCode(comp));
          hash = CombineHash(hash, _temperature.GetHashCode(comp));
          hash = CombineHash(hash, _daemon.GetHashCode(comp));
          return hash;
        }

        /// <summary>
        /// Mixes one more field hash into the running value. It shifts the running hash left by 6
        /// and arithmetically right by 2, adds both to the new value, then adds a fixed constant.
        /// Starting from hash 4 and value 1: 256 + 1 + 1 = 258, and 258 plus the constant gives
        /// -1640531269. It assumes unchecked int arithmetic, where overflowing sums wrap around.
        /// </summary>
        private static int CombineHash(int hash, int value)
        {
          return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
        }

        /// <summary>
        /// The default hash uses FSharp.Core's generic equality comparer, so it matches the
        /// structural overload called with that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Field-by-field equality through the supplied comparer, in declaration order. The
        /// &amp;&amp; chain stops at the first mismatch, and a null argument is never equal.
        /// </summary>
        internal bool Equals(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping obj, global::System.Collections.IEqualityComparer comp)
        {
          if (obj is null)
            return false;
          return _daemon.Equals(obj._daemon, comp)
            && _temperature.Equals(obj._temperature, comp)
            && _lsDetectors.Equals(obj._lsDetectors, comp)
            && _laserMonitor.Equals(obj._laserMonitor, comp)
            && _forwardMonitor.Equals(obj._forwardMonitor, comp)
            && _auxInputs.Equals(obj._auxInputs, comp)
            && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _autoInjectCounter, obj._autoInjectCounter);
        }

        /// <summary>
        /// Object overload for structural equality; null and arguments that are not a MalsMapping
        /// give false.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
          return obj is MalsMapping other && Equals(other, comp);
        }

        /// <summary>
        /// Typed equality without a comparer: each mapping field uses its own Equals, and the
        /// optional counter uses FSharp.Core's generic equality, under which two None counters are
        /// equal.
        /// </summary>
        public bool Equals(global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MalsMapping obj)
        {
          if (obj is null)
            return false;
          return _daemon.Equals(obj._daemon)
            && _temperature.Equals(obj._temperature)
            && _lsDetectors.Equals(obj._lsDetectors)
            && _laserMonitor.Equals(obj._laserMonitor)
            && _forwardMonitor.Equals(obj._forwardMonitor)
            && _auxInputs.Equals(obj._auxInputs)
            && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_autoInjectCounter, obj._autoInjectCounter);
        }

        /// <summary>
        /// Sealed object equality, routed to the typed overload above; arguments that are not a
        /// MalsMapping give false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          return obj is MalsMapping other && Equals(other);
        }

        /// <summary>
        /// Backing fields are hidden from the debugger; the properties below expose them under the
        /// record's field names.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _temperature;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping _lsDetectors;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _laserMonitor;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping _forwardMonitor;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping _auxInputs;

        /// <summary>
        /// None means there is no counter mapping. Comparison, both equality overloads and hashing
        /// all go through FSharp.Core generic helpers that accept it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping> _autoInjectCounter;

        /// <summary>
        /// Read-only views of the backing fields. Each CompilationMapping index, 0 to 6, gives the
        /// field's position, the same order that CompareFields walks.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon { [global::System.Diagnostics.DebuggerNonUserCode] get { return _daemon; } }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping temperature { [global::System.Diagnostics.DebuggerNonUserCode] get { return _temperature; } }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping lsDetectors { [global::System.Diagnostics.DebuggerNonUserCode] get { return _lsDetectors; } }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping laserMonitor { [global::System.Diagnostics.DebuggerNonUserCode] get { return _laserMonitor; } }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping forwardMonitor { [global::System.Diagnostics.DebuggerNonUserCode] get { return _forwardMonitor; } }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMapping auxInputs { [global::System.Diagnostics.DebuggerNonUserCode] get { return _auxInputs; } }

        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
        internal global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping> autoInjectCounter { [global::System.Diagnostics.DebuggerNonUserCode] get { return _autoInjectCounter; } }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      [global::System.Serializable]
      internal sealed partial class ElsMapping : global::System.IEquatable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Daemon type of this mapping, readable through the daemon property declared below.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType dgc;

        /// <summary>
        /// dgd through dgi share the SingleValueMapping type, so swapping two of them still
        /// compiles; only their position tells them apart.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping dgd;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping dge;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping dgf;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping dgg;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping dgh;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMapping dgi;

        /// <summary>
        /// Exposes dgc as the record's field at index 0, under the same name MalsMapping uses for
        /// its daemon.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon { [global::System.Diagnostics.DebuggerNonUserCode] get { return dgc; } }
      }
    }
  }
}
